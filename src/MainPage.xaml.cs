/*
 * Shows a bar chart with one bar per category, whose height is that category's total stock.
 * Loading the page binds a fresh Categories instance and maps each category's name to the X axis
 * and its total stock to the Y value. When a bar's tooltip opens, the handler fills it with that
 * bar's share of the total stock across all plotted points. A second routine can instead put a
 * small chart of the category's product costs inside the tooltip.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;

namespace _03_Binding_ToolTip
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();

        }


        /// <summary>
        /// Runs when the page loads: binds the data first, then sets up the legend, the tooltip
        /// hook and the series mapping.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            chart.ItemsSource = new Categories();

            chart.DefaultView.ChartLegend.Header = "In-Stock by Category";
            // A header is set, but the legend is then hidden.
            chart.DefaultView.ChartLegend.Visibility = System.Windows.Visibility.Collapsed;

            // The tooltip content is built on demand each time a bar's tooltip opens, not stored
            // in the data.
            chart.DefaultView.ChartArea.ItemToolTipOpening += new ItemToolTipEventHandler(ChartArea_ItemToolTipOpening);


            // Tooltips are on and item labels are off, so a bar's figures show only through its
            // tooltip.
            SeriesMapping mapping = new SeriesMapping()
            {
                SeriesDefinition = new BarSeriesDefinition
                    {
                        LegendDisplayMode = LegendDisplayMode.SeriesLabel,
                        ShowItemLabels = false,
                        ShowItemToolTips = true
                    }
            };

            mapping.ItemMappings.Add(new ItemMapping() 
            { 
                DataPointMember = DataPointMember.XCategory, 
                FieldName = "CategoryName" 
            });
            mapping.ItemMappings.Add(new ItemMapping()
            {
                DataPointMember = DataPointMember.YValue,
                FieldName = "TotalInStock"
            });
            // TotalOnOrder is mapped to no data point member, so it sets neither the bar's
            // category nor its height.
            mapping.ItemMappings.Add(new ItemMapping()
            {
                DataPointMember = DataPointMember.None,
                FieldName = "TotalOnOrder"
            });

            chart.SeriesMappings.Add(mapping);

        }

        #region ToolTipping
        /// <summary>
        /// A practical, but yet basic, example of how to show information
        /// on demand using the item tooltips. 
        /// </summary>
        void ChartArea_ItemToolTipOpening(ItemToolTip2D tooltip, ItemToolTipEventArgs e)
        {
            ShowSummaryToolTip(tooltip, e);
        }

        /// <summary>
        /// Sums the Y values of every point in every series, then divides the hovered bar's value
        /// by that sum; e.g. Kayak is 413 / (413+291+380) = 413/1084 ≈ 0.381, shown as about 38.10
        /// percent by the "p2" format.
        /// </summary>
        void ShowSummaryToolTip(ItemToolTip2D tooltip, ItemToolTipEventArgs e)
        {
            var ds = chart.DefaultView.ChartArea.DataSeries;
            var dps = from DataSeries d in ds
                      from DataPoint p in d
                      select p;

            // If every value is zero, the division below gives NaN instead of throwing, because
            // these are doubles.
            var totalInStock = dps.Sum(item => item.YValue);

            tooltip.Content = String.Format("{0:p2}", e.DataPoint.YValue / totalInStock);
        }

        /// <summary>
        /// Builds a 300×300 bar chart of the hovered category's products by cost and puts it,
        /// framed in a rounded border, inside the tooltip.
        /// </summary>
        void ShowChartToolTip(ItemToolTip2D tooltip, ItemToolTipEventArgs e)
        {
            // Expects the data item to be a Category; any other type gives null here, and the
            // CategoryName read below then throws.
            Category selectedCat = e.DataPoint.DataItem as Category;


            RadChart productChart = new RadChart();
            productChart.SetValue(StyleManager.ThemeProperty, ThemeManager.FromName("Summer"));
            productChart.Background = new SolidColorBrush(Colors.Transparent);
            productChart.DefaultView.ChartTitle.FontSize = 8;
            productChart.DefaultView.ChartTitle.Foreground = new SolidColorBrush(Colors.DarkGray);
            productChart.DefaultView.ChartTitle.Content = selectedCat.CategoryName;
            productChart.DefaultView.ChartLegend.Visibility = System.Windows.Visibility.Collapsed;

            // Labels are rotated because the product names are long and would overlap on a narrow
            // chart.
            productChart.DefaultView.ChartArea.AxisX.LabelRotationAngle = 60;

            productChart.Width = 300;
            productChart.Height = 300;

            // Binds straight to the category's own product collection, so edits to those products
            // reach this chart.
            productChart.ItemsSource = selectedCat.Products;


            SeriesMapping mapping = new SeriesMapping()
            {
                SeriesDefinition = new BarSeriesDefinition
                {
                    LegendDisplayMode = LegendDisplayMode.SeriesLabel,
                    ShowItemLabels = true,
                    ShowItemToolTips = true
                }
            };

            mapping.ItemMappings.Add(new ItemMapping()
            {
                DataPointMember = DataPointMember.XCategory,
                FieldName = "ProductName"
            });
            mapping.ItemMappings.Add(new ItemMapping()
            {
                DataPointMember = DataPointMember.YValue,
                FieldName = "Cost"
            });

            productChart.SeriesMappings.Add(mapping);


            // The border reuses the main chart's background, so the inner chart looks like part of
            // the page inside a rounded frame.
            Border bdr = new Border()
            {
                Background = this.chart.Background,
                BorderBrush = new SolidColorBrush(Colors.Blue),
                BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(20),
                Padding = new Thickness(5)
            };

            bdr.Child = productChart;

            // A transparent tooltip background lets the rounded border corners show instead of the
            // tooltip's own rectangle.
            tooltip.Background = new SolidColorBrush(Colors.Transparent);
            tooltip.Content = bdr;
        }

        #endregion
    }
}
