using System.Drawing;
using System.Windows.Forms;
using DrabeNo;
using Xunit;

namespace DrabeNo.Tests
{
    /// <summary>
    /// The forms of the DrabeNo library, opened as its classes open them, under Xvfb.
    /// </summary>
    public class LibraryFormsTests
    {
        [Fact]
        public void MatrixImageShowsTheGreyLevelsOfTheEntries()
        {
            Matrix m = new Matrix("[0 1;2 3]");
            m.Image();
            Ui.Pump();
            DrabeNo.Image form = Ui.OpenForm<DrabeNo.Image>();
            try
            {
                Bitmap picture = (Bitmap)((PictureBox)form.Controls[0]).Image;
                // The minimum is black, the maximum white, and 1 of 0..3 a third of the way.
                Assert.Equal(0, picture.GetPixel(0, 0).R);
                Assert.Equal(85, picture.GetPixel(picture.Width - 1, 0).R);
                Assert.Equal(170, picture.GetPixel(0, picture.Height - 1).R);
                Assert.Equal(255, picture.GetPixel(picture.Width - 1, picture.Height - 1).R);
            }
            finally
            {
                m.Dispose();
            }
        }

        [Fact]
        public void UnlockFormShowsTheKeyItIsGiven()
        {
            using (UnlockForm form = new UnlockForm())
            {
                form.Key = "ABC-123";
                form.Show();
                Ui.Pump();
                Assert.Equal("ABC-123", Ui.Find<TextBox>(form, "key").Text);
                Assert.Contains("unlock code", Ui.Find<Label>(form, "label1").Text);
            }
        }
    }
}
