using System;
using AlvoVex.Common;

namespace AlvoVex.Drawing
{
    public class Palette
    {
        private int _levels;
        private string _firstHex;
        private string _lastHex;

        public Palette(int colorCount, string firstHex, string lastHex)
        {
            // At least two colors are required, so the first and last entries are different
            // indices and the step divisor is never zero.
            if (colorCount <= 1)
            {
                throw new InvalidLevelNumberException("Número de níveis do degradê inválido. Deve ser um valor maior que zero.");
            }
            else
            {
                _levels = colorCount;
                _firstHex = firstHex;
                _lastHex = lastHex;
            }
        }

        /// <summary>
        /// Makes a degrade between two colors
        /// </summary>
        /// <returns>An array of colors from the first to the second one</returns>
        public string[] Build()
        {
            byte[] vetorRed = new byte[_levels];
            byte[] vetorGreen = new byte[_levels];
            byte[] vetorBlue = new byte[_levels];
            string[] vetorCache = new string[_levels];

            //Atribui os valores em cada extremo do vetor
            try
            {
                // Red and green come from the first four characters and blue from the last two. A
                // six-character RRGGBB string fits this layout.
                vetorRed[0] = HexEncoding.HexToByte(_firstHex.Substring(0, 2));
                vetorGreen[0] = HexEncoding.HexToByte(_firstHex.Substring(2, 2));
                vetorBlue[0] = HexEncoding.HexToByte(_firstHex.Substring(_firstHex.Length - 2, 2));

                vetorRed[_levels - 1] = HexEncoding.HexToByte(_lastHex.Substring(0, 2));
                vetorGreen[_levels - 1] = HexEncoding.HexToByte(_lastHex.Substring(2, 2));
                vetorBlue[_levels - 1] = HexEncoding.HexToByte(_lastHex.Substring(_lastHex.Length - 2, 2));
            }
            catch (FormatException)
            {
                throw new InvalidColorsException("Impossível criar paleta com as cores informadas.");
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new InvalidColorsException("Impossível criar paleta com as cores informadas.");
            }

            //Valores intermediarios interpolados linearmente entre os extremos
            for (int i = 1; i < _levels - 1; i++)
            {
                // For 5 levels, i = 2 gives 0.5. A red channel going from 0 to 255 then gives
                // 127.5, which Convert.ToByte rounds to 128.
                double porcetagem = CreatePercentage(i);
                vetorRed[i] = Convert.ToByte(vetorRed[0] + ((vetorRed[_levels - 1] - vetorRed[0]) * porcetagem));
                vetorGreen[i] = Convert.ToByte(vetorGreen[0] + ((vetorGreen[_levels - 1] - vetorGreen[0]) * porcetagem));
                vetorBlue[i] = Convert.ToByte(vetorBlue[0] + ((vetorBlue[_levels - 1] - vetorBlue[0]) * porcetagem));

                // The "0" prefix plus taking the last two characters pads single digits, so 10
                // becomes "0a".
                string rCache = "0" + ConvertToHexa(vetorRed[i]);
                string gCache = "0" + ConvertToHexa(vetorGreen[i]);
                string bCache = "0" + ConvertToHexa(vetorBlue[i]);

                vetorCache[i] = rCache.Substring(rCache.Length - 2, 2) + gCache.Substring(gCache.Length - 2, 2) + bCache.Substring(bCache.Length - 2, 2);
            }

            // The end colors are formatted here because the loop skips indices 0 and _levels - 1.
            string rCacheFirst = "0" + ConvertToHexa(vetorRed[0]);
            string gCacheFirst = "0" + ConvertToHexa(vetorGreen[0]);
            string bCacheFirst = "0" + ConvertToHexa(vetorBlue[0]);

            vetorCache[0] = rCacheFirst.Substring(rCacheFirst.Length - 2, 2) + gCacheFirst.Substring(gCacheFirst.Length - 2, 2) + bCacheFirst.Substring(bCacheFirst.Length - 2, 2);

            string rCacheLast = "0" + ConvertToHexa(vetorRed[_levels - 1]);
            string gCacheLast = "0" + ConvertToHexa(vetorGreen[_levels - 1]);
            string bCacheLast = "0" + ConvertToHexa(vetorBlue[_levels - 1]);

            vetorCache[_levels - 1] = rCacheLast.Substring(rCacheLast.Length - 2, 2) + gCacheLast.Substring(gCacheLast.Length - 2, 2) + bCacheLast.Substring(bCacheLast.Length - 2, 2);

            return vetorCache;
        }

        /// <summary>
        /// Calculates the percentage of using a color based on the position of that
        /// color in the array constucted by the build method
        /// </summary>
        /// <param name="colorIndex">The index of a color in the arrayof colors</param>
        /// <returns>The percentage nuber of the index passed as parameter</returns>
        private double CreatePercentage(int colorIndex)
        {
            // This equals colorIndex / (_levels - 1), running from 0 at the first color to 1 at
            // the last.
            return ((colorIndex) * (256.0 / (_levels - 1) / 256.0));
        }

        /// <summary>
        /// Converts a byte to its lowercase hexadecimal representation
        /// </summary>
        /// <param name="b">The byte to be converted</param>
        /// <returns>The hexadecimal text of the byte, without leading zero</returns>
        private string ConvertToHexa(byte b)
        {
            // The result has one or two digits, so callers pad it to two.
            return b.ToString("x");
        }
    }
}
