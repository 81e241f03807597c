// Stand-in for the Silverlight plug-in, the host that starts the application, raises its events
// and runs the work queued on its dispatcher. An exception that escapes the application's handlers
// goes to its UnhandledException. It draws nothing: the caller plays the browser.
using System;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;

namespace Stubs
{
    public static class Plugin
    {
        private static Application started;

        /// <summary>
        /// Raises Startup, then Loaded on the root visual that Startup set.
        /// </summary>
        public static void Start(Application app)
        {
            started = app;
            Call(app.RaiseStartup);
            Call(((FrameworkElement)app.RootVisual).RaiseLoaded);
        }

        /// <summary>
        /// Does what the mouse over a bar does: opens a tooltip where the point's series shows
        /// them, and returns it; null where tooltips are off.
        /// </summary>
        public static ItemToolTip2D PointAt(RadChart chart, DataPoint point)
        {
            DataSeries series = chart.DefaultView.ChartArea.DataSeries.First(s => s.Contains(point));
            if (!series.Definition.ShowItemToolTips)
            {
                return null;
            }
            ItemToolTip2D tooltip = new ItemToolTip2D();
            Call(() => chart.DefaultView.ChartArea.RaiseItemToolTipOpening(tooltip, new ItemToolTipEventArgs { DataPoint = point }));
            return tooltip;
        }

        public static void Stop(Application app)
        {
            app.RaiseExit();
        }

        /// <summary>
        /// Calls into the application, then runs the work queued on the dispatcher.
        /// </summary>
        private static void Call(Action handler)
        {
            Guard(handler);
            while (Deployment.Current.Dispatcher.Queue.Count > 0)
            {
                Guard(Deployment.Current.Dispatcher.Queue.Dequeue());
            }
        }

        /// <summary>
        /// Hands an exception that escapes the handler to the application's UnhandledException;
        /// where no handler marks it handled, it goes on out, as the plug-in would stop.
        /// </summary>
        private static void Guard(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception exception)
            {
                if (!started.RaiseUnhandledException(exception))
                {
                    throw;
                }
            }
        }
    }
}
