using System;
using System.Windows.Forms;

namespace DrabeNo
{
    /// <summary>
    /// A form that displays the greyscale depiction of a matrix. Each entry is drawn as a grey
    /// level scaled between the matrix minimum (black) and maximum (white). The picture is built
    /// once and held by a PictureBox, so it survives a repaint.
    /// </summary>
    public class Image : Form
    {
        private PictureBox pictureBox1;

        public Image(Matrix m)
        {
            InitializeComponent();

            // Rounded down to multiples of 4 so Stride equals width, as in VideoForm.
            int height = 4 * (pictureBox1.Height / 4);
            int width = 4 * (pictureBox1.Width / 4);
            int height0 = m.Nrows;
            int width0 = m.Ncols;

            double min = m.Min;
            double max = m.Max;
            // A constant matrix is drawn black rather than dividing by zero.
            double scale = (max > min) ? 255.0 / (max - min) : 0.0;

            byte[] data = new byte[height * width];
            // Each pixel takes the matrix cell found by integer division, as in
            // VideoForm.AddRealTimeMatrix.
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    data[i * width + j] = Convert.ToByte((m[i * height0 / height, j * width0 / width] - min) * scale);
                }
            }

            pictureBox1.Image = VideoForm.Grey_bitmap(data, width, height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(400, 400);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // Image
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 400);
            this.Controls.Add(this.pictureBox1);
            this.Name = "Image";
            this.Text = "Image";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
