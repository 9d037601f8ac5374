// Stand-in for the FreeImage .NET wrapper (FreeImageAPI), which no registry here serves. It hands
// on to Debian's libfreeimage3 (libfreeimage.so.3, camera raw through LibRaw) by P/Invoke and
// holds only the members the program calls. Enum values are the native library's constants.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace FreeImageAPI
{
    public enum FREE_IMAGE_FORMAT
    {
        FIF_UNKNOWN = -1,
        FIF_JPEG = 2,
        FIF_RAW = 34
    }

    public enum FREE_IMAGE_LOAD_FLAGS
    {
        DEFAULT = 0,
        RAW_DISPLAY = 2
    }

    public enum FREE_IMAGE_SAVE_FLAGS
    {
        DEFAULT = 0
    }

    public enum FREE_IMAGE_COLOR_TYPE
    {
        FIC_MINISWHITE = 0
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RGBQUAD
    {
        public byte rgbBlue;
        public byte rgbGreen;
        public byte rgbRed;
        public byte rgbReserved;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BITMAPINFOHEADER
    {
        public uint biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BITMAPINFO
    {
        public BITMAPINFOHEADER bmiHeader;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public RGBQUAD[] bmiColors;
    }

    /// <summary>
    /// Handle of a native FreeImage bitmap. The default value is the null handle.
    /// </summary>
    public struct FIBITMAP
    {
        internal IntPtr ptr;

        internal FIBITMAP(IntPtr p)
        {
            ptr = p;
        }

        public bool IsNull
        {
            get { return ptr == IntPtr.Zero; }
        }
    }

    /// <summary>
    /// A copy of a bitmap's palette, taken when it is made.
    /// </summary>
    public sealed class Palette
    {
        private readonly RGBQUAD[] entries;

        /// <summary>
        /// The entries are read once, here. Later changes to the bitmap's palette are not seen
        /// through this object, unlike the FreeImage .NET wrapper's Palette, which reads and writes
        /// the bitmap's palette memory on each access.
        /// </summary>
        internal Palette(FIBITMAP dib)
        {
            IntPtr pal = NativeMethods.FreeImage_GetPalette(dib.ptr);
            uint count = NativeMethods.FreeImage_GetColorsUsed(dib.ptr);
            if (pal == IntPtr.Zero || count == 0)
            {
                throw new ArgumentException("The bitmap has no palette.");
            }
            entries = new RGBQUAD[count];
            int size = Marshal.SizeOf(typeof(RGBQUAD));
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i] = (RGBQUAD)Marshal.PtrToStructure(new IntPtr(pal.ToInt64() + (long)i * size), typeof(RGBQUAD));
            }
        }

        /// <summary>
        /// A new array each time; writing to it leaves the bitmap unchanged.
        /// </summary>
        public RGBQUAD[] AsArray
        {
            get { return (RGBQUAD[])entries.Clone(); }
        }
    }

    public static class FreeImage
    {
        public static FIBITMAP Load(FREE_IMAGE_FORMAT fif, string filename, FREE_IMAGE_LOAD_FLAGS flags)
        {
            return new FIBITMAP(NativeMethods.FreeImage_Load(fif, filename, (int)flags));
        }

        /// <summary>
        /// Detects the format from the contents (then from the extension) and loads with the
        /// default flags. Returns the null handle when the file cannot be read.
        /// </summary>
        public static FIBITMAP LoadEx(string filename)
        {
            // A file that does not exist falls through to Load with FIF_UNKNOWN, which returns the
            // null handle. The FreeImage .NET wrapper's LoadEx throws FileNotFoundException for a
            // missing file instead.
            FREE_IMAGE_FORMAT fif = GetFileType(filename, 0);
            if (fif == FREE_IMAGE_FORMAT.FIF_UNKNOWN)
            {
                fif = GetFIFFromFilename(filename);
            }
            return Load(fif, filename, FREE_IMAGE_LOAD_FLAGS.DEFAULT);
        }

        public static void Unload(FIBITMAP dib)
        {
            if (!dib.IsNull)
            {
                NativeMethods.FreeImage_Unload(dib.ptr);
            }
        }

        /// <summary>
        /// Unloads the bitmap if there is one and sets the handle to null.
        /// </summary>
        public static void UnloadEx(ref FIBITMAP dib)
        {
            Unload(dib);
            dib = new FIBITMAP();
        }

        public static FREE_IMAGE_FORMAT GetFileType(string filename, int size)
        {
            return NativeMethods.FreeImage_GetFileType(filename, size);
        }

        public static FREE_IMAGE_FORMAT GetFIFFromFilename(string filename)
        {
            return NativeMethods.FreeImage_GetFIFFromFilename(filename);
        }

        public static bool Save(FREE_IMAGE_FORMAT fif, FIBITMAP dib, string filename, FREE_IMAGE_SAVE_FLAGS flags)
        {
            if (dib.IsNull)
            {
                return false;
            }
            return NativeMethods.FreeImage_Save(fif, dib.ptr, filename, (int)flags);
        }

        /// <summary>
        /// Saves a managed bitmap through FreeImage. FIF_UNKNOWN takes the format from the file
        /// name.
        /// </summary>
        public static bool SaveBitmap(Bitmap bitmap, string filename, FREE_IMAGE_FORMAT format, FREE_IMAGE_SAVE_FLAGS flags)
        {
            if (format == FREE_IMAGE_FORMAT.FIF_UNKNOWN)
            {
                format = GetFIFFromFilename(filename);
                if (format == FREE_IMAGE_FORMAT.FIF_UNKNOWN)
                {
                    return false;
                }
            }
            FIBITMAP dib = FromBitmap(bitmap);
            if (dib.IsNull)
            {
                return false;
            }
            try
            {
                return Save(format, dib, filename, flags);
            }
            finally
            {
                Unload(dib);
            }
        }

        /// <summary>
        /// Copies a FreeImage bitmap into a new managed bitmap: 32 bpp ARGB when it has
        /// transparency, 24 bpp RGB otherwise.
        /// </summary>
        public static Bitmap GetBitmap(FIBITMAP dib)
        {
            // Every source depth comes back as 24 or 32 bpp with no palette, so an 8-bit indexed
            // or 16-bit bitmap is widened. The FreeImage .NET wrapper's GetBitmap keeps the
            // source's pixel format and palette.
            bool alpha = NativeMethods.FreeImage_IsTransparent(dib.ptr);
            IntPtr conv = alpha ? NativeMethods.FreeImage_ConvertTo32Bits(dib.ptr) : NativeMethods.FreeImage_ConvertTo24Bits(dib.ptr);
            if (conv == IntPtr.Zero)
            {
                throw new ArgumentException("The bitmap cannot be converted.");
            }
            try
            {
                int width = (int)NativeMethods.FreeImage_GetWidth(conv);
                int height = (int)NativeMethods.FreeImage_GetHeight(conv);
                PixelFormat format = alpha ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;
                int lineBytes = width * (alpha ? 4 : 3);
                Bitmap result = new Bitmap(width, height, format);
                BitmapData data = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
                try
                {
                    byte[] line = new byte[lineBytes];
                    for (int y = 0; y < height; y++)
                    {
                        // FreeImage stores the bottom line first.
                        IntPtr src = NativeMethods.FreeImage_GetScanLine(conv, height - 1 - y);
                        Marshal.Copy(src, line, 0, lineBytes);
                        Marshal.Copy(line, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), lineBytes);
                    }
                }
                finally
                {
                    result.UnlockBits(data);
                }
                uint dpmX = NativeMethods.FreeImage_GetDotsPerMeterX(conv);
                uint dpmY = NativeMethods.FreeImage_GetDotsPerMeterY(conv);
                if (dpmX > 0 && dpmY > 0)
                {
                    result.SetResolution(dpmX * 0.0254f, dpmY * 0.0254f);
                }
                return result;
            }
            finally
            {
                NativeMethods.FreeImage_Unload(conv);
            }
        }

        public static uint GetBPP(FIBITMAP dib)
        {
            return NativeMethods.FreeImage_GetBPP(dib.ptr);
        }

        public static FIBITMAP ConvertTo8Bits(FIBITMAP dib)
        {
            return new FIBITMAP(NativeMethods.FreeImage_ConvertTo8Bits(dib.ptr));
        }

        public static IntPtr GetScanLine(FIBITMAP dib, int scanline)
        {
            return NativeMethods.FreeImage_GetScanLine(dib.ptr, scanline);
        }

        public static IntPtr GetInfoHeader(FIBITMAP dib)
        {
            return NativeMethods.FreeImage_GetInfoHeader(dib.ptr);
        }

        public static IntPtr GetInfo(FIBITMAP dib)
        {
            return NativeMethods.FreeImage_GetInfo(dib.ptr);
        }

        public static Palette GetPaletteEx(FIBITMAP dib)
        {
            return new Palette(dib);
        }

        public static FREE_IMAGE_COLOR_TYPE GetColorType(FIBITMAP dib)
        {
            return NativeMethods.FreeImage_GetColorType(dib.ptr);
        }

        /// <summary>
        /// A new FreeImage bitmap holding a copy of the managed bitmap's pixels: 32-bit when the
        /// bitmap has alpha, 24-bit otherwise.
        /// </summary>
        private static FIBITMAP FromBitmap(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            // Every source is redrawn at 24 or 32 bpp before the copy, so an indexed or 16-bit
            // bitmap is saved at that depth without its palette. The FreeImage .NET wrapper's
            // CreateFromBitmap keeps the source's bit depth and palette.
            bool alpha = System.Drawing.Image.IsAlphaPixelFormat(bitmap.PixelFormat);
            PixelFormat format = alpha ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;
            using (Bitmap copy = new Bitmap(width, height, format))
            {
                using (Graphics g = Graphics.FromImage(copy))
                {
                    g.CompositingMode = CompositingMode.SourceCopy;
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.DrawImage(bitmap, new Rectangle(0, 0, width, height), 0, 0, width, height, GraphicsUnit.Pixel);
                }
                BitmapData data = copy.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, format);
                try
                {
                    IntPtr dib = NativeMethods.FreeImage_ConvertFromRawBits(data.Scan0, width, height, data.Stride, alpha ? 32u : 24u, 0x00FF0000, 0x0000FF00, 0x000000FF, true);
                    if (dib != IntPtr.Zero && bitmap.HorizontalResolution > 0 && bitmap.VerticalResolution > 0)
                    {
                        NativeMethods.FreeImage_SetDotsPerMeterX(dib, (uint)(bitmap.HorizontalResolution / 0.0254f + 0.5f));
                        NativeMethods.FreeImage_SetDotsPerMeterY(dib, (uint)(bitmap.VerticalResolution / 0.0254f + 0.5f));
                    }
                    return new FIBITMAP(dib);
                }
                finally
                {
                    copy.UnlockBits(data);
                }
            }
        }
    }

    internal static class NativeMethods
    {
        private const string Lib = "libfreeimage.so.3";

        [DllImport(Lib)]
        internal static extern IntPtr FreeImage_Load(FREE_IMAGE_FORMAT fif, [MarshalAs(UnmanagedType.LPStr)] string filename, int flags);

        [DllImport(Lib)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool FreeImage_Save(FREE_IMAGE_FORMAT fif, IntPtr dib, [MarshalAs(UnmanagedType.LPStr)] string filename, int flags);

        [DllImport(Lib)]
        internal static extern void FreeImage_Unload(IntPtr dib);

        [DllImport(Lib)]
        internal static extern FREE_IMAGE_FORMAT FreeImage_GetFileType([MarshalAs(UnmanagedType.LPStr)] string filename, int size);

        [DllImport(Lib)]
        internal static extern FREE_IMAGE_FORMAT FreeImage_GetFIFFromFilename([MarshalAs(UnmanagedType.LPStr)] string filename);

        [DllImport(Lib)]
        internal static extern IntPtr FreeImage_ConvertFromRawBits(IntPtr bits, int width, int height, int pitch, uint bpp, uint red_mask, uint green_mask, uint blue_mask, [MarshalAs(UnmanagedType.Bool)] bool topdown);

        [DllImport(Lib)]
        internal static extern IntPtr FreeImage_ConvertTo8Bits(IntPtr dib);

        [DllImport(Lib)]
        internal static extern IntPtr FreeImage_ConvertTo24Bits(IntPtr dib);

        [DllImport(Lib)]
        internal static extern IntPtr FreeImage_ConvertTo32Bits(IntPtr dib);

        [DllImport(Lib)]
        internal static extern uint FreeImage_GetWidth(IntPtr dib);

        [DllImport(Lib)]
        internal static extern uint FreeImage_GetHeight(IntPtr dib);

        [DllImport(Lib)]
        internal static extern uint FreeImage_GetBPP(IntPtr dib);

        [DllImport(Lib)]
        internal static extern IntPtr FreeImage_GetScanLine(IntPtr dib, int scanline);

        [DllImport(Lib)]
        internal static extern FREE_IMAGE_COLOR_TYPE FreeImage_GetColorType(IntPtr dib);

        [DllImport(Lib)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool FreeImage_IsTransparent(IntPtr dib);

        [DllImport(Lib)]
        internal static extern IntPtr FreeImage_GetInfoHeader(IntPtr dib);

        [DllImport(Lib)]
        internal static extern IntPtr FreeImage_GetInfo(IntPtr dib);

        [DllImport(Lib)]
        internal static extern IntPtr FreeImage_GetPalette(IntPtr dib);

        [DllImport(Lib)]
        internal static extern uint FreeImage_GetColorsUsed(IntPtr dib);

        [DllImport(Lib)]
        internal static extern uint FreeImage_GetDotsPerMeterX(IntPtr dib);

        [DllImport(Lib)]
        internal static extern uint FreeImage_GetDotsPerMeterY(IntPtr dib);

        [DllImport(Lib)]
        internal static extern void FreeImage_SetDotsPerMeterX(IntPtr dib, uint res);

        [DllImport(Lib)]
        internal static extern void FreeImage_SetDotsPerMeterY(IntPtr dib, uint res);
    }
}
