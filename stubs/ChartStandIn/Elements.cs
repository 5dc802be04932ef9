// Stand-in for the .NET Framework's chart control where Mono has none (its
// System.Windows.Forms.DataVisualization is an empty shell). These are the chart elements that
// DrabeNo's GraphForm, VideoForm, VectorEditor, MatrixEditor and Chart2D use, with only the
// members they call. Every change repaints the chart that holds the element; Chart.cs draws them.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line }

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    public enum MarkerStyle { None, Square, Circle }

    public enum ChartImageFormat { Jpeg, Png, Bmp, Tiff, Gif, Emf }

    /// <summary>
    /// A list whose every change repaints the chart it belongs to. Attach is called for each item
    /// put in, so an element learns which chart to repaint.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        internal Chart Chart;

        protected virtual void Attach(T item) { }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Attach(item);
            Chart?.Changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Attach(item);
            Chart?.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Chart?.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Chart?.Changed();
        }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea>
    {
        protected override void Attach(ChartArea item) { item.Chart = Chart; }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        protected override void Attach(Series item)
        {
            item.Chart = Chart;
            // A series added without a name gets the first free one of Series1, Series2, ...
            for (int n = 1; string.IsNullOrEmpty(item.Name); n++)
            {
                string name = "Series" + n;
                bool used = false;
                foreach (Series s in this)
                    used |= s.Name == name;
                if (!used)
                    item.Name = name;
            }
        }
    }

    public class LegendCollection : ChartElementCollection<Legend> { }

    public class AnnotationCollection : ChartElementCollection<Annotation> { }

    public class TitleCollection : ChartElementCollection<Title>
    {
        public Title Add(string text)
        {
            Title title = new Title();
            title.Text = text;
            Add(title);
            return title;
        }
    }

    public class CustomLabelsCollection : ChartElementCollection<string> { }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        /// <summary>
        /// A point given only its Y value has an X of 0, and is drawn at its position (1, 2, 3 ...)
        /// when all the points of its series are so.
        /// </summary>
        public DataPoint Add(params double[] y)
        {
            DataPoint point = new DataPoint();
            point.YValues = y;
            Add(point);
            return point;
        }
    }

    public class DataPoint
    {
        public DataPoint() { YValues = new double[] { 0.0 }; }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class Series
    {
        internal Chart Chart;
        private readonly DataPointCollection m_points = new DataPointCollection();
        private SeriesChartType m_chartType = SeriesChartType.Line;
        private Color m_color = Color.Empty;
        private int m_borderWidth = 1;
        private ChartDashStyle m_dashStyle = ChartDashStyle.Solid;
        private int m_markerSize = 5;
        private MarkerStyle m_markerStyle = MarkerStyle.None;
        private bool m_visibleInLegend = true;
        private string m_legendText = "";

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }

        public DataPointCollection Points
        {
            get
            {
                m_points.Chart = Chart;
                return m_points;
            }
        }

        public SeriesChartType ChartType { get { return m_chartType; } set { m_chartType = value; Chart?.Changed(); } }
        public Color Color { get { return m_color; } set { m_color = value; Chart?.Changed(); } }
        public int BorderWidth { get { return m_borderWidth; } set { m_borderWidth = value; Chart?.Changed(); } }
        public ChartDashStyle BorderDashStyle { get { return m_dashStyle; } set { m_dashStyle = value; Chart?.Changed(); } }
        public int MarkerSize { get { return m_markerSize; } set { m_markerSize = value; Chart?.Changed(); } }
        public MarkerStyle MarkerStyle { get { return m_markerStyle; } set { m_markerStyle = value; Chart?.Changed(); } }
        public bool IsVisibleInLegend { get { return m_visibleInLegend; } set { m_visibleInLegend = value; Chart?.Changed(); } }
        public string LegendText { get { return m_legendText; } set { m_legendText = value; Chart?.Changed(); } }
    }

    public class ChartArea
    {
        internal Chart Chart;
        private Color m_backColor = Color.White;

        public ChartArea()
        {
            AxisX = new Axis(this, false);
            AxisY = new Axis(this, true);
        }

        public string Name { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Color BackColor { get { return m_backColor; } set { m_backColor = value; Chart?.Changed(); } }
    }

    /// <summary>
    /// An axis runs over Minimum to Maximum; NaN, the default, takes that end from the data.
    /// </summary>
    public class Axis
    {
        internal readonly ChartArea Area;
        internal readonly bool Vertical;
        // The range and the pixel span of the last drawing, for the view and pixel conversion.
        internal double ShownMinimum, ShownMaximum;
        internal float PixelStart, PixelEnd;
        private string m_title = "";
        private double m_minimum = double.NaN, m_maximum = double.NaN, m_interval;

        internal Axis(ChartArea area, bool vertical)
        {
            Area = area;
            Vertical = vertical;
            MajorGrid = new Grid(this);
            MinorGrid = new Grid(this);
            MinorGrid.Enabled = false;
            MajorTickMark = new TickMark();
            LabelStyle = new LabelStyle();
            ScaleView = new AxisScaleView(this);
            CustomLabels = new CustomLabelsCollection();
        }

        internal void Changed() { Area.Chart?.Changed(); }

        public string Title { get { return m_title; } set { m_title = value; Changed(); } }
        public double Minimum { get { return m_minimum; } set { m_minimum = value; Changed(); } }
        public double Maximum { get { return m_maximum; } set { m_maximum = value; Changed(); } }
        /// <summary>
        /// Distance between labels; 0 lets the chart choose.
        /// </summary>
        public double Interval { get { return m_interval; } set { m_interval = value; Changed(); } }
        public Grid MajorGrid { get; private set; }
        public Grid MinorGrid { get; private set; }
        public TickMark MajorTickMark { get; private set; }
        public LabelStyle LabelStyle { get; private set; }
        public AxisScaleView ScaleView { get; private set; }
        public CustomLabelsCollection CustomLabels { get; private set; }

        /// <summary>
        /// The axis value at a pixel of the chart, as last drawn.
        /// </summary>
        public double PixelPositionToValue(double position)
        {
            return ShownMinimum + (position - PixelStart) / (PixelEnd - PixelStart) * (ShownMaximum - ShownMinimum);
        }
    }

    public class Grid
    {
        private readonly Axis m_axis;
        private bool m_enabled = true;
        private double m_interval;

        internal Grid(Axis axis) { m_axis = axis; }

        public bool Enabled { get { return m_enabled; } set { m_enabled = value; m_axis.Changed(); } }
        public double Interval { get { return m_interval; } set { m_interval = value; m_axis.Changed(); } }
    }

    public class TickMark
    {
        public double Interval { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; }
    }

    /// <summary>
    /// The part of the axis that is shown: all of it, or the range of the last Zoom.
    /// </summary>
    public class AxisScaleView
    {
        private readonly Axis m_axis;
        internal bool Zoomed;
        private double m_viewMinimum, m_viewMaximum;

        internal AxisScaleView(Axis axis) { m_axis = axis; }

        public bool Zoomable { get; set; }
        public double SmallScrollSize { get; set; }
        public double ViewMinimum { get { return Zoomed ? m_viewMinimum : m_axis.ShownMinimum; } }
        public double ViewMaximum { get { return Zoomed ? m_viewMaximum : m_axis.ShownMaximum; } }

        public void Zoom(double viewStart, double viewEnd)
        {
            m_viewMinimum = viewStart;
            m_viewMaximum = viewEnd;
            Zoomed = true;
            m_axis.Changed();
        }

        public void ZoomReset()
        {
            Zoomed = false;
            m_axis.Changed();
        }
    }

    public class Legend
    {
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class Title
    {
        public string Text { get; set; }
    }

    public abstract class Annotation
    {
        public Axis AxisX { get; set; }
        public Axis AxisY { get; set; }
        public double AnchorX { get; set; } = double.NaN;
        public double AnchorY { get; set; } = double.NaN;
        public Color ForeColor { get; set; } = Color.Black;
        public ContentAlignment AnchorAlignment { get; set; } = ContentAlignment.BottomLeft;
        public bool IsSizeAlwaysRelative { get; set; } = true;
        public virtual string Text { get; set; }
    }

    public class TextAnnotation : Annotation { }
}
