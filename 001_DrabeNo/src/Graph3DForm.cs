/*
 * Graph3DForm hosts a Chart3D in the top panel of a split container, beside the menu, and puts
 * elevation and azimuth controls in the bottom panel. A scroll-bar or text-box change is converted
 * from degrees to radians, written to the chart along with a changed flag, and then redrawn at
 * once through Invalidate and Update. Plot stores the vectors and a plot-type code on the chart
 * and sets m_plot, which Clear resets. Print and Save As both render the chart with ChartPicture.
 * Resize scales the form's direct child controls by the fractional change in window size since the
 * last resize.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace DrabeNo
{
    public partial class Graph3DForm : Form
    {
        /// <summary>
        /// Created in code after InitializeComponent rather than in the designer, so it exists only
        /// after the constructor runs.
        /// </summary>
        private Chart3D chart3D1;
        /// <summary>
        /// CW and CH hold the window size seen at the last handled Resize. They start at 0, which
        /// makes the first Resize only record a baseline.
        /// </summary>
        private int CW;
        private int CH;
        private bool m_drawGrid;
        private bool m_drawAxes;
        /// <summary>
        /// Copy of the tick count that is returned by the getter. The value 6 is not pushed to
        /// chart3D1 until the setter is used.
        /// </summary>
        private int m_numberOfTicks = 6;


        /// <summary>
        /// Docking the split container to Fill is set here rather than in the designer, so it
        /// follows the window from the start.
        /// </summary>
        public Graph3DForm()
        {
            InitializeComponent();
            chart3D1 = new Chart3D();
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Panel1.Controls.Add(chart3D1);
            chart3D1.Invalidate();
            chart3D1.Update();
        }
        /// <summary>
        /// Clear the graph ready for next data series
        /// </summary>
        public void Clear()
        {
            // Nothing is drawn again until the next Plot.
            chart3D1.m_plot = false;
            chart3D1.Invalidate();
            chart3D1.Update();
        }

        /// <summary>
        /// Prints chart3D1 scaled into the page margins, keeping its shape.
        /// </summary>
        private void printDocument1_PrintPage(Object sender, PrintPageEventArgs e)
        {
            Bitmap bmp = ChartPicture();
            // The smaller ratio keeps the aspect. For example, with margins of 650×900 and a
            // 781×826 bitmap, the ratios are 0.832 and 1.09, so the image is printed at about
            // 650×687.
            double scale = Math.Min((double)e.MarginBounds.Width / bmp.Width, (double)e.MarginBounds.Height / bmp.Height);
            e.Graphics.DrawImage(bmp, e.MarginBounds.X, e.MarginBounds.Y, (float)(scale * bmp.Width), (float)(scale * bmp.Height));
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintDocument printDocument1 = new PrintDocument();
            printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            PrintDialog printDialog1 = new PrintDialog();
            printDialog1.Document = printDocument1;
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.Print();
            }
        }

        /// <summary>
        /// The format follows the text after the last dot, as in GraphForm; an unlisted suffix is
        /// saved as JPEG.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "PNG files (*.png) | *.png | JPEG files (*.jpeg) | *.jpeg | Tiff files (*.tiff) | *.tiff | Giff files (*.gif) | *.gif | EMF files (*.emf) | *.emf | BMP files (*.bmp) | *.bmp";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string file_og = saveFileDialog1.FileName;
                // The suffix is everything after the last dot, compared case-sensitively. "PNG" or
                // a name with no dot (where the whole name becomes the suffix) is saved as JPEG.
                string suffix = file_og.Substring(file_og.LastIndexOf(".") + 1).Trim();
                System.Drawing.Imaging.ImageFormat format;
                switch (suffix)
                {
                    case "png": format = System.Drawing.Imaging.ImageFormat.Png; break;
                    case "tiff": format = System.Drawing.Imaging.ImageFormat.Tiff; break;
                    case "bmp": format = System.Drawing.Imaging.ImageFormat.Bmp; break;
                    case "gif": format = System.Drawing.Imaging.ImageFormat.Gif; break;
                    case "emf": format = System.Drawing.Imaging.ImageFormat.Emf; break;
                    default: format = System.Drawing.Imaging.ImageFormat.Jpeg; break;
                }
                ChartPicture().Save(file_og, format);
            }
        }

        /// <summary>
        /// chart3D1 drawn at its current on-screen size, for printing and saving.
        /// </summary>
        private Bitmap ChartPicture()
        {
            // The bitmap matches the chart's current client size, so a larger window gives a
            // larger saved or printed image.
            Bitmap bmp = new Bitmap(chart3D1.Width, chart3D1.Height);
            chart3D1.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp;
        }


        private void ElevationScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Degrees become radians: 30 gives about 0.5236.
            chart3D1.Elevation = (ElevationScrollBar.Value*Math.PI)/ 180.0;
            // Setting the text, if it differs, raises txtElevation_TextChanged. That handler
            // parses the same number and sets Elevation again to the same value.
            txtElevation.Text = ElevationScrollBar.Value.ToString();
            chart3D1.m_elevationChanged = true;
            chart3D1.Invalidate();
            chart3D1.Update();
        }

        private void AzimuthScrollBar_ValueChanged(object sender, EventArgs e)
        {
            chart3D1.Azimuth = (AzimuthScrollBar.Value * Math.PI) / 180;
            txtAzimuth.Text = AzimuthScrollBar.Value.ToString();
            chart3D1.m_azimuthChanged = true;
            chart3D1.Invalidate();
            chart3D1.Update();
        }
        private void txtElevation_TextChanged(object sender, EventArgs e)
        {
            double elevation;
            // Text that does not parse is ignored. A parsed value is not clamped to the scroll
            // bar's 0..90 range, and the scroll bar is not moved.
            if (!double.TryParse(txtElevation.Text, out elevation)) return;
            chart3D1.Elevation = (elevation*Math.PI)/ 180.0;
            chart3D1.m_elevationChanged = true;
            chart3D1.Invalidate();
            chart3D1.Update();
        }

        private void txtAzimuth_TextChanged(object sender, EventArgs e)
        {
            double azimuth;
            // As with elevation, typed values outside -180..180 are applied as typed, and the
            // scroll bar keeps its old position.
            if (!double.TryParse(txtAzimuth.Text, out azimuth)) return;
            chart3D1.Azimuth = (azimuth * Math.PI) / 180;
            chart3D1.m_azimuthChanged = true;
            chart3D1.Invalidate();
            chart3D1.Update();
        }
        public void AddXAxisLimits(double XMin, double XMax)
        {
            chart3D1.AddXAxisLimits(XMin, XMax);
        }
        public void AddYAxisLimits(double YMin, double YMax)
        {
            chart3D1.AddYAxisLimits(YMin, YMax);
        }
        public void AddZAxisLimits(double ZMin, double ZMax)
        {
            chart3D1.AddZAxisLimits(ZMin, ZMax);
        }

        public void Plot(Vector x, Vector y, Vector z, Vector s)
        {
            chart3D1.m_plot = true;
            // Plot type 0 pairs each point with its value in s. Type 1, set by the overload below,
            // uses one colour for every point.
            chart3D1.m_plotType = 0;
            chart3D1.m_XVectorToPlot = new Vector(x);
            chart3D1.m_YVectorToPlot = new Vector(y);
            chart3D1.m_ZVectorToPlot = new Vector(z);
            chart3D1.m_StrengthToPlot = new Vector(s);
            chart3D1.Invalidate();
            chart3D1.Update();
        }
        public void Plot(Vector x, Vector y, Vector z, Color color)
        {
            chart3D1.m_plot = true;
            chart3D1.m_plotType = 1;
            chart3D1.m_XVectorToPlot = new Vector(x);
            chart3D1.m_YVectorToPlot = new Vector(y);
            chart3D1.m_ZVectorToPlot = new Vector(z);
            chart3D1.m_colorToPlot = color;
            chart3D1.Invalidate();
            chart3D1.Update();
        }
        public void SetBackgroundColour(Color backgroundColour)
        {
            chart3D1.SetBackgroundColour(backgroundColour);
            // Only Invalidate is called, with no Update, so this redraw waits for the next paint
            // message.
            chart3D1.Invalidate();
        }
        public bool drawGrid
        {
            // The getter returns m_drawGrid, not the chart's value. Before any set it reads false.
            set { m_drawGrid = value; chart3D1.drawGrid = value; chart3D1.Invalidate(); }
            get { return m_drawGrid; }
        }
        public bool drawAxes
        {
            set { m_drawAxes = value; chart3D1.drawAxes = value; chart3D1.Invalidate(); }
            get { return m_drawAxes; }
        }
        public int numberOfTicks
        {
            set { m_numberOfTicks = value; chart3D1.numberOfTicks = value; chart3D1.Invalidate(); }
            get { return m_numberOfTicks; }
        }

        private void Graph3DForm_Resize(object sender, System.EventArgs e)
        {
            // A minimized window is left as it is, so that its layout comes back on restore.
            if (WindowState == FormWindowState.Minimized) return;
            // A zero baseline means no size has been recorded yet. The current size is stored, and
            // nothing is scaled on this call.
            if (CW == 0 || CH == 0)
            {
                CW = this.Width;
                CH = this.Height;
                return;
            }
            // Fractional change since the last resize. A width going from 800 to 1000 gives scaleX
            // 0.25.
            double scaleX = (double)(this.Width - CW) / CW;
            double scaleY = (double)(this.Height - CH) / CH;
            foreach (Control ctl in Controls)
            {
                // Each value grows by its own scaled amount, truncated. With scaleX 0.25, a width
                // of 400 becomes 500 and a Left of 10 becomes 12.
                ctl.Width += (int)(ctl.Width * scaleX);
                ctl.Height += (int)(ctl.Height * scaleY);
                ctl.Left += (int)(ctl.Left * scaleX);
                ctl.Top += (int)(ctl.Top * scaleY);
            }
            if (chart3D1 != null)
            {
                // Marks the chart for its first-draw path before Refresh repaints it at the new
                // size.
                chart3D1.m_firstInvocation = true;
                chart3D1.Refresh();
            }
            CW = this.Width;
            CH = this.Height;
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
