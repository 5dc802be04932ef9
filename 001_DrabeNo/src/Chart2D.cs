/*
 * Draws two-dimensional charts into a Windows Forms control with GDI+: contour lines traced
 * through a matrix, colour-banded matrix cells, line series and histogram bars. Callers store data
 * through the Add…ToPlot and Add…Data methods and set axis limits, extrema and options, and
 * nothing appears until the next paint. OnPaint lays out the frame in AddChartStyle, draws the
 * chosen chart type, then draws axes, labels, legends and annotations in AddAnnotations. Every
 * drawing step maps data to pixels through Point2D, which reads the axis limits and the plot
 * rectangle held in fields, so the layout must be computed before any data is drawn. Contours come
 * from FindContourStart and ConstructContour, which walk matrix cells level by level and collect
 * crossing points into a Series, marking cells visited per level.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DrabeNo
{
    /// <summary>
    /// What Chart2D draws in OnPaint.
    /// </summary>
    public enum ChartTypeEnum
    {
        /// <summary>
        /// Contour lines over the matrix on a row/column index grid. When Fill is set,
        /// colour-banded cells are drawn underneath first.
        /// </summary>
        Contour,
        /// <summary>
        /// Only the colour-banded cells, with NumberOfContours evenly spaced levels.
        /// </summary>
        XYcolor,
        /// <summary>
        /// As Contour, but cells and contour points are placed by the vectors given to AddXData and
        /// AddYData.
        /// </summary>
        ContourXY,
        /// <summary>
        /// Each series in SeriesToPlot, drawn in a palette colour chosen by its position in the
        /// list.
        /// </summary>
        Line,
        /// <summary>
        /// One bar per bin from AddHistogramVectors.
        /// </summary>
        Histogram
    }

    /// <summary>
    /// How the points of a line series are marked: Line draws the segments only, Sphere adds a dot
    /// at each point inside the limits.
    /// </summary>
    public enum LineTypeEnum
    {
        Line,
        Sphere
    }

    /// <summary>
    /// Plot data and options stay in fields between paints, and OnPaint redraws everything from
    /// them each time. Changing data or options therefore has no visible effect until the control
    /// repaints.
    /// </summary>
    public class Chart2D : UserControl
    {
        /// <summary>
        /// Bin positions and frequencies read together by AddHistogram, index by index. The
        /// frequency vector needs at least as many entries as the bin vector.
        /// </summary>
        private Vector m_histogramBins;
        private Vector m_histogramFrequency;
        /// <summary>
        /// Matrix for the contour and colour charts. The row index runs along y and the column
        /// index along x, as the Point2D(j, i) calls in the cell loops show.
        /// </summary>
        private Matrix m_matrixToPlot;
        /// <summary>
        /// Filled by AddSeriesToPlot, where each call appends one series. Nothing in the class
        /// removes one.
        /// </summary>
        private List<Series> m_SeriesToPlot;
        private Vector m_dataX;
        private Vector m_dataY;
        /// <summary>
        /// Levels used in place of evenly spaced ones when LevelsProvided is true.
        /// </summary>
        private Vector m_dataLevels;

        /// <summary>
        /// Whole client rectangle, filled beige by AddChartStyle.
        /// </summary>
        private Rectangle m_chartArea;
        /// <summary>
        /// White region behind the plot. When a colour bar is drawn it is wider than the plot area,
        /// by the space the bar needs.
        /// </summary>
        private Rectangle m_drawingArea;
        /// <summary>
        /// Rectangle that Point2D maps the axis limits onto. It is reset in AddChartStyle on every
        /// paint, so it holds the previous paint's layout until that call.
        /// </summary>
        private Rectangle m_plotArea;

        private int m_topMargin;
        private int m_bottomMargin;
        private int m_leftMargin;
        /// <summary>
        /// Right margin of the plot area. The drawing area's right margin is m_drawingMargin, and
        /// the colour bar sits in the gap between the two.
        /// </summary>
        private int m_plotMargin;
        private int m_drawingMargin;

        private int m_tick_length;

        /// <summary>
        /// Numbers of tick intervals. The tick loops run from 0 to the count inclusive, so 8
        /// intervals give 9 labels.
        /// </summary>
        private int m_number_X_tick_intervals;
        private int m_number_Y_tick_intervals;

        /// <summary>
        /// Spacing set through XInterval and YInterval. The setters turn it into a tick-interval
        /// count at the moment they are called.
        /// </summary>
        private double m_X_interval;
        private double m_Y_interval;

        private int m_number_contours;
        private int m_number_decimal_places;

        private string m_title;
        private string m_xLabel;
        private string m_yLabel;
        /// <summary>
        /// "Point" makes the Contour chart mark contour points instead of joining them. Any other
        /// value draws lines.
        /// </summary>
        private string m_style;

        private ChartTypeEnum m_charttype;
        private LineTypeEnum m_linetype;

        /// <summary>
        /// Whether space for a colour bar is reserved and the bar drawn. The bar is only drawn when
        /// a matrix is present.
        /// </summary>
        private bool m_colorbar;
        /// <summary>
        /// Chooses the overloads that take m_dataLevels instead of a level count.
        /// </summary>
        private bool m_levelsProvided;
        /// <summary>
        /// Draws coloured cells under the contours and makes the contour lines black.
        /// </summary>
        private bool m_fill;
        private bool m_clear;

        /// <summary>
        /// Extrema from AddExtrema. Their midpoint picks the pivot level of the colour ramp, and
        /// both stay 0 unless AddExtrema is called.
        /// </summary>
        private double m_Amin, m_Amax;

        private List<Annotation> m_Annotations;
        private List<Legend> m_Legends;

        private IContainer components;

        /// <summary>
        /// Axis limits in data units, lower then upper. They are shared by Point2D, the cell loops
        /// and the clamping in the series drawers, and they start at zero.
        /// </summary>
        private double[] m_xlims = new double[2];
        private double[] m_ylims = new double[2];

        /// <summary>
        /// Sets up a contour chart with a colour bar, 20 levels and 8 tick intervals per axis. The
        /// axis limits stay at zero, and Point2D divides by their spans. AddXAxisLimits and
        /// AddYAxisLimits (or AddFilledContours) must therefore set them before anything that maps
        /// data is painted.
        /// </summary>
        public Chart2D()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Location = new Point(0, 0);
            ColorBar = true;
            ChartType = ChartTypeEnum.Contour;

            NumberOfContours = 20;
            NumberOfDecimalPlaces = 2;
            NumberOfXTickIntervals = 8;
            NumberOfYTickIntervals = 8;

            TickLength = 5;

            Title = "My graph";
            XLabel = "Column number";
            YLabel = "Row number";

            m_Annotations = new List<Annotation>();
            m_Legends = new List<Legend>();
            m_SeriesToPlot = new List<Series>();
        }

        /// <summary>
        /// Fills one quadrilateral per matrix cell, with corners at (j,i), (j,i+1), (j+1,i+1) and
        /// (j+1,i) in index units. The rows come from the y limits and the columns from the x
        /// limits. Each cell takes the colour of the band its value falls in, among Nc levels
        /// spread evenly between z.Min and z.Max.
        /// </summary>
        public void AddXYColour(Graphics g, Matrix z, int Nc)
        {
            int Nr = z.Nrows;
            int Nc2 = z.Ncols;

            double Zmin = z.Min;
            double Zmax = z.Max;

            Vector level = CalculateContourLevels(Zmin, Zmax, Nc);

            PointF[] vertices = new PointF[4];
            SolidBrush brush = new SolidBrush(Color.White);

            // The casts truncate the limits. Limits 0.5 to 4.9 cover rows 0 to 3, because the loop
            // stops before the truncated upper value.
            for (int i = (int)m_ylims[0]; i < (int)m_ylims[1]; i++)
            {
                for (int j = (int)m_xlims[0]; j < (int)m_xlims[1]; j++)
                {
                    vertices[0] = Point2D(j, i);
                    vertices[1] = Point2D(j, i + 1);
                    vertices[2] = Point2D(j + 1, i + 1);
                    vertices[3] = Point2D(j + 1, i);

                    int cy = 0;
                    int k = 0;

                    // The pivot cy is the index of the first level at or above the midpoint of the
                    // extrema. If even the top level lies below the midpoint, the last level
                    // becomes the pivot. The pivot does not depend on the cell.
                    if (level[Nc - 1] < (m_Amin + m_Amax) / 2)
                    {
                        cy = Nc - 1;
                    }
                    else
                    {
                        for (int x = 0; x < Nc; x++)
                        {
                            if (level[x] >= (m_Amin + m_Amax) / 2)
                            {
                                cy = x;
                                break;
                            }
                        }
                    }

                    // The band k is the first level not below the cell value. A value above every
                    // level keeps Nc-1. Example: with levels 2, 4, 6 and 8, a value of 5 gives k =
                    // 2 and a value of 9 gives k = 3.
                    k = Nc - 1;
                    for (int x = 0; x < Nc; x++)
                    {
                        if (level[x] >= z[i, j])
                        {
                            k = x;
                            break;
                        }
                    }

                    brush = new SolidBrush(CalculateColor(k, cy, Nc));
                    g.FillPolygon(brush, vertices);
                }
            }
        }

        /// <summary>
        /// Same cell colouring as the count overload, but the bands come from the caller's levels.
        /// These should be ascending, because the first-match search at the band step assumes it.
        /// </summary>
        public void AddXYColour(Graphics g, Matrix z, Vector levels)
        {
            int Nr = z.Nrows;
            int Nc2 = z.Ncols;

            int Nc = levels.Dim;

            double Zmin = z.Min;
            double Zmax = z.Max;

            PointF[] vertices = new PointF[4];
            SolidBrush brush = new SolidBrush(Color.White);

            for (int i = (int)m_ylims[0]; i < (int)m_ylims[1]; i++)
            {
                for (int j = (int)m_xlims[0]; j < (int)m_xlims[1]; j++)
                {
                    vertices[0] = Point2D(j, i);
                    vertices[1] = Point2D(j, i + 1);
                    vertices[2] = Point2D(j + 1, i + 1);
                    vertices[3] = Point2D(j + 1, i);

                    int cy = 0;
                    int k = 0;

                    // Same pivot rule as the count overload, applied to the caller's levels.
                    if (levels[Nc - 1] < (m_Amin + m_Amax) / 2)
                    {
                        cy = Nc - 1;
                    }
                    else
                    {
                        for (int x = 0; x < Nc; x++)
                        {
                            if (levels[x] >= (m_Amin + m_Amax) / 2)
                            {
                                cy = x;
                                break;
                            }
                        }
                    }

                    // The first caller level at or above the cell value picks the colour. A value
                    // above all of them takes the last band.
                    k = Nc - 1;
                    for (int x = 0; x < Nc; x++)
                    {
                        if (levels[x] >= z[i, j])
                        {
                            k = x;
                            break;
                        }
                    }

                    brush = new SolidBrush(CalculateColor(k, cy, Nc));
                    g.FillPolygon(brush, vertices);
                }
            }
        }

        /// <summary>
        /// Fills cells in data coordinates, each dS wide and dY high, for the index range that the
        /// axis limits cover. The bands come from Nc evenly spaced levels between the matrix
        /// minimum and maximum.
        /// </summary>
        public void AddXYColourXY(Graphics g, Matrix z, Vector X, Vector Y, int Nc)
        {
            double Zmin = z.Min;
            double Zmax = z.Max;
            Vector level = CalculateContourLevels(Zmin, Zmax, Nc);

            PointF[] vertices = new PointF[4];
            SolidBrush brush = new SolidBrush(Color.White);

            double xc, yc;
            // The Nrows cells of a column share the Y span and the Ncols cells of a row the X
            // span, so the cells fill the plot. Example: Y from 0 to 10 with 5 rows gives dY = 2.
            double dY = (1.0 / z.Nrows) * (Y[Y.Dim - 1] - Y[0]);
            double dS = (1.0 / z.Ncols) * (X[X.Dim - 1] - X[0]);

            // First and last cell indices covering the limits, truncated. Example: Y from 0 to 10,
            // 6 rows and limits 2 to 8 give i1 = 1 (from 1.2) and i2 = 4 (from 4.8).
            int i1 = (int)(z.Nrows * (m_ylims[0] - Y[0]) / (Y[Y.Dim - 1] - Y[0]));
            int i2 = (int)(z.Nrows * (m_ylims[1] - Y[0]) / (Y[Y.Dim - 1] - Y[0]));
            int j1 = (int)(z.Ncols * (m_xlims[0] - X[0]) / (X[X.Dim - 1] - X[0]));
            int j2 = (int)(z.Ncols * (m_xlims[1] - X[0]) / (X[X.Dim - 1] - X[0]));

            for (int i = i1; i < i2; i++)
            {
                // Rows are laid out from the lower limit, not from Y[0]: the i-th row starts (i -
                // i1)·dY above m_ylims[0]. Example: with dY = 2, a lower limit of 4 and i1 = 2,
                // row 2 starts at 4 and row 3 at 6.
                yc = m_ylims[0] + (i - i1) * dY;

                for (int j = j1; j < j2; j++)
                {
                    // Columns are placed the same way, counting dS steps from the lower x limit.
                    xc = m_xlims[0] + (j - j1) * dS;

                    vertices[0] = Point2D(xc, yc);
                    vertices[1] = Point2D(xc, yc + dY);
                    vertices[2] = Point2D(xc + dS, yc + dY);
                    vertices[3] = Point2D(xc + dS, yc);

                    int cy = 0;
                    int k = 0;

                    // Pivot level, as in AddXYColour: the first level at or above the midpoint of
                    // the extrema, or the last level if none reaches it.
                    if (level[Nc - 1] < (m_Amin + m_Amax) / 2.0)
                    {
                        cy = Nc - 1;
                    }
                    else
                    {
                        for (int x = 0; x < Nc; x++)
                        {
                            if (level[x] >= (m_Amin + m_Amax) / 2.0)
                            {
                                cy = x;
                                break;
                            }
                        }
                    }

                    // Band of the cell value, as in AddXYColour. A value above every level takes
                    // Nc-1.
                    k = Nc - 1;
                    for (int x = 0; x < Nc; x++)
                    {
                        if (level[x] >= z[i, j])
                        {
                            k = x;
                            break;
                        }
                    }

                    brush = new SolidBrush(Chart2D.CalculateColor(k, cy, Nc));
                    g.FillPolygon(brush, vertices);
                }
            }
        }

        /// <summary>
        /// As the count overload of AddXYColourXY, but with the caller's ascending levels. Nc is
        /// their count.
        /// </summary>
        public void AddXYColourXY(Graphics g, Matrix z, Vector X, Vector Y, Vector levels)
        {
            double Zmin = z.Min;
            double Zmax = z.Max;

            int Nc = levels.Dim;

            PointF[] vertices = new PointF[4];
            SolidBrush brush = new SolidBrush(Color.White);

            double xc, yc;
            // Cell sizes are spread evenly over the full X and Y spans, as in the count overload.
            double dY = (1.0 / z.Nrows) * (Y[Y.Dim - 1] - Y[0]);
            double dS = (1.0 / z.Ncols) * (X[X.Dim - 1] - X[0]);

            // First and last cell indices inside the limits, truncated, as in the count overload.
            int i1 = (int)(z.Nrows * (m_ylims[0] - Y[0]) / (Y[Y.Dim - 1] - Y[0]));
            int i2 = (int)(z.Nrows * (m_ylims[1] - Y[0]) / (Y[Y.Dim - 1] - Y[0]));
            int j1 = (int)(z.Ncols * (m_xlims[0] - X[0]) / (X[X.Dim - 1] - X[0]));
            int j2 = (int)(z.Ncols * (m_xlims[1] - X[0]) / (X[X.Dim - 1] - X[0]));

            for (int i = i1; i < i2; i++)
            {
                yc = m_ylims[0] + (i - i1) * dY;

                for (int j = j1; j < j2; j++)
                {
                    xc = m_xlims[0] + (j - j1) * dS;

                    vertices[0] = Point2D(xc, yc);
                    vertices[1] = Point2D(xc, yc + dY);
                    vertices[2] = Point2D(xc + dS, yc + dY);
                    vertices[3] = Point2D(xc + dS, yc);

                    int cy = 0;
                    int k = 0;

                    if (levels[Nc - 1] < (m_Amin + m_Amax) / 2.0)
                    {
                        cy = Nc - 1;
                    }
                    else
                    {
                        for (int x = 0; x < Nc; x++)
                        {
                            if (levels[x] >= (m_Amin + m_Amax) / 2.0)
                            {
                                cy = x;
                                break;
                            }
                        }
                    }

                    k = Nc - 1;
                    for (int x = 0; x < Nc; x++)
                    {
                        if (levels[x] >= z[i, j])
                        {
                            k = x;
                            break;
                        }
                    }

                    brush = new SolidBrush(Chart2D.CalculateColor(k, cy, Nc));
                    g.FillPolygon(brush, vertices);
                }
            }
        }

        /// <summary>
        /// Maps a band index to a colour on a ramp that pivots at cy. Bands up to the pivot run
        /// from blue at 0 to yellow at cy. Above the pivot, red stays at 255 while green falls and
        /// blue rises. Example: Nc = 20, cy = 10 and c = 12 give (255, 204, 51). Convert.ToByte
        /// rounds to the nearest byte.
        /// </summary>
        static private Color CalculateColor(int c_, int cy, int Nc)
        {
            int c;
            // Math.DivRem returns the remainder, so a non-negative index wraps into 0..Nc-1. An
            // index of Nc becomes 0.
            Math.DivRem(c_, Nc, out c);

            Color color;

            // Example below the pivot: cy = 10 and c = 5 give 255·5/10 = 127.5 for each channel.
            // Convert.ToByte rounds this half to the even value 128, giving a grey (128, 128,
            // 128).
            if (c <= cy)
            {
                // With the pivot at 0 the formula would divide by zero, so band 0 is set to pure
                // blue.
                if (cy == 0)
                    color = Color.FromArgb(0, 0, 255);
                else
                    color = Color.FromArgb(
                       Convert.ToByte(255 * Convert.ToDouble(c) / cy),
                       Convert.ToByte(255 * Convert.ToDouble(c) / cy),
                       Convert.ToByte(255 * Convert.ToDouble(cy - c) / cy));
            }
            else
                color = Color.FromArgb(255,
                   Convert.ToByte(255 * Convert.ToDouble(Nc - c) / (Nc - cy)),
                   Convert.ToByte(255 * Convert.ToDouble(c - cy) / (Nc - cy)));

            return color;
        }

        /// <summary>
        /// Traces the contours of nc evenly spaced levels on the index grid and fills each closed
        /// contour with its level's colour. Levels are drawn from lowest to highest, so higher ones
        /// paint over lower ones. It throws InvalidOperationException when nc &lt; 1 or the matrix
        /// has fewer than two rows or columns, since each cell needs two samples each way.
        /// </summary>
        public void AddFilledContours(Graphics g, Matrix z, int nc)
        {
            if ((nc < 1) || (z.Nrows < 2) || (z.Ncols < 2))
                throw new System.InvalidOperationException("The number of contours was less than one or a dimension of the matrix was less than two");

            int Nr = z.Nrows;
            int Nc = z.Ncols;

            Vector X = new Vector(Nc);
            Vector Y = new Vector(Nr);

            for (int j = 0; j < Nc; j++)
                X[j] = j;
            for (int i = 0; i < Nr; i++)
                Y[i] = i;

            // Replaces any limits set earlier with the full index range, 0..Ncols-1 and
            // 0..Nrows-1. Later painting uses these limits.
            AddLimits(X, Y);

            // Get the maximum value of the function.
            double maxZ = -1.0E+12;
            // Minimum and maximum found by a full scan, starting from sentinels of ±1e12.
            double minZ = 1.0E+12;
            for (int i = 0; i < Nr; i++)
            {
                for (int j = 0; j < Nc; j++)
                {
                    if (z[i, j] > maxZ)
                        maxZ = z[i, j];
                    if (z[i, j] < minZ)
                        minZ = z[i, j];
                }
            }

            // We know the exact number of levels.
            Vector level = CalculateContourLevels(minZ, maxZ, nc);

            // Indicates which square cells have already been visited.
            int starti = 0;
            // Start cell and side, overwritten by FindContourStart whenever it finds a start and
            // then passed to ConstructContour.
            int startj = 0;
            int starts = 0;

            // One visited flag per level and per cell, so a cell traced for one level can still
            // start a contour of another. There are (Nr-1)×(Nc-1) cells, each bounded by four
            // samples.
            int[,,] square_visited = new int[nc, Nr - 1, Nc - 1];
            for (int k = 0; k < nc; k++)
            {
                for (int i = 0; i < Nr - 1; i++)
                {
                    for (int j = 0; j < Nc - 1; j++)
                    {
                        square_visited[k, i, j] = 0;
                    }
                }
            }

            // Visit each contour level.
            var prevSeries = new List<Series>();
            var allSeries = new List<Series>();
            // For each level, contours are traced until FindContourStart finds no unvisited cell
            // the level crosses. ConstructContour marks the cells it walks, which is what ends the
            // inner loop.
            for (int contour = 0; contour < nc; contour++)
            {
                bool b = false;
                do
                {
                    b = FindContourStart(z, square_visited, contour, level[contour], ref starti, ref startj, ref starts);
                    if (b)
                    {
                        Series s = new Series();
                        ConstructContour(s, X, Y, z, square_visited, level[contour], contour, starti, startj, starts);
                        allSeries.Add(s);
                        // Each new contour is compared only with contours of lower levels, which
                        // prevSeries holds.
                        AddFilledSeries(s, prevSeries, g, X, Y, contour, nc);
                    }
                } while (b);
                // A copy, so the next level is compared with the earlier levels' contours and not
                // with itself or the other contours of its own level.
                prevSeries = new List<Series>(allSeries);
            }
        }

        /// <summary>
        /// Fills one traced contour. Its colour comes from a ramp pivoting at the middle level
        /// index Nc/2 rather than at the extrema. Example: Nc = 20 gives a pivot of 10, so c = 0 is
        /// blue, c = 10 is (255, 255, 0) and c = 12 is (255, 204, 51).
        /// </summary>
        private void AddFilledSeries(Series new_series, List<Series> previousContours, Graphics g, Vector X, Vector Y, int c, int Nc)
        {
            // One level has no midpoint to divide by; its contour takes the blue of c = 0.
            int Nc2 = Math.Max(Nc / 2, 1);

            Color color;

            if (c <= Nc2)
            {
                color = Color.FromArgb(
                   Convert.ToByte(255 * Convert.ToDouble(c) / Nc2),
                   Convert.ToByte(255 * Convert.ToDouble(c) / Nc2),
                   Convert.ToByte(255 * Convert.ToDouble(Nc2 - c) / Nc2));
            }
            else
                color = Color.FromArgb(255,
                   Convert.ToByte(255 * Convert.ToDouble(Nc - c) / Nc2),
                   Convert.ToByte(255 * Convert.ToDouble(c - Nc2) / Nc2));

            Pen pen = new Pen(color);
            Pen borderPen = new Pen(Color.Black);
            SolidBrush brush = new SolidBrush(color);

            // The lowest level is compared with nothing. Its polygon is filled and outlined in
            // black.
            if (c == 0)
            {
                PointF[] p1 = new PointF[new_series.Points.Count];
                for (int p = 0; p < new_series.Points.Count; p++)
                {
                    p1[p] = Point2D(new_series.Points[p].XValue, new_series.Points[p].YValues[0]);
                }
                g.FillPolygon(brush, p1);
                g.DrawPolygon(borderPen, p1);

                return;
            }
            else
            {
                PointF[] p1 = new PointF[new_series.Points.Count];
                byte[] pathTypes = new byte[new_series.Points.Count];
                for (int p = 0; p < new_series.Points.Count; p++)
                {
                    p1[p] = Point2D(new_series.Points[p].XValue, new_series.Points[p].YValues[0]);
                    pathTypes[p] = (byte)PathPointType.Line;
                }

                // The points are joined by straight segments into one figure, and the regions
                // built from it are compared with each earlier contour.
                GraphicsPath gp = new GraphicsPath(p1, pathTypes);
                Region r = new Region(gp);
                Region r2 = new Region(gp);
                Region r3 = new Region(gp);

                for (int i = 0; i < previousContours.Count; i++)
                {
                    PointF[] p2 = new PointF[previousContours[i].Points.Count];
                    byte[] pathTypes2 = new byte[previousContours[i].Points.Count];
                    for (int p = 0; p < previousContours[i].Points.Count; p++)
                    {
                        p2[p] = Point2D(previousContours[i].Points[p].XValue, previousContours[i].Points[p].YValues[0]);
                        pathTypes2[p] = (byte)PathPointType.Line;
                    }
                    GraphicsPath gp2 = new GraphicsPath(p2, pathTypes2);
                    Region r4 = new Region(gp2);

                    // r2 becomes the overlap of this contour with the earlier one. If the overlap
                    // equals this contour, it lies inside the earlier one and its own region is
                    // filled. If the overlap equals the earlier contour, the union is filled.
                    // Contours that are disjoint or cross draw nothing for that pair. Equals
                    // compares the regions in the coordinate space of g.
                    r2.Intersect(r4);
                    if (r2.Equals(r, g))
                    {
                        g.FillRegion(brush, r);
                        g.DrawPolygon(borderPen, p1);
                    }
                    else if (r2.Equals(r4, g))
                    {
                        r3.Union(r4);
                        g.FillRegion(brush, r3);
                        g.DrawPolygon(borderPen, p1);
                    }
                    // Intersect and Union change a region in place, so both are reset to this
                    // contour before the next comparison.
                    r2 = r.Clone();
                    r3 = r.Clone();
                }
            }
        }

        /// <summary>
        /// Draws contour lines for nc evenly spaced levels between the matrix minimum and maximum
        /// on the index grid, keeping the current axis limits. The style string is passed through
        /// to AddContourSeries. It throws on the same bad arguments as AddFilledContours.
        /// </summary>
        public void AddContours(Graphics g, string style, Matrix z, int nc)
        {
            if ((nc < 1) || (z.Nrows < 2) || (z.Ncols < 2))
                throw new System.InvalidOperationException("The number of contours was less than one or a dimension of the matrix was less than two");

            int Nr = z.Nrows;
            int Nc = z.Ncols;

            Vector X = new Vector(Nc);
            Vector Y = new Vector(Nr);

            for (int j = 0; j < Nc; j++)
                X[j] = j;
            for (int i = 0; i < Nr; i++)
                Y[i] = i;

            // Get the maximum value of the function.
            double maxZ = -1.0E+12;
            double minZ = 1.0E+12;
            for (int i = 0; i < Nr; i++)
            {
                for (int j = 0; j < Nc; j++)
                {
                    if (z[i, j] > maxZ)
                        maxZ = z[i, j];
                    if (z[i, j] < minZ)
                        minZ = z[i, j];
                }
            }

            // A matrix whose spread is at most nc·Matrix.ZeroTolerance draws no contours. Example:
            // with nc = 20, the spread must exceed 20·ZeroTolerance for anything to be traced.
            if (Math.Abs(maxZ - minZ) > nc * Matrix.ZeroTolerance)
            {
                // We know the exact number of levels.
                Vector level = CalculateContourLevels(minZ, maxZ, nc);

                // Indicates which square cells have already been visited.
                int starti = 0;
                int startj = 0;
                int starts = 0;
                int[,,] square_visited = new int[nc, Nr - 1, Nc - 1];
                for (int ic = 0; ic < nc; ic++)
                {
                    for (int i = 0; i < Nr - 1; i++)
                    {
                        for (int j = 0; j < Nc - 1; j++)
                        {
                            square_visited[ic, i, j] = 0;
                        }
                    }
                }

                // Visit each contour level in turn.
                for (int ic = 0; ic < nc; ic++)
                {
                    bool b = false;
                    do
                    {
                        b = FindContourStart(z, square_visited, ic, level[ic], ref starti, ref startj, ref starts);
                        if (b)
                        {
                            Series s = new Series();
                            ConstructContour(s, X, Y, z, square_visited, level[ic], ic, starti, startj, starts);
                            // Each contour is drawn as soon as it is traced, in the colour of
                            // level index ic, or in black when Fill is set.
                            AddContourSeries(s, style, g, ic, level, nc);
                        }
                    } while (b);
                }
            }
        }

        /// <summary>
        /// Draws line contours with points placed by X and Y. X is indexed by column and Y by row,
        /// so they need Ncols and Nrows entries. The levels come from z.Min and z.Max.
        /// </summary>
        public void AddContours(Graphics g, Matrix z, Vector X, Vector Y, int nc)
        {
            if ((nc < 1) || (z.Nrows < 2) || (z.Ncols < 2))
                throw new System.InvalidOperationException("The number of contours was less than one or a dimension of the matrix was less than two");

            int Nr = z.Nrows;
            int Nc = z.Ncols;

            double maxZ = z.Max;
            double minZ = z.Min;

            // The same flatness rule as the index-grid overload: a spread of at most
            // nc·ZeroTolerance draws nothing.
            if (Math.Abs(maxZ - minZ) > nc * Matrix.ZeroTolerance)
            {
                // We know the exact number of levels.
                Vector level = CalculateContourLevels(minZ, maxZ, nc);

                // Indicates which square cells have already been visited.
                int starti = 0;
                int startj = 0;
                int starts = 0;

                int[,,] square_visited = new int[nc, Nr - 1, Nc - 1];
                for (int ic = 0; ic < nc; ic++)
                {
                    for (int i = 0; i < Nr - 1; i++)
                    {
                        for (int j = 0; j < Nc - 1; j++)
                        {
                            square_visited[ic, i, j] = 0;
                        }
                    }
                }

                // Visit each contour level in turn.
                for (int ic = 0; ic < nc; ic++)
                {
                    bool b = false;
                    do
                    {
                        b = FindContourStart(z, square_visited, ic, level[ic], ref starti, ref startj, ref starts);
                        if (b)
                        {
                            Series s = new Series();
                            ConstructContour(s, X, Y, z, square_visited, level[ic], ic, starti, startj, starts);
                            // The style is fixed to "Line" in this overload.
                            AddContourSeries(s, "Line", g, ic, level, nc);
                        }
                    } while (b);
                }
            }
        }

        /// <summary>
        /// Draws line contours at the caller's levels on the index grid. There is no flatness
        /// check, and each level's colour index is its position in v.
        /// </summary>
        public void AddContours(Graphics g, Matrix z, Vector v)
        {
            int Nr = z.Nrows;
            int Nc = z.Ncols;

            if ((Nr < 2) || (Nc < 2))
                throw new System.InvalidOperationException("A dimension of the matrix was less than two");

            int Nlevels = v.Dim;

            Vector X = new Vector(Nc);
            Vector Y = new Vector(Nr);

            for (int j = 0; j < Nc; j++)
                X[j] = j;
            for (int i = 0; i < Nr; i++)
                Y[i] = i;

            // Indicates which square cells have already been visited.
            int starti = 0;
            int startj = 0;
            int starts = 0;

            int[,,] square_visited = new int[Nlevels, Nr - 1, Nc - 1];
            for (int ic = 0; ic < Nlevels; ic++)
            {
                for (int i = 0; i < Nr - 1; i++)
                {
                    for (int j = 0; j < Nc - 1; j++)
                    {
                        square_visited[ic, i, j] = 0;
                    }
                }
            }

            // Visit each contour level in turn.
            for (int ic = 0; ic < Nlevels; ic++)
            {
                bool b = false;
                do
                {
                    b = FindContourStart(z, square_visited, ic, v[ic], ref starti, ref startj, ref starts);
                    if (b)
                    {
                        Series s = new Series();
                        ConstructContour(s, X, Y, z, square_visited, v[ic], ic, starti, startj, starts);
                        // The colour ramp uses v itself, so its pivot is the first entry at or
                        // above the midpoint of the extrema.
                        AddContourSeries(s, "Line", g, ic, v, Nlevels);
                    }
                } while (b);
            }
        }

        /// <summary>
        /// Draws line contours at the caller's levels, with points placed by x and y. It throws
        /// InvalidOperationException unless x has Ncols entries and y has Nrows entries.
        /// </summary>
        public void AddContours(Graphics g, Matrix z, Vector x, Vector y, Vector v)
        {
            if ((z.Ncols != x.Dim) || (z.Nrows != y.Dim))
                throw new System.InvalidOperationException("There was an incompatibility between the size of X or Y and Z");

            int Nr = z.Nrows;
            int Nc = z.Ncols;

            int Nlevels = v.Dim;

            // Indicates which square cells have already been visited.
            int starti = 0;
            int startj = 0;
            int starts = 0;

            int[,,] square_visited = new int[Nlevels, Nr - 1, Nc - 1];
            for (int ic = 0; ic < Nlevels; ic++)
            {
                for (int i = 0; i < Nr - 1; i++)
                {
                    for (int j = 0; j < Nc - 1; j++)
                    {
                        square_visited[ic, i, j] = 0;
                    }
                }
            }

            // Visit each contour level in turn.
            for (int ic = 0; ic < Nlevels; ic++)
            {
                bool b = false;
                do
                {
                    b = FindContourStart(z, square_visited, ic, v[ic], ref starti, ref startj, ref starts);
                    if (b)
                    {
                        Series s = new Series();
                        ConstructContour(s, x, y, z, square_visited, v[ic], ic, starti, startj, starts);
                        AddContourSeries(s, "Line", g, ic, v, Nlevels);
                    }
                } while (b);
            }
        }

        /// <summary>
        /// Takes the first and last entries as lower and upper limits, so the vectors must be
        /// ascending for the range to run the right way.
        /// </summary>
        private void AddLimits(Vector X, Vector Y)
        {
            m_xlims[0] = X[0];
            m_xlims[1] = X[X.Dim - 1];
            m_ylims[0] = Y[0];
            m_ylims[1] = Y[Y.Dim - 1];
        }

        /// <summary>
        /// Sets the x range that Point2D stretches across the plot width. Points outside it are
        /// clamped by the series and contour drawers.
        /// </summary>
        public void AddXAxisLimits(double XMin, double XMax)
        {
            m_xlims[0] = XMin;
            m_xlims[1] = XMax;
        }

        /// <summary>
        /// Sets the y range that Point2D stretches over the plot height, with the lower value at
        /// the bottom.
        /// </summary>
        public void AddYAxisLimits(double YMin, double YMax)
        {
            m_ylims[0] = YMin;
            m_ylims[1] = YMax;
        }

        /// <summary>
        /// Draws one series as segments between consecutive points, with each end clamped onto the
        /// limits, so parts outside the limits run along the border. Example: with limits 0..10 on
        /// both axes, the point (12, 5) is drawn at (10, 5).
        /// </summary>
        private void AddLineSeries(Series new_series, Graphics g, int c, int Nc)
        {
            int c2;

            // The colour index wraps at Nc. AddSeries passes 10, matching the ten entries of
            // Lookup_colour.
            Math.DivRem(c, Nc, out c2);

            Color new_colour = Lookup_colour(c2);

            Pen pen = new Pen(new_colour, 1.0f);
            SolidBrush brush = new SolidBrush(new_colour);

            bool outsideLimits;

            for (int i = 0; i <= new_series.Points.Count - 1; i++)
            {
                outsideLimits = false;

                double x = new_series.Points[i].XValue;
                double y = new_series.Points[i].YValues[0];

                if (new_series.Points[i].XValue < m_xlims[0])
                {
                    x = m_xlims[0];
                    outsideLimits = true;
                }

                if (new_series.Points[i].XValue > m_xlims[1])
                {
                    x = m_xlims[1];
                    outsideLimits = true;
                }
                if (new_series.Points[i].YValues[0] < m_ylims[0])
                {
                    y = m_ylims[0];
                    outsideLimits = true;
                }
                if (new_series.Points[i].YValues[0] > m_ylims[1])
                {
                    y = m_ylims[1];
                    outsideLimits = true;
                }

                PointF p1 = Point2D(x, y);
                // Sphere draws a 4-pixel dot centred on each point that lies inside the limits.
                // Clamped points get no dot.
                if ((LineType == LineTypeEnum.Sphere) && (!outsideLimits))
                {
                    g.DrawEllipse(pen, p1.X - 2, p1.Y - 2, 4, 4);
                    g.FillEllipse(brush, p1.X - 2, p1.Y - 2, 4, 4);
                }

                // Every point except the last starts a segment to the next point. A one-point
                // series draws at most its dot.
                if (i < new_series.Points.Count - 1)
                {
                    x = new_series.Points[i + 1].XValue;
                    y = new_series.Points[i + 1].YValues[0];

                    if (new_series.Points[i + 1].XValue < m_xlims[0])
                    {
                        x = m_xlims[0];
                    }

                    if (new_series.Points[i + 1].XValue > m_xlims[1])
                    {
                        x = m_xlims[1];
                    }
                    if (new_series.Points[i + 1].YValues[0] < m_ylims[0])
                    {
                        y = m_ylims[0];
                    }
                    if (new_series.Points[i + 1].YValues[0] > m_ylims[1])
                    {
                        y = m_ylims[1];
                    }

                    PointF p2 = Point2D(x, y);

                    g.DrawLine(pen, p1, p2);
                }
            }
        }

        /// <summary>
        /// Draws one traced contour. With Fill set the pen is black; otherwise the colour comes
        /// from CalculateColor, pivoting at the first level at or above the midpoint of the
        /// extrema. If no level reaches the midpoint, cy stays 0 here.
        /// </summary>
        private void AddContourSeries(Series new_series, string style, Graphics g, int c, Vector levels, int Nc)
        {
            Pen pen;

            if (m_fill)
                pen = new Pen(Color.Black);
            else
            {
                int cy = 0;
                for (int i = 0; i < Nc; i++)
                {
                    if (levels[i] >= (m_Amin + m_Amax) / 2.0)
                    {
                        cy = i;
                        break;
                    }
                }

                Color c_ = CalculateColor(c, cy, Nc);
                pen = new Pen(c_);
            }

            // Plot the series.
            for (int i = 0; i < new_series.Points.Count - 1; i++)
            {
                double x1 = new_series.Points[i].XValue;
                double y1 = new_series.Points[i].YValues[0];
                if (new_series.Points[i].XValue < m_xlims[0])
                {
                    x1 = m_xlims[0];
                }
                if (new_series.Points[i].XValue > m_xlims[1])
                {
                    x1 = m_xlims[1];
                }
                if (new_series.Points[i].YValues[0] < m_ylims[0])
                {
                    y1 = m_ylims[0];
                }
                if (new_series.Points[i].YValues[0] > m_ylims[1])
                {
                    y1 = m_ylims[1];
                }
                PointF p1 = Point2D(x1, y1);

                // In Point style each pair's first point is marked here.
                if (style == "Point")
                {
                    g.DrawRectangle(pen, Convert.ToInt32(p1.X), Convert.ToInt32(p1.Y), 1, 1);
                }

                double x2 = new_series.Points[i + 1].XValue;
                double y2 = new_series.Points[i + 1].YValues[0];

                if (new_series.Points[i + 1].XValue < m_xlims[0])
                {
                    x2 = m_xlims[0];
                }
                if (new_series.Points[i + 1].XValue > m_xlims[1])
                {
                    x2 = m_xlims[1];
                }
                if (new_series.Points[i + 1].YValues[0] < m_ylims[0])
                {
                    y2 = m_ylims[0];
                }
                if (new_series.Points[i + 1].YValues[0] > m_ylims[1])
                {
                    y2 = m_ylims[1];
                }
                PointF p2 = Point2D(x2, y2);
                if (style == "Line")
                {
                    g.DrawLine(pen, p1, p2);
                }
                else
                {
                    // In Point style the second point of a pair is marked only while another pair
                    // follows.
                    if (i < new_series.Points.Count - 2)
                    {
                        g.DrawRectangle(pen, Convert.ToInt32(p2.X), Convert.ToInt32(p2.Y), 1, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Scans unvisited cells of level c row by row and, inside each, sides 0 to 3. Side 0 joins
        /// (i,j)-(i,j+1), side 1 (i,j+1)-(i+1,j+1), side 2 (i+1,j+1)-(i+1,j) and side 3
        /// (i+1,j)-(i,j). The first side whose end values enclose the level becomes the start, and
        /// the method returns false when none remain.
        /// </summary>
        static private bool FindContourStart(Matrix Z, int[,,] square_visited, int c, double level, ref int starti, ref int startj, ref int starts)
        {
            // Finds the first square in the matrix which contains a value equal to the 
            // contour level in question.
            int Nr = Z.Nrows;
            int Nc = Z.Ncols;

            bool b = false;

            for (int i = 0; (i < Nr - 1) && (!b); i++)
            {
                for (int j = 0; (j < Nc - 1) && (!b); j++)
                {
                    if (square_visited[c, i, j] == 0)
                    {
                        int[] isquare = { i, i, i + 1, i + 1 };
                        int[] jsquare = { j, j + 1, j + 1, j };
                        for (int s = 0; (s < 4) && (!b); s++)
                        {
                            int s_next;
                            if (s < 3)
                            {
                                s_next = s + 1;
                            }
                            else
                            {
                                s_next = 0;
                            }
                            double c1 = Math.Min(Z[isquare[s], jsquare[s]], Z[isquare[s_next], jsquare[s_next]]);
                            double c2 = Math.Max(Z[isquare[s], jsquare[s]], Z[isquare[s_next], jsquare[s_next]]);
                            // The range is closed, so a level equal to a corner value counts as a
                            // crossing. Example: corners 3 and 7 enclose levels 5 and 7.
                            if ((level >= c1) && (level <= c2))
                            {
                                starti = i;
                                startj = j;
                                starts = s;
                                b = true;
                                break;
                            }
                        }
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Walks a contour from its start side through neighbouring cells, appending crossing
        /// points to the series. Every cell it leaves is marked visited for level c. The walk stops
        /// when the contour reaches a visited cell or the grid edge.
        /// </summary>
        static private void ConstructContour(Series new_series, Vector X, Vector Y, Matrix Z, int[,,] square_visited,
            double level, int c, int starti, int startj, int starts)
        {
            // Constructs a contour polygon corresponding to a given level.

            int Nr = Z.Nrows;
            int Nc = Z.Ncols;
            int cur_i = starti;
            int cur_j = startj;
            int cur_s = starts;

            Vector xhat = new Vector(3);
            xhat[0] = 1.0;
            xhat = xhat.UnitVector;

            int[] isquare1 = { cur_i, cur_i, cur_i + 1, cur_i + 1 };
            int[] jsquare1 = { cur_j, cur_j + 1, cur_j + 1, cur_j };
            int s1_next;

            if (cur_s < 3)
            {
                s1_next = cur_s + 1;
            }
            else
            {
                s1_next = 0;
            }

            double b;
            // b is the fraction along the side where the level lies. Example: ends of 2 and 6 with
            // level 3 give b = 0.25. Ends closer than the tolerance give b = 1, putting the point
            // at the next corner.
            if (Math.Abs(Z[isquare1[s1_next], jsquare1[s1_next]] - Z[isquare1[cur_s], jsquare1[cur_s]]) < Matrix.ZeroTolerance)
                b = 1;
            else
                b = ((level - Z[isquare1[cur_s], jsquare1[cur_s]]) / (Z[isquare1[s1_next], jsquare1[s1_next]] - Z[isquare1[cur_s], jsquare1[cur_s]]));
            Vector start = new Vector(3);
            // X is indexed by column and Y by row, so a point interpolates between the side's
            // corner coordinates.
            start[0] = X[jsquare1[cur_s]] + b * (X[jsquare1[s1_next]] - X[jsquare1[cur_s]]);
            start[1] = Y[isquare1[cur_s]] + b * (Y[isquare1[s1_next]] - Y[isquare1[cur_s]]);
            DataPoint dp = new DataPoint(start[0], start[1]);
            new_series.Points.Add(dp);

            bool new_square = false;

            do
            {
                // Each pass examines the current cell's sides other than the entry side cur_s.
                // Each side the level crosses is sorted by its neighbour: visited (a1), unvisited
                // (a2) or off the grid (a3).
                new_square = false;
                // Visit the square in question and find the square we should visit next.
                int[] a1 = new int[4];
                int last_valid1 = 0;
                int[] a2 = new int[4];
                int last_valid2 = 0;
                int[] a3 = new int[4];
                int last_valid3 = 0;

                int[] isquare2 = { cur_i, cur_i, cur_i + 1, cur_i + 1 };
                int[] jsquare2 = { cur_j, cur_j + 1, cur_j + 1, cur_j };
                int s2 = 0;

                for (s2 = 0; s2 < 4; s2 ++)
                {
                    if (s2 < 3)
                    {
                        s1_next = s2 + 1;
                    }
                    else
                    {
                        s1_next = 0;
                    }
                    // For each square, visit each side, looking for two sides for which the level falls in the interval for that side.
                    // There are two possibilities. We are re-visiting a square which we have already prevously visited, or we generate a new square.
                    double c1 = Math.Min(Z[isquare2[s2], jsquare2[s2]], Z[isquare2[s1_next], jsquare2[s1_next]]);
                    double c2 = Math.Max(Z[isquare2[s2], jsquare2[s2]], Z[isquare2[s1_next], jsquare2[s1_next]]);

                    if ((level >= c1) && (level <= c2) && (s2 != cur_s) && (s2 != cur_s))
                    {
                        new_square = true;
                        int isquare_adjacent = 0;
                        int jsquare_adjacent = 0;
                        int ssquare_adjacent = 0;
                        AdjacentSquareIndices(cur_i, cur_j, s2, 
                            ref isquare_adjacent, ref jsquare_adjacent, ref ssquare_adjacent);

                        // A neighbour counts as interior only when its row lies in 0..Nr-2 and its
                        // column in 0..Nc-2. Any other neighbour goes to a3, which ends the trace.
                        if ((isquare_adjacent >= 0) && (isquare_adjacent < Nr - 1) && (jsquare_adjacent >= 0) && (jsquare_adjacent < Nc - 1))
                        {
                            if (square_visited[c, isquare_adjacent, jsquare_adjacent] == 1)
                            {
                                a1[s2] = 1;
                                last_valid1++;
                            }
                            else
                            {
                                a2[s2] = 1;
                                last_valid2++;
                            }
                        }
                        else
                        {
                            a3[s2] = 1;
                            last_valid3++;
                        }
                    }
                }

                if (new_square)
                {
                    // We have to determine whether a previously visited square has been visited, or a new square needs to be created.
                    square_visited[c, cur_i, cur_j] = 1;

                    // An unvisited neighbour is always preferred. The exit point is the crossing
                    // farthest from the contour's first point, and the walk moves into that
                    // neighbour.
                    if (last_valid2 > 0)
                    {
                        // Create a new square.

                        int val1 = 0;
                        Vector p1 = CalculateExitPoint(Z, X, Y, start, level, isquare2, jsquare2, a2, ref val1);

                        DataPoint dp1 = new DataPoint(p1[0], p1[1]);
                        new_series.Points.Add(dp1);

                        // The inputs are passed by value before the ref outputs are written, so
                        // the neighbour is computed from the old cell. The new entry side is the
                        // neighbour's side of the shared edge, which the next pass skips.
                        AdjacentSquareIndices(cur_i, cur_j, val1, ref cur_i, ref cur_j, ref cur_s);
                    }
                    else if (last_valid1 > 0)
                    {
                        // A previously visited square.

                        int val2 = 0;
                        // Only visited neighbours remain, so the contour has come back to traced
                        // cells. One last point is added and the walk stops.
                        Vector p2 = CalculateExitPoint(Z, X, Y, start, level, isquare2, jsquare2, a1, ref val2);

                        DataPoint dp2 = new DataPoint(p2[0], p2[1]);
                        new_series.Points.Add(dp2);

                        new_square = false;
                    }
                    else
                    {
                        int val3 = 0;

                        // Only edge sides remain, so the contour ends on the grid border with this
                        // point.
                        Vector p3 = CalculateExitPoint(Z, X, Y, start, level, isquare2, jsquare2, a3, ref val3);

                        DataPoint dp3 = new DataPoint(p3[0], p3[1]);
                        new_series.Points.Add(dp3);

                        new_square = false;
                    }

                }
            } while (new_square);
        }

        /// <summary>
        /// Interpolates the crossing on each flagged side, as ConstructContour does, and keeps the
        /// one whose difference from start has the largest modulus. s_end receives that side's
        /// index. Because c starts at -1e12, the first flagged side always wins at first. Example:
        /// crossings at distances 0.4 and 1.1 yield the second.
        /// </summary>
        static private Vector CalculateExitPoint(Matrix Z, Vector X, Vector Y, Vector start, double level, int[] isquare2, int[] jsquare2, int[] validity_index, ref int s_end)
        {
            // Look for the intercept point which is furthest from the start point
            double c = -1.0E+12;

            double d;

            Vector p = new Vector(3);

            for (int i = 0; i < 4; i++)
            {
                int j;
                if (i < 3)
                {
                    j = i + 1;
                }
                else
                {
                    j = 0;
                }

                if (validity_index[i] == 1)
                {
                    Vector v1 = new Vector(3);
                    if (Math.Abs(Z[isquare2[j], jsquare2[j]] - Z[isquare2[i], jsquare2[i]]) < Matrix.ZeroTolerance)
                        d = 1;
                    else
                        d = (level - Z[isquare2[i], jsquare2[i]]) / (Z[isquare2[j], jsquare2[j]] - Z[isquare2[i], jsquare2[i]]);
                    v1[0] = X[jsquare2[i]] + d * (X[jsquare2[j]] - X[jsquare2[i]]);
                    v1[1] = Y[isquare2[i]] + d * (Y[isquare2[j]] - Y[isquare2[i]]);

                    Vector v2 = start - v1;
                    double e = v2.Modulus;
                    if (e > c)
                    {
                        s_end = i;
                        c = e;
                        p[0] = v1[0];
                        p[1] = v1[1];
                    }
                }
            }

            return p;
        }

        /// <summary>
        /// Gives the cell across side s and that cell's side of the shared edge. Example: side 1 of
        /// cell (3,4) leads to cell (3,5), entered on side 3. An s outside 0..3 leaves the outputs
        /// unchanged.
        /// </summary>
        static private void AdjacentSquareIndices(int iseries, int jseries, int s, ref int iadj, ref int jadj, ref int sadj)
        {
            switch (s)
            {
                case 0:
                    iadj = iseries - 1;
                    jadj = jseries;
                    sadj = 2;
                    break;
                case 1:
                    iadj = iseries;
                    jadj = jseries + 1;
                    sadj = 3;
                    break;
                case 2:
                    iadj = iseries + 1;
                    jadj = jseries;
                    sadj = 0;
                    break;
                case 3:
                    iadj = iseries;
                    jadj = jseries - 1;
                    sadj = 1;
                    break;
            }
        }

        /// <summary>
        /// Draws the series in list order. The position picks the palette colour, so the eleventh
        /// series reuses the first colour.
        /// </summary>
        private void AddSeries(Graphics g, List<Series> series)
        {
            int c = 0;

            foreach (Series new_series in series)
            {
                AddLineSeries(new_series, g, c, 10);
                c ++;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;

            // Clear keeps the chart blank; a new plot makes a new chart.
            if (Clear)
            {
                g.Clear(Color.White);
            }
            else
            {
                g.Clear(Color.White);

                // The frame goes first because it sets the plot rectangle and margins that Point2D
                // and the axis drawing read. The colour bar uses NumberOfContours bands.
                AddChartStyle(g, m_matrixToPlot, m_number_contours);

                switch (m_charttype)
                {
                    case ChartTypeEnum.Contour:
                        // Cells are painted before the lines so the contours stay visible. With
                        // Fill set the lines are black.
                        if (m_fill)
                        {
                            if (m_levelsProvided)
                                AddXYColour(g, m_matrixToPlot, m_dataLevels);
                            else
                                AddXYColour(g, m_matrixToPlot, m_number_contours);
                        }
                        string s;
                        if (Style == "Point")
                            s = "Point";
                        else
                            s = "Line";
                        // Provided levels go to the index-grid overload, which always draws lines.
                        // The Point style applies only to computed levels.
                        if (m_levelsProvided)
                            AddContours(g, m_matrixToPlot, m_dataLevels);
                        else
                            AddContours(g, s, m_matrixToPlot, m_number_contours);
                        break;
                    case ChartTypeEnum.XYcolor:
                        // XYcolor always uses evenly spaced levels, whatever LevelsProvided says.
                        AddXYColour(g, m_matrixToPlot, m_number_contours);
                        break;
                    case ChartTypeEnum.ContourXY:
                        if (m_fill)
                        {
                            if (m_levelsProvided)
                                AddXYColourXY(g, m_matrixToPlot, m_dataX, m_dataY, m_dataLevels);
                            else
                                AddXYColourXY(g, m_matrixToPlot, m_dataX, m_dataY, m_number_contours);
                        }
                        
                        // As the Contour case, but with the coordinate vectors, so m_dataX and
                        // m_dataY must match the matrix.
                        if (m_levelsProvided)
                            AddContours(g, m_matrixToPlot, m_dataX, m_dataY, m_dataLevels);
                        else
                            AddContours(g, m_matrixToPlot, m_dataX, m_dataY, m_number_contours);
                        break;

                    case ChartTypeEnum.Line:
                         AddSeries(g, m_SeriesToPlot);
                         break;
                    case ChartTypeEnum.Histogram:
                        AddHistogram(g, m_histogramBins, m_histogramFrequency);
                        break;
                }

                // Axes, grid, labels, legends and annotations are drawn last, on top of the data.
                AddAnnotations(g);
            }
        }

        /// <summary>
        /// Draws one bar per bin, with its top-left corner at the mapped (bin, frequency) point and
        /// its bottom on the plot's lower edge. Bar widths are whole pixels: a 400-pixel plot with
        /// 8 bins gives 50-pixel bars.
        /// </summary>
        public void AddHistogram(Graphics g, Vector bins, Vector freq)
        {
            SolidBrush brush = new SolidBrush(Color.LightBlue);
            for (int i = 0; i < bins.Dim; i ++)
            {
                var p1 = Point2D(bins[i], freq[i]);
                Rectangle r = new Rectangle((int)p1.X, (int)p1.Y, 
                    (int)(m_plotArea.Width / bins.Dim), 
                    (int)(-p1.Y + m_plotArea.Bottom));
                g.FillRectangle(brush, r);
            }
        }

        /// <summary>
        /// Stores vectors built from the arguments. They are read at the next paint of a Histogram
        /// chart.
        /// </summary>
        public void AddHistogramVectors(Vector bins, Vector freq)
        {
            m_histogramBins = new Vector(bins);
            m_histogramFrequency = new Vector(freq);
        }

        public void AddMatrixToPlot(Matrix Z)
        {
            m_matrixToPlot = new Matrix(Z);
        }

        /// <summary>
        /// Each value becomes a point whose x is its index, starting at 0.
        /// </summary>
        public void AddSeriesToPlot(Vector v)
        {
            Series dataSeries = new Series();
            for(int i = 0; i < v.Dim; i ++)
            {
                DataPoint p = new DataPoint(i, v[i]);
                dataSeries.Points.Add(p);
            }

            m_SeriesToPlot.Add(dataSeries);
        }

        /// <summary>
        /// Pairs v[i] with w[i], so w needs at least v.Dim entries.
        /// </summary>
        public void AddSeriesToPlot(Vector v, Vector w)
        {
            Series dataSeries = new Series();
            for (int i = 0; i < v.Dim; i++)
            {
                DataPoint p = new DataPoint(v[i], w[i]);
                dataSeries.Points.Add(p);
            }

            m_SeriesToPlot.Add(dataSeries);
        }

        public void AddXData(Vector X)
        {
            m_dataX = new Vector(X);
        }

        public void AddYData(Vector Y)
        {
            m_dataY = new Vector(Y);
        }

        public void AddLevelsData(Vector V)
        {
            m_dataLevels = new Vector(V);
        }

        /// <summary>
        /// Lays out and paints the frame: a beige chart area, the white drawing area, the plot
        /// outline and, when a matrix is present and the bar is enabled, the colour bar. The
        /// margins and rectangles it stores are read by every later drawing step in the same paint.
        /// </summary>
        public void AddChartStyle(Graphics g, Matrix Z, int nc)
        {
            m_chartArea = ClientRectangle;
            SolidBrush brush = new SolidBrush(Color.Beige);
            Pen pen = new Pen(Color.Black);

            g.FillRectangle(brush, m_chartArea);
            g.DrawRectangle(pen, m_chartArea);

            m_leftMargin = Calculate_left_margin(g);
            // Top and bottom margins are each a tenth of the height. Because they are equal,
            // offsetting y1 by the bottom margin also leaves the top margin.
            m_bottomMargin = (int)(m_chartArea.Height / 10.0);
            m_topMargin = (int)(m_chartArea.Height / 10.0);

            int x1 = m_chartArea.X + m_leftMargin;
            int y1 = m_chartArea.Y + m_bottomMargin;

            int w1;
            int h1 = m_chartArea.Height - m_topMargin - m_bottomMargin;

            int w2;
            int h2 = h1;

            // The colour bar belongs to a matrix; a line or histogram chart has none to scale.
            if (m_colorbar && Z != null)
            {
                // Example: width 600, left margin 60 and drawing margin 30 give a plot margin of
                // 100, a 440-pixel plot area and a 510-pixel drawing area. The colour bar fits in
                // the 70-pixel gap.
                m_plotMargin = m_chartArea.Width / 6;
                // Calculate_drawing_margin reads m_plotMargin, so that field must be set first.
                m_drawingMargin = Calculate_drawing_margin(g, Z);
                
                w1 = m_chartArea.Width - m_leftMargin - m_plotMargin;
                w2 = m_chartArea.Width - m_leftMargin - m_drawingMargin;
            }
            else
            {
                // Without a colour bar both margins are a tenth of the width, so the plot and
                // drawing areas match.
                m_plotMargin = (int)(m_chartArea.Width / 10.0);
                m_drawingMargin = m_plotMargin;
                
                w1 = m_chartArea.Width - m_leftMargin - m_plotMargin;
                w2 = m_chartArea.Width - m_leftMargin - m_drawingMargin;
            }
            
            m_plotArea = new Rectangle(x1, y1, w1, h1);
            m_drawingArea = new Rectangle(x1, y1, w2, h2);

            brush = new SolidBrush(Color.White);
            g.FillRectangle(brush, m_drawingArea);
            g.DrawRectangle(pen, m_drawingArea);
            g.DrawRectangle(pen, m_plotArea);

            if(m_colorbar && Z != null)
                AddColorBar(g, Z, nc);
        }

        /// <summary>
        /// Draws the bar in the gap between the plot and drawing areas, with Nc coloured bands
        /// stacked from the bottom and tick labels on the right. Example: chart X of 0, width 600,
        /// plot margin 100 and drawing margin 30 give x1 = 600 - 30 - 35 = 535 and width 35, with
        /// labels starting at x = 570.
        /// </summary>
        public void AddColorBar(Graphics g, Matrix Z, int Nc)
        {
            // Draw the colour bar.

            int x1, y1, w, h;

            x1 = m_chartArea.X + m_chartArea.Width - m_drawingMargin - ((m_plotMargin - m_drawingMargin) / 2);
            y1 = m_chartArea.Y + m_topMargin;

            w = (m_plotMargin - m_drawingMargin) / 2;
            h = m_plotArea.Height;

            Rectangle r = new Rectangle(x1, y1, w, h);

            SolidBrush brush = new SolidBrush(Color.White);
            Pen pen = new Pen(Color.Black);

            g.FillRectangle(brush, r);
            g.DrawRectangle(pen, r);

            double minZ = -10.0;
            double maxZ = 10.0;
            // When called with no matrix the scale runs from -10 to 10.
            if (Z != null)
            {
                minZ = Z.Min;
                maxZ = Z.Max;
            }

            int x2 = 0, y2 = 0;

            // Band height in whole pixels. Example: a 410-pixel plot with 20 bands gives 20.
            int d = m_plotArea.Height / Nc;

            double dl = w;

            Vector level = CalculateContourLevels(minZ, maxZ, Nc);

            // Find the contour level that corresponds to the midpoint of the extrema.
            int cy = 0;

            // Same pivot rule as the cell colouring, so the bar's colours match the chart's.
            if (level[Nc - 1] < (m_Amin + m_Amax) / 2.0)
            {
                cy = Nc - 1;
            }
            else
            {
                for (int i = 0; i < Nc; i++)
                {
                    if (level[i] >= (m_Amin + m_Amax) / 2.0)
                    {
                        cy = i;
                        break;
                    }
                }
            }

            brush = new SolidBrush(Color.White);

            int r_ = m_plotArea.Y + m_plotArea.Height;

            for (int i = 0; i < Nc; i++)
            {
                brush = new SolidBrush(CalculateColor(i, cy, Nc));

                x2 = x1;
                // Band 0 ends a fraction 1/Nc of the height above the bottom. Later bands step up
                // by d, each starting where the previous one ended.
                if (i == 0)
                {
                    y2 = m_plotArea.Y + m_plotArea.Height - (int)((((double)(i + 1)) / ((double)Nc)) * m_plotArea.Height);
                }
                else
                {
                    y2 = r_ - d;
                }

                // Bands are kept from rising above the plot top.
                if (y2 < m_plotArea.Y)
                    y2 = m_plotArea.Y;

                Rectangle r2 = new Rectangle(x2, y2, (int)dl, d);
                g.FillRectangle(brush, r2);
                r_ = y2;
            }

            y2 = m_plotArea.Y;
            Color c_ = CalculateColor(Nc - 1, cy, Nc);

            // The strip left above the last band by rounding is filled with the last band's brush.
            // Example: 410 pixels and 20 bands of 20 leave 10 pixels.
            Rectangle r2_ = new Rectangle(x2, y2, (int)dl, r_ - y2);
            g.FillRectangle(brush, r2_);

            // Stuff for axes.

            double intervalY = ((double)m_plotArea.Height) / ((double)m_number_Y_tick_intervals);
            int tlY = m_tick_length;

            // Order of magnitude of the larger extreme. Convert.ToInt32 rounds to the nearest
            // whole number. Example: a maximum of 25000 gives log10 4.40, so 4.
            int expY = Convert.ToInt32((Math.Log10(Math.Max(Math.Abs(minZ), Math.Abs(maxZ)))));

            SolidBrush brush2 = new SolidBrush(Color.Black);

            string strExp;
            for (int i = 0; i <= m_number_Y_tick_intervals; i ++)
            {
                double tl = i * intervalY;

                // Labels step evenly from the minimum to the maximum and are scaled by
                // Truncate_decimal_places2 to match the exponent label.
                double tickYStr = Truncate_decimal_places2(minZ + (i * (Math.Abs(maxZ - minZ) / m_number_Y_tick_intervals)), expY);
                SizeF sizeY = g.MeasureString(tickYStr.ToString(), DefaultFont);
                g.DrawString(tickYStr.ToString(), DefaultFont, brush2, m_chartArea.X + m_chartArea.Width - m_drawingMargin,
                    m_plotArea.Y + m_plotArea.Height - (int)(tl) - (int)(sizeY.Height / 2.0f));

                int x1_ = x2;
                // Each tick is drawn on both the left and right inner edges of the bar.
                g.DrawLine(pen, x1_, m_plotArea.Y + m_plotArea.Height - (int)(tl), x1_ + tlY, m_plotArea.Y + m_plotArea.Height - (int)(tl));

                x1_ += w;
                g.DrawLine(pen, x1_ - tlY, m_plotArea.Y + m_plotArea.Height - (int)(tl), x1_, m_plotArea.Y + m_plotArea.Height - (int)(tl));
            }
            // Exponent label above the bar. Example: expY = 4 gives "*E3", matching the scaling of
            // the labels.
            strExp = Calculate_exponent_string(expY);
            if (expY >= 0)
            {
                if (expY > 1)
                    strExp = "*E" + (expY - 1).ToString(CultureInfo.CurrentCulture);
            }
            else
            { if (expY < -1) strExp = "*E" + (expY - 1).ToString(CultureInfo.CurrentCulture); }

            SizeF expYSize = g.MeasureString(strExp, DefaultFont);
            g.DrawString(strExp, DefaultFont, brush2, x2 + w - (int)(expYSize.Width / 2.0f), m_plotArea.Y - (int)(1.5 * expYSize.Height));
        }

        /// <summary>
        /// Width of a sample number in the default font, capped at half the plot margin. Example:
        /// with a plot margin of 100, a 30-pixel text gives 30 and a 60-pixel text gives 50.
        /// </summary>
        private int Calculate_drawing_margin(Graphics g, Matrix z)
        {
            double minZ = z.Min;
            double maxZ = z.Max;

            double dummyNumber = -12.34;

            SizeF x = g.MeasureString(dummyNumber.ToString(CultureInfo.InvariantCulture), DefaultFont);
            SizeF y = g.MeasureString(dummyNumber.ToString(CultureInfo.InvariantCulture), DefaultFont);

            return Math.Min(Math.Max((int)x.Width, (int)y.Width), m_plotMargin / 2);
        }

        /// <summary>
        /// Width needed for the left-hand tick labels. Contour and XYcolor labels count rows from
        /// 1, so limits 0..99 are measured as 1..100.
        /// </summary>
        private int Calculate_left_margin(Graphics g)
        {
            double minY;
            double maxY;

            switch (m_charttype)
            {
                case ChartTypeEnum.Contour:
                case ChartTypeEnum.XYcolor:
                    minY = m_ylims[0] + 1.0;
                    maxY = m_ylims[1] + 1.0;
                    break;
                case ChartTypeEnum.Line:
                    minY = m_ylims[0];
                    maxY = m_ylims[1];
                    break;
                default:
                    minY = m_ylims[0];
                    maxY = m_ylims[1];
                    break;
            }

            // Same rounded magnitude that AddAnnotations uses, so the measured labels match the
            // drawn ones.
            int expY = Convert.ToInt32((Math.Log10(Math.Max(Math.Abs(maxY), Math.Abs(minY)))));

            double trminY = Truncate_decimal_places2(minY, expY);
            SizeF yrsize = g.MeasureString(trminY.ToString(), DefaultFont);

            double trmaxY = Truncate_decimal_places2(maxY, expY);
            SizeF ylsize = g.MeasureString(trmaxY.ToString(), DefaultFont);

            // At least a fifteenth of the chart width. Example: a 600-pixel chart never gets a
            // margin below 40.
            return (int)Math.Max(Math.Max(yrsize.Width, ylsize.Width), (int)(m_chartArea.Width / 15.0));
        }

        /// <summary>
        /// Draws the y and x tick labels with grey grid lines and black ticks, exponent labels, the
        /// title, the axis labels, the legends and the free annotations. It reads the layout and
        /// limits from the current paint.
        /// </summary>
        public void AddAnnotations(Graphics g)
        {
            Pen graypen = new Pen(Color.Gray);
            Pen blackpen = new Pen(Color.Black);

            SolidBrush solidbrush = new SolidBrush(Color.Gray);

            double minX;
            double maxX;
            double minY;
            double maxY;

            // Contour and XYcolor labels are shifted by 1 on both axes so indices read from 1.
            // Line shifts only x, and other chart types show the limits unchanged.
            switch (m_charttype)
            {
                case ChartTypeEnum.Contour:
                case ChartTypeEnum.XYcolor:
                    minX = m_xlims[0] + 1.0;
                    maxX = m_xlims[1] + 1.0;
                    minY = m_ylims[0] + 1.0;
                    maxY = m_ylims[1] + 1.0;
                    break;
                case ChartTypeEnum.Line:
                    minX = m_xlims[0] + 1.0;
                    maxX = m_xlims[1] + 1.0;
                    minY = m_ylims[0];
                    maxY = m_ylims[1];
                    break;
                default:
                    minX = m_xlims[0];
                    maxX = m_xlims[1];
                    minY = m_ylims[0];
                    maxY = m_ylims[1];
                    break;
            }

            double dY = ((double)m_plotArea.Height) / ((double)m_number_Y_tick_intervals);
            int tlY = m_tick_length;

            int expY = Convert.ToInt32((Math.Log10(Math.Max(Math.Abs(maxY), Math.Abs(minY)))));

            for (int i = 0; i <= m_number_Y_tick_intervals; i++)
            {
                double tl = i * dY;

                double tickYStr = Truncate_decimal_places2(minY + (i * (Math.Abs(maxY - minY) / m_number_Y_tick_intervals)), expY);
                SizeF sizeY = g.MeasureString(tickYStr.ToString(), DefaultFont);
                // Labels are right-aligned against the plot's left edge and centred on their tick.
                g.DrawString(tickYStr.ToString(), DefaultFont, solidbrush, m_plotArea.X - (int)sizeY.Width,
                    m_plotArea.Y + m_plotArea.Height - (int)(tl) - (int)(sizeY.Height / 2.0f));
                // A grey grid line spans the plot width, then a black tick is drawn at the left
                // edge.
                g.DrawLine(graypen, m_plotArea.X, m_plotArea.Y + m_plotArea.Height - (int)(tl), m_plotArea.X + m_plotArea.Width,
                    m_plotArea.Y + m_plotArea.Height - (int)(tl));
                g.DrawLine(blackpen, m_plotArea.X, m_plotArea.Y + m_plotArea.Height - (int)(tl), m_plotArea.X + tlY,
                    m_plotArea.Y + m_plotArea.Height - (int)(tl));
            }

            string strExp = Calculate_exponent_string(expY);
            SizeF expYSize = g.MeasureString(strExp, DefaultFont);
            // Exponent for the y labels, drawn above the plot's top-left corner.
            g.DrawString(strExp, DefaultFont, solidbrush, m_plotArea.X - expYSize.Width, m_plotArea.Y - (int)(1.5 * expYSize.Height));

            double dX = ((double)m_plotArea.Width) / ((double)m_number_X_tick_intervals);
            int tlX = m_tick_length;

            int expX = Convert.ToInt32((Math.Log10(Math.Max(Math.Abs(maxX), Math.Abs(minX)))));

            for (int i = 0; i <= m_number_X_tick_intervals; i++)
            {
                double tl = i * dX;

                double tickXStr = Truncate_decimal_places2(minX + (i * (Math.Abs(maxX - minX) / m_number_X_tick_intervals)), expX);
                SizeF sizeX = g.MeasureString(tickXStr.ToString(), DefaultFont);
                // X labels are centred under their tick, 4 pixels below the plot.
                g.DrawString(tickXStr.ToString(), DefaultFont, solidbrush, m_plotArea.X + (int)(tl) - (int)(sizeX.Width / 2.0),
                    m_plotArea.Y + m_plotArea.Height + 4);
                g.DrawLine(graypen, m_plotArea.X + (int)(tl), m_plotArea.Y + m_plotArea.Height, m_plotArea.X + (int)(tl), m_plotArea.Y);
                g.DrawLine(blackpen, m_plotArea.X + (int)(tl), 
                    m_plotArea.Y + m_plotArea.Height, m_plotArea.X + (int)(tl), m_plotArea.Y + m_plotArea.Height - tlX);
            }

            string strExpX = Calculate_exponent_string(expX);
            SizeF expXSize = g.MeasureString(strExpX, DefaultFont);
            g.DrawString(strExpX, DefaultFont, solidbrush, m_plotArea.X + m_plotArea.Width - expXSize.Width, m_plotArea.Y + m_plotArea.Height + expXSize.Height);

            SizeF sizeTitle = g.MeasureString(m_title, DefaultFont);
            // Title centred over the plot, halfway down the top margin.
            g.DrawString(m_title, DefaultFont, solidbrush, m_plotArea.X + (m_plotArea.Width / 2) - (sizeTitle.Width / 2.0f), (int)(m_topMargin / 2.0));

            SizeF sizexl = g.MeasureString(m_xLabel, DefaultFont);
            g.DrawString(m_xLabel, DefaultFont, solidbrush, m_plotArea.X + (m_plotArea.Width / 2) - (sizexl.Width / 2.0f),
                (m_plotArea.Y + m_plotArea.Height + (m_bottomMargin / 2)));

            SizeF sizeyl = g.MeasureString(m_yLabel, DefaultFont);
            // The state is saved so the rotation affects only the y label.
            GraphicsState g_state = g.Save();
            // After the -90° rotation the text runs upward from this point. Adding half its width
            // centres it on the plot's vertical middle.
            g.TranslateTransform((m_leftMargin - sizeyl.Height - 10.0f) / 2.0f, m_topMargin + (m_plotArea.Height / 2) + (sizeyl.Width / 2.0f));
            g.RotateTransform(-90);
            g.DrawString(m_yLabel, DefaultFont, solidbrush, 0f, 0f);
            g.Restore(g_state);

            int i1 = 0;
            // Legends stack down from the plot's top-right corner. Each has a 15-pixel line in
            // Lookup_colour of its position, matching AddSeries for the first ten series.
            foreach (Legend l in Legends)
            {
                SizeF size1 = g.MeasureString(l.Text, DefaultFont);
                float x = m_plotArea.X + m_plotArea.Width - size1.Width - 2;
                float y = m_plotArea.Y + (i1 * (size1.Height + 2)) + 2;
                g.DrawString(l.Text, DefaultFont, solidbrush, x, y);
                Pen p = new Pen(Lookup_colour(i1));
                g.DrawLine(p, x - 20, y + size1.Height / 2, x - 5, y + size1.Height / 2);
                i1++;
            }

            foreach (Annotation a in Annotations)
            {
                double x = a.XCoordinate;
                double y = a.YCoordinate;
                String s = a.Text;
                // Annotations are placed at data coordinates through Point2D, with no clamping.
                PointF p = Point2D(x, y);
                g.DrawString(s, DefaultFont, solidbrush, p);
            }
        }

        /// <summary>
        /// Palette for series and legends. Indices 0 to 9 have their own colours, and any other
        /// value gives blue.
        /// </summary>
        static private Color Lookup_colour(int c)
        {
            Color n = Color.Blue;

            switch (c)
            {
                case 0:
                    n = Color.Blue;
                    break;
                case 1:
                    n = Color.Red;
                    break;
                case 2:
                    n = Color.Green;
                    break;
                case 3:
                    n = Color.Black;
                    break;
                case 4:
                    n = Color.Yellow;
                    break;
                case 5:
                    n = Color.Cyan;
                    break;
                case 6:
                    n = Color.LightBlue;
                    break;
                case 7:
                    n = Color.Magenta;
                    break;
                case 8:
                    n = Color.Gray;
                    break;
                case 9:
                    n = Color.Pink;
                    break;
            }
            return n;
        }

        /// <summary>
        /// Maps data coordinates linearly into the plot area, with the lower y limit at the bottom.
        /// Example: limits 0..10 on both axes, with plot X 60, width 440, Y 40 and height 320, map
        /// (5, 2.5) to (280, 280).
        /// </summary>
        public PointF Point2D(double x, double y)
        {
            //Convert real values to pixel values that GDI can understand

            PointF p = new PointF();

            double Dedu, Deis;
            Dedu = m_xlims[1] - m_xlims[0];
            Deis = m_ylims[1] - m_ylims[0];


            //Pixel values/location in the rectangle
            p.X = (float)(((x - m_xlims[0]) * m_plotArea.Width / Dedu) + m_plotArea.X);
            // Measures from the upper y limit, so larger y values land nearer the top of the plot.
            p.Y = (float)((((Deis - (y - m_ylims[0])) * m_plotArea.Height) / Deis) + m_plotArea.Y);

            return p;
        }

        /// <summary>
        /// Rounds to the given number of decimal places by formatting with "N" in en-US and parsing
        /// back. Example: 3.14159 with 2 gives 3.14.
        /// </summary>
        static private double Truncate_decimal_places(double d, int number_of_decimal_places)
        {
            var format = new CultureInfo("en-US", false).NumberFormat;
            format.NumberDecimalDigits = number_of_decimal_places;
            return Convert.ToDouble(d.ToString("N", format), format);
        }

        /// <summary>
        /// Scales by 10^(1-exp) when |exp| &gt; 1, then rounds to two decimals through en-US "N"
        /// formatting. Examples: 25000 with exp 4 gives 25, 0.0042 with exp -3 gives 42, and 0.5
        /// with exp 0 stays 0.5.
        /// </summary>
        static private double Truncate_decimal_places2(double d, int exp)
        {
            var format = new CultureInfo("en-US", false).NumberFormat;

            format.NumberDecimalDigits = 2;
            string s;
            if (Math.Abs(exp) > 1)
            {
                if (exp > 0)
                    s = (Math.Pow(10, 1 - exp) * d).ToString("N", format);
                else
                    s = (Math.Pow(10, 1 - exp) * d).ToString("N", format);
            }
            else
                s = d.ToString("N", format);

            return Convert.ToDouble(s, format);
        }

        /// <summary>
        /// Gives the exponent label that goes with Truncate_decimal_places2's scaling. Example: exp
        /// 4 gives "*E3" and exp -3 gives "*E-4". Values from -1 to 1 give an empty label, since
        /// the ticks are then unscaled.
        /// </summary>
        private static string Calculate_exponent_string(int exp)
        {
            string st = "";
            if (exp >= 0)
            {
                if (exp > 1)
                    st = "*E" + (exp - 1).ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                if (exp < -1)
                    st = "*E" + (exp - 1).ToString(CultureInfo.CurrentCulture);
            }
            return st;
        }
        
        /// <summary>
        /// Nc levels spaced evenly strictly between the extremes, with neither end included.
        /// Example: 0 to 10 with 4 levels gives 2, 4, 6 and 8.
        /// </summary>
        static private Vector CalculateContourLevels(double minZ, double maxZ, int Nc)
        {
            Vector v = new Vector(Nc);
            for (int i = 0; i < Nc; i++)
            {
                v[i] = minZ + (((i + 1) * (maxZ - minZ)) / (Nc + 1));
            }
            return v;
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public string XLabel
        {
            get { return m_xLabel; }
            set { m_xLabel = value; }
        }

        public string YLabel
        {
            get { return m_yLabel; }
            set { m_yLabel = value; }
        }

        public ChartTypeEnum ChartType
        {
            get { return m_charttype; }
            set { m_charttype = value; }
        }

        public LineTypeEnum LineType
        {
            get { return m_linetype; }
            set { m_linetype = value; }
        }

        public bool ColorBar
        {
            get { return m_colorbar; }
            set { m_colorbar = value; }
        }

        public bool LevelsProvided
        {
            get { return m_levelsProvided; }
            set { m_levelsProvided = value; }
        }

        public bool Fill
        {
            get { return m_fill; }
            set { m_fill = value; }
        }

        public int TickLength
        {
            get { return m_tick_length; }
            set { m_tick_length = value; }
        }

        public int NumberOfXTickIntervals
        {
            get { return m_number_X_tick_intervals; }
            set { m_number_X_tick_intervals = value; }
        }

        public int NumberOfYTickIntervals
        {
            get { return m_number_Y_tick_intervals; }
            set { m_number_Y_tick_intervals = value; }
        }

        /// <summary>
        /// Turns the spacing into a count from the x limits as they are now. Example: limits 0..10
        /// and spacing 2.5 give 4 intervals. Set the limits first, because later limit changes do
        /// not update the count.
        /// </summary>
        public double XInterval
        {
            get { return m_X_interval; }
            set {
                m_X_interval = value;
                NumberOfXTickIntervals = (int)(Math.Abs(m_xlims[1] - m_xlims[0]) / m_X_interval);
            }
        }

        /// <summary>
        /// Same as XInterval for the y axis. Example: limits 0..100 and spacing 30 give 3
        /// intervals, since the division truncates.
        /// </summary>
        public double YInterval
        {
            get { return m_Y_interval; }
            set
            {
                m_Y_interval = value;
                NumberOfYTickIntervals = (int)(Math.Abs(m_ylims[1] - m_ylims[0]) / m_Y_interval);
            }
        }

        /// <summary>
        /// Level count for computed levels, and the number of colour-bar bands.
        /// </summary>
        public int NumberOfContours
        {
            get { return m_number_contours; }
            set { m_number_contours = value; }
        }

        public string Style
        {
            get { return m_style; }
            set { m_style = value; }
        }

        public int NumberOfDecimalPlaces
        {
            get { return m_number_decimal_places; }
            set { m_number_decimal_places = value; }
        }

        /// <summary>
        /// Sets the extrema whose midpoint becomes the pivot of the colour ramp for cells, contours
        /// and the colour bar.
        /// </summary>
        public void AddExtrema(double min, double max)
        {
            this.m_Amin = min;
            this.m_Amax = max;
        }

        /// <summary>
        /// When true, OnPaint paints the control white and draws nothing else.
        /// </summary>
        public bool Clear
        {
            get { return m_clear; }
            set { m_clear = value; }
        }

        /// <summary>
        /// Returned list itself, so annotations added by callers appear at the next paint.
        /// </summary>
        public List<Annotation> Annotations
        {
            get { return m_Annotations; }
        }

        public List<Legend> Legends
        {
            get { return m_Legends; }
        }

        public List<Series> SeriesToPlot
        {
            get { return m_SeriesToPlot; }
        }

        /// <summary>
        /// Renders the control into a bitmap of its own size, then draws it at the origin of
        /// graphics, scaled to fit bounds with its aspect ratio kept. Example: an 800×600 bitmap
        /// into 400×400 bounds gives ratios 2 and 1.5, so the height becomes 1.5·400/2 = 300, for
        /// 400×300.
        /// </summary>
        public void PrintToGraphics(Graphics graphics, Rectangle bounds)
        {
            var bitmap = new Bitmap(Width, Height);
            DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));

            var destinationRectangle = new Rectangle(0, 0, bounds.Width, bounds.Height);
            var ratio1 = (double) bitmap.Width / bounds.Width;
            var ratio2 = (double) bitmap.Height / bounds.Height;

            if (ratio1 < ratio2)
                destinationRectangle.Width = (int) (ratio1 * destinationRectangle.Width / ratio2);
            else
                destinationRectangle.Height = (int) (ratio2 * destinationRectangle.Height / ratio1);

            // Display units make the destination rectangle's numbers device-style units rather
            // than the page unit the caller had set.
            graphics.PageUnit = GraphicsUnit.Display;
            graphics.DrawImage(bitmap, destinationRectangle);
            bitmap.Dispose();
        }

        /// <summary>
        /// The components container is disposed only when disposing is true. The stored matrix and
        /// data vectors are disposed on either path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (m_matrixToPlot != null) m_matrixToPlot.Dispose();
            if (m_dataX != null) m_dataX.Dispose();
            if (m_dataY != null) m_dataY.Dispose();
            if (m_dataLevels != null) m_dataLevels.Dispose();
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container and sets font-based automatic scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }

}
