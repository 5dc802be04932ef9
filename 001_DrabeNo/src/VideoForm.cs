using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Diagnostics;

namespace DrabeNo
{
    /// <summary>
    /// Chart window that replays stored vectors or matrices over time and also draws series, points
    /// and notes sent while a computation runs.
    /// </summary>
    public class VideoForm : Form
    {
        // Define variables.
        private double[] m_xlims = new double[2];
        /// <summary>
        /// m_xlims and m_ylims hold [min, max] of the data and set the axes unless limits were
        /// provided.
        /// </summary>
        private double[] m_ylims = new double[2];
        /// <summary>
        /// m_iloop is the current sample index, shared by the playback loops and the buttons.
        /// m_iWindowLength is the number of samples shown at once.
        /// </summary>
        private System.Int32 m_istart, m_iloop, m_iend, m_iWindowLength = 0;
        private bool m_pause = false, m_stop = false, m_step = false, m_stepBack = false;
        private bool m_realtimestarted = false;
        private System.Int32 m_indexOfCurrentSeriesStart;
        private bool m_xlimsprovided, m_ylimsprovided = false;
        /// <summary>
        /// Form size at the last resize, used to scale the controls proportionally.
        /// </summary>
        private System.Int32 CW, CH;
        private System.Int32 m_noLegendsAssigned = 0;
        private List<Vector> m_vectorsToPlay;
        private List<Matrix> m_matricesToPlay;
        private List<string> m_legends;
        private Vector m_timeToPlay;
        private string m_title, m_xlabel, m_ylabel;
        private byte m_contrast = 127;
        private bool m_displayLegends = true;
        private List<Series> m_realTimeSeries;
        private List<long> m_timestamps;
        private List<System.Int32> m_realTimeSeriesIndices;
        private System.Int32 m_readIndex;
        private System.Int32 m_writeIndex;
        private Stopwatch m_timer;
        private IContainer components;
        private Chart videoChart;
        public Button btnPause;
        public Button btnPlay;
        public Button btnStop;
        public ProgressBar barProgress;
        public Button btnToStart;
        public Button btnFastReverse;
        public Button btnFastForward;
        public Button btnToEnd;

        public VideoForm()
        {
            InitializeComponent();

            // Create list of series to play.
            m_vectorsToPlay = new List<Vector>();
            m_matricesToPlay = new List<Matrix>();
            m_legends = new List<string>();
            m_xlimsprovided = false;
            m_ylimsprovided = false;

            // Register the resizing event, and stop playback when the window closes.
            this.Resize += new EventHandler(VideoForm_Resize);
            this.FormClosing += new FormClosingEventHandler(VideoForm_OnClosing);
            this.FormClosed += new FormClosedEventHandler(VideoForm_Unload);

            // store the original size of the form in an array
            this.CW = this.Width;
            this.CH = this.Height;
        }


        /// <summary>
        /// Scales every control by the fractional change since the last stored size. A form growing
        /// from 844 to 1055 pixels wide gives a ratio of 0.25, so an 828-pixel chart grows by 207.
        /// The size is stored again afterwards so the next resize measures from here; the
        /// constructor stores the first size after InitializeComponent, so the designer layout is
        /// the starting point.
        /// </summary>
        private void VideoForm_Resize(object sender, EventArgs e)
        {
            // A minimized window is left as it is, so that its layout comes back on restore.
            if (WindowState == FormWindowState.Minimized) return;
            double ratiow = (double)(this.Width - this.CW) / this.CW;
            double ratioh = (double)(this.Height - this.CH) / this.CH;

            foreach (Control c in this.Controls)
            {
                c.Width += (int)(c.Width * ratiow);
                c.Height += (int)(c.Height * ratioh);
                c.Left += (int)(c.Left * ratiow);
                c.Top += (int)(c.Top * ratioh);
            }

            // retrieve the new height and width of the form
            this.CW = this.Width;
            this.CH = this.Height;
        }


        /// <summary>
        /// Appends to the vectors already queued, so repeated calls accumulate and Play replays all
        /// of them. Each vector is drawn as one line against t, and playback runs before this
        /// method returns.
        /// </summary>
        public void AddVideoSeries(List<Vector> vectorSeries, Vector t)
        {
            // Add the vector series to the list of series to play.
            for (System.Int32 i = 0; i < vectorSeries.Count; i++)
            {
                m_vectorsToPlay.Add(vectorSeries[i]);
            }

            // Store the time vector locally, and play it from its start.
            m_timeToPlay = t;
            m_iloop = 0;

            // The window is the last time value rounded to an integer and capped at 20. A final
            // time of 12.5 gives 12, since Convert.ToInt32 rounds halves to even.
            if (t[t.Dim - 1] < 20)
            {
                m_iWindowLength = Convert.ToInt32(t[t.Dim - 1]);
            }
            else
            {
                m_iWindowLength = 20;
            }


            // Prevent video from replaying in progress.
            btnPlay.Enabled = false;

            // Add data to the series.
            Perform_playback(m_vectorsToPlay, t);
        }


        /// <summary>
        /// The list must hold at least t.Dim frames, since frame m_iloop is read for each time
        /// index. Frames accumulate across calls.
        /// </summary>
        public void AddMatrixToPlay(List<Matrix> matrixSeries, Vector t)
        {
            // Add the vector series to the list of series to play.
            for (System.Int32 i = 0; i < matrixSeries.Count; i++)
            {
                m_matricesToPlay.Add(matrixSeries[i]);
            }

            // Store the time vector locally, and play it from its start.
            m_timeToPlay = t;
            m_iloop = 0;

            if (t[t.Dim - 1] < 20)
            {
                m_iWindowLength = Convert.ToInt32(t[t.Dim - 1]);
            }
            else
            {
                m_iWindowLength = 20;
            }

            // Prevent video from replaying in progress.
            btnPlay.Enabled = false;

            // Add data to the series.
            Perform_playback(m_matricesToPlay, t);
        }
        /// <summary>
        /// Series indices must arrive as 0, 1, 2 and so on for each frame. Index 0 starts a new
        /// frame, and a series is created only when index equals the current count. The limits are
        /// recomputed over every point of every series, seeded from the first point of series 0,
        /// which must therefore be non-empty.
        /// </summary>
        public void AddRealTimeSeries(System.Int32 index, Vector x, Vector y)
        {
            // Initialise the x and y axis maximum/minimum parameters.
            double max_x = -1e12, min_x = 1e12, max_y = -1e12, min_y = 1e12;



            if (index == 0)
            {
                // Initialise new list of real-time series.
                m_realTimeSeries = new List<Series>();

                // Clear existing series and annotations from chart.
                if (videoChart != null)
                {
                    if (videoChart.Series != null)
                    {
                        videoChart.Series.Clear();
                    }
                    if (videoChart.Annotations != null)
                    {
                        videoChart.Annotations.Clear();
                    }
                }

                m_noLegendsAssigned = 0;
            }

            if (index >= m_realTimeSeries.Count)
            {
                // Add a new series.
                m_realTimeSeries.Add(new Series());
                // Add it to the chart.
                videoChart.Series.Add(m_realTimeSeries[index]);
                // Set the series type.
                m_realTimeSeries[index].ChartType = SeriesChartType.Line;
                // Make sure they are in the legends.
                m_realTimeSeries[index].IsVisibleInLegend = true;
                // Legends given to AddLegend are applied by index, as in AddRealTimePoint.
                if (m_legends.Count > index)
                {
                    m_realTimeSeries[index].LegendText = m_legends[index];
                }
            }

            // Add the points to the series.
            for (int i = 0; i < y.Dim; i++)
            {
                DataPoint point = new DataPoint(x[i], y[i]);

                if (m_realTimeSeries[index].Points != null)
                {
                    m_realTimeSeries[index].Points.Add(point);
                }
            }

            // Find maxima/minima of x and y.
            if (m_realTimeSeries[index].Points != null)
            {
                max_y = m_realTimeSeries[0].Points[0].YValues[0];
                min_y = m_realTimeSeries[0].Points[0].YValues[0];
                max_x = m_realTimeSeries[0].Points[0].XValue;
                min_x = m_realTimeSeries[0].Points[0].XValue;

                // Look at all the current series.
                for (int j = 0; j < m_realTimeSeries.Count; j++)
                {

                    for (int i = 0; i < m_realTimeSeries[j].Points.Count; i++)
                    {
                        if (m_realTimeSeries[j].Points[i].YValues[0] > max_y)
                        {
                            max_y = m_realTimeSeries[j].Points[i].YValues[0];
                        }
                        if (m_realTimeSeries[j].Points[i].YValues[0] < min_y)
                        {
                            min_y = m_realTimeSeries[j].Points[i].YValues[0];
                        }
                        if (m_realTimeSeries[j].Points[i].XValue < min_x)
                        {
                            min_x = m_realTimeSeries[j].Points[i].XValue;
                        }
                        if (m_realTimeSeries[j].Points[i].XValue > max_x)
                        {
                            max_x = m_realTimeSeries[j].Points[i].XValue;
                        }
                    }


                }

                m_xlims[0] = min_x; m_xlims[1] = max_x;
                m_ylims[0] = min_y; m_ylims[1] = max_y;


                // Set the chart properties.
                SetChartProperties(true);
            }

            // Update the chart.
            videoChart.Update();

            // Allow the rest of the program to execute.
            Application.DoEvents();
        }

        /// <summary>
        /// Works like the overload above, with a colour, style and weight per series. Here the
        /// limits are kept running: at index 0 they are reset to inverted extremes so the first
        /// point replaces both ends, and after that only the points of the series being added widen
        /// them.
        /// </summary>
        public void AddRealTimeSeries(System.Int32 index, Vector x, Vector y, string color, string style, int weight)
        {
            if (index == 0)
            {
                // Initialise new list of real-time series.
                m_realTimeSeries = new List<Series>();

                // Clear existing series and annotations from chart.
                if (videoChart != null)
                {
                    if (videoChart.Legends.Count > 0)
                    {
                        // Legend visibility set by DisplayLegends takes effect at the next call
                        // with index 0.
                        if (m_displayLegends == true)
                        {
                            videoChart.Legends[0].Enabled = true;
                        }
                        else
                        {
                            videoChart.Legends[0].Enabled = false;
                        }
                    }



                    if (videoChart.Series != null)
                    {
                        videoChart.Series.Clear();
                    }
                    if (videoChart.Annotations != null)
                    {
                        videoChart.Annotations.Clear();
                    }

                    // Initialise the x and y axis maximum/minimum parameters.
                    m_xlims[0] = 1e12; m_xlims[1] = -1e12;
                    m_ylims[0] = 1e12; m_ylims[1] = -1e12;

                }

                m_noLegendsAssigned = 0;
            }


            if (index >= m_realTimeSeries.Count)
            {
                // Add a new series.
                m_realTimeSeries.Add(new Series());

                SetSeriesProperties(m_realTimeSeries[index], color, style, weight);

                // Add it to the chart.
                videoChart.Series.Add(m_realTimeSeries[index]);
                // Make sure they are in the legends.
                m_realTimeSeries[index].IsVisibleInLegend = true;
                if (m_legends.Count > index)
                {
                    m_realTimeSeries[index].LegendText = m_legends[index];
                }
            }

            // Add the points to the series.
            for (int i = 0; i < y.Dim; i++)
            {
                DataPoint point = new DataPoint(x[i], y[i]);

                if (m_realTimeSeries[index].Points != null)
                {
                    m_realTimeSeries[index].Points.Add(point);
                }
            }


            // Find maxima/minima of x and y.
            if (m_realTimeSeries[index].Points != null)
            {
                if (m_realTimeSeries.Count > 0)
                {
                    // Look at all the points in the new series.
                    for (int i = 0; i < m_realTimeSeries[index].Points.Count; i++)
                    {
                        if (m_realTimeSeries[index].Points[i].YValues[0] > m_ylims[1])
                        {
                            m_ylims[1] = m_realTimeSeries[index].Points[i].YValues[0];
                        }
                        if (m_realTimeSeries[index].Points[i].YValues[0] < m_ylims[0])
                        {
                            m_ylims[0] = m_realTimeSeries[index].Points[i].YValues[0];
                        }
                        if (m_realTimeSeries[index].Points[i].XValue < m_xlims[0])
                        {
                            m_xlims[0] = m_realTimeSeries[index].Points[i].XValue;
                        }
                        if (m_realTimeSeries[index].Points[i].XValue > m_xlims[1])
                        {
                            m_xlims[1] = m_realTimeSeries[index].Points[i].XValue;
                        }
                    }
                }
                else
                {
                    // Set the maximum/minimum parameters.
                    m_ylims[1] = m_realTimeSeries[0].Points[0].YValues[0];
                    m_ylims[0] = m_realTimeSeries[0].Points[0].YValues[0];
                    m_xlims[0] = m_realTimeSeries[0].Points[0].XValue;
                    m_xlims[1] = m_realTimeSeries[0].Points[0].XValue;
                }

                // Set the chart properties.
                SetChartProperties(true);


            }

            // Update the chart.
            videoChart.Update();

            // Allow the rest of the program to execute.
            Application.DoEvents();

        }

        /// <summary>
        /// "Point" draws markers sized by weight. Any other style draws a line whose width is
        /// weight, and unknown styles are drawn solid. Unknown colours fall back to black.
        /// </summary>
        private void SetSeriesProperties(Series new_series, string colour, string style, int weight)
        {
            // Set the chart type to either line or point, with relevant properties.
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


            // Set the colour of the series.
            switch (colour)
            {
                case "Black":
                    new_series.Color = System.Drawing.Color.Black;
                    break;

                case "Red":
                    new_series.Color = System.Drawing.Color.Red;
                    break;

                case "Blue":
                    new_series.Color = System.Drawing.Color.Blue;
                    break;

                case "Yellow":
                    new_series.Color = System.Drawing.Color.Yellow;
                    break;

                case "Green":
                    new_series.Color = System.Drawing.Color.Green;
                    break;

                case "Cyan":
                    new_series.Color = System.Drawing.Color.Cyan;
                    break;

                case "Magenta":
                    new_series.Color = System.Drawing.Color.Magenta;
                    break;

                case "White":
                    new_series.Color = System.Drawing.Color.White;
                    break;

                default:
                    new_series.Color = System.Drawing.Color.Black;
                    break;
            }
        }


        public void AddRealTimeMatrix(Matrix m)
        {
            // Determine size of matrix.
            int height0 = m.Nrows;
            int width0 = m.Ncols;

            // Create new image.
            int height = 4 * (videoChart.Height / 4);
            int width = 4 * (videoChart.Width / 4);

            byte[] data = new byte[height * width];
            double max = m.Max;
            // Each pixel takes the matrix cell found by integer division. With 100 rows and a
            // 612-pixel image, pixel row 611 reads row 611 * 100 / 612 = 99.
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    // Grey level is contrast + (255 - contrast) * value / max, so with the default
                    // 127 a zero maps to 127 and the maximum to 255. The matrix maximum must be
                    // positive and every value must keep the result within 0..255, or
                    // Convert.ToByte throws OverflowException.
                    data[i * width + j] = Convert.ToByte(m_contrast + (255 - m_contrast) * m[i * height0 / height, j * width0 / width] / max);
                }
            }

            Bitmap m_bitmap = Grey_bitmap(data, width, height);

            // Drawing through CreateGraphics is not kept by the control, so the next repaint of
            // the chart paints over the image.
            using (Graphics graphics = videoChart.CreateGraphics()) graphics.DrawImage(m_bitmap, 0, 0);
            m_bitmap.Dispose();

            // Update the chart.
            videoChart.Update();

            // Allow the rest of the program to execute.
            Application.DoEvents();
        }


        /// <summary>
        /// Makes a greyscale picture of the grey levels in data, one byte a pixel row by row. The
        /// width must be a multiple of 4, so that a row of the bitmap is exactly width bytes.
        /// </summary>
        internal static Bitmap Grey_bitmap(byte[] data, int width, int height)
        {
            Bitmap m_bitmap = new Bitmap(width, height, PixelFormat.Format8bppIndexed);

            // Set the colour pallette to greyscale.
            ColorPalette pallette = m_bitmap.Palette;

            // Palette index i is grey level i, so each data byte is used directly as brightness.
            for (int i = 0; i < 256; i++)
            {
                pallette.Entries[i] = Color.FromArgb(255, i, i, i);
            }
            m_bitmap.Palette = pallette;

            // Lock the bits.
            BitmapData bitmapData = m_bitmap.LockBits(new Rectangle(0, 0, m_bitmap.Width, m_bitmap.Height),
            ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);

            // Copy the data over.
            Marshal.Copy(data, 0, bitmapData.Scan0, bitmapData.Stride * bitmapData.Height);

            // Unlock the bits.
            m_bitmap.UnlockBits(bitmapData);

            return m_bitmap;
        }

        /// <summary>
        /// Queues each series with the time it arrived so PVR_DoWork can replay them at the same
        /// pace. The first call starts the queue and the stopwatch. After VideoForm_Unload clears
        /// m_realtimestarted, the next call starts a new queue.
        /// </summary>
        public void AddRealTimeSeries2(System.Int32 index, Vector x, Vector y)
        {
            if (!m_realtimestarted)
            {
                m_realTimeSeries = new List<Series>();
                m_timestamps = new List<long>();
                m_realTimeSeriesIndices = new List<System.Int32>();
                m_realtimestarted = true;
                m_readIndex = 0;
                m_writeIndex = 0;
                m_indexOfCurrentSeriesStart = 0;
                m_timer = new Stopwatch();
                m_timer.Start();
            }

            // Make a new series.
            m_realTimeSeries.Add(new Series());
            m_realTimeSeriesIndices.Add(index);
            m_timestamps.Add(m_timer.ElapsedMilliseconds);

            // Add the points to the series.
            for (int i = 0; i < y.Dim; i++)
            {
                DataPoint point = new DataPoint(x[i], y[i]);

                if (m_realTimeSeries[m_writeIndex].Points != null)
                {
                    m_realTimeSeries[m_writeIndex].Points.Add(point);
                }
            }

            m_writeIndex = m_writeIndex + 1;

            // Add the series to the chart.
            PVR_DoWork();
        }

        /// <summary>
        /// Shows one queued series per call. m_readIndex advances only when the playback is neither
        /// paused nor stopped, so series queued in the meantime stay for later calls.
        /// </summary>
        private void PVR_DoWork()
        {
            // Initialise the x and y axis maximum/minimum parameters.
            double max_x = -1e12, min_x = 1e12, max_y = -1e12, min_y = 1e12;

            if (!m_pause && !m_stop)
            {
                // If the series index is zero, clear all the existing series from the chart.
                if (m_realTimeSeriesIndices[m_readIndex] == 0)
                {
                    // Clear the chart.
                    videoChart.Series.Clear();
                    videoChart.Annotations.Clear();
                    // Remember the current index so axes limits can be found.
                    m_indexOfCurrentSeriesStart = m_readIndex;

                    // A caller index of 0 begins a new frame. The limit scan starts from this
                    // series, and legends are assigned again from the first chart series.
                    m_noLegendsAssigned = 0;
                }

                // Pause the variable read rate thread. The first series has no earlier arrival to
                // wait from.
                if (m_readIndex > 0 && m_readIndex < m_writeIndex - 2)
                {
                    // When the reader lags more than two series behind, it waits the gap recorded
                    // between arrivals, keeping the original pacing.
                    Thread.Sleep((int)(m_timestamps[m_readIndex] - m_timestamps[m_readIndex - 1]));
                }



                // Add it to the chart; the series is the one at the read place in the queue.
                videoChart.Series.Add(m_realTimeSeries[m_readIndex]);
                // Set the series type.
                m_realTimeSeries[m_readIndex].ChartType = SeriesChartType.Line;
                // Make sure they are in the legends.
                m_realTimeSeries[m_readIndex].IsVisibleInLegend = true;




                // Find maxima/minima of x and y.
                max_y = -1e12;
                min_y = 1e12;
                max_x = -1e12;
                min_x = 1e12;

                // The frame runs from its first series up to the one just added.
                for (int i = m_indexOfCurrentSeriesStart; i <= m_readIndex; i++)
                {
                    for (int j = 0; j < m_realTimeSeries[i].Points.Count; j++)
                    {
                        if (m_realTimeSeries[i].Points[j].YValues[0] > max_y)
                        {
                            max_y = m_realTimeSeries[i].Points[j].YValues[0];
                        }
                        if (m_realTimeSeries[i].Points[j].YValues[0] < min_y)
                        {
                            min_y = m_realTimeSeries[i].Points[j].YValues[0];
                        }
                        if (m_realTimeSeries[i].Points[j].XValue < min_x)
                        {
                            min_x = m_realTimeSeries[i].Points[j].XValue;
                        }
                        if (m_realTimeSeries[i].Points[j].XValue > max_x)
                        {
                            max_x = m_realTimeSeries[i].Points[j].XValue;
                        }
                    }
                }

                m_xlims[0] = min_x; m_xlims[1] = max_x;
                m_ylims[0] = min_y; m_ylims[1] = max_y;

                // Set the chart properities.
                SetChartProperties(true);

                m_readIndex = m_readIndex + 1;

                // Update the chart.
                videoChart.Update();

                // Allow the rest of the program to execute.
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Appends one point per call to a rolling window of 20 steps. m_iloop counts calls for
        /// index 0, so series 0 must be sent once per step. The playback buttons are hidden because
        /// this mode has no replay.
        /// </summary>
        public void AddRealTimePoint(System.Int32 index, double pt, double t)
        {
            // Initialise the x and y axis maximum/minimum parameters.
            double max_x = -1e12, min_x = 1e12, max_y = -1e12, min_y = 1e12;

            // Set the maximum length of the display window to 20 s.
            m_iWindowLength = 20;

            if (m_realTimeSeries == null)
            {
                // Initialise a new series.
                m_realTimeSeries = new List<Series>();
                videoChart.Series.Clear();
            }

            if (index >= m_realTimeSeries.Count)
            {
                // Reset the loop counter.
                m_iloop = 0;

                // Add a new series.
                m_realTimeSeries.Add(new Series());

                // Add it to the chart.
                videoChart.Series.Add(m_realTimeSeries[index]);

                // Set the series type.
                m_realTimeSeries[index].ChartType = SeriesChartType.Line;
                // Make sure they are in the legends.
                m_realTimeSeries[index].IsVisibleInLegend = true;

                // If the legend text is not blank, then set the legend.
                if (m_legends.Count > index)
                {
                    // Legends given to AddLegend before this series existed are applied here by
                    // index.
                    m_realTimeSeries[index].LegendText = m_legends[index];
                }

                // Make sure that the buttons are not visible.
                btnFastForward.Visible = false;
                btnFastReverse.Visible = false;
                btnPause.Visible = false;
                btnPlay.Visible = false;
                btnStop.Visible = false;
                btnToEnd.Visible = false;
                btnToStart.Visible = false;
                barProgress.Visible = false;
            }
            else
            {
                // Increment the loop counter on the first series.
                if (index == 0)
                {
                    m_iloop = m_iloop + 1;
                }
            }

            // Points sent while stopped are dropped.
            if (!m_stop)
            {

                // Add the new point to the selected series.
                DataPoint point = new DataPoint(t, pt);

                if (m_realTimeSeries[index].Points != null)
                {
                    m_realTimeSeries[index].Points.Add(point);

                    // After 20 steps, each new point drops the oldest so the window keeps a fixed
                    // length.
                    if (m_iloop >= m_iWindowLength)
                    {
                        m_iend = m_iWindowLength - 1;
                        // Remove the first point from the series.
                        m_realTimeSeries[index].Points.RemoveAt(0);
                    }
                    else
                    {
                        m_iend = m_iloop;
                    }
                    m_istart = 0;
                }

                // Find maxima/minima of x and y.
                if (m_realTimeSeries[index].Points != null)
                {
                    max_y = m_realTimeSeries[0].Points[0].YValues[0];
                    min_y = m_realTimeSeries[0].Points[0].YValues[0];
                    max_x = m_realTimeSeries[0].Points[0].XValue;
                    min_x = m_realTimeSeries[0].Points[0].XValue;

                    // Look at all the current series.
                    for (int j = 0; j < m_realTimeSeries.Count; j++)
                    {

                        // Every point shown, the newest included.
                        for (int i = m_istart; i < m_realTimeSeries[j].Points.Count; i++)
                        {
                            if (m_realTimeSeries[j].Points[i].YValues[0] > max_y)
                            {
                                max_y = m_realTimeSeries[j].Points[i].YValues[0];
                            }
                            if (m_realTimeSeries[j].Points[i].YValues[0] < min_y)
                            {
                                min_y = m_realTimeSeries[j].Points[i].YValues[0];
                            }
                            if (m_realTimeSeries[j].Points[i].XValue < min_x)
                            {
                                min_x = m_realTimeSeries[j].Points[i].XValue;
                            }
                            if (m_realTimeSeries[j].Points[i].XValue > max_x)
                            {
                                max_x = m_realTimeSeries[j].Points[i].XValue;
                            }
                        }


                    }

                    m_xlims[0] = min_x; m_xlims[1] = max_x;
                    m_ylims[0] = min_y; m_ylims[1] = max_y;

                    // Set the chart properities.
                    SetChartProperties(true);
                }

                // Update the chart.
                videoChart.Update();

                // Allow the rest of the program to execute.
                Application.DoEvents();
            }
        }


        private void Perform_playback(List<Vector> v, Vector t)
        {
            // Initialise the x and y axis maximum/minimum parameters.
            double max_x = -1e12, min_x = 1e12, max_y = -1e12, min_y = 1e12;

            // Clear the chart ready for new series.
            List<Series> series = new List<Series>();
            videoChart.Series.Clear();

            // Create series for the initial display.
            for (int j = 0; j < v.Count; j++)
            {
                series.Add(new Series());
                // Add it to the chart.
                videoChart.Series.Add(series[j]);
                // Set the series type.
                series[j].ChartType = SeriesChartType.Line;
                // Make sure they are in the legends.
                series[j].IsVisibleInLegend = true;

                // If the legend text is not blank, then set the legend.
                if (m_legends.Count > j)
                {
                    series[j].LegendText = m_legends[j];
                }

            }

            // Initialise the local loop variable for the number of points added to the series.
            System.Int32 kplot = 0;

            // Playback runs on the UI thread, and DoEvents is what lets the buttons change the
            // flags during the loop. The step flags let a single frame be drawn while paused; the
            // button handlers have already moved m_iloop, so the counter is not advanced for that
            // pass.
            do
            {
                // Pause the display check that the display isn't paused; a stop, or the window
                // closing, ends the replay even while paused.
                if (!m_pause || m_step || m_stepBack || m_stop)
                {
                    // Stop can be pressed at any time.
                    if (!m_stop)
                    {
                        // Pause the thread according to the elapsed time.
                        if (m_iloop < t.Dim - 1)
                        {
                            // Times are in seconds and the wait reproduces the gap to the next
                            // sample, so 0.10 to 0.35 gives 250 ms. Times must not decrease, since
                            // Thread.Sleep rejects negative values other than -1.
                            System.Threading.Thread.Sleep(Convert.ToInt32((t[m_iloop + 1] - t[m_iloop]) * 1000));
                        }

                        // Add the new points to the series.
                        max_x = -1e12; min_x = 1e12; max_y = -1e12; min_y = 1e12;

                        System.Int32 ibegin, iend;
                        // The limits span the last m_iWindowLength + 1 samples. With a window of
                        // 20 and m_iloop = 25 they cover samples 5 to 25.
                        if (m_iloop >= m_iWindowLength)
                        {
                            ibegin = m_iloop - m_iWindowLength;
                            iend = m_iloop + 1;
                        }
                        else
                        {
                            ibegin = 0;
                            iend = m_iloop + 1;
                        }

                        for (int i = 0; i < v.Count; i++)
                        {
                            // Every vector must hold at least t.Dim values, since it is read at
                            // each time index.
                            DataPoint point = new DataPoint(t[m_iloop], v[i][m_iloop]);
                            series[i].Points.Add(point);

                            // Remove the unwanted series data if the maximum window is exceeded.
                            if (series[i].Points.Count > m_iWindowLength)
                            {
                                // Once the window is full, every new point drops the oldest, so
                                // each series keeps at most m_iWindowLength points, also after
                                // the to-start button has cleared them.
                                series[i].Points.RemoveAt(0);
                            }

                            // Find maxima/minima of x and y.
                            for (int j = ibegin; j < iend; j++)
                            {
                                if (v[i][j] > max_y)
                                {
                                    max_y = v[i][j];
                                }
                                if (v[i][j] < min_y)
                                {
                                    min_y = v[i][j];
                                }
                                if (t[j] < min_x)
                                {
                                    min_x = t[j];
                                }
                                if (t[j] > max_x)
                                {
                                    max_x = t[j];
                                }
                            }
                        }

                        m_xlims[0] = min_x; m_xlims[1] = max_x;
                        m_ylims[0] = min_y; m_ylims[1] = max_y;

                        // Update the counter.
                        kplot = kplot + 1;

                        // Set the chart properties.
                        SetChartProperties(true);

                        // Update the chart.
                        videoChart.Update();

                        // Update the progress bar.
                        barProgress.Value = Convert.ToInt32(Convert.ToDouble(m_iloop) / (t.Dim) * 100.0);

                        // Allow the rest of the program to execute.
                        Application.DoEvents();
                    }
                    else
                    {
                        // The flag is cleared before returning so the next playback is not stopped
                        // at once.
                        m_stop = false;
                        return;

                    }

                    // Increase the loop counter.
                    if (m_step)
                    {
                        m_step = false;
                    }
                    else if (m_stepBack)
                    {
                        m_stepBack = false;
                    }
                    else
                    {
                        m_iloop = m_iloop + 1;
                    }
                }
                else
                {
                    // While paused, DoEvents keeps the buttons responsive so the flags they set
                    // can end the wait.
                    Application.DoEvents();
                }
            }
            while (m_iloop < t.Dim);

            // The replay has finished, so it may be played again.
            btnPlay.Enabled = true;
        }

        private void Perform_playback(List<Matrix> m, Vector t)
        {
            // Initialise the local loop variable.
            System.Int32 kplot = 0;
            do
            {
                // Pause the display check that the display isn't paused; a stop, or the window
                // closing, ends the replay even while paused.
                if (!m_pause || m_step || m_stepBack || m_stop)
                {
                    // Stop can be pressed at any time.
                    if (!m_stop)
                    {

                        // Pause the thread according to the elapsed time.
                        if (m_iloop < t.Dim - 1)
                        {
                            System.Threading.Thread.Sleep(Convert.ToInt32((t[m_iloop + 1] - t[m_iloop]) * 1000));
                        }


                        byte[] data;
                        // Rounded down to multiples of 4 so Stride equals width and the copy of
                        // Stride * Height bytes matches data.Length.
                        int height = 4 * (videoChart.Height / 4);
                        int width = 4 * (videoChart.Width / 4);
                        data = new byte[(height) * (width)];
                        // Each frame is scaled to its own maximum, which must be positive. The
                        // grey mapping, and the cell each pixel takes by the frame's own size, are
                        // the same as in AddRealTimeMatrix.
                        double max = m[m_iloop].Max;
                        int height0 = m[m_iloop].Nrows;
                        int width0 = m[m_iloop].Ncols;
                        for (int i = 0; i < height; i++)
                        {
                            for (int j = 0; j < width; j++)
                            {
                                data[i * width + j] = Convert.ToByte(m_contrast + (255 - m_contrast) * m[m_iloop][i * height0 / height, j * width0 / width] / max);
                            }
                        }

                        Bitmap m_bitmap = Grey_bitmap(data, width, height);

                        using (Graphics graphics = videoChart.CreateGraphics()) graphics.DrawImage(m_bitmap, 0, 0);
                        m_bitmap.Dispose();

                        // Increment the local loop variable.
                        kplot = kplot + 1;

                        // Update the chart.
                        videoChart.Update();

                        // Update the progress bar.
                        barProgress.Value = Convert.ToInt32(Convert.ToDouble(m_iloop) / (t.Dim) * 100.0);

                        // Allow the rest of the program to execute.
                        Application.DoEvents();
                    }
                    else
                    {
                        m_stop = false;
                        return;

                    }

                    // Increase the loop counter.
                    if (m_step)
                    {
                        m_step = false;
                    }
                    else if (m_stepBack)
                    {
                        m_stepBack = false;
                    }
                    else
                    {
                        m_iloop = m_iloop + 1;
                    }
                }
                else
                {
                    Application.DoEvents();
                }
            }
            while (m_iloop < t.Dim);
        }


        public void AddTitle(string title)
        {
            // Set the chart title.
            videoChart.Titles.Add(title);

            m_title = title;
        }


        public void AddXLabel(string xLabel)
        {
            // Set the x-axis label.
            videoChart.ChartAreas[0].AxisX.Title = xLabel;
            m_xlabel = xLabel;
        }


        public void AddYLabel(string yLabel)
        {
            // Set the y-axis label.
            videoChart.ChartAreas[0].AxisY.Title = yLabel;
            m_ylabel = yLabel;
        }

        /// <summary>
        /// Once set, SetChartProperties no longer overwrites these bounds from the data.
        /// </summary>
        public void AddXLimits(double left, double right)
        {
            videoChart.ChartAreas[0].AxisX.Minimum = left;
            videoChart.ChartAreas[0].AxisX.Maximum = right;
            m_xlimsprovided = true;
        }

        public void AddYLimits(double bottom, double top)
        {
            videoChart.ChartAreas[0].AxisY.Minimum = bottom;
            videoChart.ChartAreas[0].AxisY.Maximum = top;
            m_ylimsprovided = true;
        }

        public void AddXInterval(double interval)
        {
            videoChart.ChartAreas[0].AxisX.Interval = interval;
        }

        public void AddYInterval(double interval)
        {
            videoChart.ChartAreas[0].AxisY.Interval = interval;
        }

        /// <summary>
        /// The contrast is the grey level given to a zero value. A contrast of 200 leaves the range
        /// 200..255 for the data.
        /// </summary>
        public void SetContrast(byte contrast)
        {
            m_contrast = contrast;
        }

        public void DisplayLegends(bool display)
        {
            if (display)
            {
                m_displayLegends = true;
            }
            else
            {
                m_displayLegends = false;
            }
        }


        public void SetBackgroundColour(String colour)
        {
            // Set the colour of the chart area.
            switch (colour)
            {
                case "Black":
                    videoChart.ChartAreas[0].BackColor = System.Drawing.Color.Black;
                    break;

                case "Red":
                    videoChart.ChartAreas[0].BackColor = System.Drawing.Color.Red;
                    break;

                case "Blue":
                    videoChart.ChartAreas[0].BackColor = System.Drawing.Color.Blue;
                    break;

                case "Yellow":
                    videoChart.ChartAreas[0].BackColor = System.Drawing.Color.Yellow;
                    break;

                case "Green":
                    videoChart.ChartAreas[0].BackColor = System.Drawing.Color.Green;
                    break;

                case "Cyan":
                    videoChart.ChartAreas[0].BackColor = System.Drawing.Color.Cyan;
                    break;

                case "Magenta":
                    videoChart.ChartAreas[0].BackColor = System.Drawing.Color.Magenta;
                    break;

                case "White":
                    videoChart.ChartAreas[0].BackColor = System.Drawing.Color.White;
                    break;

                default:
                    videoChart.ChartAreas[0].BackColor = System.Drawing.Color.White;
                    break;
            }
        }

        /// <summary>
        /// The legend is stored for series created later and is also given at once to the next
        /// unlabelled chart series. m_noLegendsAssigned goes back to 0 when a new frame clears the
        /// chart.
        /// </summary>
        public void AddLegend(string legend)
        {
            // Add the legend to the list.
            m_legends.Add(legend);
            if (m_noLegendsAssigned < videoChart.Series.Count)
            {
                videoChart.Series[m_noLegendsAssigned].IsVisibleInLegend = true;
                videoChart.Series[m_noLegendsAssigned].LegendText = legend;
                m_noLegendsAssigned = m_noLegendsAssigned + 1;
            }
        }

        /// <summary>
        /// Acts only while the chart is visible. Points are emptied but the series stay, so indices
        /// held by the real-time methods remain valid. With the legends removed, later use of
        /// Legends[0] depends on the Count check made in AddRealTimeSeries.
        /// </summary>
        public void Clear()
        {
            if (videoChart.Visible)
            {
                foreach (Series s in videoChart.Series)
                {
                    s.Points.Clear();
                }

                videoChart.Legends.Clear();
                videoChart.Annotations.Clear();

                SetChartProperties(true);
            }
        }



        /// <summary>
        /// Ignored while paused or stopped. The annotation is bound to the axes with absolute
        /// sizing, so AnchorX and AnchorY are read as data coordinates.
        /// </summary>
        public void AddAnnotation(double x, double y, string text)
        {
            if (!m_pause && !m_stop)
            {
                TextAnnotation new_annotation = new TextAnnotation();
                new_annotation.Text = text;
                new_annotation.IsSizeAlwaysRelative = false;
                new_annotation.AnchorAlignment = System.Drawing.ContentAlignment.BottomLeft;
                videoChart.Annotations.Add(new_annotation);

                videoChart.Annotations[videoChart.Annotations.Count - 1].AxisX = videoChart.ChartAreas[0].AxisX;
                videoChart.Annotations[videoChart.Annotations.Count - 1].AxisY = videoChart.ChartAreas[0].AxisY;
                videoChart.Annotations[videoChart.Annotations.Count - 1].AnchorX = x; videoChart.Annotations[videoChart.Annotations.Count - 1].AnchorY = y;
            }
        }

        public void AddAnnotation(double x, double y, string text, string colour)
        {
            if (!m_pause && !m_stop)
            {
                TextAnnotation new_annotation = new TextAnnotation();
                new_annotation.Text = text;
                new_annotation.IsSizeAlwaysRelative = false;
                new_annotation.AnchorAlignment = System.Drawing.ContentAlignment.BottomLeft;
                videoChart.Annotations.Add(new_annotation);

                // Add the text to the current chart.
                videoChart.Annotations[videoChart.Annotations.Count - 1].AxisX = videoChart.ChartAreas[0].AxisX;
                videoChart.Annotations[videoChart.Annotations.Count - 1].AxisY = videoChart.ChartAreas[0].AxisY;
                videoChart.Annotations[videoChart.Annotations.Count - 1].AnchorX = x; videoChart.Annotations[videoChart.Annotations.Count - 1].AnchorY = y;

                // Set the colour of the annotation.
                switch (colour)
                {
                    case "Black":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = System.Drawing.Color.Black;
                        break;

                    case "Red":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = System.Drawing.Color.Red;
                        break;

                    case "Blue":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = System.Drawing.Color.Blue;
                        break;

                    case "Yellow":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = System.Drawing.Color.Yellow;
                        break;

                    case "Green":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = System.Drawing.Color.Green;
                        break;

                    case "Cyan":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = System.Drawing.Color.Cyan;
                        break;

                    case "Magenta":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = System.Drawing.Color.Magenta;
                        break;

                    case "White":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = System.Drawing.Color.White;
                        break;

                    default:
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = System.Drawing.Color.Black;
                        break;
                }

            }
        }


        private void SetChartProperties(bool grid_on)
        {
            // Turn on/off the grid (currently on by default).
            if (grid_on)
            {
                videoChart.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
                videoChart.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
                videoChart.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
                videoChart.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
                // Gridlines follow the tick interval so they line up with the labelled ticks.
                videoChart.ChartAreas[0].AxisX.MajorGrid.Interval = videoChart.ChartAreas[0].AxisX.MajorTickMark.Interval;
                videoChart.ChartAreas[0].AxisY.MajorGrid.Interval = videoChart.ChartAreas[0].AxisY.MajorTickMark.Interval;
            }
            else
            {
                videoChart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
                videoChart.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
                videoChart.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
                videoChart.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
            }

            // If the x and y axis limits weren't provided, get them from the data.
            if (m_xlimsprovided)
            {
                // Bounds set by AddXLimits are left as they are, and only the label format is
                // recomputed.
                videoChart.ChartAreas[0].AxisX.LabelStyle.Format = DetermineLabelAxisFormat(videoChart.ChartAreas[0].AxisX.Minimum, videoChart.ChartAreas[0].AxisX.Maximum);
            }
            else
            {
                videoChart.ChartAreas[0].AxisX.Minimum = m_xlims[0];
                // Adding 1e-12 keeps the maximum above the minimum when all values are equal. For
                // example, y values that are all 3 give an axis from 3 to 3 + 1e-12.
                videoChart.ChartAreas[0].AxisX.Maximum = m_xlims[1] + 1e-12;
                videoChart.ChartAreas[0].AxisX.LabelStyle.Format = DetermineLabelAxisFormat(m_xlims[0], m_xlims[1]);
            }
            if (m_ylimsprovided)
            {
                videoChart.ChartAreas[0].AxisY.LabelStyle.Format = DetermineLabelAxisFormat(videoChart.ChartAreas[0].AxisY.Minimum, videoChart.ChartAreas[0].AxisY.Maximum);
            }
            else
            {
                videoChart.ChartAreas[0].AxisY.Minimum = m_ylims[0];
                videoChart.ChartAreas[0].AxisY.Maximum = m_ylims[1] + 1e-12;
                videoChart.ChartAreas[0].AxisY.LabelStyle.Format = DetermineLabelAxisFormat(m_ylims[0], m_ylims[1]);
            }

            // Add cursors and scrollbar.
            videoChart.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            videoChart.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
        }

        /// <summary>
        /// Picks the label format from the larger magnitude of the two limits, so the order the
        /// arguments are passed in does not matter.
        /// </summary>
        private static string DetermineLabelAxisFormat(double max, double min)
        {
            string format = "{0:";

            double lgm = Math.Max(Math.Abs(max), Math.Abs(min));

            int exponent;
            // Magnitudes below 1e-12, including zero, skip Log10, which would return negative
            // infinity and make Convert.ToInt32 throw. The value -12 then selects scientific
            // labels.
            if (lgm < 1e-12)
            {
                exponent = -12;
            }
            else
            {
                // Log10 is rounded to the nearest integer. 2500 gives 3.40, so 3 and scientific
                // labels; 0.004 gives -2.40, so -2 and fixed labels.
                exponent = Convert.ToInt32(Math.Log10(lgm));
            }
            if (Math.Abs(exponent) >= 3)
            {
                format = format + "0.###E+0}";
            }
            else
            {
                format = format + "###.###}";
            }

            return format;
        }


        private void btnPause_Click(object sender, EventArgs e)
        {
            // Pause or play the video.
            if (!m_pause)
            {
                // The button shows ">" while paused, so the next press reads as resume.
                m_pause = true;
                btnPause.Text = ">";
            }
            else
            {
                m_pause = false;
                btnPause.Text = "||";
            }
        }

        /// <summary>
        /// Sets the flag the playback loop checks on its next pass. The loop clears it when it
        /// returns.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Stop the video.
            if (!m_stop)
            {
                m_stop = true;
            }

            // Allow the video to be replayed.
            btnPlay.Enabled = true;

        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            // Prevent the video from being restarted until it is stopped or has finished.
            btnPlay.Enabled = false;

            // Play the data from the first sample; a Stop pressed while nothing played is dropped.
            m_stop = false;
            m_iloop = 0;
            Perform_playback(m_vectorsToPlay, m_timeToPlay);
        }

        /// <summary>
        /// The counter is clamped at 0. m_stepBack makes a paused playback draw the earlier frame
        /// without advancing.
        /// </summary>
        private void btnFastReverse_Click(object sender, EventArgs e)
        {
            // Decrease the counter by 1.
            m_iloop = m_iloop - 1;

            // Stop the counter being too small.
            if (m_iloop < 0)
            {
                m_iloop = 0;
            }

            m_istart = m_iloop;

            m_stepBack = true;
        }

        /// <summary>
        /// Points are cleared so the window refills from the first sample.
        /// </summary>
        private void btnToStart_Click(object sender, EventArgs e)
        {
            // Reset the counter to 0.
            m_iloop = 0;
            m_istart = m_iloop;

            // Clear all the series from the chart.
            for (int i = 0; i < videoChart.Series.Count; i++)
            {
                videoChart.Series[i].Points.Clear();
            }
        }

        /// <summary>
        /// The counter is clamped at the last sample. m_step draws the frame once while paused.
        /// </summary>
        private void btnFastForward_Click(object sender, EventArgs e)
        {
            // Increase the counter by 1.
            m_iloop = m_iloop + 1;

            // Stop the counter being too large.
            if (m_iloop > m_timeToPlay.Dim - 1)
            {
                m_iloop = m_timeToPlay.Dim - 1;
            }

            m_istart = m_iloop;

            m_step = true;
        }

        /// <summary>
        /// No step flag is set, so while paused the jump shows only after resuming.
        /// </summary>
        private void btnToEnd_Click(object sender, EventArgs e)
        {
            // Reset the counter to the maximum values.
            m_iloop = m_timeToPlay.Dim - 1;
            m_istart = m_iloop;
        }

        /// <summary>
        /// Setting m_stop ends a running playback and makes AddRealTimePoint drop points. Clearing
        /// m_realtimestarted restarts the queue on the next AddRealTimeSeries2.
        /// </summary>
        public void VideoForm_Unload(object sender, EventArgs e)
        {
            m_realtimestarted = false;
            m_stop = true;

        }

        public void VideoForm_OnClosing(object sender, EventArgs e)
        {
            m_stop = true;
            Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            Series series1 = new Series();
            this.videoChart = new Chart();
            this.btnPause = new Button();
            this.btnPlay = new Button();
            this.btnStop = new Button();
            this.barProgress = new ProgressBar();
            this.btnToStart = new Button();
            this.btnFastReverse = new Button();
            this.btnFastForward = new Button();
            this.btnToEnd = new Button();
            ((ISupportInitialize)(this.videoChart)).BeginInit();
            this.SuspendLayout();
            // 
            // videoChart
            // 
            this.videoChart.BackImageTransparentColor = System.Drawing.Color.White;
            chartArea1.Name = "ChartArea1";
            this.videoChart.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.videoChart.Legends.Add(legend1);
            this.videoChart.Location = new System.Drawing.Point(4, 2);
            this.videoChart.Name = "videoChart";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.videoChart.Series.Add(series1);
            this.videoChart.Size = new System.Drawing.Size(828, 615);
            this.videoChart.TabIndex = 0;
            this.videoChart.Text = "chart1";
            // 
            // btnPause
            // 
            this.btnPause.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPause.Location = new System.Drawing.Point(12, 704);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(50, 40);
            this.btnPause.TabIndex = 1;
            this.btnPause.Text = "||";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new EventHandler(this.btnPause_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlay.Location = new System.Drawing.Point(68, 704);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(50, 40);
            this.btnPlay.TabIndex = 2;
            this.btnPlay.Text = ">";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new EventHandler(this.btnPlay_Click);
            // 
            // btnStop
            // 
            this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.Location = new System.Drawing.Point(124, 704);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(55, 40);
            this.btnStop.TabIndex = 3;
            this.btnStop.Text = "[]";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // barProgress
            // 
            this.barProgress.Location = new System.Drawing.Point(4, 634);
            this.barProgress.Name = "barProgress";
            this.barProgress.Size = new System.Drawing.Size(828, 23);
            this.barProgress.TabIndex = 4;
            // 
            // btnToStart
            // 
            this.btnToStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToStart.Location = new System.Drawing.Point(215, 704);
            this.btnToStart.Name = "btnToStart";
            this.btnToStart.Size = new System.Drawing.Size(58, 40);
            this.btnToStart.TabIndex = 5;
            this.btnToStart.Text = "|<";
            this.btnToStart.UseVisualStyleBackColor = true;
            this.btnToStart.Click += new EventHandler(this.btnToStart_Click);
            // 
            // btnFastReverse
            // 
            this.btnFastReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFastReverse.Location = new System.Drawing.Point(279, 704);
            this.btnFastReverse.Name = "btnFastReverse";
            this.btnFastReverse.Size = new System.Drawing.Size(64, 40);
            this.btnFastReverse.TabIndex = 6;
            this.btnFastReverse.Text = "<<";
            this.btnFastReverse.UseVisualStyleBackColor = true;
            this.btnFastReverse.Click += new EventHandler(this.btnFastReverse_Click);
            // 
            // btnFastForward
            // 
            this.btnFastForward.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFastForward.Location = new System.Drawing.Point(349, 704);
            this.btnFastForward.Name = "btnFastForward";
            this.btnFastForward.Size = new System.Drawing.Size(66, 40);
            this.btnFastForward.TabIndex = 7;
            this.btnFastForward.Text = ">>";
            this.btnFastForward.UseVisualStyleBackColor = true;
            this.btnFastForward.Click += new EventHandler(this.btnFastForward_Click);
            // 
            // btnToEnd
            // 
            this.btnToEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToEnd.Location = new System.Drawing.Point(421, 704);
            this.btnToEnd.Name = "btnToEnd";
            this.btnToEnd.Size = new System.Drawing.Size(57, 40);
            this.btnToEnd.TabIndex = 8;
            this.btnToEnd.Text = ">|";
            this.btnToEnd.UseVisualStyleBackColor = true;
            this.btnToEnd.Click += new EventHandler(this.btnToEnd_Click);
            // 
            // VideoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 776);
            this.Controls.Add(this.btnToEnd);
            this.Controls.Add(this.btnFastForward);
            this.Controls.Add(this.btnFastReverse);
            this.Controls.Add(this.btnToStart);
            this.Controls.Add(this.barProgress);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.videoChart);
            this.Name = "VideoForm";
            this.Text = "VideoForm";
            ((ISupportInitialize)(this.videoChart)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
