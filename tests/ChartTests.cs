using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using Stubs;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Xunit;
using _03_Binding_ToolTip;

// The plug-in's stand-in keeps static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Starts the application as the example does and returns the main page's chart.
        /// </summary>
        private static RadChart StartChart()
        {
            App app = new App();
            Plugin.Start(app);
            return (RadChart)((FrameworkElement)app.RootVisual).FindName("chart");
        }

        [Fact]
        public void StartBindsOneBarSeriesOfStockByCategoryInSeedOrder()
        {
            RadChart chart = StartChart();

            DataSeries series = Assert.Single(chart.DefaultView.ChartArea.DataSeries);
            Assert.Equal(new[] { "Kayak", "Dinghy", "Canoe" }, series.Select(p => p.XCategory));
            Assert.Equal(new[] { 413.0, 291.0, 380.0 }, series.Select(p => p.YValue));
            Assert.Equal("In-Stock by Category", chart.DefaultView.ChartLegend.Header);
            Assert.Equal(Visibility.Collapsed, chart.DefaultView.ChartLegend.Visibility);
        }

        [Fact]
        public void EachBarsTooltipShowsItsShareOfAllStock()
        {
            // The expected percentages below use a period as the decimal separator, so the culture
            // is fixed before the application starts.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            RadChart chart = StartChart();

            DataSeries series = chart.DefaultView.ChartArea.DataSeries[0];
            // Total stock is 413 + 291 + 380 = 1084, so Kayak's share is 413 / 1084 ≈ 0.3810, or
            // 38.10 %; Dinghy's is 291 / 1084 ≈ 0.2685 and Canoe's is 380 / 1084 ≈ 0.3506.
            Assert.Equal(new[] { "38.10 %", "26.85 %", "35.06 %" }, series.Select(p => Plugin.PointAt(chart, p).Content));
        }

        [Fact]
        public void SeedTotalsSumEachCategorysProducts()
        {
            Categories categories = new Categories();

            Assert.Equal(new[] { 413, 291, 380 }, categories.Select(c => c.TotalInStock));
            Assert.Equal(new[] { 89, 46, 2 }, categories.Select(c => c.TotalOnOrder));
        }

        [Fact]
        public void AnUnhandledErrorIsReportedToTheHostingPage()
        {
            RadChart chart = StartChart();
            // The message holds a double quote and a CR LF so that the assertion shows how the
            // report escapes them: the quotes become single quotes and the line break becomes \n
            // in the script.
            chart.DefaultView.ChartArea.ItemToolTipOpening += (tooltip, e) => { throw new InvalidOperationException("bad \"bar\"\r\nnext"); };
            TextWriter standardError = Console.Error;
            StringWriter page = new StringWriter();
            // HtmlWindow.Eval writes to standard error, so the test captures it here and restores
            // it in finally, so that a failure does not leave it redirected.
            Console.SetError(page);
            try
            {
                Plugin.PointAt(chart, chart.DefaultView.ChartArea.DataSeries[0][0]);
            }
            finally
            {
                Console.SetError(standardError);
            }

            Assert.Contains("throw new Error(\"Unhandled Error in Silverlight Application bad 'bar'\\nnext", page.ToString());
        }
    }
}
