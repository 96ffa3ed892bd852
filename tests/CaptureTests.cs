/*
 * Drives picture capture through the main window and checks the files it saves. A PGM written to
 * the path in BOARDBRIDGE_PICTURE is what the capture returns. A click on the capture button shows
 * that picture, then writes a raw image file and a 24-bit BMP into the folder typed in the path
 * box. With no picture, the capture reports NoImage and saves nothing. Two private statics of
 * ClientMainForm, ConvertY2RGB and WriteBMP, are also called through reflection to check the
 * grey-to-RGB expansion and the BMP layout.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class CaptureTests
{
    /// <summary>
    /// Each BMP row is 15 RGB bytes padded to 16, so the pixel data after the 54-byte header is 16
    /// * 3 = 48 bytes.
    /// </summary>
    const int Width = 5, Height = 3;     // odd width: BMP rows of 15 bytes padded to 16
    /// <summary>
    /// The grey levels are 0, 17, 34 … 238 over the 15 pixels, so every pixel differs and a wrong
    /// position or channel shows up in a comparison.
    /// </summary>
    static readonly byte[] Grey = Enumerable.Range(0, Width * Height).Select(i => (byte)(i * 17)).ToArray();

    // under the home folder, where Mono's folder dialog can go
    static string TempFolder()
    {
        // A random name keeps tests apart; each test deletes its folder recursively in finally.
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// Looks up a private static of ClientMainForm by name and invokes it with a null target; an
    /// exception it throws arrives wrapped in TargetInvocationException.
    /// </summary>
    static object CallStatic(string method, params object[] args) =>
        typeof(ScanClient.ClientMainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

    [Fact]
    public void CaptureShowsThePictureAndSavesItInTheFolder()
    {
        string folder = TempFolder(), picture = Path.Combine(folder, "scanner.pgm");
        // The P5 header, comment line included, declares a 5 by 3 binary greymap with maxval 255,
        // followed by the 15 Grey bytes.
        File.WriteAllBytes(picture, Encoding.ASCII.GetBytes("P5\n# in front of the scanner\n5 3\n255\n").Concat(Grey).ToArray());
        // Cleared in finally, so later tests run with no picture file named.
        Environment.SetEnvironmentVariable("BOARDBRIDGE_PICTURE", picture);
        try
        {
            using (var window = new ScannerWindow())
            {
                window.SetText("FilePathtextBox", folder);
                window.Click("CatchPictruebutton");
                // The raw file's name carries the width and height; waiting for the button to be
                // enabled again lets the capture finish before the asserts run.
                window.WaitForResult("image_5_3.ppm");
                ScannerWindow.WaitFor(() => window.Find<Button>("CatchPictruebutton").Enabled);

                Assert.Contains("\r\nImage_5_3_ACK Return", window.Result);
                Assert.Equal(new Size(Width, Height), window.Find<Panel>("CatchResultPanel").BackgroundImage.Size);
                // The raw file holds the 15 grey bytes followed by 200 zero bytes, 215 bytes in
                // all.
                Assert.Equal(Grey.Concat(new byte[200]), File.ReadAllBytes(Path.Combine(folder, "image_5_3.ppm")));
                // Pixel i sits at column i % 5, row i / 5, with equal red, green and blue; for i =
                // 7 that is column 2, row 1, grey 119.
                using (var saved = new Bitmap(Path.Combine(folder, "image.bmp")))
                    for (int i = 0; i < Grey.Length; i++)
                        Assert.Equal(Color.FromArgb(Grey[i], Grey[i], Grey[i]).ToArgb(), saved.GetPixel(i % Width, i / Width).ToArgb());

                // nothing in front of the scanner: it reports NoImage, and nothing is saved
                File.Delete(picture);
                // Removing the earlier BMP lets the File.Exists check below tell whether the
                // NoImage capture wrote one.
                File.Delete(Path.Combine(folder, "image.bmp"));
                window.Click("CatchPictruebutton");
                window.WaitForResult("Capture Finished");
                // NoImage_0_0 reports a width and height of zero.
                Assert.Contains("NoImage_0_0_ACK Return", window.Result);
                Assert.False(File.Exists(Path.Combine(folder, "image.bmp")));
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("BOARDBRIDGE_PICTURE", null);
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void FolderChosenWithPathIsKeptForTheNextStart()
    {
        string folder = TempFolder();
        try
        {
            using (var window = new ScannerWindow())
            {
                window.Click("FilePathbutton", dialog =>
                {
                    var tree = dialog.Controls.OfType<TreeView>().First();
                    tree.GetType().GetProperty("SelectedPath").SetValue(tree, folder);
                    dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                });
                Assert.Equal(folder, window.Find<TextBox>("FilePathtextBox").Text);
            }
            using (var window = new ScannerWindow())
            {
                Assert.Equal(folder, window.Find<TextBox>("FilePathtextBox").Text);
                ((string[])window.Field("ArrPath"))[1] = "";     // the next start has no folder again
            }
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void BmpRowsArePaddedToFourBytesBottomUp()
    {
        string folder = TempFolder(), file = Path.Combine(folder, "rows.bmp");
        try
        {
            byte[] rgb = new byte[3 * Width * Height];
            // After the call, rgb holds the grey plane three times in a row, not interleaved per
            // pixel, while the returned Bitmap's pixel (2, 0) is the third grey value, 34.
            var bitmap = (Bitmap)CallStatic("ConvertY2RGB", Grey, rgb, Width, Height);
            Assert.Equal(Grey.Concat(Grey).Concat(Grey), rgb);
            Assert.Equal(Color.FromArgb(34, 34, 34).ToArgb(), bitmap.GetPixel(2, 0).ToArgb());

            CallStatic("WriteBMP", rgb, Width, Height, file);
            byte[] bmp = File.ReadAllBytes(file);
            // The 54-byte header plus 3 padded rows of 16 bytes gives 102 bytes.
            Assert.Equal(54 + 16 * Height, bmp.Length);
            Assert.Equal("BM", Encoding.ASCII.GetString(bmp, 0, 2));
            // These are six 32-bit fields from offset 2: file size, reserved zero, pixel data
            // offset 54, info header size 40, width 5 and height 3; the height is positive, so
            // rows are stored bottom-up.
            Assert.Equal(new[] { bmp.Length, 0, 54, 40, Width, Height }, Enumerable.Range(0, 6).Select(i => BitConverter.ToInt32(bmp, 2 + 4 * i)));
            // Offset 28 holds the bits per pixel: 24, three bytes each.
            Assert.Equal(24, BitConverter.ToInt16(bmp, 28));
            // the first stored row is the picture's last, its 16th byte padding
            Assert.Equal(Grey.Skip(10).Take(5).SelectMany(y => new[] { y, y, y }).Concat(new byte[1]), bmp.Skip(54).Take(16));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }
}
