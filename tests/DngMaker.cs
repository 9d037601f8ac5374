/*
 * Builds a small uncompressed DNG in memory and can write it to a file, for tests that need a
 * camera raw photo. Make fills a 16-bit pixel buffer first, then builds the list of TIFF tags and
 * sorts it by id. Next it adds up the size of the tag values that don't fit inline, so that the
 * strip offset tag can be filled in before anything is written. The writer then emits, in order,
 * the 8-byte header, the IFD entries, the out-of-line values padded to even lengths, and the
 * pixels. The layout pass and the write pass must round sizes the same way, or the pixel offset
 * will point at the wrong bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Writes a minimal uncompressed DNG: one little-endian TIFF IFD holding a 16-bit Bayer (RGGB)
/// CFA image, enough for LibRaw (libfreeimage3's FIF_RAW) to decode. The left half is dark, the
/// right half bright, so the decoded picture is not uniform.
/// </summary>
public static class DngMaker
{
    /// <summary>
    /// Replaces any existing file at path with Make's bytes; with the defaults the image is 64x64
    /// pixels.
    /// </summary>
    public static void Write(string path, int width = 64, int height = 64)
    {
        File.WriteAllBytes(path, Make(width, height));
    }

    /// <summary>
    /// Width and height must be positive; each sample takes two bytes, so a 64x64 image has 8192
    /// pixel bytes.
    /// </summary>
    public static byte[] Make(int width, int height)
    {
        // Pixel data: 16-bit samples, little-endian, rows top to bottom.
        byte[] pixels = new byte[width * height * 2];
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                // Columns before width / 2 get the dark value. With width 64, columns 0 to 31 are
                // dark and 32 to 63 are bright; with an odd width of 5, only columns 0 and 1 are
                // dark.
                int v = x < width / 2 ? 4000 : 40000;
                // Byte index of the sample, e.g. x 1, y 1 and width 64 give (64 + 1) * 2 = 130.
                int p = (y * width + x) * 2;
                // The low byte is written first, to match the "II" byte order; 40000 is 0x9C40, so
                // it is stored as 0x40 then 0x9C.
                pixels[p] = (byte)(v & 0xFF);
                pixels[p + 1] = (byte)(v >> 8);
            }
        }

        var tags = new List<Tag>();
        tags.Add(Tag.Long(254, 0));                          // NewSubfileType: main image
        tags.Add(Tag.Long(256, (uint)width));                // ImageWidth
        tags.Add(Tag.Long(257, (uint)height));               // ImageLength
        tags.Add(Tag.Short(258, 16));                        // BitsPerSample
        tags.Add(Tag.Short(259, 1));                         // Compression: none
        tags.Add(Tag.Short(262, 32803));                     // PhotometricInterpretation: CFA
        tags.Add(Tag.Ascii(271, "Stand-in"));                // Make
        tags.Add(Tag.Ascii(272, "Test DNG"));                // Model
        // Kept in a variable so that its value can be replaced once the pixel offset is known; a
        // LONG is 4 bytes, so it stays inline and the replacement doesn't change any size.
        Tag stripOffsets = Tag.Long(273, 0);                 // StripOffsets, set below
        tags.Add(stripOffsets);
        tags.Add(Tag.Short(274, 1));                         // Orientation
        tags.Add(Tag.Short(277, 1));                         // SamplesPerPixel
        // One strip covers the whole image, which matches the single StripOffsets and
        // StripByteCounts values.
        tags.Add(Tag.Long(278, (uint)height));               // RowsPerStrip
        tags.Add(Tag.Long(279, (uint)pixels.Length));        // StripByteCounts
        tags.Add(Tag.Short(284, 1));                         // PlanarConfiguration
        tags.Add(Tag.Shorts(33421, 2, 2));                   // CFARepeatPatternDim
        tags.Add(Tag.Bytes(33422, 0, 1, 1, 2));              // CFAPattern: R G / G B
        tags.Add(Tag.Bytes(50706, 1, 4, 0, 0));              // DNGVersion
        tags.Add(Tag.Bytes(50707, 1, 1, 0, 0));              // DNGBackwardVersion
        tags.Add(Tag.Ascii(50708, "Stand-in Test DNG"));     // UniqueCameraModel
        tags.Add(Tag.Long(50714, 0));                        // BlackLevel
        tags.Add(Tag.Long(50717, 65535));                    // WhiteLevel
        tags.Add(Tag.SRationals(50721,                       // ColorMatrix1 (XYZ to camera), sRGB-like
            3240, 1000, -1537, 1000, -499, 1000,
            -969, 1000, 1876, 1000, 42, 1000,
            56, 1000, -204, 1000, 1057, 1000));
        tags.Add(Tag.Rationals(50728, 1, 1, 1, 1, 1, 1));    // AsShotNeutral
        tags.Add(Tag.Short(50778, 21));                      // CalibrationIlluminant1: D65
        // IFD entries must be in ascending tag order, and out-of-line offsets are handed out in
        // list order. Sorting before the layout keeps both passes in agreement, even if tags are
        // added out of order.
        tags.Sort((a, b) => a.Id.CompareTo(b.Id));

        // Layout: header (8), IFD, out-of-line tag values, pixel data.
        int ifdSize = 2 + tags.Count * 12 + 4;
        int dataStart = 8 + ifdSize;
        int extraSize = 0;
        foreach (Tag t in tags)
        {
            // Values of up to four bytes sit in the entry itself; only longer ones take space
            // after the IFD.
            if (t.Value.Length > 4)
            {
                // Rounds up to an even length so that each value starts on a word boundary; "Test
                // DNG" plus its terminator is 9 bytes and takes 10.
                extraSize += (t.Value.Length + 1) & ~1;
            }
        }
        int pixelOffset = dataStart + extraSize;
        stripOffsets.Value = BitConverter.GetBytes((uint)pixelOffset);

        using (var ms = new MemoryStream())
        using (var w = new BinaryWriter(ms))
        {
            // "II" declares little-endian order, and BinaryWriter writes its integers
            // little-endian.
            w.Write((byte)'I');
            w.Write((byte)'I');
            w.Write((ushort)42);
            // The first IFD starts right after the 8-byte header.
            w.Write((uint)8);
            w.Write((ushort)tags.Count);
            // Starts at the same place as the layout pass, so the offsets written here add up to
            // the same pixelOffset.
            int extraOffset = dataStart;
            var extra = new List<byte[]>();
            foreach (Tag t in tags)
            {
                w.Write(t.Id);
                w.Write(t.Type);
                w.Write(t.Count);
                // Short values are left-justified and zero-filled to four bytes, so a single SHORT
                // 16 is written as 10 00 00 00.
                if (t.Value.Length <= 4)
                {
                    byte[] inline = new byte[4];
                    Array.Copy(t.Value, inline, t.Value.Length);
                    w.Write(inline);
                }
                else
                {
                    // The entry gets the value's future offset now, and the bytes are queued for
                    // after the IFD.
                    w.Write((uint)extraOffset);
                    extra.Add(t.Value);
                    // Advances by the same rounded length as the layout pass did.
                    extraOffset += (t.Value.Length + 1) & ~1;
                }
            }
            w.Write((uint)0); // no next IFD
            foreach (byte[] e in extra)
            {
                w.Write(e);
                // The pad byte keeps the next value, or the pixels, on an even offset.
                if ((e.Length & 1) != 0)
                {
                    w.Write((byte)0);
                }
            }
            w.Write(pixels);
            w.Flush();
            // The array is taken before the using blocks dispose the stream.
            return ms.ToArray();
        }
    }

    /// <summary>
    /// One IFD entry: Type is the TIFF field type code, Count is the number of values of that type
    /// rather than the number of bytes, and Value holds the raw little-endian bytes.
    /// </summary>
    private sealed class Tag
    {
        public ushort Id;
        public ushort Type;
        public uint Count;
        public byte[] Value;

        public static Tag Short(ushort id, ushort v)
        {
            return Shorts(id, v);
        }

        /// <summary>
        /// Two bytes per value, e.g. Shorts(33421, 2, 2) gives 4 bytes with Count 2, which fits
        /// inline.
        /// </summary>
        public static Tag Shorts(ushort id, params ushort[] v)
        {
            var b = new byte[v.Length * 2];
            for (int i = 0; i < v.Length; i++)
            {
                BitConverter.GetBytes(v[i]).CopyTo(b, i * 2);
            }
            return new Tag { Id = id, Type = 3, Count = (uint)v.Length, Value = b };
        }

        public static Tag Long(ushort id, uint v)
        {
            return new Tag { Id = id, Type = 4, Count = 1, Value = BitConverter.GetBytes(v) };
        }

        /// <summary>
        /// The params array is used directly as Value, and Count is its length.
        /// </summary>
        public static Tag Bytes(ushort id, params byte[] v)
        {
            return new Tag { Id = id, Type = 1, Count = (uint)v.Length, Value = v };
        }

        public static Tag Ascii(ushort id, string s)
        {
            // The terminating NUL is counted, so "Test DNG" gives Count 9.
            byte[] b = Encoding.ASCII.GetBytes(s + "\0");
            return new Tag { Id = id, Type = 2, Count = (uint)b.Length, Value = b };
        }

        /// <summary>
        /// The arguments are numerator/denominator pairs, so Count is half their number: six uints
        /// make 3 rationals in 24 bytes, stored out of line.
        /// </summary>
        public static Tag Rationals(ushort id, params uint[] v)
        {
            var b = new byte[v.Length * 4];
            for (int i = 0; i < v.Length; i++)
            {
                BitConverter.GetBytes(v[i]).CopyTo(b, i * 4);
            }
            return new Tag { Id = id, Type = 5, Count = (uint)(v.Length / 2), Value = b };
        }

        /// <summary>
        /// Same layout as Rationals, but signed; the 18 ints of the colour matrix make 9 SRATIONALs
        /// in 72 bytes.
        /// </summary>
        public static Tag SRationals(ushort id, params int[] v)
        {
            var b = new byte[v.Length * 4];
            for (int i = 0; i < v.Length; i++)
            {
                BitConverter.GetBytes(v[i]).CopyTo(b, i * 4);
            }
            return new Tag { Id = id, Type = 10, Count = (uint)(v.Length / 2), Value = b };
        }
    }
}
