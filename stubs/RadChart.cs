// Stand-in for the members of RadChart (Telerik.Windows.Controls, .Charting and
// Telerik.Windows.Data) that the application calls. It binds for real, building its series and
// points from ItemsSource through SeriesMappings, and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls.Charting;

namespace Telerik.Windows.Controls
{
    public class RadChart : Control
    {
        private IEnumerable _itemsSource;

        public RadChart()
        {
            SeriesMappings.CollectionChanged += delegate { Rebind(); };
        }

        public ChartDefaultView DefaultView { get; } = new ChartDefaultView();
        public ObservableCollection<SeriesMapping> SeriesMappings { get; } = new ObservableCollection<SeriesMapping>();

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                _itemsSource = value;
                Rebind();
            }
        }

        /// <summary>
        /// One series a mapping, one point an item, in order; a None mapping is not plotted.
        /// </summary>
        private void Rebind()
        {
            DefaultView.ChartArea.DataSeries.Clear();
            if (_itemsSource == null)
            {
                return;
            }
            foreach (SeriesMapping mapping in SeriesMappings)
            {
                DataSeries series = new DataSeries { Definition = mapping.SeriesDefinition };
                foreach (object item in _itemsSource)
                {
                    DataPoint point = new DataPoint { DataItem = item };
                    foreach (ItemMapping itemMapping in mapping.ItemMappings)
                    {
                        object value = item.GetType().GetProperty(itemMapping.FieldName).GetValue(item, null);
                        // Only XCategory and YValue are filled in this stub, and any other member
                        // leaves the point unchanged, while RadChart also maps members such as
                        // XValue and Label.
                        if (itemMapping.DataPointMember == DataPointMember.XCategory)
                        {
                            point.XCategory = Convert.ToString(value, CultureInfo.InvariantCulture);
                        }
                        else if (itemMapping.DataPointMember == DataPointMember.YValue)
                        {
                            point.YValue = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        }
                    }
                    series.Add(point);
                }
                DefaultView.ChartArea.DataSeries.Add(series);
            }
        }
    }

    public static class StyleManager
    {
        /// <summary>
        /// A bare instance that nothing registers or reads back, so setting the theme only stores a
        /// value here; in Silverlight a dependency property comes from DependencyProperty.Register.
        /// </summary>
        public static readonly DependencyProperty ThemeProperty = new DependencyProperty();
    }

    public class Theme
    {
        public string Name { get; set; }
    }

    public static class ThemeManager
    {
        public static Theme FromName(string themeName)
        {
            return new Theme { Name = themeName };
        }
    }
}

namespace Telerik.Windows.Controls.Charting
{
    public class ChartDefaultView : Control
    {
        public ChartLegend ChartLegend { get; } = new ChartLegend();
        public ChartArea ChartArea { get; } = new ChartArea();
        public ChartTitle ChartTitle { get; } = new ChartTitle();
    }

    public class ChartLegend : Control
    {
        public object Header { get; set; }
    }

    public class ChartTitle : Control
    {
        public object Content { get; set; }
        public double FontSize { get; set; }
        public Brush Foreground { get; set; }
    }

    public delegate void ItemToolTipEventHandler(ItemToolTip2D tooltip, ItemToolTipEventArgs e);

    public class ChartArea : Control
    {
        public event ItemToolTipEventHandler ItemToolTipOpening;

        public List<DataSeries> DataSeries { get; } = new List<DataSeries>();
        public AxisX AxisX { get; } = new AxisX();

        internal void RaiseItemToolTipOpening(ItemToolTip2D tooltip, ItemToolTipEventArgs e)
        {
            if (ItemToolTipOpening != null)
            {
                ItemToolTipOpening(tooltip, e);
            }
        }
    }

    public class AxisX
    {
        public double LabelRotationAngle { get; set; }
    }

    public class SeriesMapping
    {
        public SeriesDefinition SeriesDefinition { get; set; }
        public List<ItemMapping> ItemMappings { get; } = new List<ItemMapping>();
    }

    public enum DataPointMember
    {
        None,
        XCategory,
        YValue
    }

    public class ItemMapping
    {
        public DataPointMember DataPointMember { get; set; }
        public string FieldName { get; set; }
    }

    public enum LegendDisplayMode
    {
        SeriesLabel
    }

    public class SeriesDefinition
    {
        public LegendDisplayMode LegendDisplayMode { get; set; }
        public bool ShowItemLabels { get; set; }
        public bool ShowItemToolTips { get; set; }
    }

    public class BarSeriesDefinition : SeriesDefinition
    {
    }

    public class DataSeries : List<DataPoint>
    {
        public SeriesDefinition Definition { get; set; }
    }

    public class DataPoint
    {
        public string XCategory { get; set; }
        public double YValue { get; set; }
        public object DataItem { get; set; }
    }

    public class ItemToolTip2D : Control
    {
        public object Content { get; set; }
    }

    public class ItemToolTipEventArgs : EventArgs
    {
        public DataPoint DataPoint { get; internal set; }
    }
}

namespace Telerik.Windows.Data
{
    public class ObservableItemCollection<T> : ObservableCollection<T>
    {
    }
}
