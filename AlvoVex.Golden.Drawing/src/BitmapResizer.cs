/*
 * Scales a bitmap to fit inside a requested width and height while keeping its aspect ratio.
 * Resize turns the two axis ratios into one scale factor and divides both source dimensions by it.
 * Non-indexed images are scaled by the GDI+ Bitmap constructor. Palette-indexed images (1, 4 or 8
 * bits per pixel) are copied pixel by pixel with nearest-neighbour sampling through locked pixel
 * memory, so the result keeps the source pixel format and palette.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace AlvoVex.Golden.Drawing
{
    public class BitmapResizer
    {
        #region 생성자
        public BitmapResizer()
        {
        }
        #endregion
        #region 메서드
        /// <summary>
        /// 리사이즈 한다.
        /// </summary>
        /// <param name="objBitmap">원본 비트맵</param>
        /// <param name="iWidth">리사이즈할 가로</param>
        /// <param name="iHeight">리사이즈할 세로</param>
        public Bitmap Resize(Bitmap objBitmap, int iWidth, int iHeight)
        {
            // The larger axis ratio wins, so the result fits inside both limits: 800x600 into
            // 400x400 gives ratios 2 and 1.5, so the factor is 2 and the output is 400x300. A
            // factor below 1 enlarges: 100x50 into 200x200 gives 0.5.
            float imageRatio = GetProportionalRefRatio(objBitmap.Width, objBitmap.Height, iWidth, iHeight);
                     
            // The float comparison is exact. On a match the caller gets back the same Bitmap
            // instance, not a copy, so disposing the result also disposes the input.
            if (imageRatio == 1)
            { 
                return objBitmap; 
            }

            Bitmap returnBitmap;

            // Indexed formats take the manual path; every other format goes through the GDI+
            // scaling constructor.
            if (!IsIndexedImage(objBitmap))
            {
                returnBitmap = JpegResize(objBitmap, DivideByRatio(objBitmap.Width, imageRatio), DivideByRatio(objBitmap.Height, imageRatio));
            }
            else
            {
                returnBitmap = IndexedResize(objBitmap, DivideByRatio(objBitmap.Width, imageRatio), DivideByRatio(objBitmap.Height, imageRatio));
            }

            return returnBitmap;
        }
        /// <summary>
        /// RatioFactor로 나누어 새 Index을 계산한다.
        /// </summary>
        /// <param name="iCurrentSize">이전 크기</param>
        /// <param name="fRatio">나누는 값</param>
        private int DivideByRatio(int iCurrentSize, float fRatio)
        {
            // The size is truncated toward zero and clamped to at least 1, so a thin image never
            // gets a zero dimension: 1000x3 into 100x100 gives factor 10, so 100x0 becomes 100x1.
            int iNewSize = (int)(iCurrentSize/fRatio);

            if (iNewSize >= 1)
            {
                return iNewSize;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// 가로세로 비율을 계산한다.
        /// </summary>
        /// <param name="iCurrentWidth">이전가로</param>
        /// <param name="iCurrentHeight">이전세로</param>
        /// <param name="iNewWidth">새로운 가로</param>
        /// <param name="iNewHeight">새로운 세로</param>
        private float GetProportionalRefRatio(int iCurrentWidth, int iCurrentHeight, int iNewWidth, int iNewHeight)
        {
            // A non-positive target on one axis yields -1, so Math.Max ignores that axis. If both
            // targets are non-positive the factor is -1, every division goes negative and both
            // sizes clamp to 1.
            float baseWhRatio = iNewWidth > 0 ? ((float)iCurrentWidth / (float)iNewWidth) : -1;
            float baseHwRatio = iNewHeight > 0 ? ((float)iCurrentHeight / (float)iNewHeight) : -1;

            return Math.Max(baseWhRatio, baseHwRatio);
        }
        /// <summary>
        /// 인덱스 이미지인지 결정한다.
        /// </summary>
        /// <param name="objBitmap">비트맵</param>
        private bool IsIndexedImage(Bitmap objBitmap)
        {
            // Only these three indexed formats are recognised; any other format counts as
            // non-indexed.
            if ( (objBitmap.PixelFormat == PixelFormat.Format8bppIndexed) ||
                 (objBitmap.PixelFormat == PixelFormat.Format1bppIndexed) ||
                 (objBitmap.PixelFormat == PixelFormat.Format4bppIndexed))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 비트맵의 사이즈를 변경한다.
        /// </summary>
        /// <param name="objOriginalBitmap">원본 이미지</param>
        /// <param name="iWidth">가로</param>
        /// <param name="iHeight">세로</param>
        private Bitmap JpegResize(Bitmap objOriginalBitmap, int iWidth, int iHeight)
        {
            return new Bitmap(objOriginalBitmap, new Size(iWidth, iHeight));
        }
        /// <summary>
        /// 인덱스 이미지의 사이즈를 변경한다.
        /// </summary>
        /// <param name="objOriginalBitmap">원본비트맵</param>
        /// <param name="iWidth">가로</param>
        /// <param name="iHeight">세로</param>
        private unsafe Bitmap IndexedResize(Bitmap objOriginalBitmap, int iWidth, int iHeight)
        {
            // The palette is copied because the pixel bytes are palette indices; without it they
            // would map to the new bitmap's default colours.
            Bitmap objResized = new Bitmap(iWidth, iHeight, objOriginalBitmap.PixelFormat);
            objResized.Palette = objOriginalBitmap.Palette;

            BitmapData rawOriginal = objOriginalBitmap.LockBits(
                new Rectangle(0, 0, objOriginalBitmap.Width, objOriginalBitmap.Height),
                ImageLockMode.ReadOnly,
                objOriginalBitmap.PixelFormat);

            try
            {
                BitmapData rawResized = objResized.LockBits(
                new Rectangle(0, 0, iWidth, iHeight),
                    ImageLockMode.WriteOnly,
                objResized.PixelFormat);
                try
                {                  
                    int byteSizeOriginal = rawOriginal.Stride;
                    IntPtr bitmapByteOriginal = rawOriginal.Scan0;
                    int byteSizeResized = rawResized.Stride;
                    IntPtr bitmapByteResized = rawResized.Scan0;
                    byte* resizedPointer = (byte*)bitmapByteResized.ToPointer();
                    int offset = byteSizeResized - objResized.Width;
                    int resizeWidth = objResized.Width;

                    // The factor is recomputed from the already-rounded target sizes. Destination
                    // pixel (x, y) samples source pixel (floor(x*ratio), floor(y*ratio)).
                    float refRatio = GetProportionalRefRatio(objOriginalBitmap.Width, objOriginalBitmap.Height, iWidth, iHeight);
                    int bitsPerPixel = Image.GetPixelFormatSize(objResized.PixelFormat);

                    if (bitsPerPixel < 8)
                    {
                        // Several pixels share one byte, most significant bits first.
                        byte* originalBase = (byte*)bitmapByteOriginal.ToPointer();
                        // For 4bpp this gives 2 pixels per byte and mask 0xF; for 1bpp it gives 8
                        // pixels per byte and mask 0x1.
                        int pixelsPerByte = 8 / bitsPerPixel;
                        int mask = (1 << bitsPerPixel) - 1;
                        for (int y = 0; y < objResized.Height; ++y)
                        {
                            byte* srcRow = originalBase + (int)(Math.Floor(y * refRatio) * byteSizeOriginal);
                            byte* dstRow = resizedPointer + y * byteSizeResized;
                            for (int x = 0; x < resizeWidth; ++x)
                            {
                                int sx = (int)Math.Floor(x * refRatio);
                                // The shift counts from the high end of the byte. In 4bpp, pixel 2
                                // sits in byte 1 at shift 4 (high nibble), and pixel 3 sits in
                                // byte 1 at shift 0.
                                int srcShift = 8 - bitsPerPixel * (sx % pixelsPerByte + 1);
                                int value = (srcRow[sx / pixelsPerByte] >> srcShift) & mask;
                                // The target bits are cleared before the new value is ORed in, so
                                // the neighbouring pixels that share the byte stay intact.
                                int dstShift = 8 - bitsPerPixel * (x % pixelsPerByte + 1);
                                byte* dst = dstRow + x / pixelsPerByte;
                                *dst = (byte)((*dst & ~(mask << dstShift)) | (value << dstShift));
                            }
                        }
                    }
                    else
                    {
                        // At 8bpp each pixel is one byte. The source address is rebuilt from the
                        // row stride for every pixel, while the destination pointer advances one
                        // byte at a time.
                        for (int y = 0; y < objResized.Height; ++y)
                        {
                            for (int x = 0; x < resizeWidth; ++x)
                            {
                                *resizedPointer++ = *(byte*)(bitmapByteOriginal + (int)(Math.Floor(y * refRatio) * byteSizeOriginal) + (int)Math.Floor(x * refRatio));
                            }
                            // Skips the stride padding after each row's last pixel, so the pointer
                            // lands on the start of the next row.
                            resizedPointer += offset;
                        }
                    }
                }
                finally
                {
                    // The destination is unlocked in the inner finally before the source is
                    // unlocked in the outer one, so both locks are released in reverse order of
                    // acquisition.
                    objResized.UnlockBits(rawResized);
                }
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            finally
            {
                objOriginalBitmap.UnlockBits(rawOriginal);
            }

            return objResized;
        }
        #endregion
    }
}
