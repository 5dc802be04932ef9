/*
 * Shows numeric data from Vector and Matrix objects in a window with two views: a standard chart,
 * matrix_chart, for line and point series, and a custom Chart2D control, chart2D1, for contour
 * plots and histograms. The vector AddSeries overloads add to matrix_chart and widen the shared
 * limits m_xlims and m_ylims, which SetChartProperties then copies to the axes. Each AddContours
 * and AddHistogram call discards the previous chart2D1, builds a new one and, through ShowChart2D,
 * hides matrix_chart; nothing here shows it again. Title, label, limit, interval, legend,
 * annotation, print and save calls go to whichever view is visible, and the title, labels and
 * intervals are also stored so that a chart2D1 built later picks them up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;

namespace DrabeNo
{
    /// <summary>
    /// The form owns both views and the state they share. The public methods choose a view by
    /// testing matrix_chart.Visible. In this class that only turns false inside ShowChart2D, after
    /// chart2D1 has been built, so the else branches can use chart2D1 without a null check.
    /// </summary>
    public class GraphForm : Form
    {
        /// <summary>
        /// Index of the next matrix_chart series that AddLegend will name, so legends attach to
        /// series in the order the series were added.
        /// </summary>
        int no_legends_assigned;
        /// <summary>
        /// Title and axis labels last passed to AddTitle, AddXLabel and AddYLabel. They stay null
        /// until then, and ShowChart2D copies only the ones that are set.
        /// </summary>
        string m_xlabel;
        string m_ylabel;
        string m_title;
        /// <summary>
        /// Tick intervals last passed to AddXInterval and AddYInterval. ShowChart2D applies them
        /// only when above zero, so the default of 0 leaves chart2D1's own spacing.
        /// </summary>
        double m_xinterval;
        double m_yinterval;
        /// <summary>
        /// Axis ranges as [min, max], shared by the series, contour and histogram methods and read
        /// by SetChartProperties and the resize dialog. The vector series methods only widen them,
        /// while AddLimits, SetHistogramLimits, AddXLimits or AddYLimits on chart2D1, and the
        /// sliding phase of AddVideoSeries overwrite them.
        /// </summary>
        double[] m_xlims = new double[2];
        double[] m_ylims = new double[2];
        /// <summary>
        /// The resize dialog most recently opened from the menu.
        /// </summary>
        ResizeForm m_resize;

        /// <summary>
        /// Scales every child control by the form's relative change in size since the last call.
        /// Going from a width of 600 to 660 gives dW = 0.1, so a control 580 wide grows by 58 and
        /// one at Left 100 moves to 110; the int casts truncate each step.
        /// </summary>
        void GraphForm_Resize(object sender, EventArgs e)
        {
            // A minimized window is left as it is, so that its layout comes back on restore.
            if (WindowState == FormWindowState.Minimized) return;
            double dW = (double)(this.Width - CW) / CW;
            double dH = (double)(this.Height - CH) / CH;
            foreach (Control control in this.Controls)
            {
                control.Width += (int)(control.Width * dW);
                control.Height += (int)(control.Height * dH);
                control.Left += (int)(control.Left * dW);
                control.Top += (int)(control.Top * dH);
            }
            // chart2D1 stays null until the first contour or histogram call.
            if (chart2D1 != null)
            {
                chart2D1.Refresh();
            }
            // Storing the new size makes the next resize scale from here rather than from the
            // starting size.
            CW = this.Width;
            CH = this.Height;
        }
        /// <summary>
        /// Records the starting size for GraphForm_Resize and hooks the wheel zoom to matrix_chart.
        /// </summary>
        public GraphForm()
        {
            InitializeComponent();
            CW = this.Width;
            CH = this.Height;
            this.Resize += new System.EventHandler(GraphForm_Resize);
            matrix_chart.MouseWheel += new MouseEventHandler(chData_MouseWheel);

            // The limits start inverted, min at 1e12 and max at -1e12, so the first data compared
            // against them replaces both ends.
            m_xlims[0] = 1e12;
            m_xlims[1] = -1e12;
            m_ylims[0] = 1e12;
            m_ylims[1] = -1e12;
        }

        /// <summary>
        /// Draws chart2D1 into the page's margin rectangle. It is hooked up only when printing from
        /// the chart2D1 view.
        /// </summary>
        private void printDocument1_PrintPage(Object sender,
            PrintPageEventArgs e)
        {
            chart2D1.PrintToGraphics(e.Graphics, e.MarginBounds);
        }

        /// <summary>
        /// Nothing is drawn here and base.OnPaint is not called. Both charts are child controls and
        /// paint themselves.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Plays v against the times t as points that appear one at a time, sleeping on the calling
        /// thread for each gap between samples, so the chart only redraws through the explicit
        /// Update calls. Once more than numbOfPoints samples have been shown, the view becomes a
        /// sliding window over the latest numbOfPoints samples.
        /// </summary>
        public void AddVideoSeries(Vector v, Vector t)
        {
            System.Windows.Forms.DataVisualization.Charting.Series vectorSeries = new System.Windows.Forms.DataVisualization.Charting.Series();

            matrix_chart.Series.Add(vectorSeries);
            vectorSeries.ChartType = SeriesChartType.Point;

            //Draw suffcient points to allow time series to be viewed for 20 seconds.
            double xmax = -1e12;
            double xmin = 1e12;
            double ymax = -1e12;
            double ymin = 1e12;
            // numbOfPoints is the last time value rounded, capped at 20: a last time of 12.4 gives
            // 12 points and one of 50 gives 20. Convert.ToInt32 rounds halves to even, so 12.5
            // gives 12.
            int numbOfPoints;

            //creates 20 starter points
            if (t[t.Dim-1] < 20)
            {
                numbOfPoints = Convert.ToInt32(t[t.Dim - 1]);
            }
            else
            {
                numbOfPoints = 20;
            }

            // A series shorter than the window is shown whole, with no delay after its last sample.
            for (int i = 0; i < numbOfPoints && i < v.Dim; i++)
            {
                if (i < v.Dim - 1)
                {
                    // The gap t[i+1] - t[i] is in seconds and becomes milliseconds, so a gap of
                    // 0.25 sleeps 250 ms.
                    Thread.Sleep(Convert.ToInt32((t[i + 1] - t[i]) * 1000));
                }
                DataPoint pt = new DataPoint(t[i], v[i]);
                vectorSeries.Points.Add(pt);

                //Calculate Max and Min vector components
                if (v[i] > ymax) { ymax = v[i]; };
                if (v[i] < ymin) { ymin = v[i]; };
                if (t[i] < xmin) { xmin = t[i]; };
                if (t[i] > xmax) { xmax = t[i]; };

                // In the growing phase the shared limits only widen, merging with any series
                // already drawn.
                if (xmin < m_xlims[0]) { m_xlims[0] = xmin; };
                if (xmax > m_xlims[1]) { m_xlims[1] = xmax; };

                if (ymin < m_ylims[0]) { m_ylims[0] = ymin; };
                if (ymax > m_ylims[1]) { m_ylims[1] = ymax; };
                // Axes are reset and the chart repainted after every point, because the sleeping
                // thread cannot handle paint messages in between.
                SetChartProperties(true);
                matrix_chart.Update();
            }
            // Sliding phase: each new point is added and the oldest removed, which keeps
            // numbOfPoints points on screen.
            for (int i = numbOfPoints; i < v.Dim; i++)
            {
                if (i < v.Dim - 1)
                {
                    Thread.Sleep(Convert.ToInt32(1000 * (t[i + 1] - t[i])));
                }
                DataPoint pt = new DataPoint(t[i], v[i]);
                vectorSeries.Points.Add(pt);
                vectorSeries.Points.RemoveAt(0);           

                //Calculate Max and Min vector components
                xmax = -1e12;
                xmin = 1e12;
                ymax = -1e12;
                ymin = 1e12;
                // The limits are rebuilt from scratch over samples i - numbOfPoints + 1 to i. With
                // 20 points and i = 25, that is samples 6 to 25.
                for (int k = i - numbOfPoints + 1; k < i + 1; k++)
                {
                    if (v[k] > ymax) { ymax = v[k]; };
                    if (v[k] < ymin) { ymin = v[k]; };
                    if (t[k] < xmin) { xmin = t[k]; };
                    if (t[k] > xmax) { xmax = t[k]; };
                }
                // Here the shared limits are overwritten rather than merged, so the axes follow
                // only the visible window.
                m_xlims[0] = xmin;
                m_xlims[1] = xmax;
                m_ylims[0] = ymin;
                m_ylims[1] = ymax;
                SetChartProperties(true);
                matrix_chart.Update();

            }
       }
        /// <summary>
        /// Plots v as a line against its position, with no x values given. Its y range widens the
        /// shared limits, and SetChartProperties applies them before the series is added.
        /// </summary>
        public void AddSeries(Vector v)
        {
            System.Windows.Forms.DataVisualization.Charting.Series vectorSeries = new System.Windows.Forms.DataVisualization.Charting.Series();

            double[] xvalues = new double[v.Dim];
            Vector xvector = new Vector(v.Dim);
            double xmax = -1e12;
            double xmin = 1e12;
            double ymax = -1e12;
            double ymin = 1e12;

            // The x range 1 to v.Dim spans the points, which are added with y values only. For 50
            // values the axis runs from 1 to 50.
            xmin = 1;
            xmax = v.Dim;
            // Each point gets only a y value, and the loop tracks the smallest and largest of them
            // for the y limits.
            for (int i = 0; i < v.Dim; i++)
            {
                xvector[i] = i;
                xvalues[i] = v[i];
       
                //Calculate Max and Min vector components
                if (v[i] > ymax) { ymax = v[i]; };
                if (v[i] < ymin) { ymin = v[i]; };

                //Add points to series
                vectorSeries.Points.Add(new double[] {xvalues[i]});
            }

            if (xmin < m_xlims[0]) { m_xlims[0] = xmin; };
            if (xmax > m_xlims[1]) { m_xlims[1] = xmax; };

            if (ymin < m_ylims[0]) { m_ylims[0] = ymin; };
            if (ymax > m_ylims[1]) { m_ylims[1] = ymax; };
            SetChartProperties(true);
            vectorSeries.ChartType = SeriesChartType.Line;
            matrix_chart.Series.Add(vectorSeries);
            // New series stay out of the legend until AddLegend names them.
            matrix_chart.Series[matrix_chart.Series.Count - 1].IsVisibleInLegend = false;
        }


        /// <summary>
        /// Works like the one-vector AddSeries, then applies colour, dash style and weight through
        /// SetSeriesProperties before the chart type is set to Line.
        /// </summary>
        public void AddSeries(Vector v, string colour, string style, int weight)
        {
            System.Windows.Forms.DataVisualization.Charting.Series vectorSeries = new System.Windows.Forms.DataVisualization.Charting.Series();

            double[] xvalues = new double[v.Dim];
            Vector xvector = new Vector(v.Dim);
            double xmax = -1e12;
            double xmin = 1e12;
            double ymax = -1e12;
            double ymin = 1e12;

            xmin = 1;
            xmax = v.Dim;
            for (int i = 0; i < v.Dim; i++)
            {
                xvector[i] = i;
                xvalues[i] = v[i];

                //Calculate Max and Min vector components
                if (v[i] > ymax) { ymax = v[i]; };
                if (v[i] < ymin) { ymin = v[i]; };

                //Add points to series
                vectorSeries.Points.Add(new double[] { xvalues[i] });
            }

            if (xmin < m_xlims[0]) { m_xlims[0] = xmin; };
            if (xmax > m_xlims[1]) { m_xlims[1] = xmax; };

            if (ymin < m_ylims[0]) { m_ylims[0] = ymin; };
            if (ymax > m_ylims[1]) { m_ylims[1] = ymax; };
            SetChartProperties(true);
            SetSeriesProperties(vectorSeries, colour, style, weight); 
            vectorSeries.ChartType = SeriesChartType.Line;
            matrix_chart.Series.Add(vectorSeries);
            matrix_chart.Series[matrix_chart.Series.Count - 1].IsVisibleInLegend = false;
        }

        /// <summary>
        /// Plots y against x as a line. The loop runs over x.Dim, so y needs at least as many
        /// elements, and both ranges widen the shared limits.
        /// </summary>
        public void AddSeries(Vector x, Vector y)
        {
            System.Windows.Forms.DataVisualization.Charting.Series vectorSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
            double[] xvalues = new double[x.Dim];
            double[] yvalues = new double[y.Dim];
            double xmax = -1e12;
            double xmin = 1e12;
            double ymax = -1e12;
            double ymin = 1e12;

            for (int i = 0; i < x.Dim; i++)
            {
                xvalues[i] = x[i];
                yvalues[i] = y[i];
                if (x[i] > xmax) { xmax = x[i]; };
                if (y[i] > ymax) { ymax = y[i]; };
                if (x[i] < xmin) { xmin = x[i]; };
                if (y[i] < ymin) { ymin = y[i]; };

                DataPoint pt = new DataPoint(xvalues[i], yvalues[i]);
                vectorSeries.Points.Add(pt);
            }

            // Merging with the stored limits lets several series share one set of axes. A first
            // series over x 0..5 and a second over 2..9 leave the x axis at 0..9.
            if (xmin < m_xlims[0]) { m_xlims[0] = xmin; };
            if (xmax > m_xlims[1]) { m_xlims[1] = xmax; };

            if (ymin < m_ylims[0]) { m_ylims[0] = ymin; };
            if (ymax > m_ylims[1]) { m_ylims[1] = ymax; };
            SetChartProperties(true);
            vectorSeries.ChartType = SeriesChartType.Line;
            matrix_chart.Series.Add(vectorSeries);
            matrix_chart.Series[matrix_chart.Series.Count - 1].IsVisibleInLegend = false;
        }

        /// <summary>
        /// Works like AddSeries(x, y), but SetSeriesProperties decides the chart type. Style
        /// "Point" gives markers of size weight, and any other style gives a line of that width.
        /// </summary>
        public void AddSeries(Vector x, Vector y, string colour, string style, int weight)
        {
            System.Windows.Forms.DataVisualization.Charting.Series vectorSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
            double[] xvalues = new double[x.Dim];
            double[] yvalues = new double[y.Dim];
            double xmax = -1e12;
            double xmin = 1e12;
            double ymax = -1e12;
            double ymin = 1e12;

            for (int i = 0; i < x.Dim; i++)
            {
                xvalues[i] = x[i];
                yvalues[i] = y[i];
                if (x[i] > xmax) { xmax = x[i]; };
                if (y[i] > ymax) { ymax = y[i]; };
                if (x[i] < xmin) { xmin = x[i]; };
                if (y[i] < ymin) { ymin = y[i]; };

                DataPoint pt = new DataPoint(xvalues[i], yvalues[i]);
                vectorSeries.Points.Add(pt);
            }

            if (xmin < m_xlims[0]) { m_xlims[0] = xmin; };
            if (xmax > m_xlims[1]) { m_xlims[1] = xmax; };

            if (ymin < m_ylims[0]) { m_ylims[0] = ymin; };
            if (ymax > m_ylims[1]) { m_ylims[1] = ymax; };
            SetChartProperties(true);
            SetSeriesProperties(vectorSeries, colour, style, weight); 
            matrix_chart.Series.Add(vectorSeries);
            matrix_chart.Series[matrix_chart.Series.Count - 1].IsVisibleInLegend = false;
        }

        /// <summary>
        /// Contour plot of z on index axes, columns 0..Ncols-1 across and rows 0..Nrows-1 up, with
        /// seven contours. The minimum and maximum of z are handed over through AddExtrema.
        /// </summary>
        public void AddContours(Matrix z)
        {
            int Nr = z.Nrows;
            int Nc = z.Ncols;
            // A contour needs at least one grid cell, so both dimensions must be two or more. The
            // check throws before the current chart2D1 is touched.
            if (Nr < 2 || Nc < 2)
            {
                throw new System.InvalidOperationException("A dimension of the matrix was less than two");
            }
            int Nc_index = 7;
            double zmin = z.Min;
            double zmax = z.Max;

            Vector x = new Vector(Nc);
            for (int index = 0; index < Nc; index++)
            {
                x[index] = index;
            }

            Vector y = new Vector(Nr);
            for (int row = 0; row < Nr; row++)
            {
                y[row] = row;
            }

            // AddLimits replaces the shared limits with the index ranges, for example 0..9 by 0..4
            // for a 5 by 10 matrix, so the resize dialog shows them.
            AddLimits(x, y);
            // Each call replaces chart2D1 outright. The old control is taken off the form and a
            // fresh one gets the new settings, so earlier contours, legends and annotations do not
            // carry over.
            this.Controls.Remove(chart2D1);
            chart2D1 = new Chart2D();
            // ShowChart2D overrides these defaults with any title or labels set earlier through
            // AddTitle, AddXLabel or AddYLabel.
            chart2D1.Title = "Contour plot of matrix";
            chart2D1.XLabel = "Column number";
            chart2D1.YLabel = "Row number";
            chart2D1.ChartType = ChartTypeEnum.Contour;
            chart2D1.ColorBar = true;
            chart2D1.NumberOfContours = Nc_index;
            chart2D1.NumberOfDecimalPlaces = 2;
            chart2D1.AddExtrema(zmin, zmax);
            chart2D1.AddXAxisLimits(0, z.Ncols - 1);
            chart2D1.AddYAxisLimits(0, z.Nrows - 1);
            chart2D1.AddMatrixToPlot(z);
            ShowChart2D();
        }

        /// <summary>
        /// Works like AddContours(z), but the contour values come from v. NumberOfContours follows
        /// v.Dim, and LevelsProvided is set before the levels are passed with AddLevelsData.
        /// </summary>
        public void AddContours(Matrix z, Vector v)
        {
            int Nr = z.Nrows;
            int Nc = z.Ncols;
            if (Nr < 2 || Nc < 2)
            {
                throw new System.InvalidOperationException("A dimension of the matrix was less than two");
            }
           Vector x = new Vector(Nc);
            Vector y = new Vector(Nr);
            for (int index = 0; index < Nc; index++)
            {
                x[index] = index;
            }

            for (int row = 0; row < Nr; row++)
            {
                y[row] = row;
            }

            AddLimits(x, y);
            double zmin = z.Min;
            double zmax = z.Max;
            this.Controls.Remove(chart2D1);
            chart2D1 = new Chart2D();
            chart2D1.Title = "Contour plot of matrix";
            chart2D1.XLabel = "Column number";
            chart2D1.YLabel = "Row number";
            chart2D1.ChartType = ChartTypeEnum.Contour;
            chart2D1.ColorBar = true;
            chart2D1.NumberOfContours = v.Dim;
            chart2D1.NumberOfDecimalPlaces = 2;
            chart2D1.AddExtrema(zmin, zmax);
            chart2D1.AddXAxisLimits(0, z.Ncols - 1);
            chart2D1.AddYAxisLimits(0, z.Nrows - 1);
            chart2D1.AddMatrixToPlot(z);
            chart2D1.LevelsProvided = true;
            chart2D1.AddLevelsData(v);
            ShowChart2D();
        }
        /// <summary>
        /// Contour plot on coordinates: x gives one value per column and y one per row, with seven
        /// contours. Each axis runs from the vector's first entry to its last, so x[0] sets the
        /// left end and y[0] the bottom.
        /// </summary>
        public void AddContours(Matrix z, Vector x, Vector y)
        {
            if (z.Ncols != x.Dim || z.Nrows != y.Dim)
            {
                throw new System.InvalidOperationException("There was an incompatibility between the size of X or Y and Z");
            }
            double zmin = z.Min;
            double zmax = z.Max;
            AddLimits(x, y);

            this.Controls.Remove(chart2D1);
            chart2D1 = new Chart2D();
            chart2D1.Title = "Contour plot of matrix";
            chart2D1.XLabel = "Column number";
            chart2D1.YLabel = "Row number";
            // The coordinate overloads use ContourXY together with AddXData and AddYData. The
            // index-based overloads use Contour and pass neither.
            chart2D1.ChartType = ChartTypeEnum.ContourXY;
            chart2D1.ColorBar = true;
            chart2D1.NumberOfContours = 7;
            chart2D1.NumberOfDecimalPlaces = 2;
            chart2D1.AddExtrema(zmin, zmax);
            chart2D1.AddXAxisLimits(x[0], x[x.Dim-1]);
            chart2D1.AddYAxisLimits(y[0], y[y.Dim-1]);
            chart2D1.AddXData(x);
            chart2D1.AddYData(y);
            chart2D1.AddMatrixToPlot(z);
            ShowChart2D();
        }
        /// <summary>
        /// Takes coordinates and explicit contour values together, with NumberOfContours following
        /// v.Dim.
        /// </summary>
        public void AddContours(Matrix z, Vector x, Vector y, Vector v)
        {
            if (z.Ncols != x.Dim || z.Nrows != y.Dim)
            {
                throw new System.InvalidOperationException("There was an incompatibility between the size of X or Y and Z");
            }
            AddLimits(x, y);

            double zmin = z.Min;
            double zmax = z.Max;

            this.Controls.Remove(chart2D1);
            chart2D1 = new Chart2D();
            chart2D1.Title = "Contour plot of matrix";
            chart2D1.XLabel = "Column number";
            chart2D1.YLabel = "Row number";
            chart2D1.ChartType = ChartTypeEnum.ContourXY;
            chart2D1.ColorBar = true;
            chart2D1.NumberOfContours = v.Dim;
            chart2D1.NumberOfDecimalPlaces = 2;
            chart2D1.AddExtrema(zmin, zmax);
            chart2D1.AddXAxisLimits(x[0], x[x.Dim - 1]);
            chart2D1.AddYAxisLimits(y[0], y[y.Dim - 1]);
            chart2D1.AddXData(x);
            chart2D1.AddYData(y);
            chart2D1.AddMatrixToPlot(z);
            chart2D1.LevelsProvided = true;
            chart2D1.AddLevelsData(v);
            ShowChart2D();
        }

        /// <summary>
        /// Takes coordinates and a chosen number of contours nc in place of the fixed seven.
        /// </summary>
        public void AddContours(Matrix z, Vector x, Vector y, int nc)
        {
            if (z.Ncols != x.Dim || z.Nrows != y.Dim)
            {
                throw new System.InvalidOperationException("There was an incompatibility between the size of X or Y and Z");
            }
            double zmin = z.Min;
            double zmax = z.Max;
            AddLimits(x, y);

            this.Controls.Remove(chart2D1);
            chart2D1 = new Chart2D();
            chart2D1.Title = "Contour plot of matrix";
            chart2D1.XLabel = "Column number";
            chart2D1.YLabel = "Row number";
            chart2D1.ChartType = ChartTypeEnum.ContourXY;
            chart2D1.ColorBar = true;
            chart2D1.NumberOfContours = nc;
            chart2D1.NumberOfDecimalPlaces = 2;
            chart2D1.AddExtrema(zmin, zmax);
            chart2D1.AddXAxisLimits(x[0], x[x.Dim - 1]);
            chart2D1.AddYAxisLimits(y[0], y[y.Dim - 1]);
            chart2D1.AddXData(x);
            chart2D1.AddYData(y);
            chart2D1.AddMatrixToPlot(z);
            ShowChart2D();
        }


        /// <summary>
        /// Index-axis contour plot with nc contours and a style string handed to chart2D1
        /// unchanged. The count and size checks both throw before the existing chart2D1 is removed.
        /// </summary>
        public void AddContours(Matrix z, string style, int nc)
        {
            if (nc < 1 || z.Nrows < 2 || z.Ncols < 2)
            {
                throw new System.InvalidOperationException("The number of contours was less than one or a dimension of the matrix was less than two");
            }
            double zmin = z.Min;
            double zmax = z.Max;
            int Nr = z.Nrows;
            int Nc = z.Ncols;

            Vector x = new Vector(Nc);
            for (int index = 0; index < Nc; index++)
            {
                x[index] = index;
            }

            Vector y = new Vector(Nr);
            for (int row = 0; row < Nr; row++)
            {
                y[row] = row;
            }
            AddLimits(x, y);

            this.Controls.Remove(chart2D1);
            chart2D1 = new Chart2D();
            chart2D1.Title = "Contour plot of matrix";
            chart2D1.XLabel = "Column number";
            chart2D1.YLabel = "Row number";
            chart2D1.ChartType = ChartTypeEnum.Contour;
            chart2D1.ColorBar = true;
            chart2D1.NumberOfContours = nc;
            chart2D1.NumberOfDecimalPlaces = 2;
            chart2D1.AddExtrema(zmin, zmax);
            chart2D1.AddXAxisLimits(0, z.Ncols - 1);
            chart2D1.AddYAxisLimits(0, z.Nrows - 1);
            chart2D1.AddMatrixToPlot(z);
            chart2D1.Style = style;
            ShowChart2D();
        }

        /// <summary>
        /// Histogram of hist in ten bins spaced evenly from its minimum toward its maximum. At
        /// least ten values are required.
        /// </summary>
        public void AddHistogram(Vector hist)
        {
            if (hist.Dim < 10)
            {
                throw new System.InvalidOperationException("Can not plot a histogram with less than 10 elements");
            }
            int Nc_index = 10;
            // bins is passed fresh so that Calculate_histogram_details, finding IsZero true, fills
            // in even edges. freq collects the counts.
            Vector bins = new Vector(Nc_index);
            Vector freq = new Vector(Nc_index);
            Calculate_histogram_details(hist, bins, freq);
            
            this.Controls.Remove(chart2D1);
            chart2D1 = new Chart2D();
            chart2D1.Title = "Histogram of a vector";
            chart2D1.XLabel = "Value";
            chart2D1.YLabel = "Frequency";
            chart2D1.ChartType = ChartTypeEnum.Histogram;
            chart2D1.ColorBar = false;
            chart2D1.NumberOfDecimalPlaces = 2;
            // The x axis spans the data, not the bin edges, and the y axis runs from 0 to the
            // tallest bin.
            chart2D1.AddXAxisLimits(hist.Min, hist.Max);
            chart2D1.AddYAxisLimits(0, freq.Max);
            // SetHistogramLimits stores the same ranges for the resize dialog.
            SetHistogramLimits(hist, freq);
            chart2D1.AddHistogramVectors(bins, freq);
            ShowChart2D();
        }
        /// <summary>
        /// Works like AddHistogram(hist), with noBins bins instead of ten.
        /// </summary>
        public void AddHistogram(Vector hist, int noBins)
        {
            if (hist.Dim < 10)
            {
                throw new System.InvalidOperationException("Can not plot a histogram with less than 10 elements");
            }
            int Nc_index = noBins;
            Vector bins = new Vector(Nc_index);
            Vector freq = new Vector(Nc_index);
            Calculate_histogram_details(hist, bins, freq);

            
            this.Controls.Remove(chart2D1);
            chart2D1 = new Chart2D();
            chart2D1.Title = "Histogram of a vector";
            chart2D1.XLabel = "Value";
            chart2D1.YLabel = "Frequency";
            chart2D1.ChartType = ChartTypeEnum.Histogram;
            chart2D1.ColorBar = false;
            chart2D1.NumberOfDecimalPlaces = 2;
            chart2D1.AddXAxisLimits(hist.Min, hist.Max);
            chart2D1.AddYAxisLimits(0, freq.Max);
            SetHistogramLimits(hist, freq);
            chart2D1.AddHistogramVectors(bins, freq);
            ShowChart2D();
        }

        /// <summary>
        /// Histogram over caller-chosen bin left edges, which must ascend. If IsZero holds for
        /// bins, even edges are computed instead.
        /// </summary>
        public void AddHistogram(Vector hist, Vector bins)
        {
            if (hist.Dim < 10)
            {
                throw new System.InvalidOperationException("Can not plot a histogram with less than 10 elements");
            }
            Vector freq = new Vector(bins.Dim);
            Calculate_histogram_details(hist, bins, freq);
            this.Controls.Remove(chart2D1);
            chart2D1 = new Chart2D();
            chart2D1.Title = "Histogram of a vector";
            chart2D1.XLabel = "Value";
            chart2D1.YLabel = "Frequency";
            chart2D1.ChartType = ChartTypeEnum.Histogram;
            chart2D1.ColorBar = false;
            chart2D1.NumberOfDecimalPlaces = 2;
            chart2D1.AddXAxisLimits(hist.Min, hist.Max);
            chart2D1.AddYAxisLimits(0, freq.Max);
            SetHistogramLimits(hist, freq);
            chart2D1.AddHistogramVectors(bins, freq);
            ShowChart2D();
        }

        /// <summary>
        /// Counts each value of hist once into freq, treating bins as ascending left edges. freq
        /// needs bins.Dim entries and must start at zero, because counts are added to it.
        /// </summary>
        private void Calculate_histogram_details(Vector hist, Vector bins , Vector freq)
        {
            int Nc_index = bins.Dim;
            // When no edges are given, they are spaced evenly from the minimum, and the last edge
            // falls one bin width short of the maximum. For example, min 1, max 5 and four bins
            // give 1, 2, 3, 4.
            if (bins.IsZero())
            {
                double xmin = hist.Min;
                double xmax = hist.Max;
                for (int n = 0; n < Nc_index; n++)
                {
                    bins[n] = xmin + Convert.ToDouble(n) / Nc_index * (xmax - xmin);
                }
            }
            // If every value is equal, all edges equal that value and no edge is ever above a
            // value, so all counts land in the last bin.
            for (int i = 0; i < hist.Dim; i++)
            {
                int n = 0;
                bool exit_loop = false;
                // Each bin value is a left edge, so a value goes to the bin before the first edge
                // above it, and bins must be ascending. With bins 0, 2, 4, 6, 8, a value of 3 lands
                // in index 1 and 0 lands in index 0.
                do
                {
                    if (bins[n] > hist[i])
                    {
                        exit_loop = true;
                    }
                    else
                    {
                        n++;
                        if (n == Nc_index)
                        {
                            exit_loop = true;
                        }
                    }
                } while (!exit_loop);
                // Values from the last edge up, such as Max 10 in the example, are added to the
                // last bin, and values below the first edge to the first.
                if (n > 0) { n--; }
                freq[n]++;
            }
        }

      
        /// <summary>
        /// Scans grid cells row by row for the first cell not yet visited by contour c that has a
        /// side crossed by level. It reports the cell and the crossed side through the ref
        /// parameters, which are left untouched when it returns false.
        /// </summary>
        static bool FindContourStart(Matrix Z, int[,,] square_visited, int c, double level, ref int starti, ref int startj, ref int starts)
        {
            int Nrows = Z.Nrows;
            int Ncols = Z.Ncols;
            bool found = false;
            for (int irow = 0; (irow < Nrows - 1) && (!found); irow++)
            {
                for (int jcol = 0; (jcol < Ncols - 1) && (!found); jcol++)
                {
                    if (square_visited[c, irow, jcol] == 0)
                    {
                        // Corners go round the cell: 0 is (irow, jcol), 1 is (irow, jcol+1), 2 is
                        // (irow+1, jcol+1) and 3 is (irow+1, jcol). Side s joins corner s to
                        // corner s+1, with side 3 wrapping back to corner 0. ConstructContour,
                        // CalculateExitPoint and AdjacentSquareIndices all use this numbering.
                        int[] isquare = { irow, irow, irow + 1, irow + 1 };
                        int[] jsquare = { jcol, jcol + 1, jcol + 1, jcol };
                        for (int s = 0; (s < 4) && (!found); s++)
                        {
                            int ninc;
                            if (s < 3)
                            {
                                ninc = s + 1;
                            }
                            else
                            {
                                ninc = 0;
                            }
                            // A side counts as crossed when level lies between its corner values,
                            // ends included. Corners 2 and 6 are crossed by any level from 2 to 6,
                            // so a level equal to a corner value counts on both sides meeting at
                            // that corner.
                            if (level >= Math.Min(Z[isquare[s], jsquare[s]], Z[isquare[ninc], jsquare[ninc]]) && level <= Math.Max(Z[isquare[s], jsquare[s]], Z[isquare[ninc], jsquare[ninc]]))
                            {
                                starti = irow;
                                startj = jcol;
                                starts = s;
                                found = true;
                                break;
                            }
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Traces one contour line for level, starting at the crossing FindContourStart found, and
        /// adds points to new_series as it walks from cell to cell. square_visited[c, row, col]
        /// marks cells this contour has passed through, so later FindContourStart calls skip them
        /// and the walk prefers unvisited neighbours.
        /// </summary>
        static void ConstructContour(System.Windows.Forms.DataVisualization.Charting.Series new_series, Vector X, Vector Y, Matrix Z, int[,,] square_visited, double level, int c, int starti, int startj, int starts)
        {
            int Nr = Z.Nrows;
            int Nc = Z.Ncols;
            int irow;
            int jcol;
            int s_last;
            Vector t = (new Vector(3) { [0] = 1 }.UnitVector);
            int[] isquare;
            int[] jsquare;
            int ninc;
            double lambda;
            irow = starti;
            jcol = startj;
            // s_last is the side by which the walk entered the current cell. It starts as the
            // starting side, so the first cell must be left by another side.
            s_last = starts;
            Vector start = new Vector(3);
            isquare = new int[]{
                    irow,
                    irow,
                    irow + 1,
                    irow + 1
                };
            jsquare = new int[]{
                    jcol,
                    jcol + 1,
                    jcol + 1,
                    jcol
                };
            if (starts < 3)
            {
                ninc = starts + 1;
            }
            else
            {
                ninc = 0;
            }

            // lambda is how far along side starts the level lies. Corners 2 and 6 with level 3
            // give 0.25, so on side 0 the point is a quarter of the way from X[jcol] to X[jcol+1]
            // at height Y[irow]. Corners equal within Matrix.ZeroTolerance would mean dividing by
            // almost zero, so the second corner is used instead.
            if (System.Math.Abs(Z[isquare[ninc], jsquare[ninc]] - Z[isquare[starts], jsquare[starts]]) < Matrix.ZeroTolerance)
            {
                lambda = 1.0;
            }
            else
            {
                lambda = (level - Z[isquare[starts], jsquare[starts]]) / (Z[isquare[ninc], jsquare[ninc]] - Z[isquare[starts], jsquare[starts]]);
            }
            // X is indexed by column and Y by row, so along sides 0 and 2 only x varies, and along
            // sides 1 and 3 only y varies.
            start[0] = X[jsquare[starts]] + lambda * (X[jsquare[ninc]] - X[jsquare[starts]]);
            start[1] = Y[isquare[starts]] + lambda * (Y[isquare[ninc]] - Y[isquare[starts]]);
            DataPoint dp = new DataPoint(start[0], start[1]);
            new_series.Points.Add(dp);

            bool start_on_continuous_contour_line = false;
            do
            {
                start_on_continuous_contour_line = false;
                int[] swap1 = new int[4];
                int no1 = 0;
                int[] swap2 = new int[4];
                int no2 = 0;
                int[] swap3 = new int[4];
                int no3 = 0;
                int[] isquare2;
                int[] jsquare2;
                isquare2 = new int[]
                {
                    irow,
                    irow,
                    irow + 1,
                    irow + 1
                };
                jsquare2 = new int[]
                {
                    jcol,
                    jcol + 1,
                    jcol + 1,
                    jcol
                };

                // Every crossed side except the entry side is sorted by what lies beyond it: swap1
                // for a visited cell, swap2 for an unvisited cell and swap3 for the border. no1,
                // no2 and no3 count each kind.
                for (int s = 0; s < 4; s++)
                {
                    if (s < 3)
                    {
                        ninc = s + 1;
                    }
                    else
                    {
                        ninc = 0;
                    }
                    if ((level >= Math.Min(Z[isquare2[s], jsquare2[s]], Z[isquare2[ninc], jsquare2[ninc]])) && (level <= Math.Max(Z[isquare2[s], jsquare2[s]], Z[isquare2[ninc], jsquare2[ninc]])) && (s != s_last))
                    {
                        start_on_continuous_contour_line = true;
                        int i_new_square = 0;
                        int j_new_square = 0;
                        int s_new_square = 0;
                        AdjacentSquareIndices(irow, jcol, s, ref i_new_square, ref j_new_square, ref s_new_square);
                        // Only neighbours that are squares of the grid, rows 0..Nr-2 and columns
                        // 0..Nc-2, are looked up in square_visited. Any other neighbour counts as
                        // border, which also keeps negative indices away from the array.
                        if (i_new_square >= 0 && i_new_square < Nr-1 && j_new_square >= 0 && j_new_square < Nc-1)
                        {
                            if (square_visited[c, i_new_square, j_new_square] == 1)
                            {
                                swap1[s] = 1;
                                no1 += 1;
                            }
                            else
                            {
                                swap2[s] = 1;
                                no2 += 1;
                            }                           
                        }
                        else
                        {
                            swap3[s] = 1;
                            no3 += 1;
                        }

                    }
                }
                // A cell with no crossed side other than its entry ends the walk without being
                // marked. Otherwise the cell is marked and an unvisited neighbour is followed
                // first; a visited neighbour or the border only adds a final point and ends the
                // line.
                if (start_on_continuous_contour_line)
                {
                    square_visited[c, irow, jcol] = 1;
                    if (no2 > 0)
                    {
                        int s_end = 0;
                        Vector xy4 = CalculateExitPoint(Z, X, Y, start, level, isquare2, jsquare2, swap2, ref s_end);
                        DataPoint dp0 = new DataPoint(xy4[0], xy4[1]);
                        new_series.Points.Add(dp0);
                        // The walk crosses side s_end into the neighbour, and s_last becomes the
                        // neighbour's side facing back. A step right across side 1, for example,
                        // enters by side 3.
                        AdjacentSquareIndices(irow, jcol, s_end, ref irow, ref jcol, ref s_last);
                    }
                    else if (no1 > 0)
                    {
                        int s_end = 0;
                        Vector xy4 = CalculateExitPoint(Z, X, Y, start, level, isquare2, jsquare2, swap1, ref s_end);
                        DataPoint dp0 = new DataPoint(xy4[0], xy4[1]);
                        new_series.Points.Add(dp0);
                        start_on_continuous_contour_line = false;
                    }
                    else
                    {
                        int s_end = 0;
                        Vector xy4 = CalculateExitPoint(Z, X, Y, start, level, isquare2, jsquare2, swap3, ref s_end);
                        DataPoint dp0 = new DataPoint(xy4[0], xy4[1]);
                        new_series.Points.Add(dp0);
                        start_on_continuous_contour_line = false;
                    }
                }

            }
            while (start_on_continuous_contour_line);

        }
        /// <summary>
        /// For each side flagged 1 in validity_index, interpolates where level crosses it, as
        /// ConstructContour does for the start. It returns the crossing farthest from start, which
        /// is the line's first point rather than the current cell's entry, and writes that side to
        /// s_end. With no side flagged, x and y are never set and s_end is left alone, but
        /// ConstructContour only calls it with at least one flagged side.
        /// </summary>
        static Vector CalculateExitPoint(Matrix Z, Vector X, Vector Y,Vector start, double level, int[] isquare2, int[] jsquare2, int[] validity_index, ref int s_end)
        {
             int ninc;
            double lambda;
            Vector new_point;
            // max_distance starts far below any real distance, so the first flagged side is always
            // taken.
            double max_distance = -1e12;
            lambda = 1.0;
            new_point = new Vector(3);
            for (int s = 0; s < 4; s++)
            {
                if (s < 3)
                {
                    ninc = s + 1;
                }
                else
                {
                    ninc = 0;
                }

                if (validity_index[s] == 1)
                {
                    Vector xy2b = new Vector(3);
                    
                    if (System.Math.Abs(Z[isquare2[ninc], jsquare2[ninc]] - Z[isquare2[s], jsquare2[s]]) < Matrix.ZeroTolerance)
                    {
                        lambda = 1.0;
                    }
                    else
                    {
                        lambda = (level - Z[isquare2[s], jsquare2[s]]) / (Z[isquare2[ninc], jsquare2[ninc]] - Z[isquare2[s], jsquare2[s]]);
                    }

                    xy2b[0] = X[jsquare2[s]] + lambda * (X[jsquare2[ninc]] - X[jsquare2[s]]);
                    xy2b[1] = Y[isquare2[s]] + lambda * (Y[isquare2[ninc]] - Y[isquare2[s]]);
                    double distance = (start - xy2b).Modulus;
                    if (distance > max_distance)
                    {
                        s_end = s;
                        max_distance = distance;
                        new_point[0] = xy2b[0];
                        new_point[1] = xy2b[1];
                    }
                }
            }
            return new_point;
        }
        /// <summary>
        /// Maps side s of cell (iseries, jseries) to the cell across it and that cell's side facing
        /// back: 0 goes up a row to side 2, 1 right to side 3, 2 down to side 0 and 3 left to side
        /// 1. The inputs are copies, so a caller can pass the same variables as iseries and iadj to
        /// step in place. Results can fall outside the grid, which ConstructContour checks, and any
        /// other s leaves the outputs as they were.
        /// </summary>
        static void AdjacentSquareIndices(int iseries, int jseries, int s, ref int iadj, ref int jadj, ref int sadj)
        {
            switch (s)
            {
                case 0:
                    {
                        iadj = iseries - 1;
                        jadj = jseries;
                        sadj = 2;
                        break;
                    }
                case 1:
                    {
                        iadj = iseries;
                        jadj = jseries + 1;
                        sadj = 3;
                        break;
                    }
                case 2:
                    {
                        iadj = iseries + 1;
                        jadj = jseries;
                        sadj = 0;
                        break;
                    }
                case 3:
                    {
                        iadj = iseries;
                        jadj = jseries - 1;
                        sadj = 1;
                        break;
                    }
                default:
                    break; //Shouldn't happen!
            }
        }

        /// <summary>
        /// Styles one contour line, adds it to matrix_chart and colours it by its index c out of
        /// Nc: blue at c = 0, yellow at c = Nc/2 and magenta at c = Nc. With Nc = 8, c = 2 gives
        /// about (128, 128, 128) and c = 6 about (255, 128, 128). Each channel must stay within
        /// 0..255 for Convert.ToByte, which holds for c from 0 to Nc when Nc is even and at least
        /// 2.
        /// </summary>
        void AddSeries(System.Windows.Forms.DataVisualization.Charting.Series new_series, Vector X, Vector Y, int c, int Nc)
        {
            new_series.ChartType = SeriesChartType.Line;
            new_series.BorderWidth = 2;           
            matrix_chart.Series.Add(new_series);
            matrix_chart.Series[matrix_chart.Series.Count - 1].IsVisibleInLegend = false;
            int Nc_index = Nc / 2;
            if (c <= Nc_index)
            {
                matrix_chart.Series[matrix_chart.Series.Count - 1].Color = System.Drawing.Color.FromArgb(Convert.ToByte(255 * Convert.ToDouble(c) / Nc_index), Convert.ToByte(255 * Convert.ToDouble(c) / Nc_index), Convert.ToByte(255 * Convert.ToDouble(Nc_index-c) / Nc_index));
            }
            else
            {
                matrix_chart.Series[matrix_chart.Series.Count - 1].Color = System.Drawing.Color.FromArgb(255, Convert.ToByte(255 * Convert.ToDouble(Nc - c) / Nc_index), Convert.ToByte(255 * Convert.ToDouble(c - Nc_index) / Nc_index));
            }
        }


        /// <summary>
        /// The limits of a histogram, for the resize dialog: the data's range across and 0 to the
        /// largest count up.
        /// </summary>
        void SetHistogramLimits(Vector hist, Vector freq)
        {
            m_xlims[0] = hist.Min;
            m_xlims[1] = hist.Max;
            m_ylims[0] = 0;
            m_ylims[1] = freq.Max;
        }

        /// <summary>
        /// Shows a new chart2D1 in place of matrix_chart. It takes the title, labels and intervals
        /// set before it was made; the intervals come after its limits, from which they count the
        /// ticks. In front of the menu strip, it docks below it.
        /// </summary>
        void ShowChart2D()
        {
            if (m_title != null) chart2D1.Title = m_title;
            if (m_xlabel != null) chart2D1.XLabel = m_xlabel;
            if (m_ylabel != null) chart2D1.YLabel = m_ylabel;
            if (m_xinterval > 0) chart2D1.XInterval = m_xinterval;
            if (m_yinterval > 0) chart2D1.YInterval = m_yinterval;
            this.Controls.Add(chart2D1);
            chart2D1.BringToFront();
            matrix_chart.Visible = false;
            chart2D1.Invalidate();
        }

        /// <summary>
        /// Replaces the shared limits with the end entries of X and Y, taking the first entry as
        /// the minimum and the last as the maximum.
        /// </summary>
        void AddLimits(Vector X, Vector Y)
        {
            m_xlims[0] = X[0];
            m_xlims[1] = X[X.Dim - 1];
            m_ylims[0] = Y[0];
            m_ylims[1] = Y[Y.Dim - 1];
        }
        /// <summary>
        /// Picks a number format for axis labels from the larger magnitude of the two ends. The
        /// base-10 exponent is rounded to the nearest integer, and a size of three or more either
        /// way gives scientific notation. For example, 2500 gives 3.4, which rounds to 3 and is
        /// scientific; 700 gives 2.85, which also rounds to 3; 0.005 gives -2.3, which rounds to -2
        /// and stays plain. Magnitudes below 1e-12 count as exponent -12, which keeps Log10 away
        /// from zero.
        /// </summary>
        static string DetermineLabelAxisFormat(double max, double min)
        {
            string format = "{0:";
            double temp = Math.Max(Math.Abs(max), Math.Abs(min));
            int index;
            if (temp < 0.000000000001)
            {
                index = -12;
            }
            else
            {
                index = Convert.ToInt32(Math.Log10(temp));
            }
            if (Math.Abs(index) >= 3)
            {
                format += "0.###E+0}";
            }
            else
            {
                format += "###.###}";
            }
            return format;
        }

        /// <summary>
        /// Applies a style, weight and colour given by name to a series. "Point" makes a point
        /// chart with markers of size weight; any other style makes a line of width weight, and an
        /// unknown dash name is drawn solid. Unknown colour names give black, and all names are
        /// matched case-sensitively.
        /// </summary>
        void SetSeriesProperties(Series new_series, string colour, string style, int weight)
        {
            if (style == "Point")
            {
                new_series.ChartType = SeriesChartType.Point;
                new_series.MarkerSize = weight;
            }
            else
            {
                new_series.ChartType = SeriesChartType.Line;
                switch (style)
                {
                    case "Solid":
                        new_series.BorderDashStyle = ChartDashStyle.Solid;
                        break;
                    case "Dash":
                        new_series.BorderDashStyle = ChartDashStyle.Dash;
                        break;
                    case "DashDot":
                        new_series.BorderDashStyle = ChartDashStyle.DashDot;
                        break;
                    case "DashDotDot":
                        new_series.BorderDashStyle = ChartDashStyle.DashDotDot;
                        break;
                    case "Dot":
                        new_series.BorderDashStyle = ChartDashStyle.Dot;
                        break;
                    default:
                        new_series.BorderDashStyle = ChartDashStyle.Solid;
                        break;
                }
                new_series.BorderWidth = weight;
            }
            switch (colour)
            {
                case "Black":
                    new_series.Color = Color.Black;
                    break;
                case "Red":
                    new_series.Color = Color.Red;
                    break;
                case "Blue":
                    new_series.Color = Color.Blue;
                    break;
                case "Yellow":
                    new_series.Color = Color.Yellow;
                    break;
                case "Green":
                    new_series.Color = Color.Green;
                    break;
                case "Cyan":
                    new_series.Color = Color.Cyan;
                    break;
                case "Magenta":
                    new_series.Color = Color.Magenta;
                    break;
                default:
                    new_series.Color = Color.Black;
                    break;
            }

        }
        /// <summary>
        /// Applies the grid choice, label formats and shared limits to matrix_chart's first chart
        /// area. The vector series methods call it after updating m_xlims and m_ylims.
        /// </summary>
        void SetChartProperties(bool grid_on)
        {
            
            if (grid_on)
            {
                matrix_chart.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
                matrix_chart.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
                matrix_chart.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
                matrix_chart.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
                // Grid lines take the tick interval so they fall on the labelled ticks.
                matrix_chart.ChartAreas[0].AxisX.MajorGrid.Interval = matrix_chart.ChartAreas[0].AxisX.MajorTickMark.Interval;
                matrix_chart.ChartAreas[0].AxisY.MajorGrid.Interval = matrix_chart.ChartAreas[0].AxisY.MajorTickMark.Interval;
            }
            else
            {
                matrix_chart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
                matrix_chart.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
                matrix_chart.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
                matrix_chart.ChartAreas[0].AxisY.MinorGrid.Enabled = false;

            }

            matrix_chart.ChartAreas[0].AxisX.LabelStyle.Format = DetermineLabelAxisFormat(m_xlims[0], m_xlims[1]);
            matrix_chart.ChartAreas[0].AxisY.LabelStyle.Format = DetermineLabelAxisFormat(m_ylims[0], m_ylims[1]);

            // Adding 1e-12 to each maximum keeps it above the minimum when all values are equal,
            // say every y is 5. For large magnitudes the sum rounds back to the same double.
            matrix_chart.ChartAreas[0].AxisX.Minimum = m_xlims[0];
            matrix_chart.ChartAreas[0].AxisX.Maximum = m_xlims[1] + 0.000000000001;
            matrix_chart.ChartAreas[0].AxisY.Minimum = m_ylims[0];
            matrix_chart.ChartAreas[0].AxisY.Maximum = m_ylims[1] + 0.000000000001;
            matrix_chart.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            matrix_chart.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
        }
        /// <summary>
        /// Wheel forward zooms each axis to half its current view span, centred on the pointer, and
        /// wheel back resets both axes to the full view in one step. With an x view of 0..100 and
        /// the pointer at 30, the new view is 5..55 and the small scroll step becomes a sixth of
        /// that, about 8.3.
        /// </summary>
        void chData_MouseWheel(object sender, MouseEventArgs e)   // Zooms in or our at mouse location   
        {
            if (e.Delta < 0)
            {
                matrix_chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
                matrix_chart.ChartAreas[0].AxisY.ScaleView.ZoomReset();
            }

            if (e.Delta > 0)
            {
                double xMin = matrix_chart.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                double xMax = matrix_chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
                double yMin = matrix_chart.ChartAreas[0].AxisY.ScaleView.ViewMinimum;
                double yMax = matrix_chart.ChartAreas[0].AxisY.ScaleView.ViewMaximum;

                double posXStart = matrix_chart.ChartAreas[0].AxisX.PixelPositionToValue(e.Location.X) - (xMax - xMin) / 4;
                double posXFinish = matrix_chart.ChartAreas[0].AxisX.PixelPositionToValue(e.Location.X) + (xMax - xMin) / 4;
                double posYStart = matrix_chart.ChartAreas[0].AxisY.PixelPositionToValue(e.Location.Y) - (yMax - yMin) / 4;
                double posYFinish = matrix_chart.ChartAreas[0].AxisY.PixelPositionToValue(e.Location.Y) + (yMax - yMin) / 4;

                matrix_chart.ChartAreas[0].AxisX.ScaleView.Zoom(posXStart, posXFinish);
                matrix_chart.ChartAreas[0].AxisY.ScaleView.Zoom(posYStart, posYFinish);
                matrix_chart.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = (posXFinish - posXStart) / 6;
                matrix_chart.ChartAreas[0].AxisY.ScaleView.SmallScrollSize = (posYFinish - posYStart) / 6;
  
            }
        }
        /// <summary>
        /// Sets the title on the visible view and stores it for any chart2D1 built later. On
        /// matrix_chart each call adds another title rather than replacing the current one, and
        /// Clear removes them.
        /// </summary>
        public void AddTitle(string title)
        {
            if (matrix_chart.Visible)
            {
                matrix_chart.Titles.Add(title);
            }
            else
            {
                chart2D1.Title = title;
                chart2D1.Invalidate();
            }
            m_title = title;
        }
        /// <summary>
        /// Sets the x label on the visible view and stores it for ShowChart2D.
        /// </summary>
        public void AddXLabel(string xLabel)
        {
            if (matrix_chart.Visible)
            {
                matrix_chart.ChartAreas[0].AxisX.Title = xLabel;
            }
            else
            {
                chart2D1.XLabel = xLabel;
                chart2D1.Invalidate();
            }
            m_xlabel = xLabel;
        }
        /// <summary>
        /// Sets the y label on the visible view and stores it for ShowChart2D.
        /// </summary>
        public void AddYLabel(string yLabel)
        {
            if (matrix_chart.Visible)
            {
                matrix_chart.ChartAreas[0].AxisY.Title = yLabel;
            }
            else
            {
                chart2D1.YLabel = yLabel;
                chart2D1.Invalidate();
            }
            m_ylabel = yLabel;
        }
        /// <summary>
        /// On matrix_chart the axis is set directly and m_xlims is not updated, so the resize
        /// dialog still shows the data range and the next series method resets the axis from
        /// m_xlims. On chart2D1 the stored limits change as well.
        /// </summary>
        public void AddXLimits(double left, double right)
        {
            if (matrix_chart.Visible)
            {
                matrix_chart.ChartAreas[0].AxisX.Minimum = left;
                matrix_chart.ChartAreas[0].AxisX.Maximum = right;
            }
            else
            {
                m_xlims[0] = left;
                m_xlims[1] = right;
                chart2D1.AddXAxisLimits(left, right);
                chart2D1.Invalidate();
            }
        }
        /// <summary>
        /// Works like AddXLimits, for the y axis.
        /// </summary>
        public void AddYLimits(double bottom, double top)
        {
            if (matrix_chart.Visible)
            {
                matrix_chart.ChartAreas[0].AxisY.Minimum = bottom;
                matrix_chart.ChartAreas[0].AxisY.Maximum = top;
            }
            else
            {
                m_ylims[0] = bottom;
                m_ylims[1] = top;
                chart2D1.AddYAxisLimits(bottom, top);
                chart2D1.Invalidate();
            }
        }
        /// <summary>
        /// The interval is stored even when matrix_chart takes it, so a later contour or histogram
        /// view uses the same spacing.
        /// </summary>
        public void AddXInterval(double interval)
        {
            if (matrix_chart.Visible)
            {
                matrix_chart.ChartAreas[0].AxisX.Interval = interval;
            }
            else
            {
                chart2D1.XInterval = interval;
                chart2D1.Invalidate();
            }
            m_xinterval = interval;
        }
        /// <summary>
        /// Works like AddXInterval, for the y axis.
        /// </summary>
        public void AddYInterval(double interval)
        {
            if (matrix_chart.Visible)
            {
                matrix_chart.ChartAreas[0].AxisY.Interval = interval;
            }
            else
            {
                chart2D1.YInterval = interval;
                chart2D1.Invalidate();
            }
            m_yinterval = interval;
        }
        /// <summary>
        /// Empties the visible view. On matrix_chart the titles, custom labels and series go, but
        /// annotations, axis titles, limits and the legend count stay; chart2D1 is only told to
        /// clear through its Clear flag.
        /// </summary>
        public void Clear()
        {
            if (matrix_chart.Visible)
            {
                matrix_chart.Titles.Clear();
                matrix_chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                matrix_chart.ChartAreas[0].AxisY.CustomLabels.Clear();
                matrix_chart.Series.Clear();
            }
            else
            {
                chart2D1.Clear = true;
                chart2D1.Invalidate();
            }
        }
        /// <summary>
        /// Takes effect only in the chart2D1 view; with matrix_chart visible the call does nothing.
        /// </summary>
        public void Fill(bool fill)
        {
            if (!matrix_chart.Visible)
            {
                if (fill)
                {
                    chart2D1.Fill = true;
                }
                else
                {
                    chart2D1.Fill = false;
                }
                chart2D1.Invalidate();
            }
        }
        /// <summary>
        /// On matrix_chart each call names the next series in order and shows it in the legend, and
        /// calls beyond the number of series are ignored. After three series and three legends, a
        /// fourth legend does nothing, but once a fourth series exists the next call names it.
        /// </summary>
        public void AddLegend(string legend)
        {
            // chart2D1 draws its own list of legends.
            if (!matrix_chart.Visible)
            {
                chart2D1.Legends.Add(new Legend(legend));
                chart2D1.Invalidate();
            }
            else if (no_legends_assigned < matrix_chart.Series.Count)
            {
                matrix_chart.Series[no_legends_assigned].IsVisibleInLegend = true;
                matrix_chart.Series[no_legends_assigned].LegendText = legend;
                no_legends_assigned++;
            }
        }
        /// <summary>
        /// Places text with its bottom-left corner at (x, y). On matrix_chart, binding the
        /// annotation to the chart area's axes makes AnchorX and AnchorY data coordinates.
        /// </summary>
        public void AddAnnotation(double x, double y, string text)
        {
            if (matrix_chart.Visible)
            {
                TextAnnotation ta = new TextAnnotation();
                ta.Text = text;
                ta.IsSizeAlwaysRelative = false;	// Make text size stay fixed
                ta.AnchorAlignment = ContentAlignment.BottomLeft;
                matrix_chart.Annotations.Add(ta);
                matrix_chart.Annotations[matrix_chart.Annotations.Count-1].AxisX = matrix_chart.ChartAreas[0].AxisX;
                matrix_chart.Annotations[matrix_chart.Annotations.Count - 1].AxisY = matrix_chart.ChartAreas[0].AxisY;
                matrix_chart.Annotations[matrix_chart.Annotations.Count - 1].AnchorX = x;
                matrix_chart.Annotations[matrix_chart.Annotations.Count - 1].AnchorY = y;
            }
            else
            {             
                Annotation my_annotation = new Annotation(x, y, text);
                chart2D1.Annotations.Add(my_annotation);
                chart2D1.Invalidate();
            }
        }
        /// <summary>
        /// matrix_chart prints through its own printing support with a dialog first. chart2D1 goes
        /// through a PrintDocument whose page handler draws it into the margins, and it prints only
        /// if the dialog returns OK.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (matrix_chart.Visible)
            {
                matrix_chart.Printing.Print(true);
            }
            else
            {
                PrintDocument printDocument1 = new PrintDocument();
                printDocument1.PrintPage +=
                    new PrintPageEventHandler(this.printDocument1_PrintPage);
                PrintDialog printDialog1 = new PrintDialog();
                printDialog1.Document = printDocument1;

                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    printDocument1.Print();
                }
            }
        }
       
        /// <summary>
        /// Opens a ResizeForm bound to this form and fills its fields from the stored limits after
        /// showing it. For a histogram on chart2D1, each value passed is the stored limit plus one.
        /// </summary>
        private void resizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_resize = new ResizeForm(this);
            m_resize.Show();
            if (matrix_chart.Visible)
            {
                m_resize.XMin = m_xlims[0];
                m_resize.XMax = m_xlims[1];
                m_resize.YMin = m_ylims[0];
                m_resize.YMax = m_ylims[1];
            }
            else
            {
                if (chart2D1.ChartType == ChartTypeEnum.Histogram)
                {
                    m_resize.XMin = m_xlims[0] + 1;
                    m_resize.XMax = m_xlims[1] + 1;
                    m_resize.YMin = m_ylims[0] + 1;
                    m_resize.YMax = m_ylims[1] + 1;
                }
                else
                {
                    m_resize.XMin = m_xlims[0];
                    m_resize.XMax = m_xlims[1];
                    m_resize.YMin = m_ylims[0];
                    m_resize.YMax = m_ylims[1];
                }
            }
        }
        /// <summary>
        /// The current contour or histogram control. It is null before the first such call, and
        /// each call replaces it, taking the old one off the form.
        /// </summary>
        public Chart2D chart
        {
            get { return chart2D1; }
        }
        /// <summary>
        /// The line and point chart, hidden once a Chart2D view has been shown.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Chart lineChart
        {
            get { return matrix_chart; }
        }

        /// <summary>
        /// Saves the visible view as an image, picking the format from the text after the last dot
        /// of the chosen name. The match is exact and lower case, so "plot.PNG", "plot.jpg" or a
        /// name with no dot are saved as JPEG. With no dot, LastIndexOf gives -1 and the whole name
        /// becomes the suffix.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "PNG files (*.png) | *.png | JPEG files (*.jpeg) | *.jpeg | Tiff files (*.tiff) | *.tiff | Giff files (*.gif) | *.gif | EMF files (*.emf) | *.emf | BMP files (*.bmp) | *.bmp";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string file_og = saveFileDialog1.FileName;
                int dot_index = file_og.LastIndexOf(".");
                string suffix = file_og.Substring(dot_index + 1).Trim();
                if (matrix_chart.Visible)
                {
                    switch (suffix)
                    {                        
                        case "png":
                            matrix_chart.SaveImage(file_og, ChartImageFormat.Png);
                            break;
                        case "jpeg":
                            matrix_chart.SaveImage(file_og, ChartImageFormat.Jpeg);
                            break;
                        case "tiff":
                            matrix_chart.SaveImage(file_og, ChartImageFormat.Tiff);
                            break;
                        case "bmp":
                            matrix_chart.SaveImage(file_og, ChartImageFormat.Bmp);
                            break;
                        case "gif":
                            matrix_chart.SaveImage(file_og, ChartImageFormat.Gif);
                            break;
                        case "emf":
                            matrix_chart.SaveImage(file_og, ChartImageFormat.Emf);
                            break;
                        default:
                            matrix_chart.SaveImage(file_og, ChartImageFormat.Jpeg);
                            break;
                    }
                }
                else
                {

                    // chart2D1 is drawn into a bitmap at its current on-screen size, so the saved
                    // image matches what the window shows.
                    Bitmap bmp = new Bitmap(chart2D1.Width, chart2D1.Height);
                    chart2D1.DrawToBitmap(bmp, new System.Drawing.Rectangle(0,0, bmp.Width, bmp.Height));

                    switch (suffix)
                    {
                        case "png":
                            bmp.Save(file_og, System.Drawing.Imaging.ImageFormat.Png);
                            break;
                        case "jpeg":
                            bmp.Save(file_og, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                        case "tiff":
                            bmp.Save(file_og, System.Drawing.Imaging.ImageFormat.Tiff);
                            break;
                        case "bmp":
                            bmp.Save(file_og, System.Drawing.Imaging.ImageFormat.Bmp);
                            break;
                        case "gif":
                            bmp.Save(file_og, System.Drawing.Imaging.ImageFormat.Gif);
                            break;
                        case "emf":
                            bmp.Save(file_og, System.Drawing.Imaging.ImageFormat.Emf);
                            break;
                        default:
                            bmp.Save(file_og, System.Drawing.Imaging.ImageFormat.Jpeg);
                            break;
                    }
                    bmp.Dispose();

                }

            }
        }
        /// <summary>
        /// Standard disposal of the designer's component container before the base form's own
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the menu and matrix_chart, which fills the form with one chart area and one
        /// legend. Every ChartAreas[0] in this class refers to that area, and chart2D1 is not
        /// created here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.matrix_chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.matrix_chart)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // matrix_chart
            // 
            chartArea1.Name = "ChartArea1";
            this.matrix_chart.ChartAreas.Add(chartArea1);
            this.matrix_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "matrix_legend";
            this.matrix_chart.Legends.Add(legend1);
            this.matrix_chart.Location = new System.Drawing.Point(0, 24);
            this.matrix_chart.Name = "matrix_chart";
            this.matrix_chart.Size = new System.Drawing.Size(581, 437);
            this.matrix_chart.TabIndex = 0;
            this.matrix_chart.Text = "chart1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem,
            this.resizeToolStripMenuItem,
            this.saveAsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(581, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // resizeToolStripMenuItem
            // 
            this.resizeToolStripMenuItem.Name = "resizeToolStripMenuItem";
            this.resizeToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.resizeToolStripMenuItem.Text = "Resize";
            this.resizeToolStripMenuItem.Click += new System.EventHandler(this.resizeToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.saveAsToolStripMenuItem.Text = "SaveAs";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // GraphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 461);
            this.Controls.Add(this.matrix_chart);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "GraphForm";
            this.Text = "Graph_form";
            ((System.ComponentModel.ISupportInitialize)(this.matrix_chart)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Form width and height at construction or the last resize, the base GraphForm_Resize
        /// scales from.
        /// </summary>
        private int CW;
        private int CH;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem resizeToolStripMenuItem;
        private System.Windows.Forms.DataVisualization.Charting.Chart matrix_chart;
        /// <summary>
        /// Created by each contour or histogram call and placed on the form by ShowChart2D.
        /// </summary>
        private Chart2D chart2D1;
        private ToolStripMenuItem saveAsToolStripMenuItem;

    }
}
