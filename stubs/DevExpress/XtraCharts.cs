// Stand-in for DevExpress.XtraCharts and DevExpress.XtraPivotGrid: drawing charts and pivot tables is a renderer's
// work, so these hold their series, points, titles and fields and draw them plainly (a bar per point, a cell per
// value). Written from the call sites of ManageOne.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, Bubble, Funnel, Spline, Pie, Doughnut, StepArea, RadarLine, Bar3D, FullStackedBar3D, Funnel3D, Doughnut3D, FullStackedArea3D, StackedArea3D }
    public enum NumericFormat { General, FixedPoint, Percent }

    public class SideBySideBarSeriesLabel : System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public bool LineVisible { get; set; }
        public bool Visible { get; set; }
    }

    public class NumericOptions
    {
        public NumericFormat Format { get; set; }
        public int Precision { get; set; }
    }

    public class PointOptions
    {
        private readonly NumericOptions _valueNumericOptions = new NumericOptions();
        public NumericOptions ValueNumericOptions { get { return _valueNumericOptions; } }
    }

    public class PercentOptions
    {
        public bool ValueAsPercent { get; set; }
    }

    public class PiePointOptions : PointOptions
    {
        private readonly PercentOptions _percentOptions = new PercentOptions();
        public PercentOptions PercentOptions { get { return _percentOptions; } }
    }

    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values) { Argument = argument; Values = values; }
        public object Argument { get; private set; }
        public double[] Values { get; private set; }
    }

    public class Series : System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private readonly List<SeriesPoint> _points = new List<SeriesPoint>();
        private readonly PointOptions _pointOptions = new PointOptions();

        public Series() : this("", ViewType.Bar) { }
        public Series(string name, ViewType view) { Name = name; View = view; Label = new SideBySideBarSeriesLabel(); ShowInLegend = true; }

        public string Name { get; set; }
        public ViewType View { get; set; }
        public SideBySideBarSeriesLabel Label { get; set; }
        public PointOptions PointOptions { get { return _pointOptions; } }
        public bool ShowInLegend { get; set; }
        public string LegendText { get; set; }
        public List<SeriesPoint> Points { get { return _points; } }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
        public bool Visible { get; set; }
    }

    public class AxisRange
    {
        private readonly AxisRange _scrollingRange;
        internal AxisRange(bool withScrolling) { _scrollingRange = withScrolling ? new AxisRange(false) : null; }
        public bool SideMarginsEnabled { get; set; }
        public AxisRange ScrollingRange { get { return _scrollingRange; } }
    }

    public class Axis
    {
        private readonly AxisRange _range = new AxisRange(true);
        public AxisRange Range { get { return _range; } }
        public string VisibleInPanesSerializable { get; set; }
    }

    public class XYDiagram : System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private readonly Axis _axisX = new Axis();
        private readonly Axis _axisY = new Axis();
        public Axis AxisX { get { return _axisX; } }
        public Axis AxisY { get { return _axisY; } }
    }

    // Holds series of points and titles; draws the first series as a bar per point under the first title.
    public class ChartControl : Control, System.ComponentModel.ISupportInitialize
    {
        private readonly List<Series> _series = new List<Series>();
        private readonly List<ChartTitle> _titles = new List<ChartTitle>();
        private readonly Series _seriesTemplate = new Series();

        public List<Series> Series { get { return _series; } }
        public List<ChartTitle> Titles { get { return _titles; } }
        public Series SeriesTemplate { get { return _seriesTemplate; } }
        public XYDiagram Diagram { get; set; }
        public string PaletteName { get; set; }
        public bool CacheToMemory { get; set; }
        public bool RuntimeHitTesting { get; set; }

        public Series[] SeriesSerializable
        {
            get { return _series.ToArray(); }
            set { _series.Clear(); _series.AddRange(value); }
        }

        /// <summary>
        /// Only the first series and the first title are drawn, always as plain bars of each
        /// point's first value, whatever the View, palette or diagram settings. DevExpress draws
        /// every series in its own view type, with axes and a legend.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float top = 4;
            if (_titles.Count > 0 && _titles[0].Visible)
            {
                e.Graphics.DrawString(_titles[0].Text, Font, Brushes.Black, 4, top);
                top += Font.GetHeight(e.Graphics) + 4;
            }
            if (_series.Count == 0 || _series[0].Points.Count == 0)
                return;
            List<SeriesPoint> points = _series[0].Points;
            double max = 0;
            foreach (SeriesPoint point in points)
                max = Math.Max(max, point.Values.Length > 0 ? point.Values[0] : 0);
            float width = (Width - 8f) / points.Count, height = Height - top - 4 - Font.GetHeight(e.Graphics);
            for (int i = 0; i < points.Count; i++)
            {
                float h = max <= 0 ? 0 : (float)(points[i].Values[0] / max * height);
                e.Graphics.FillRectangle(Brushes.SteelBlue, 4 + i * width + 2, top + height - h, width - 4, h);
                e.Graphics.DrawString(Convert.ToString(points[i].Argument), Font, Brushes.Black, 4 + i * width, top + height);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraPivotGrid
{
    // Holds its data source and draws a cell per value of the first rows.
    public class PivotGridControl : Control, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public object DataSource { get; set; }

        /// <summary>
        /// Only a DataTable source is drawn, as a flat grid of its first rows under the column
        /// names. A DevExpress pivot grid instead groups and summarizes the data by its fields into
        /// row, column and data areas.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            System.Data.DataTable table = DataSource as System.Data.DataTable;
            if (table == null)
                return;
            float rowHeight = Font.GetHeight(e.Graphics) + 4, cellWidth = 100;
            for (int c = 0; c < table.Columns.Count; c++)
                e.Graphics.DrawString(table.Columns[c].ColumnName, Font, Brushes.Black, c * cellWidth + 2, 2);
            for (int r = 0; r < table.Rows.Count && (r + 2) * rowHeight < Height; r++)
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    e.Graphics.DrawRectangle(Pens.Gray, c * cellWidth, (r + 1) * rowHeight, cellWidth, rowHeight);
                    e.Graphics.DrawString(Convert.ToString(table.Rows[r][c]), Font, Brushes.Black, c * cellWidth + 2, (r + 1) * rowHeight + 2);
                }
        }
    }
}
