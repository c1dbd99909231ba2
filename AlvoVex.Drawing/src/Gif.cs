/*
 * Recolors an indexed image by swapping its palette entries for a gradient between two hex colors.
 * The Palette class builds the gradient as six-character hex strings. RedefinePalette clones the
 * image, writes each gradient color into the palette entry with the same index, and returns the
 * clone. The source image is left unchanged.
 */
using System.Drawing;
using System.Drawing.Imaging;
using AlvoVex.Common;

namespace AlvoVex.Drawing
{
    public class Gif
    {
        private Image _imageToManipulate;
        private string _firstColor;
        private string _lastColor;
        private int _levels;

        public Gif(Image imageToManipulate, string firstColor, string lastColor, int colorCount)
        {
            _imageToManipulate = imageToManipulate;
            _firstColor = firstColor;
            _lastColor = lastColor;
            _levels = colorCount;
        }

        public Image RedefinePalette()
        {
            Palette newPalette = new Palette(_levels, _firstColor, _lastColor);
            string[] colorsForNewPalette = newPalette.Build();
            Bitmap newGif = (Bitmap)_imageToManipulate.Clone(); 
            ColorPalette imagePalette = newGif.Palette;
            byte tempRed, tempGreen, tempBlue;
            Color newColor;

            // Only the first _levels entries that the palette actually has are touched.
            // Transparent entries keep their color, and the gradient color at that index is
            // dropped rather than shifted. For example, with 4 levels and entry 2 transparent,
            // entry 3 still gets gradient color 3.
            for (int i = 0; i < _levels && i < imagePalette.Entries.Length; i++)
            {
                if (!IsTransparent(imagePalette.Entries[i]))
                {
                    tempRed = HexEncoding.HexToByte(colorsForNewPalette[i].Substring(0, 2));
                    tempGreen = HexEncoding.HexToByte(colorsForNewPalette[i].Substring(2, 2));
                    tempBlue = HexEncoding.HexToByte(colorsForNewPalette[i].Substring(4, 2));
                    // The three-argument FromArgb gives full opacity, so recolored entries lose
                    // any partial alpha they had.
                    newColor = Color.FromArgb(tempRed, tempGreen, tempBlue);
                    imagePalette.Entries[i] = newColor;
                }
            }

            Rectangle region = new Rectangle(0, 0, newGif.Width, newGif.Height);
            BitmapData bitmapData = newGif.LockBits(region, ImageLockMode.WriteOnly, newGif.PixelFormat);

            // Edits to the entries take effect on the bitmap only once the palette object is
            // assigned back here.
            newGif.Palette = imagePalette;
            newGif.UnlockBits(bitmapData);

            return newGif;
        }

        /// <summary>
        /// A partially transparent color (alpha above 0) counts as opaque and gets recolored.
        /// </summary>
        private bool IsTransparent(Color colorToTest)
        {
            // Cor que possui o canal alpha (transparência) com valor igual zero é considerada transparente
            return (colorToTest.A == 000);
        }
    }
}
