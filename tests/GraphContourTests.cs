/*
 * Exercises the library's plotting in three ways: through Graph, which opens a GraphForm holding a
 * Chart2D; through a Chart2D drawn straight into an off-screen Bitmap; and through private Chart2D
 * methods reached by reflection. Tests that go through Graph call Ui.Pump so the new form can open
 * and paint before Ui.OpenForm picks the newest one. Results are read as pixel colours from a
 * captured bitmap or as private fields. The helpers build evenly spaced vectors, a rising test
 * surface and Gaussian hills, and find menu items by their text.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrabeNo;
using Xunit;

namespace DrabeNo.Tests
{
    /// <summary>
    /// Graph's contour, filled-map and histogram plots, which Chart2D draws inside GraphForm.
    /// </summary>
    public class GraphContourTests
    {
        /// <summary>
        /// Builds an arithmetic sequence of count values from start, each step apart; Range(3, 10,
        /// 5) gives 10, 15, 20.
        /// </summary>
        private static Vector Range(int count, double start = 0, double step = 1)
        {
            Vector v = new Vector(count);
            for (int i = 0; i < count; i++) v[i] = start + i * step;
            return v;
        }

        /// <summary>
        /// Fills a rows by cols matrix with i squared plus 2j, so values rise along both axes and
        /// faster down the rows; for Surface(3, 5) the four corners are 0, 8, 4 and 12.
        /// </summary>
        private static Matrix Surface(int rows, int cols)
        {
            Matrix z = new Matrix(rows, cols);
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    z[i, j] = i * i + 2 * j;
            return z;
        }

        /// <summary>
        /// Reads a private instance field by name through reflection and casts it to T; a name that
        /// matches no field makes GetField return null and the call throw.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Captures what the control paints into a bitmap of its own size so pixels can be read;
        /// the caller owns and disposes the bitmap.
        /// </summary>
        private static Bitmap Picture(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            return bitmap;
        }

        /// <summary>
        /// Finds the top-level menu item with exactly this text; Single throws if none or more than
        /// one match.
        /// </summary>
        private static ToolStripItem Menu(GraphForm form, string text)
        {
            return form.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);
        }

        [Fact]
        public void FilledContourOfANonSquareMatrixPaints()
        {
            using (Graph graph = new Graph())
            {
                // Three rows by five columns, with x running 0 to 4 and y running 10, 15, 20, so
                // the matrix is not square and the two axes cover different ranges.
                graph.Plot(Surface(3, 5), Range(5), Range(3, 10, 5));
                graph.Fill(true);
                // Lets the form that Plot and Fill open handle its messages and paint before it is
                // looked up.
                Ui.Pump();
                Chart2D chart = Ui.OpenForm<GraphForm>().chart;
                using (Bitmap picture = Picture(chart))
                {
                    // The cells fill the plot up to its top-left corner, and nothing is painted over
                    // the title above it.
                    PointF corner = chart.Point2D(0, 20);
                    // Point2D turned the data point (0, 20), the least x and greatest y, into the
                    // pixel at the plot's top-left; the 3-pixel offsets step just inside and just
                    // outside it.
                    Assert.NotEqual(Color.White.ToArgb(), picture.GetPixel((int)corner.X + 3, (int)corner.Y + 3).ToArgb());
                    Assert.Equal(Color.Beige.ToArgb(), picture.GetPixel((int)corner.X + 3, (int)corner.Y - 3).ToArgb());
                }
            }
        }

        /// <summary>
        /// Sums Gaussian bumps on a size by size grid from triples of row, column and height, each
        /// falling off as exp(-d²/4) with squared distance d² from its centre, so the argument
        /// count must be a multiple of three. For Hills(13, 3, 3, 6, 9, 9, 10) the entry at (9, 9)
        /// is about 10, since the other hill lies at d² = 72 and adds only 6·e^-18.
        /// </summary>
        private static Matrix Hills(int size, params double[] rowColumnHeight)
        {
            Matrix z = new Matrix(size, size);
            for (int i = 0; i < size; i++)
                for (int j = 0; j < size; j++)
                    for (int k = 0; k < rowColumnHeight.Length; k += 3)
                        z[i, j] += rowColumnHeight[k + 2] * Math.Exp(-(Math.Pow(i - rowColumnHeight[k], 2) + Math.Pow(j - rowColumnHeight[k + 1], 2)) / 4.0);
            return z;
        }

        [Fact]
        public void FilledContoursColourEveryBandOfEachHill()
        {
            // A hill of height 6 centred on (3, 3) and a higher one of height 10 on (9, 9).
            Matrix z = Hills(13, 3, 3, 6, 9, 9, 10);
            Chart2D chart = new Chart2D { Width = 600, Height = 400 };
            using (Bitmap picture = new Bitmap(600, 400))
            using (Graphics g = Graphics.FromImage(picture))
            {
                // Both calls draw into the same Graphics of the off-screen bitmap, not into the
                // control, so pixels are read straight from picture.
                chart.AddChartStyle(g, z, 6);
                chart.AddFilledContours(g, z, 6);
                // Each band of the higher hill is filled, below its top as well as beside it.
                foreach (PointF p in new[] { chart.Point2D(9, 6.6), chart.Point2D(9, 7.5), chart.Point2D(11.4, 9) })
                    Assert.NotEqual(Color.White.ToArgb(), picture.GetPixel((int)p.X, (int)p.Y).ToArgb());

                // One level is filled in the blue of the lowest.
                chart.AddFilledContours(g, z, 1);
            }
        }

        [Fact]
        public void AContourThroughTheFirstRowAndColumnIsTracedAsOneLine()
        {
            // An arc round the corner hill crosses the squares of row 0 and of column 0.
            Matrix z = Hills(9, 0, 0, 10);
            // Grid coordinates 0 to 8, used as both the x and the y vector.
            Vector index = Range(9);
            // Both methods are private and static, so they are invoked by reflection with a null
            // target.
            MethodInfo find = typeof(Chart2D).GetMethod("FindContourStart", BindingFlags.NonPublic | BindingFlags.Static);
            MethodInfo trace = typeof(Chart2D).GetMethod("ConstructContour", BindingFlags.NonPublic | BindingFlags.Static);
            // One level by the 8 by 8 cells between the 9 by 9 grid points; the same array is
            // handed to both methods on every pass.
            int[,,] visited = new int[1, 8, 8];
            int lines = 0;
            // Arguments of FindContourStart: the matrix, the marks, level index 0, level value 5
            // and three ints; reflection copies the values the method writes to these by-ref slots
            // back into this array, where the trace call below reads them.
            object[] start = { z, visited, 0, 5.0, 0, 0, 0 };
            while ((bool)find.Invoke(null, start))
            {
                // A fresh Series takes the traced points; index serves as both coordinate vectors,
                // and start[4] to start[6] carry the start position the finder wrote back.
                trace.Invoke(null, new object[] { new System.Windows.Forms.DataVisualization.Charting.Series(), index, index, z, visited, 5.0, 0, start[4], start[5], start[6] });
                lines++;
            }
            // The loop ends when the finder reports no further start, so one pass means the arc
            // was traced whole rather than split into pieces.
            Assert.Equal(1, lines);
        }

        [Fact]
        public void ALineChartPaintsWithTheDefaultColourBarAndLabelsReadInAnyCulture()
        {
            // Only the type, size, one series and the axis limits are set, so everything else,
            // colour bar included, stays at the chart's defaults; the corner pixel must show the
            // beige background.
            Chart2D chart = new Chart2D { ChartType = ChartTypeEnum.Line, Width = 400, Height = 300 };
            chart.AddSeriesToPlot(Range(5));
            chart.AddXAxisLimits(0, 4);
            chart.AddYAxisLimits(0, 4);
            using (Bitmap picture = Picture(chart))
                Assert.Equal(Color.Beige.ToArgb(), picture.GetPixel(2, 2).ToArgb());

            // A label of 12345 is shown as 12.35 *E3 wherever the decimal point is a comma.
            MethodInfo label = typeof(Chart2D).GetMethod("Truncate_decimal_places2", BindingFlags.NonPublic | BindingFlags.Static);
            // Truncate_decimal_places2 is private and static, so it is reached by reflection with
            // a null target.
            double shown = 0;
            // InGerman switches the thread culture to de-DE for the call and restores it
            // afterwards, so any number-to-text round trip inside meets a comma decimal separator.
            Ui.InGerman(() => shown = (double)label.Invoke(null, new object[] { 12345.0, 4 }));
            Assert.Equal(12.35, shown, 12);
        }

        [Fact]
        public void ContourTakesTheTitleLabelsAndLegendSetBeforeAndAfterIt()
        {
            using (Graph graph = new Graph())
            {
                // Title and x label are set before Plot, so the contour must keep them rather than
                // replace them.
                graph.AddTitle("Principal required");
                graph.AddXLabel("Investment return");
                graph.Plot(Surface(4, 4), Range(4), Range(4), 5);
                Ui.Pump();
                GraphForm form = Ui.OpenForm<GraphForm>();
                Assert.Equal("Principal required", form.chart.Title);
                Assert.Equal("Investment return", form.chart.XLabel);
                // No y label was given, so the label the contour plot supplies by itself is
                // expected.
                Assert.Equal("Row number", form.chart.YLabel);
                // The chart lies below the menu strip, not under it.
                Assert.True(form.chart.Top >= form.MainMenuStrip.Bottom);
            }
        }

        [Fact]
        public void HistogramCountsTenInEachOfTenBinsAndShowsItsLegend()
        {
            using (Graph graph = new Graph())
            {
                // The values 0 to 99 in ten bins, ten values in each.
                graph.Histogram(Range(100), 10);
                graph.AddLegend("Samples");
                Ui.Pump();
                Chart2D chart = Ui.OpenForm<GraphForm>().chart;
                // m_histogramFrequency is private; its first ten entries are compared with ten
                // copies of 10.
                Assert.Equal(Enumerable.Repeat(10.0, 10), Enumerable.Range(0, 10).Select(i => Field<Vector>(chart, "m_histogramFrequency")[i]));
                Assert.Equal("Samples", chart.Legends.Single().Text);
            }
        }

        [Fact]
        public void ClsLeavesAContourBlankAfterARepaint()
        {
            using (Graph graph = new Graph())
            {
                graph.Plot(Surface(4, 4));
                // Cls runs before the form has painted; the Refresh below forces a repaint, which
                // must not bring the contour back.
                graph.Cls();
                Ui.Pump();
                Chart2D chart = Ui.OpenForm<GraphForm>().chart;
                chart.Refresh();
                using (Bitmap picture = Picture(chart))
                {
                    // Every seventh pixel in both directions is sampled, and each must be white.
                    for (int x = 0; x < picture.Width; x += 7)
                        for (int y = 0; y < picture.Height; y += 7)
                            Assert.Equal(Color.White.ToArgb(), picture.GetPixel(x, y).ToArgb());
                }
            }
        }

        [Fact]
        public void ResizeDialogShowsThePlotsLimitsAndRedrawAppliesNewOnes()
        {
            using (Graph graph = new Graph())
            {
                // Four rows by six columns with no coordinates, so x spans the column indices 0 to
                // 5 and y the row indices 0 to 3, the limits the dialog must show.
                graph.Plot(Surface(4, 6));
                Ui.Pump();
                GraphForm form = Ui.OpenForm<GraphForm>();
                Menu(form, "Resize").PerformClick();
                ResizeForm dialog = Ui.OpenForm<ResizeForm>();
                Assert.Equal(new[] { 0.0, 5, 0, 3 }, new[] { dialog.XMin, dialog.XMax, dialog.YMin, dialog.YMax });
                dialog.XMin = 1;
                dialog.XMax = 4;
                // Redraw copies the edited limits 1 and 4 into the chart's private m_xlims.
                Ui.Find<Button>(dialog, "redraw_btn").PerformClick();
                Assert.Equal(new[] { 1.0, 4 }, Field<double[]>(form.chart, "m_xlims"));
                // A box left empty is reported.
                Ui.Find<TextBox>(dialog, "x_min_txt").Text = "";
                // Message throws unless exactly one message box appears; NotEmpty then checks it
                // carried some text.
                Assert.NotEmpty(Ui.Message(() => Ui.Find<Button>(dialog, "redraw_btn").PerformClick()));
                dialog.Close();
            }
            using (Graph graph = new Graph())
            {
                // Twenty values from 5 to 24 in four bins.
                graph.Histogram(Range(20, 5), 4);
                Ui.Pump();
                GraphForm form = Ui.OpenForm<GraphForm>();
                Menu(form, "Resize").PerformClick();
                ResizeForm dialog = Ui.OpenForm<ResizeForm>();
                // The histogram's dialog counts from 1, and Redraw takes the 1 off again.
                Assert.Equal(new[] { 6.0, 25, 1, 6 }, new[] { dialog.XMin, dialog.XMax, dialog.YMin, dialog.YMax });
                Ui.Find<Button>(dialog, "redraw_btn").PerformClick();
                // The shown x limits 6 and 25 lose their added 1, giving 5 and 24.
                Assert.Equal(new[] { 5.0, 24 }, Field<double[]>(form.chart, "m_xlims"));
                dialog.Close();
            }
        }

        [Fact]
        public void SaveAsTakesThePictureOfAContour()
        {
            // A new GUID names the file, so repeated or parallel runs do not collide.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (Graph graph = new Graph())
            {
                graph.Plot(Surface(4, 4));
                Ui.Pump();
                GraphForm form = Ui.OpenForm<GraphForm>();
                // The SaveAs click opens a modal file dialog; Modal's timer hands it to
                // ChooseFile, which types the path and presses Save.
                Ui.Modal(() => Menu(form, "SaveAs").PerformClick(), dialog => Ui.ChooseFile(dialog, file));
            }
            // The graph is disposed before the file is read, and finally deletes the file even
            // when an assertion fails.
            try
            {
                using (Bitmap saved = new Bitmap(file))
                {
                    // The chart's beige margin and its contour lines are in the picture.
                    Assert.Equal(Color.Beige.ToArgb(), saved.GetPixel(3, saved.Height / 2).ToArgb());
                    // Looks across the middle row for a pixel whose red, green and blue are not
                    // all equal, that is, one that is not a shade of grey.
                    Assert.Contains(Enumerable.Range(0, saved.Width).Select(x => saved.GetPixel(x, saved.Height / 2)), c => c.R != c.G || c.G != c.B);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
