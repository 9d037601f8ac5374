using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Licensing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Camera raw photos and 8-bit copies through the FreeImage stand-in, sharpening through the
    /// AForge one, and the comments database's path in the photo's IPTC record.
    /// </summary>
    public class ImageFileTests
    {
        [Fact]
        public void RawPhotoOpensThroughFreeImageWithSaveDisabled()
        {
            string dng = Path.Combine(App.Dir, "raw.dng");
            DngMaker.Write(dng);
            App.Fresh(dng);
            ImageArgs ia = App.Get<ImageArgs>("MainImageArgs");
            Assert.True(ia.OpenedWithFreeImage);
            Assert.Equal(new Size(64, 64), App.Ui(() => ia.bmp.Size));
            Assert.False(App.Get<ToolStripItem>("tiMainSave").Enabled);

            // The recent list shows it as a thumbnail too.
            frmImage.OpenedImageFilepaths.Add(dng.ToLower());
            App.Post(() => App.Get<ToolStripItem>("mainHistoryMenuItem").PerformClick());
            Form recent = App.WaitDialog<frmOpenedImages>();
            // No window manager runs under Xvfb to activate it.
            App.Ui(() => App.Raise(recent, "OnActivated", System.EventArgs.Empty));
            Assert.Contains(App.Descendants(recent).OfType<PictureBox>(), p => p.Image != null && dng.Equals((string)p.Tag, System.StringComparison.OrdinalIgnoreCase));
            App.Ui(() => recent.Close());
        }

        [Fact]
        public void PaletteBitmapHoldsThePhotosPixelsAtItsSize()
        {
            // A 32-bit photo comes back grey at its size, the right way up: its black square is
            // at the top left.
            Bitmap grey = FreeImageLoader.LoadPaletteBitmap(App.Photo("palette.png"));
            Assert.Equal((new Size(200, 150), PixelFormat.Format8bppIndexed), (grey.Size, grey.PixelFormat));
            Assert.Equal(0, grey.GetPixel(60, 50).R);
            Assert.True(grey.GetPixel(190, 140).R > 100);
            // A file that does not load throws, and the next one loads.
            Assert.ThrowsAny<System.Exception>(() => FreeImageLoader.LoadPaletteBitmap(Path.Combine(App.Dir, "palette-missing.png")));

            // A 4-bit BMP, 8x2, keeps its 16 colours: its bottom row red, its top row green.
            string path = Path.Combine(App.Dir, "palette4.bmp");
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write(new byte[] { (byte)'B', (byte)'M' });
                foreach (int v in new[] { 126, 0, 118, 40, 8, 2 })
                    w.Write(v);
                w.Write((short)1);
                w.Write((short)4);
                foreach (int v in new[] { 0, 8, 0, 0, 16, 0 })
                    w.Write(v);
                for (int i = 0; i < 16; i++)
                    w.Write(i == 1 ? 0xFF0000 : i == 2 ? 0x00FF00 : 0);
                w.Write(0x11111111);
                w.Write(0x22222222);
            }
            Bitmap colours = FreeImageLoader.LoadPaletteBitmap(path);
            Assert.Equal(new Size(8, 2), colours.Size);
            Assert.Equal(new[] { Color.Lime.ToArgb(), Color.Red.ToArgb() }, new[] { colours.GetPixel(7, 0).ToArgb(), colours.GetPixel(7, 1).ToArgb() });
        }

        [Fact]
        public void SharpenChangesThePhotoAndUndoRestoresIt()
        {
            App.Fresh(App.Photo("sharpen.png"));
            ImageArgs ia = App.Get<ImageArgs>("MainImageArgs");
            Color before = App.Ui(() => ((Bitmap)ia.bmp).GetPixel(48, 40));
            App.Click("mainSharpenMenuItem");
            Assert.NotEqual(before, App.Ui(() => ((Bitmap)ia.bmp).GetPixel(48, 40)));
            App.Click("tiMainUndo");
            Assert.Equal(before, App.Ui(() => ((Bitmap)ia.bmp).GetPixel(48, 40)));
        }

        [Fact]
        public void IptcPathIsReadFromTheJpegAndEmptyWithoutOne()
        {
            string plain = App.Photo("iptc-none.jpg");
            Assert.Equal("", Notifier.RetrieveIptcFromImage(plain));

            // APP13: Photoshop 3.0, an 8BIM 0x0404 block holding the IPTC dataset 2:05.
            byte[] value = System.Text.Encoding.UTF8.GetBytes("clinic/patient 7/mole 2");
            byte[] iptc = new byte[] { 0x1C, 2, 0, 0, 2, 0, 4, 0x1C, 2, 5, 0, (byte)value.Length }.Concat(value).ToArray();
            byte[] irb = System.Text.Encoding.ASCII.GetBytes("8BIM").Concat(new byte[] { 4, 4, 0, 0, 0, 0, 0, (byte)iptc.Length }).Concat(iptc).ToArray();
            byte[] body = System.Text.Encoding.ASCII.GetBytes("Photoshop 3.0\0").Concat(irb).ToArray();
            byte[] jpeg = File.ReadAllBytes(plain);
            byte[] tagged = jpeg.Take(2).Concat(new byte[] { 0xFF, 0xED, (byte)((body.Length + 2) >> 8), (byte)(body.Length + 2) }).Concat(body).Concat(jpeg.Skip(2)).ToArray();
            string path = Path.Combine(App.Dir, "iptc.jpg");
            File.WriteAllBytes(path, tagged);
            Assert.Equal("clinic/patient 7/mole 2", Notifier.RetrieveIptcFromImage(path));

            // A photo with an IPTC path goes to the database, which Mono lacks: its error is
            // reported and the photo still opens.
            App.Fresh();
            App.Post(() => App.Form.LoadPhoto(path, true));
            Form error = App.WaitDialog();
            Assert.Contains("OLE DB", App.MessageText(error));
            App.Ui(() => error.Close());
            App.Idle();
            Assert.Equal(path, App.Get<ImageArgs>("MainImageArgs").Filepath);
        }

        [Fact]
        public void CommentEditReportsTheDatabaseErrorAndTheWindowGoesOn()
        {
            App.Fresh(App.Photo("comment.jpg"));
            TextBox comments = App.Get<TextBox>("mainCommentsBox");
            App.Ui(() => comments.Text = "a new comment");
            App.Post(() => App.Raise(comments, "OnLeave", System.EventArgs.Empty));
            Form error = App.WaitDialog();
            Assert.Contains("An error has occurred when saving this comment", App.MessageText(error));
            App.Ui(() => error.Close());
            App.Click("rotateRightMenuItem");
            Assert.Equal(new Size(150, 200), App.Ui(() => App.Get<ImageArgs>("MainImageArgs").bmp.Size));
        }
    }
}
