using System;
using System.Windows;
using Stubs;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using _03_Binding_ToolTip;

namespace Example
{
    /// <summary>
    /// Plays the browser's part: starts the application in the plug-in's stand-in and prints, for
    /// each bar, what a user pointing at it would see.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            App app = new App();
            Plugin.Start(app);

            RadChart chart = (RadChart)((FrameworkElement)app.RootVisual).FindName("chart");
            foreach (DataSeries series in chart.DefaultView.ChartArea.DataSeries)
            {
                foreach (DataPoint point in series)
                {
                    ItemToolTip2D tooltip = Plugin.PointAt(chart, point);
                    Console.WriteLine("{0}: {1} in stock, tooltip {2}", point.XCategory, point.YValue, tooltip.Content);
                }
            }

            Plugin.Stop(app);
        }
    }
}
