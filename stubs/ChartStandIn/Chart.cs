// Stand-in for the .NET Framework's chart control where Mono has none (its
// System.Windows.Forms.DataVisualization is an empty shell). Chart keeps its chart areas, series,
// legends, titles and annotations and draws them itself: the titles, the axes of the first chart
// area over their limits (the data's range where a limit is unset) with labels and grid, each
// series as a line or as points, the text annotations and the legend. It offers only the members
// that DrabeNo's forms call.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkOrange, Color.MediumPurple, Color.Brown, Color.DeepPink, Color.Gray, Color.Olive, Color.Teal };
        private bool m_initializing;

        public Chart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            ChartAreas = new ChartAreaCollection { Chart = this };
            Series = new SeriesCollection { Chart = this };
            Legends = new LegendCollection { Chart = this };
            Titles = new TitleCollection { Chart = this };
            Annotations = new AnnotationCollection { Chart = this };
            Printing = new PrintingManager(this);
        }

        public ChartAreaCollection ChartAreas { get; private set; }
        public SeriesCollection Series { get; private set; }
        public LegendCollection Legends { get; private set; }
        public TitleCollection Titles { get; private set; }
        public AnnotationCollection Annotations { get; private set; }
        public PrintingManager Printing { get; private set; }
        public Color BackImageTransparentColor { get; set; }

        /// <summary>
        /// Repaints once the message loop or the next Update gets to it; not while the designer
        /// code is between BeginInit and EndInit.
        /// </summary>
        internal void Changed()
        {
            if (!m_initializing)
                Invalidate();
        }

        public void BeginInit() { m_initializing = true; }

        public void EndInit()
        {
            m_initializing = false;
            Changed();
        }

        /// <summary>
        /// The ranges taken from the data are worked out at each drawing, so there is nothing kept
        /// to reset but the picture.
        /// </summary>
        public void ResetAutoValues() { Changed(); }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    Draw(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                ImageFormat[] formats = { ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Tiff, ImageFormat.Gif, ImageFormat.Emf };
                bitmap.Save(imageFileName, formats[(int)format]);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics, ClientRectangle);
            base.OnPaint(e);
        }

        internal void Draw(Graphics g, Rectangle bounds)
        {
            g.Clear(BackColor);
            Font font = Font;
            Brush black = Brushes.Black;
            float top = bounds.Top + 5;
            // Every title is drawn centred in a stack at the top, in the chart's own font; the
            // library's Chart honours each title's docking, alignment and font.
            foreach (Title title in Titles)
            {
                SizeF size = g.MeasureString(title.Text, font);
                g.DrawString(title.Text, font, black, bounds.Left + (bounds.Width - size.Width) / 2, top);
                top += size.Height + 2;
            }
            if (ChartAreas.Count == 0)
                return;
            // Only the first chart area is laid out and drawn here, filling the space below the
            // titles; the library's Chart draws every chart area in the collection, each in its
            // own position.
            ChartArea area = ChartAreas[0];

            // The legend lists the series shown in it, in a column right of the plot.
            float legendWidth = 0;
            // Only the first legend counts, and it always sits in a column right of the plot; the
            // library's Chart supports several legends, docked as each one sets.
            bool showLegend = Legends.Count > 0 && Legends[0].Enabled;
            if (showLegend)
                foreach (Series s in Series)
                    if (s.IsVisibleInLegend)
                        legendWidth = Math.Max(legendWidth, g.MeasureString(LegendTextOf(s), font).Width + 30);

            float lineHeight = font.GetHeight(g);
            float left = bounds.Left + 60 + (string.IsNullOrEmpty(area.AxisY.Title) ? 0 : lineHeight + 4);
            float bottom = bounds.Bottom - 25 - (string.IsNullOrEmpty(area.AxisX.Title) ? 0 : lineHeight + 4);
            RectangleF plot = new RectangleF(left, top + 10, Math.Max(10, bounds.Right - 15 - legendWidth - left), Math.Max(10, bottom - top - 10));

            SetRange(area.AxisX, true, plot.Left, plot.Right);
            SetRange(area.AxisY, false, plot.Bottom, plot.Top);

            using (SolidBrush back = new SolidBrush(area.BackColor))
                g.FillRectangle(back, plot);
            DrawAxis(g, area.AxisX, plot, font);
            DrawAxis(g, area.AxisY, plot, font);
            g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);

            if (!string.IsNullOrEmpty(area.AxisX.Title))
            {
                SizeF size = g.MeasureString(area.AxisX.Title, font);
                g.DrawString(area.AxisX.Title, font, black, plot.Left + (plot.Width - size.Width) / 2, bounds.Bottom - lineHeight - 4);
            }
            if (!string.IsNullOrEmpty(area.AxisY.Title))
            {
                SizeF size = g.MeasureString(area.AxisY.Title, font);
                GraphicsState state = g.Save();
                g.TranslateTransform(bounds.Left + 2, plot.Top + (plot.Height + size.Width) / 2);
                g.RotateTransform(-90);
                g.DrawString(area.AxisY.Title, font, black, 0, 0);
                g.Restore(state);
            }

            GraphicsState clip = g.Save();
            g.SetClip(plot);
            for (int i = 0; i < Series.Count; i++)
                DrawSeries(g, Series[i], ColourOf(i), area);
            foreach (Annotation annotation in Annotations)
            {
                // Only text annotations anchored to both axes are drawn; the library's Chart also
                // places annotations by relative coordinates or on data points, and draws shapes,
                // lines and images.
                if (annotation.AxisX == null || annotation.AxisY == null || string.IsNullOrEmpty(annotation.Text))
                    continue;
                SizeF size = g.MeasureString(annotation.Text, font);
                float x = ToPixel(annotation.AxisX, annotation.AnchorX);
                float y = ToPixel(annotation.AxisY, annotation.AnchorY) - size.Height;
                using (SolidBrush brush = new SolidBrush(annotation.ForeColor))
                    g.DrawString(annotation.Text, font, brush, x, y);
            }
            g.Restore(clip);

            if (showLegend)
            {
                float y = plot.Top;
                for (int i = 0; i < Series.Count; i++)
                {
                    if (!Series[i].IsVisibleInLegend)
                        continue;
                    using (Pen pen = new Pen(ColourOf(i), 2))
                        g.DrawLine(pen, plot.Right + 5, y + lineHeight / 2, plot.Right + 25, y + lineHeight / 2);
                    g.DrawString(LegendTextOf(Series[i]), font, black, plot.Right + 28, y);
                    y += lineHeight + 2;
                }
            }
        }

        private static string LegendTextOf(Series s)
        {
            return string.IsNullOrEmpty(s.LegendText) ? s.Name : s.LegendText;
        }

        private Color ColourOf(int index)
        {
            return Series[index].Color.IsEmpty ? Palette[index % Palette.Length] : Series[index].Color;
        }

        private static bool IndexedX(Series s)
        {
            foreach (DataPoint p in s.Points)
                if (p.XValue != 0.0)
                    return false;
            return true;
        }

        private static double ValueOf(Series s, int index, bool x, bool indexed)
        {
            if (!x)
                return s.Points[index].YValues[0];
            return indexed ? index + 1 : s.Points[index].XValue;
        }

        /// <summary>
        /// Works out the range an axis shows: the zoomed view, else Minimum and Maximum, where
        /// either unset end comes from the data of every series.
        /// </summary>
        private void SetRange(Axis axis, bool x, float pixelStart, float pixelEnd)
        {
            double min = axis.Minimum, max = axis.Maximum;
            if (double.IsNaN(min) || double.IsNaN(max))
            {
                double dataMin = double.MaxValue, dataMax = double.MinValue;
                foreach (Series s in Series)
                {
                    bool indexed = IndexedX(s);
                    for (int i = 0; i < s.Points.Count; i++)
                    {
                        double v = ValueOf(s, i, x, indexed);
                        dataMin = Math.Min(dataMin, v);
                        dataMax = Math.Max(dataMax, v);
                    }
                }
                if (dataMin > dataMax)
                {
                    dataMin = 0.0;
                    dataMax = 1.0;
                }
                if (double.IsNaN(min)) min = dataMin;
                if (double.IsNaN(max)) max = dataMax;
            }
            if (axis.ScaleView.Zoomed)
            {
                min = axis.ScaleView.ViewMinimum;
                max = axis.ScaleView.ViewMaximum;
            }
            if (!(max > min))
                max = min + 1.0;
            axis.ShownMinimum = min;
            axis.ShownMaximum = max;
            axis.PixelStart = pixelStart;
            axis.PixelEnd = pixelEnd;
        }

        private static float ToPixel(Axis axis, double value)
        {
            double p = axis.PixelStart + (value - axis.ShownMinimum) / (axis.ShownMaximum - axis.ShownMinimum) * (axis.PixelEnd - axis.PixelStart);
            // Far-off values are held near the plot, where GDI+ can still draw towards them.
            return (float)Math.Max(-1e5, Math.Min(1e5, p));
        }

        private static void DrawAxis(Graphics g, Axis axis, RectangleF plot, Font font)
        {
            double span = axis.ShownMaximum - axis.ShownMinimum;
            double step = axis.Interval > 0 ? axis.Interval : NiceStep(span / 5.0);
            if (span / step > 100)
                step = NiceStep(span / 5.0);
            using (Pen gridPen = new Pen(Color.LightGray))
            {
                for (double v = Math.Ceiling(axis.ShownMinimum / step) * step; v <= axis.ShownMaximum + step * 1e-9; v += step)
                {
                    float p = ToPixel(axis, v);
                    string label = Label(axis.LabelStyle.Format, Math.Abs(v) < step * 1e-9 ? 0.0 : v);
                    SizeF size = g.MeasureString(label, font);
                    if (axis.Vertical)
                    {
                        if (axis.MajorGrid.Enabled) g.DrawLine(gridPen, plot.Left, p, plot.Right, p);
                        g.DrawLine(Pens.Black, plot.Left - 4, p, plot.Left, p);
                        g.DrawString(label, font, Brushes.Black, plot.Left - 6 - size.Width, p - size.Height / 2);
                    }
                    else
                    {
                        if (axis.MajorGrid.Enabled) g.DrawLine(gridPen, p, plot.Top, p, plot.Bottom);
                        g.DrawLine(Pens.Black, p, plot.Bottom, p, plot.Bottom + 4);
                        g.DrawString(label, font, Brushes.Black, p - size.Width / 2, plot.Bottom + 5);
                    }
                }
            }
        }

        /// <summary>
        /// 1, 2 or 5 times a power of ten, the first at least as large as rough.
        /// </summary>
        private static double NiceStep(double rough)
        {
            if (!(rough > 0) || double.IsInfinity(rough))
                return 1.0;
            double power = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double f = rough / power;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * power;
        }

        private static string Label(string format, double value)
        {
            if (string.IsNullOrEmpty(format))
                return value.ToString("G4");
            string label = format.Contains("{") ? string.Format(format, value) : value.ToString(format);
            return label.Length == 0 ? "0" : label;
        }

        private static void DrawSeries(Graphics g, Series s, Color colour, ChartArea area)
        {
            int n = s.Points.Count;
            if (n == 0)
                return;
            bool indexed = IndexedX(s);
            PointF[] points = new PointF[n];
            for (int i = 0; i < n; i++)
                points[i] = new PointF(ToPixel(area.AxisX, ValueOf(s, i, true, indexed)), ToPixel(area.AxisY, ValueOf(s, i, false, indexed)));

            using (Pen pen = new Pen(colour, Math.Max(1, s.BorderWidth)))
            using (SolidBrush brush = new SolidBrush(colour))
            {
                DashStyle[] styles = { DashStyle.Solid, DashStyle.Dash, DashStyle.DashDot, DashStyle.DashDotDot, DashStyle.Dot, DashStyle.Solid };
                pen.DashStyle = styles[(int)s.BorderDashStyle];
                // Only Line and Point series are drawn here, and any other chart type shows just
                // its markers, if it has any; the library's Chart draws columns, bars, areas and
                // its other types as well.
                if (s.ChartType == SeriesChartType.Line && n > 1)
                    g.DrawLines(pen, points);
                if (s.ChartType == SeriesChartType.Point || s.MarkerStyle != MarkerStyle.None)
                {
                    float r = Math.Max(1, s.MarkerSize) / 2f;
                    foreach (PointF p in points)
                    {
                        // Square markers are drawn as squares, and every other marker style is
                        // drawn as a circle; the library's Chart draws diamonds, triangles,
                        // crosses and stars as their own shapes.
                        if (s.MarkerStyle == MarkerStyle.Square)
                            g.FillRectangle(brush, p.X - r, p.Y - r, 2 * r, 2 * r);
                        else
                            g.FillEllipse(brush, p.X - r, p.Y - r, 2 * r, 2 * r);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Prints what the chart draws, scaled into the page margins.
    /// </summary>
    public class PrintingManager
    {
        private readonly Chart m_chart;

        internal PrintingManager(Chart chart) { m_chart = chart; }

        public void Print(bool showPrintDialog)
        {
            using (PrintDocument document = new PrintDocument())
            {
                document.PrintPage += (sender, e) => m_chart.Draw(e.Graphics, e.MarginBounds);
                if (showPrintDialog)
                {
                    using (PrintDialog dialog = new PrintDialog())
                    {
                        dialog.Document = document;
                        if (dialog.ShowDialog() != DialogResult.OK)
                            return;
                    }
                }
                document.Print();
            }
        }
    }
}
