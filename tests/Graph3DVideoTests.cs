/*
 * Exercises Graph3D and Video by calling their public methods and then reading the forms they
 * open: Chart3D pixels drawn to bitmaps, the Video chart's series and axes, its progress bar and
 * its buttons. The Graph3D checks look for strong red where points are plotted in Color.Red, and
 * count exactly blue pixels. Several Video checks start WinForms timers before a replay call.
 * Their ticks have to run while that call is still in progress, to close the window, pause it or
 * press a button. Elapsed time and the final chart state then show how the replay ended.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DrabeNo;
using Xunit;
using static DrabeNo.Tests.Ui;

namespace DrabeNo.Tests
{
    /// <summary>
    /// Graph3D's plot and menu, and Video's replays and live series.
    /// </summary>
    public class Graph3DVideoTests
    {
        /// <summary>
        /// Samples every second column and row, a quarter of the pixels, for one that is strongly
        /// red: R over 200, G and B under 60. The margins also admit shaded edges of Color.Red
        /// points.
        /// </summary>
        private static bool HasRed(Bitmap picture)
        {
            for (int x = 0; x < picture.Width; x += 2)
                for (int y = 0; y < picture.Height; y += 2)
                {
                    Color c = picture.GetPixel(x, y);
                    if (c.R > 200 && c.G < 60 && c.B < 60) return true;
                }
            return false;
        }

        [Fact]
        public void Graph3DSavesItsPlotAndClsLeavesNoPoints()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (Graph3D graph = new Graph3D())
            {
                // The points are plotted in Color.Red so that HasRed can find them in the saved
                // image.
                graph.Plot(V(0, 1, 2, 3), V(0, 2, 1, 3), V(1, 0, 3, 2), Color.Red);
                Ui.Pump();
                Graph3DForm form = Ui.OpenForm<Graph3DForm>();
                ToolStripItem saveAs = Ui.Find<MenuStrip>(form, "menuStrip1").Items.Cast<ToolStripItem>().Single(i => i.Text == "SaveAs");
                Ui.Modal(() => saveAs.PerformClick(), dialog => Ui.ChooseFile(dialog, file));
                // The saved PNG has to contain red, which shows that the plotted points reached
                // the file.
                using (Bitmap saved = new Bitmap(file))
                    Assert.True(HasRed(saved));

                // Cls is checked on the live control, not on a saved file. DrawToBitmap renders
                // the Chart3D at its current size, and no strong red may remain.
                graph.Cls();
                // Single throws if the first panel holds no Chart3D or more than one.
                Chart3D chart = Ui.Find<SplitContainer>(form, "splitContainer1").Panel1.Controls.OfType<Chart3D>().Single();
                using (Bitmap picture = new Bitmap(chart.Width, chart.Height))
                {
                    chart.DrawToBitmap(picture, new Rectangle(0, 0, picture.Width, picture.Height));
                    Assert.False(HasRed(picture));
                }
            }
            File.Delete(file);
        }

        [Fact]
        public void Graph3DZTicksKeepTheirLengthWhateverTheXRange()
        {
            // The z axis and its ticks are the blue of the picture; a thousandfold x range leaves
            // them as they are.
            int[] blue = new int[2];
            // In the first pass x spans 0 to 1 and in the second 0 to 1000. y and z stay 0 to 1,
            // so only the x scaling differs.
            double[] xranges = { 1, 1000 };
            for (int k = 0; k < 2; k++)
            {
                using (Graph3D graph = new Graph3D())
                {
                    graph.Plot(V(0, xranges[k] / 2, xranges[k]), V(0, 0.5, 1), V(0, 0.5, 1), Color.Red);
                    Ui.Pump();
                    Chart3D chart = Ui.Find<SplitContainer>(Ui.OpenForm<Graph3DForm>(), "splitContainer1").Panel1.Controls.OfType<Chart3D>().Single();
                    using (Bitmap picture = new Bitmap(chart.Width, chart.Height))
                    {
                        chart.DrawToBitmap(picture, new Rectangle(0, 0, picture.Width, picture.Height));
                        for (int x = 0; x < picture.Width; x++)
                            for (int y = 0; y < picture.Height; y++)
                                if (picture.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb()) blue[k]++;
                    }
                    // The dots are covered on the chart as it stands now, after its last paint.
                    chart.invalidateData();
                }
            }
            // The counts must agree within ten percent. With 400 blue pixels at range 1, for
            // example, range 1000 must give between 360 and 440.
            Assert.InRange(blue[1], 0.9 * blue[0], 1.1 * blue[0]);
        }

        [Fact]
        public void VideoReplaysASeriesTwiceInARow()
        {
            using (Video video = new Video())
            {
                video.AddSeries(V(1, 2, 3));
                video.PlayVideo(V(0, 0.6, 1.2));
                video.PlayVideo(V(0, 0.6, 1.2));
                // First rather than Single: only the first series is checked to end at 3, not how
                // many series the two replays leave.
                Series shown = Ui.Find<Chart>(Ui.OpenForm<VideoForm>(), "videoChart").Series.First();
                Assert.Equal(3.0, shown.Points.Last().YValues[0]);
            }
        }

        [Fact]
        public void VideoReplaysSmallMatrices()
        {
            using (Video video = new Video())
            {
                for (int k = 0; k < 3; k++)
                {
                    // Each frame is 16 by 16 and frame k holds i + j + k, so successive frames
                    // differ by one everywhere.
                    Matrix frame = new Matrix(16, 16);
                    for (int i = 0; i < 16; i++)
                        for (int j = 0; j < 16; j++)
                            frame[i, j] = i + j + k;
                    video.AddMatrix(frame);
                }
                // Three frames are replayed at 0, 0.01 and 0.02 s.
                video.PlayMatrixVideo(V(0, 0.01, 0.02));
                Assert.Equal(67, Ui.OpenForm<VideoForm>().barProgress.Value);
            }
        }

        [Fact]
        public void LiveSeriesCarryTheirLegendAndTheQueueShowsTheLatestFrame()
        {
            using (Video video = new Video())
            {
                // The legend is set before any live series exists and still ends up on the one
                // AddRealTimeSeries creates.
                video.AddLegend("Speed");
                video.AddRealTimeSeries(0, V(0, 1, 2), V(3, 4, 5));
                Chart chart = Ui.Find<Chart>(Ui.OpenForm<VideoForm>(), "videoChart");
                Assert.Equal("Speed", chart.Series.Single().LegendText);
            }
            using (Video video = new Video())
            {
                video.AddRealTimeSeries2(0, V(0, 1, 2), V(1, 2, 3));
                // The second call replaces the points instead of adding to them. One series then
                // holds 10, 20 and 30, and the y axis is fitted to that 10 to 30 range.
                video.AddRealTimeSeries2(0, V(0, 1, 2), V(10, 20, 30));
                Chart chart = Ui.Find<Chart>(Ui.OpenForm<VideoForm>(), "videoChart");
                Assert.Equal(new[] { 10.0, 20, 30 }, chart.Series.Single().Points.Select(p => p.YValues[0]));
                Assert.Equal(10.0, chart.ChartAreas[0].AxisY.Minimum);
                Assert.Equal(30.0, chart.ChartAreas[0].AxisY.Maximum, 9);
            }
            using (Video video = new Video())
            {
                // Frames queued while the display is paused are shown one a call once it resumes.
                VideoForm form = Ui.OpenForm<VideoForm>();
                form.btnPause.PerformClick();
                for (int i = 1; i <= 3; i++)
                    video.AddRealTimeSeries2(0, V(0, 1), V(i, i));
                form.btnPause.PerformClick();
                // This first call after resuming shows the oldest queued frame, whose values are
                // 1, not the 4 passed in here.
                video.AddRealTimeSeries2(0, V(0, 1), V(4, 4));
                Chart chart = Ui.Find<Chart>(form, "videoChart");
                Assert.Equal(1.0, chart.Series.Single().Points[0].YValues[0]);
            }
        }

        [Fact]
        public void ALivePointWidensTheAxesAtOnce()
        {
            using (Video video = new Video())
            {
                video.AddRealTimePoint(0, 1.0, 0.0);
                // The second argument lands on y and the third on x. This second point, 5 at x 1,
                // sets both maxima at once, read with no replay in between.
                video.AddRealTimePoint(0, 5.0, 1.0);
                Chart chart = Ui.Find<Chart>(Ui.OpenForm<VideoForm>(), "videoChart");
                Assert.Equal(5.0, chart.ChartAreas[0].AxisY.Maximum, 9);
                Assert.Equal(1.0, chart.ChartAreas[0].AxisX.Maximum, 9);
            }
        }

        [Fact]
        public void ClosingTheWindowStopsAReplay()
        {
            Video video = new Video();
            VideoForm form = Ui.OpenForm<VideoForm>();
            // The tick closes the window 300 ms in. It has to run while PlayVideo is still in
            // progress for the close to cut the replay short.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 300 };
            closer.Tick += (sender, e) => { closer.Stop(); form.Close(); };
            closer.Start();
            video.AddSeries(V(1, 2, 3, 4, 5, 6, 7, 8, 9, 10));
            DateTime start = DateTime.Now;
            video.PlayVideo(V(0, 0.2, 0.4, 0.6, 0.8, 1.0, 1.2, 1.4, 1.6, 1.8));
            // The replay would take 1.8 s; it ends soon after the window closes.
            Assert.True((DateTime.Now - start).TotalSeconds < 1.2);
            // After Close the form has to be either disposed or at least hidden.
            Assert.True(form.IsDisposed || !form.Visible);

            // A paused replay ends on the close too. Should it not, the pause is lifted after 3 s
            // so that the test fails rather than hangs.
            video = new Video();
            form = Ui.OpenForm<VideoForm>();
            int ticks = 0;
            // Ticks come about 300 ms apart: the first pauses, the second closes, and the tenth,
            // near 3 s, is the fallback.
            System.Windows.Forms.Timer steps = new System.Windows.Forms.Timer { Interval = 300 };
            steps.Tick += (sender, e) =>
            {
                ticks++;
                if (ticks == 1) form.btnPause.PerformClick();
                if (ticks == 2) form.Close();
                // m_pause is private, so reflection sets it. Setting it to false lifts the pause.
                if (ticks == 10) typeof(VideoForm).GetField("m_pause", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, false);
            };
            steps.Start();
            video.AddSeries(V(1, 2, 3, 4, 5, 6, 7, 8, 9, 10));
            start = DateTime.Now;
            video.PlayVideo(V(0, 0.2, 0.4, 0.6, 0.8, 1.0, 1.2, 1.4, 1.6, 1.8));
            steps.Stop();
            // Under 1.2 s means the close ended the paused replay well before the 3 s fallback
            // could.
            Assert.True((DateTime.Now - start).TotalSeconds < 1.2);
        }

        [Fact]
        public void ToStartReplaysTheSeriesFromItsFirstSampleIntoAFullWindow()
        {
            using (Video video = new Video())
            {
                // Forty samples 50 ms apart ending near 7 s make a window of seven; the window is
                // full when the button goes back to the start.
                VideoForm form = Ui.OpenForm<VideoForm>();
                // The button is pressed one second in, partway through a replay whose times span
                // 1.95 s.
                System.Windows.Forms.Timer toStart = new System.Windows.Forms.Timer { Interval = 1000 };
                toStart.Tick += (sender, e) => { toStart.Stop(); Ui.Find<Button>(form, "btnToStart").PerformClick(); };
                toStart.Start();
                Vector t = new Vector(40), v = new Vector(40);
                for (int i = 0; i < 40; i++)
                {
                    // Times run from 5 to 6.95 s in 0.05 s steps, and each value equals its index,
                    // 0 to 39.
                    t[i] = 5 + 0.05 * i;
                    v[i] = i;
                }
                video.AddSeries(v);
                video.PlayVideo(t);
                // After going back to the start the replay runs on to its end, so the window holds
                // the last seven values, 33 through 39.
                Assert.Equal(new[] { 33.0, 34, 35, 36, 37, 38, 39 }, Ui.Find<Chart>(form, "videoChart").Series.Single().Points.Select(p => p.YValues[0]));
            }
        }

        [Fact]
        public void PlayReplaysAFinishedOrStoppedSeriesFromItsFirstSample()
        {
            using (Video video = new Video())
            {
                // A last time of 10 s makes a window of ten samples, so every sample stays shown.
                video.AddSeries(V(1, 2, 3));
                video.PlayVideo(V(10, 10.1, 10.2));
                VideoForm form = Ui.OpenForm<VideoForm>();
                Chart chart = Ui.Find<Chart>(form, "videoChart");
                // The first pass presses Play on a finished replay, and the second presses Stop
                // and then Play. A new Series object each time shows that the replay started over
                // instead of continuing the old one.
                foreach (Button before in new[] { form.btnPlay, form.btnStop })
                {
                    Series played = chart.Series.Single();
                    before.PerformClick();
                    form.btnPlay.PerformClick();
                    Assert.NotSame(played, chart.Series.Single());
                    Assert.Equal(new[] { 10.0, 10.1, 10.2 }, chart.Series.Single().Points.Select(p => p.XValue));
                }
            }
        }

        [Fact]
        public void GraphVideoShowsEverySampleOfASeriesShorterThanItsWindow()
        {
            using (Graph graph = new Graph())
            {
                // Ten samples a second apart fill a window of ten; three samples ending at 20 s
                // are fewer than the window of twenty.
                graph.Video(V(1, 2, 3, 4, 5, 6, 7, 8, 9, 10), V(1, 2, 3, 4, 5, 6, 7, 8, 9, 10));
                graph.Video(V(4, 5, 6), V(19.8, 19.9, 20));
                Chart chart = Ui.OpenForm<GraphForm>().lineChart;
                // Series 0 ends on its tenth value, 10, so a window exactly filled keeps every
                // sample up to the last.
                Assert.Equal(10.0, chart.Series[0].Points.Last().YValues[0]);
                Assert.Equal(new[] { 19.8, 19.9, 20 }, chart.Series[1].Points.Select(p => p.XValue));
            }
        }
    }
}
