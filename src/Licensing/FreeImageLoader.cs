/*
 * Loads image files through FreeImage into GDI+ bitmaps and writes bitmaps back out. Every loader
 * reuses the static fiBitmap handle: it frees whatever the previous load left there, loads the new
 * file into it, and hands back a Bitmap built from it, so each image stays loaded until the next
 * load call. LoadPaletteBitmap also uses fiOutput to hold its 8-bit conversion. LoadAndReencode
 * goes through a fixed file name in the temp folder, so calls share that file. SaveImage picks a
 * GDI+ encoder from the file extension and falls back to FreeImage for any other extension.
 */
using System;
using System.Drawing;
using AForge;
using AForge.Imaging;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using IxveZo.PhotoSideBySide;

namespace Licensing
{
    internal class FreeImageLoader
    {
        /// <summary>
        /// Handle of the most recently loaded source image; it starts as a null handle so the first
        /// loader skips the unload.
        /// </summary>
        private static FreeImageAPI.FIBITMAP fiBitmap = new FreeImageAPI.FIBITMAP();
        /// <summary>
        /// Holds the 8-bit conversion made by LoadPaletteBitmap until that method's next call frees
        /// it.
        /// </summary>
        private static FreeImageAPI.FIBITMAP fiOutput = new FreeImageAPI.FIBITMAP();

        /// <summary>
        /// Sequential layout with Pack = 1 puts the four bytes in declared order with no padding,
        /// so the struct is exactly four bytes long.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct PixelBytes
        {
            public byte FirstByte;
            public byte SecondByte;
            public byte ThirdByte;
            public byte FourthByte;
        }

        /// <summary>
        /// LoadEx lets FreeImage choose the decoder. The returned type comes from a separate
        /// GetFileType call that reads the file again.
        /// </summary>
        public static LoadImageReturn LoadImageWithType(String filename)
        {
            // Frees the previous image held by the shared handle before the handle is reused.
            if (!fiBitmap.IsNull)
                FreeImageAPI.FreeImage.Unload(fiBitmap);

            fiBitmap = new FreeImageAPI.FIBITMAP();
            FreeImageAPI.FreeImage.UnloadEx(ref fiBitmap);                

            fiBitmap = FreeImageAPI.FreeImage.LoadEx(filename);

            // On failure the handle stays null, so the next call skips the unload.
            if (fiBitmap.IsNull)
            {
                throw new Exception("Image not loaded");
            }

            Bitmap bmp = FreeImageAPI.FreeImage.GetBitmap(fiBitmap);
            LoadImageReturn ret = new LoadImageReturn();
            ret.img = bmp;
            ret.FileType = FreeImageAPI.FreeImage.GetFileType(filename, 0);

            return ret;
        }

        /// <summary>
        /// Decodes a camera RAW file, writes it out to the temp folder with the JPEG encoder, then
        /// reloads that file. The returned bitmap therefore comes from the re-encoded copy.
        /// </summary>
        public static Bitmap LoadAndReencode(String filename)
        {            
            if (!fiBitmap.IsNull)
                FreeImageAPI.FreeImage.Unload(fiBitmap);

            fiBitmap = new FreeImageAPI.FIBITMAP();
            FreeImageAPI.FreeImage.UnloadEx(ref fiBitmap);                

            // RAW_DISPLAY asks FreeImage for a display-ready image rather than the sensor data.
            fiBitmap = FreeImageAPI.FreeImage.Load(FreeImageAPI.FREE_IMAGE_FORMAT.FIF_RAW, filename, FreeImageAPI.FREE_IMAGE_LOAD_FLAGS.RAW_DISPLAY);

            if (fiBitmap.IsNull)
            {
                throw new Exception("Image not loaded");
            }

            bool resSaved = FreeImageAPI.FreeImage.Save(FreeImageAPI.FREE_IMAGE_FORMAT.FIF_JPEG, fiBitmap, System.IO.Path.GetTempPath() + "4dtemp.bmp", FreeImageAPI.FREE_IMAGE_SAVE_FLAGS.DEFAULT);

            // The RAW image is freed before the temp file is loaded into the same handle.
            if (!fiBitmap.IsNull)
                FreeImageAPI.FreeImage.Unload(fiBitmap);

            fiBitmap = new FreeImageAPI.FIBITMAP();
            FreeImageAPI.FreeImage.UnloadEx(ref fiBitmap);                

            // The path must match the one used in the Save call above. A concurrent call can
            // overwrite that file between the save and this load.
            fiBitmap = FreeImageAPI.FreeImage.LoadEx(System.IO.Path.GetTempPath() + "4dtemp.bmp");

            if (fiBitmap.IsNull)
            {
                throw new Exception("Image not loaded");
            }

            Bitmap bmp = FreeImageAPI.FreeImage.GetBitmap(fiBitmap);

            return bmp;            
        }

        /// <summary>
        /// Uses the same RAW decode as LoadAndReencode but returns the decoded image directly,
        /// without the temp-file round trip.
        /// </summary>
        public static Bitmap LoadRawBitmap(String filename)
        {            
            if (!fiBitmap.IsNull)
                FreeImageAPI.FreeImage.Unload(fiBitmap);

            fiBitmap = new FreeImageAPI.FIBITMAP();
            FreeImageAPI.FreeImage.UnloadEx(ref fiBitmap);

            fiBitmap = FreeImageAPI.FreeImage.Load(FreeImageAPI.FREE_IMAGE_FORMAT.FIF_RAW, filename, FreeImageAPI.FREE_IMAGE_LOAD_FLAGS.RAW_DISPLAY);

            if (fiBitmap.IsNull)
            {
                throw new Exception("Image not loaded");
            }

            Bitmap bmp = FreeImageAPI.FreeImage.GetBitmap(fiBitmap);

            return bmp;
        }

        /// <summary>
        /// Builds an 8-bit indexed bitmap. Its palette, size and pixels come from the source
        /// converted to 8 bits by FreeImage.
        /// </summary>
        public static Bitmap LoadPaletteBitmap(String filename)
        {            
            // UnloadEx takes the handle by ref, so both handles are reset to null here as well as
            // freed.
            if (!fiBitmap.IsNull)
                FreeImageAPI.FreeImage.UnloadEx(ref fiBitmap);
            if (!fiOutput.IsNull)
                FreeImageAPI.FreeImage.UnloadEx(ref fiOutput);

            FreeImageAPI.FREE_IMAGE_FORMAT fmt = FreeImageAPI.FREE_IMAGE_FORMAT.FIF_UNKNOWN;
            // The format is picked from the file name alone, not from the file's content.
            fmt = FreeImageAPI.FreeImage.GetFIFFromFilename(filename);
            fiBitmap = FreeImageAPI.FreeImage.Load(fmt, filename, FreeImageAPI.FREE_IMAGE_LOAD_FLAGS.DEFAULT);

            if (fiBitmap.IsNull)
            {
                throw new Exception("Image not loaded");
            }

            // The source depth decides the palette below. A 1-bit source counts as 8, so 1-bit and
            // 8-bit sources get a rebuilt gray ramp. A 24-bit source keeps the palette
            // ConvertTo8Bits made.
            uint bpp = FreeImageAPI.FreeImage.GetBPP(fiBitmap);
            if (bpp == 1)//b/w image
                bpp = 8;
            fiOutput = FreeImageAPI.FreeImage.ConvertTo8Bits(fiBitmap);

            if (fiOutput.IsNull)
            {
                throw new Exception("Image not loaded");
            }

            IntPtr info = FreeImageAPI.FreeImage.GetInfoHeader(fiOutput);

            // Retrieve bitmap info pointer
            IntPtr bitmapInfoPtr = FreeImageAPI.FreeImage.GetInfo(fiOutput);

            // Retrieve palette
            FreeImageAPI.Palette palette = FreeImageAPI.FreeImage.GetPaletteEx(fiOutput);
            FreeImageAPI.RGBQUAD[] pal = palette.AsArray;

            if (bpp == 8)
            {
                // With MINISWHITE, index 0 is white. Entry i becomes 255 - i, so index 0 is 255
                // (white) and index 255 is 0 (black). Otherwise entry i is i.
                if (FreeImageAPI.FreeImage.GetColorType(fiOutput) == FreeImageAPI.FREE_IMAGE_COLOR_TYPE.FIC_MINISWHITE)
                {
                    for (int i = 0; i < 256; i++)
                        pal[i].rgbBlue = pal[i].rgbGreen = pal[i].rgbRed = (byte)(255 - i);
                }
                else
                {
                    for (int i = 0; i < 256; i++)
                        pal[i].rgbBlue = pal[i].rgbGreen = pal[i].rgbRed = (byte)i;
                }
            }

            // The header is copied into a managed struct only to read the width and height.
            FreeImageAPI.BITMAPINFO bitmapInfo = (FreeImageAPI.BITMAPINFO)Marshal.PtrToStructure(bitmapInfoPtr, typeof(FreeImageAPI.BITMAPINFO));

            Bitmap TheResult = new Bitmap(bitmapInfo.bmiHeader.biWidth, bitmapInfo.bmiHeader.biHeight, PixelFormat.Format8bppIndexed);

            Color[] MyPalette = new Color[pal.GetUpperBound(0)];
            for (int i = 0; i < MyPalette.Length; ++i)
                MyPalette[i] = Color.FromArgb(pal[i].rgbRed, pal[i].rgbGreen, pal[i].rgbBlue);

            ColorPalette resultPalette = TheResult.Palette;
            // Bitmap.Palette returns a copy, so the entries are filled here and the palette is
            // assigned back below for them to take effect.
            for (int i = 0; i < 256; ++i)
                resultPalette.Entries[i] = Color.FromArgb(pal[i].rgbRed, pal[i].rgbGreen, pal[i].rgbBlue);

            TheResult.Palette = resultPalette;

            Rectangle TheRect = new Rectangle(0, 0, bitmapInfo.bmiHeader.biWidth, bitmapInfo.bmiHeader.biHeight);
            BitmapData TheLock = TheResult.LockBits(TheRect, ImageLockMode.WriteOnly, TheResult.PixelFormat);
            IntPtr TheBits = TheLock.Scan0;
            // GDI+ rounds each row's stride up to a multiple of 4 bytes. Only Width bytes of each
            // row are filled: at width 10 the stride is 12, so rows start at offsets 0, 12 and 24.
            int NumberOfBytesTheArrayIsHolding = TheLock.Stride * TheResult.Height;
            byte[] result_byte = new byte[NumberOfBytesTheArrayIsHolding];
            // FreeImage keeps the bottom row first.
            for (int row = 0; row < TheResult.Height; row++)
                Marshal.Copy(FreeImageAPI.FreeImage.GetScanLine(fiOutput, TheResult.Height - 1 - row), result_byte, row * TheLock.Stride, TheResult.Width);
            // The whole buffer, padding included, is written in one copy. Pixels reach the bitmap
            // only once UnlockBits runs.
            Marshal.Copy(result_byte, 0, TheBits, NumberOfBytesTheArrayIsHolding);
            TheResult.UnlockBits(TheLock);

            return TheResult;
        }

        /// <summary>
        /// The encoder is chosen by a case-insensitive extension match. format is used only for
        /// extensions other than png, gif, jpg, jpeg and bmp.
        /// </summary>
        public static void SaveImage(String filename, Bitmap result, FreeImageAPI.FREE_IMAGE_FORMAT format)
        {            
            // The color of the top-left pixel becomes transparent wherever it appears. For
            // example, a white corner makes every white pixel transparent. This changes the
            // caller's bitmap in place.
            if (filename.ToLower().EndsWith(".png"))
            {
                Color transparentColor = result.GetPixel(0, 0);
                result.MakeTransparent(transparentColor);
                result.Save(filename, System.Drawing.Imaging.ImageFormat.Png);                
                return;
            }
            else if (filename.ToLower().EndsWith(".gif"))
            {
                Color testcolor = result.GetPixel(0, 0);
                result.Save(filename, System.Drawing.Imaging.ImageFormat.Gif);
            }
            else if (filename.ToLower().EndsWith(".jpg") || filename.ToLower().EndsWith(".jpeg"))
            {
                result.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            else if (filename.ToLower().EndsWith(".bmp"))
            {
                result.Save(filename, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            else{
                // Every extension not matched above, such as .tif, is written by FreeImage in the
                // caller's format.
                bool resSaved = FreeImageAPI.FreeImage.SaveBitmap(result, filename, format, FreeImageAPI.FREE_IMAGE_SAVE_FLAGS.DEFAULT);
            }
        }
    }
}
