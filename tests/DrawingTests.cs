/*
 * Tests the color-gradient palette, GIF palette recoloring and bitmap resizing. The sample GIF
 * embedded in the test assembly serves as the indexed input.
 */
using System.Drawing;
using System.Drawing.Imaging;
using AlvoVex.Common;
using AlvoVex.Drawing;
using AlvoVex.Golden.Drawing;
using Xunit;

namespace AlvoVex.Tests
{
    public class DrawingTests
    {
        static Bitmap SampleGif()
        {
            // Builds a fresh Bitmap on each call, so tests that recolor or resize never share an
            // image.
            return new Bitmap(ResourceRetriever.GetStreamResource(typeof(DrawingTests).Assembly, "AlvoVex.Tests.sample.gif"));
        }

        [Fact]
        public void PaletteBuildsAGradientBetweenTwoColors()
        {
            // Three levels keep both endpoints and put 128 (0x80) in each channel of the middle
            // color. The output hex is lowercase even when the input is uppercase.
            Assert.Equal(new[] { "000000", "808080", "ffffff" }, new Palette(3, "000000", "FFFFFF").Build());
            // Each channel is interpolated on its own. Red falls from 0xff to 0x80 while blue
            // rises to 0x80, giving 800080 in the middle.
            Assert.Equal(new[] { "ff0000", "800080", "0000ff" }, new Palette(3, "ff0000", "0000ff").Build());
        }

        [Fact]
        public void GifRedefinePaletteRecolorsACloneOfTheImage()
        {
            Bitmap original = SampleGif();
            Color first = original.Palette.Entries[0];
            Image recolored = new Gif(original, "000000", "ffffff", 4).RedefinePalette();
            ColorPalette palette = recolored.Palette;
            Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), palette.Entries[0].ToArgb());
            // With four levels the step between 0 and 255 is 255/3 = 85 (0x55). So entry 1 is
            // 0x555555 and entry 3 is white.
            Assert.Equal(Color.FromArgb(0x55, 0x55, 0x55).ToArgb(), palette.Entries[1].ToArgb());
            Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), palette.Entries[3].ToArgb());
            // The source bitmap's first palette entry is unchanged, so recoloring works on a copy.
            Assert.Equal(first, original.Palette.Entries[0]);
        }

        [Fact]
        public void PaletteRefusesBadColorsAndLevelNumbers()
        {
            // A single level is refused in the constructor, but bad hex is only caught when Build
            // runs.
            Assert.Throws<InvalidLevelNumberException>(() => new Palette(1, "000000", "ffffff"));
            Assert.Throws<InvalidColorsException>(() => new Palette(3, "zz0000", "ffffff").Build());
            // A one-digit string is refused just like non-hex digits.
            Assert.Throws<InvalidColorsException>(() => new Palette(3, "0", "ffffff").Build());
        }

        [Fact]
        public void BitmapResizerKeepsTheAspectRatio()
        {
            // An 800x600 bitmap fitted into 400x400 is limited by width, at scale 0.5, which gives
            // 400x300.
            Bitmap resized = new BitmapResizer().Resize(new Bitmap(800, 600), 400, 400);
            Assert.Equal(new Size(400, 300), resized.Size);
            Bitmap indexed = new BitmapResizer().Resize(SampleGif(), 2, 1);
            Assert.Equal(new Size(1, 1), indexed.Size);
            // A 2x1 box shrinks the sample to 1x1, and the result keeps the 8-bit indexed format.
            Assert.Equal(PixelFormat.Format8bppIndexed, indexed.PixelFormat);
        }
    }
}
