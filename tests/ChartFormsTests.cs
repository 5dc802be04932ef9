/*
 * Drives the library's chart forms through their public calls, then reads the controls they show:
 * a Graph plot's series, title, legend and x limit, a PNG written through the SaveAs menu, a Video
 * replay's last window and progress bar, and the vector and matrix editor dialogs. Each editor
 * check opens the dialog through Ui.Modal, changes one grid cell with EditCell, presses a button,
 * and then asserts which values reached the edited object after the dialog closed. Controls are
 * looked up by their designer names, so renaming one breaks these lookups.
 */
using System;
using System.Collections.Generic;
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
    /// The library's chart forms: Graph's line plots, Video's replay and the two editor dialogs.
    /// </summary>
    public class ChartFormsTests
    {
        /// <summary>
        /// Sets the cell's value directly rather than by typing, then clicks the named button.
        /// Which button it is decides what the caller's object ends up holding.
        /// </summary>
        private static void EditCell(Form editor, int row, int col, object value, string button)
        {
            DataGridView grid = Ui.Find<DataGridView>(editor, "dataGridView1");
            grid.Rows[row].Cells[col].Value = value;
            Ui.Find<Button>(editor, button).PerformClick();
        }

        [Fact]
        public void GraphLinePlotHoldsItsSeriesTitleAndLegend()
        {
            using (Graph graph = new Graph())
            {
                // The first argument gives the x values and the second the y values, as the XValue
                // of 3 on the fourth point shows.
                graph.Plot(V(0, 1, 2, 3), V(0, 1, 4, 9));
                graph.AddTitle("Squares");
                graph.AddLegend("x squared");
                graph.AddXLimits(0, 4);
                Ui.Pump();
                Chart chart = Ui.OpenForm<GraphForm>().lineChart;
                Series series = chart.Series.Single();
                Assert.Equal(new[] { 0.0, 1, 4, 9 }, series.Points.Select(p => p.YValues[0]));
                Assert.Equal(3.0, series.Points[3].XValue);
                Assert.Equal("x squared", series.LegendText);
                Assert.True(series.IsVisibleInLegend);
                Assert.Equal("Squares", chart.Titles[0].Text);
                // AddXLimits(0, 4) appears as an x axis maximum of 4, one past the last plotted x
                // of 3.
                Assert.Equal(4.0, chart.ChartAreas[0].AxisX.Maximum);
            }
        }

        [Fact]
        public void GraphSaveAsWritesTheLineChartAsPng()
        {
            // A GUID name in the temp folder keeps each run from meeting an earlier file, and the
            // finally block below deletes it even when an assert fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (Graph graph = new Graph())
            {
                graph.Plot(V(1, 3, 2));
                Ui.Pump();
                GraphForm form = Ui.OpenForm<GraphForm>();
                ToolStripItem saveAs = ((MenuStrip)form.MainMenuStrip).Items.Cast<ToolStripItem>().Single(i => i.Text == "SaveAs");
                // The click opens a modal save dialog, and the callback picks the target file in
                // it.
                Ui.Modal(() => saveAs.PerformClick(), dialog => Ui.ChooseFile(dialog, file));
            }
            try
            {
                // The file is read only after the using block has disposed the graph.
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(file))
                {
                    // Comparing the decoded format's GUID checks that the bytes are PNG, not just
                    // that the name ends in .png. A width over 100 pixels rules out an empty
                    // image.
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, image.RawFormat.Guid);
                    Assert.True(image.Width > 100);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void VideoReplaysASeriesToItsEnd()
        {
            using (Video video = new Video())
            {
                // The window holds as many samples as the last time has whole seconds: one here.
                video.AddSeries(V(5, 4, 3, 2, 1));
                video.PlayVideo(V(0, 0.3, 0.6, 0.9, 1.2));
                VideoForm form = Ui.OpenForm<VideoForm>();
                Series shown = Ui.Find<Chart>(form, "videoChart").Series.Single();
                Assert.Equal(1.2, shown.Points.Single().XValue);
                Assert.Equal(1.0, shown.Points.Last().YValues[0]);
                Assert.Equal(80, form.barProgress.Value);
            }
        }

        [Fact]
        public void VectorEditorReturnsTheEditOnUpdateAndTheOpeningValuesOnCancel()
        {
            Vector v = V(1, 2, 3);
            // Row 1 of column 0 is the second element, so the edit lands in v[1].
            Ui.Modal(() => v.Edit(), editor => EditCell(editor, 1, 0, "42", "btnUpdate"));
            Assert.Equal(42.0, v[1]);
            // Cancel gives back the opening values, so v[0] stays 1 despite the 7 entered.
            Ui.Modal(() => v.Edit(), editor => EditCell(editor, 0, 0, "7", "btnCancel"));
            Assert.Equal(1.0, v[0]);

            ComplexVector c = new ComplexVector(2);
            c[0] = new Complex(1, 1);
            c[1] = new Complex(2, 2);
            Complex first = c[0];
            Ui.Modal(() => c.Edit(), editor =>
            {
                // The caller's own number is untouched while the dialog is open.
                EditCell(editor, 0, 0, "(5,-5)", "btnRedraw");
                Assert.Equal(1.0, first.Real);
                Ui.Find<Button>(editor, "btnCancel").PerformClick();
            });
            // Cancel after a redraw also leaves c[0] at its opening real part of 1.
            Assert.Equal(1.0, c[0].Real);
            Ui.Modal(() => c.Edit(), editor => EditCell(editor, 1, 0, "(5,-5)", "btnUpdate"));
            // The text "(5,-5)" is read as real part 5 and imaginary part -5.
            Assert.Equal(-5.0, c[1].Imaginary);

            // Decimal places that are no number are reported, and a later edit is still taken.
            // The clicks are posted, so that the box they show is answered by the next tick; a
            // click that throws instead fails the asserts below rather than stopping the dialog.
            List<string> messages = Ui.Modal(() => v.Edit(), editor => editor.BeginInvoke(new Action(() =>
            {
                Ui.Find<TextBox>(editor, "txtDecimalPlaces").Text = "two";
                try
                {
                    Ui.Find<Button>(editor, "btnRedraw").PerformClick();
                }
                catch (FormatException)
                {
                }
                EditCell(editor, 2, 0, "6", "btnUpdate");
            })));
            // The returned list holds exactly one entry, from the bad decimal places. The update
            // that follows adds none and is still applied.
            Assert.Single(messages);
            Assert.Equal(6.0, v[2]);

            // Where the decimal point is a comma, the grid shows the values and the complex
            // numbers are read with a point between their digits.
            object shown = null;
            InGerman(() =>
            {
                Ui.Modal(() => V(1.5).Edit(), editor =>
                {
                    shown = Ui.Find<DataGridView>(editor, "dataGridView1").Rows[0].Cells[0].Value;
                    Ui.Find<Button>(editor, "btnCancel").PerformClick();
                });
                Ui.Modal(() => c.Edit(), editor => EditCell(editor, 0, 0, "(0.5,4)", "btnUpdate"));
            });
            // The boxed cell value must be the double 1.5 itself. A comma-formatted string such as
            // "1,5" would fail this comparison.
            Assert.Equal(1.5, shown);
            // Although the culture writes a comma, "(0.5,4)" still gives a real part of 0.5.
            Assert.Equal(0.5, c[0].Real);
        }

        [Fact]
        public void MatrixEditorReturnsTheEditOnUpdateAndTheOpeningValuesOnCancel()
        {
            // Semicolons separate rows, so m[0, 1] starts at 2 and m[1, 0] at 3.
            Matrix m = new Matrix("[1 2;3 4]");
            Ui.Modal(() => m.Edit(), editor =>
            {
                Assert.Equal(2, Ui.Find<DataGridView>(editor, "dataGridView1").ColumnCount);
                Assert.Equal(2, Ui.Find<Chart>(editor, "chart1").Series.Count);
                EditCell(editor, 0, 1, "-8", "btnUpdate");
            });
            Assert.Equal(-8.0, m[0, 1]);
            Ui.Modal(() => m.Edit(), editor => EditCell(editor, 1, 0, "9", "btnCancel"));
            Assert.Equal(3.0, m[1, 0]);

            ComplexMatrix c = new ComplexMatrix(2, 2);
            // Cell (1, 1) becomes 2+3i. The cancelled "(9,9)" below leaves its real part at 2.
            Ui.Modal(() => c.Edit(), editor => EditCell(editor, 1, 1, "(2,3)", "btnUpdate"));
            Assert.Equal(3.0, c[1, 1].Imaginary);
            Ui.Modal(() => c.Edit(), editor => EditCell(editor, 1, 1, "(9,9)", "btnCancel"));
            Assert.Equal(2.0, c[1, 1].Real);

            // A fractional entry checks that the matrix grid, like the vector grid, holds the
            // number and not text formatted with a comma.
            Matrix half = new Matrix("[1.5 2;3 4]");
            object shown = null;
            InGerman(() => Ui.Modal(() => half.Edit(), editor =>
            {
                shown = Ui.Find<DataGridView>(editor, "dataGridView1").Rows[0].Cells[0].Value;
                Ui.Find<Button>(editor, "btnCancel").PerformClick();
            }));
            Assert.Equal(1.5, shown);
        }
    }
}
