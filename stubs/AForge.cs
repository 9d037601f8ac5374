// Stand-in for AForge.NET's imaging (AForge.Imaging, AForge.Imaging.Filters), which no registry
// here serves. It holds only the members the program calls: Image.FormatImage and a real
// Gaussian sharpen filter.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging
{
    public static class Image
    {
        /// <summary>
        /// Leaves 24 bpp RGB, 32 bpp RGB and 32 bpp ARGB bitmaps as they are and replaces any
        /// other with a copy in one of those formats: 32 bpp ARGB when the source has alpha,
        /// 24 bpp RGB otherwise.
        /// </summary>
        public static void FormatImage(ref Bitmap image)
        {
            if (Filters.GaussianSharpen.IsSupported(image.PixelFormat))
            {
                return;
            }
            PixelFormat target = System.Drawing.Image.IsAlphaPixelFormat(image.PixelFormat) ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb;
            Bitmap copy = new Bitmap(image.Width, image.Height, target);
            if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
            {
                copy.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            }
            using (Graphics g = Graphics.FromImage(copy))
            {
                g.CompositingMode = CompositingMode.SourceCopy;
                g.InterpolationMode = InterpolationMode.NearestNeighbor;
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            }
            image = copy;
        }
    }
}

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// Sharpens with the Gaussian: result = 2 * original - Gaussian blur, clamped to 0..255. The
    /// alpha channel is left unchanged.
    /// </summary>
    public class GaussianSharpen
    {
        private readonly double sigma;
        private readonly int size;

        /// <param name="sigma">Standard deviation of the Gaussian.</param>
        /// <param name="size">Kernel width, odd.</param>
        public GaussianSharpen(double sigma, int size)
        {
            this.sigma = sigma;
            this.size = size;
        }

        internal static bool IsSupported(PixelFormat format)
        {
            return format == PixelFormat.Format24bppRgb || format == PixelFormat.Format32bppRgb || format == PixelFormat.Format32bppArgb;
        }

        public void ApplyInPlace(Bitmap image)
        {
            int width = image.Width;
            int height = image.Height;
            int pixelSize = image.PixelFormat == PixelFormat.Format24bppRgb ? 3 : 4;
            BitmapData data = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, image.PixelFormat);
            try
            {
                int stride = data.Stride;
                byte[] pixels = new byte[stride * height];
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                Sharpen(pixels, width, height, stride, pixelSize);
                Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            }
            finally
            {
                image.UnlockBits(data);
            }
        }

        private double[] Kernel()
        {
            int r = size / 2;
            double[] k = new double[size];
            for (int i = -r; i <= r; i++)
            {
                k[i + r] = Math.Exp(-(i * i) / (2 * sigma * sigma));
            }
            return k;
        }

        /// <summary>
        /// The blur runs as two 1-D passes (rows, then columns). Near the borders only the taps
        /// inside the image count and their weights are renormalised.
        /// </summary>
        private void Sharpen(byte[] pixels, int width, int height, int stride, int pixelSize)
        {
            double[] k = Kernel();
            int r = size / 2;
            const int channels = 3;
            double[] rows = new double[width * height * channels];

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double weight = 0;
                    double b = 0, g = 0, rd = 0;
                    for (int i = -r; i <= r; i++)
                    {
                        int xx = x + i;
                        if (xx < 0 || xx >= width)
                        {
                            continue;
                        }
                        double w = k[i + r];
                        int p = y * stride + xx * pixelSize;
                        b += w * pixels[p];
                        g += w * pixels[p + 1];
                        rd += w * pixels[p + 2];
                        weight += w;
                    }
                    int o = (y * width + x) * channels;
                    rows[o] = b / weight;
                    rows[o + 1] = g / weight;
                    rows[o + 2] = rd / weight;
                }
            }

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double weight = 0;
                    double b = 0, g = 0, rd = 0;
                    for (int i = -r; i <= r; i++)
                    {
                        int yy = y + i;
                        if (yy < 0 || yy >= height)
                        {
                            continue;
                        }
                        double w = k[i + r];
                        int o = (yy * width + x) * channels;
                        b += w * rows[o];
                        g += w * rows[o + 1];
                        rd += w * rows[o + 2];
                        weight += w;
                    }
                    int p = y * stride + x * pixelSize;
                    pixels[p] = Clamp(2 * pixels[p] - b / weight);
                    pixels[p + 1] = Clamp(2 * pixels[p + 1] - g / weight);
                    pixels[p + 2] = Clamp(2 * pixels[p + 2] - rd / weight);
                }
            }
        }

        private static byte Clamp(double v)
        {
            if (v <= 0)
            {
                return 0;
            }
            if (v >= 255)
            {
                return 255;
            }
            return (byte)(v + 0.5);
        }
    }
}
