/*
 * Turns an image stream's dictionary and bytes into a cl whose cuc is set to one of two strings
 * and whose cub holds either the stream bytes unchanged or the result of dr.dff over 8-bit RGB
 * pixels plus an optional alpha plane. dbj is the entry point and wraps DecodeImage so that any
 * exception becomes null. DecodeImage reads the size and mask flag, fills the bounds from the
 * transform, then branches on the filter reported by cu.czq: two filter values pass through
 * untouched, two go through a fax decoder, and no filter means raw samples. Raw samples are
 * unpacked by BitReader and mapped to RGB by DecodeColors, using ResolveColorSpace, while alpha
 * comes from a stencil mask or a separate soft-mask stream.
 */
using System;

internal static class cx
{
    /// <summary>
    /// Any exception thrown anywhere in decoding is swallowed and turned into null, so callers only
    /// ever get a cl or null.
    /// </summary>
    public static cl dbj(ct b, dl x, ci y, string @as)
    {
        try
        {
            return DecodeImage(b, x, y, @as);
        }
        catch
        {
            return null;
        }
    }

    private static cl DecodeImage(ct document, dl stream, ci transform, string maskColor)
    {
        dj dictionary = stream.ddy;
        int width = GetIntEntry(document, dictionary, jv.vtr(41427), jv.vtr(41794));
        int height = GetIntEntry(document, dictionary, jv.vtr(41429), jv.vtr(41390));
        // The product is taken as long so that large sizes cannot overflow int before the test.
        // For example, 8000 by 6000 gives 48,000,000 pixels, which is over the limit and rejected.
        if (width <= 0 || height <= 0 || (long)width * height > 40000000L)
        {
            return null;
        }
        bool isMask = GetBoolEntry(document, dictionary, jv.vtr(41388), jv.vtr(41402));
        string filter;
        // cu.czq returns the stream bytes and reports a filter through its out parameter. The
        // branches below treat a null filter as raw sample data.
        byte[] data = cu.czq(stream, document.cza, out filter);
        cl image = new cl();
        // Bounds are set before any branch, so the pass-through result also carries its placement.
        SetBounds(transform, image);
        if (filter == jv.vtr(63428) || filter == jv.vtr(41144))
        {
            image.cuc = jv.vtr(7031);
            image.cub = data;
            return image;
        }
        if (filter == jv.vtr(41098) || filter == jv.vtr(41407))
        {
            data = DecodeFax(document, dictionary, data, width, height);
            if (data == null)
            {
                return null;
            }
            // A fax-decoded mask is always read at one bit per sample.
            if (isMask)
            {
                return BuildStencilMask(data, width, height, 1, IsDecodeInverted(document, dictionary), maskColor, image);
            }
            byte[] rgb = ExpandBilevel(data, width, height);
            image.cuc = jv.vtr(6977);
            image.cub = dr.dff(rgb, width, height, null);
            return image;
        }
        // Any other filter is not handled, so the whole image yields null.
        if (filter != null)
        {
            return null;
        }
        int bitsPerComponent = GetIntEntry(document, dictionary, jv.vtr(41066), jv.vtr(41395));
        // A missing or non-numeric entry reads as 0 through GetIntEntry, so this supplies the
        // default: 1 bit for masks and 8 bits otherwise.
        if (bitsPerComponent == 0)
        {
            bitsPerComponent = (isMask ? 1 : 8);
        }
        if (isMask)
        {
            return BuildStencilMask(data, width, height, bitsPerComponent, IsDecodeInverted(document, dictionary), maskColor, image);
        }
        byte[] colors = DecodeColors(document, dictionary, data, width, height, bitsPerComponent);
        if (colors == null)
        {
            return null;
        }
        // Null when there is no usable soft mask, in which case dr.dff gets no alpha plane.
        byte[] alpha = DecodeSoftMask(document, dictionary, width, height);
        image.cuc = jv.vtr(6977);
        image.cub = dr.dff(colors, width, height, alpha);
        return image;
    }

    private static cl BuildStencilMask(byte[] data, int width, int height, int bitsPerComponent, bool decodeInverted, string color, cl image)
    {
        // An absent or malformed colour string leaves the colour black.
        ParseHexColor(color, out byte red, out byte green, out byte blue);
        byte[] rgb = new byte[width * height * 3];
        byte[] alpha = new byte[width * height];
        BitReader reader = new BitReader(data, width, bitsPerComponent, 1);
        for (int row = 0; row < height; row++)
        {
            reader.StartRow(row);
            for (int column = 0; column < width; column++)
            {
                int sample = reader.Read();
                // By default a 0 sample is painted and becomes opaque. When the decode array
                // starts with 1, a 1 sample is painted instead.
                bool painted = (decodeInverted ? sample != 0 : sample == 0);
                int offset = (row * width + column) * 3;
                rgb[offset] = red;
                rgb[offset + 1] = green;
                rgb[offset + 2] = blue;
                alpha[row * width + column] = (byte)(painted ? 255 : 0);
            }
        }
        image.cuc = jv.vtr(6977);
        image.cub = dr.dff(rgb, width, height, alpha);
        return image;
    }

    private static byte[] ExpandBilevel(byte[] data, int width, int height)
    {
        byte[] rgb = new byte[width * height * 3];
        BitReader reader = new BitReader(data, width, 1, 1);
        for (int row = 0; row < height; row++)
        {
            // Rows start on byte boundaries, so a width of 10 uses 2 bytes per row, and the
            // padding bits at the end of each row are skipped.
            reader.StartRow(row);
            for (int column = 0; column < width; column++)
            {
                int value = ((reader.Read() != 0) ? 255 : 0);
                int offset = (row * width + column) * 3;
                rgb[offset] = rgb[offset + 1] = rgb[offset + 2] = (byte)value;
            }
        }
        return rgb;
    }

    private static byte[] DecodeFax(ct document, dj dictionary, byte[] data, int width, int height)
    {
        dj parameters = GetDecodeParms(document, dictionary);
        int k = GetInt(document, parameters, jv.vtr(41399), 0);
        int columns = GetInt(document, parameters, jv.vtr(41081), 1728);
        if (columns <= 0)
        {
            // A non-positive column count falls back to the image width, or to 1728 if the width
            // is not positive.
            columns = ((width > 0) ? width : 1728);
        }
        int rows = GetInt(document, parameters, jv.vtr(41397), height);
        bool byteAlign = GetBool(document, parameters, jv.vtr(41352), false);
        bool blackIsOne = GetBool(document, parameters, jv.vtr(41351), false);
        // cg.csk may return null, and DecodeImage then returns null for the whole image.
        return cg.csk(data, columns, rows, k, byteAlign, blackIsOne);
    }

    private static dj GetDecodeParms(ct document, dj dictionary)
    {
        dc parameters = document.cza(dictionary.ddu(jv.vtr(41753)));
        if (parameters == null)
        {
            parameters = document.cza(dictionary.ddu(jv.vtr(41366)));
        }
        if (parameters is dj)
        {
            return (dj)parameters;
        }
        if (parameters is di)
        {
            foreach (dc item in ((di)parameters).dds)
            {
                dc resolved = document.cza(item);
                if (resolved is dj)
                {
                    return (dj)resolved;
                }
            }
        }
        return null;
    }

    private static bool IsDecodeInverted(ct document, dj dictionary)
    {
        di decode = document.cza(GetEntry(dictionary, jv.vtr(41323), jv.vtr(63540))) as di;
        if (decode == null || decode.dds.Count < 2)
        {
            return false;
        }
        dc first = document.cza(decode.dds[0]);
        return first is df && ((df)first).ddo == 1.0;
    }

    private static void ParseHexColor(string hex, out byte red, out byte green, out byte blue)
    {
        red = 0;
        green = 0;
        blue = 0;
        if (string.IsNullOrEmpty(hex) || hex.Length != 6)
        {
            return;
        }
        try
        {
            red = (byte)Convert.ToInt32(hex.Substring(0, 2), 16);
            green = (byte)Convert.ToInt32(hex.Substring(2, 2), 16);
            blue = (byte)Convert.ToInt32(hex.Substring(4, 2), 16);
        }
        catch
        {
        }
    }

    private static int GetInt(ct document, dj dictionary, string key, int defaultValue)
    {
        if (dictionary == null)
        {
            return defaultValue;
        }
        dc value = document.cza(dictionary.ddu(key));
        if (!(value is df))
        {
            return defaultValue;
        }
        return ((df)value).wdf;
    }

    private static bool GetBool(ct document, dj dictionary, string key, bool defaultValue)
    {
        if (dictionary == null)
        {
            return defaultValue;
        }
        dc value = document.cza(dictionary.ddu(key));
        if (!(value is de))
        {
            return defaultValue;
        }
        return ((de)value).ddn;
    }

    private static void SetBounds(ci transform, cl image)
    {
        transform.ctl(0.0, 0.0, out double x0, out double y0);
        transform.ctl(1.0, 0.0, out double x1, out double y1);
        transform.ctl(1.0, 1.0, out double x2, out double y2);
        transform.ctl(0.0, 1.0, out double x3, out double y3);
        double minX = Math.Min(Math.Min(x0, x1), Math.Min(x2, x3));
        double maxX = Math.Max(Math.Max(x0, x1), Math.Max(x2, x3));
        double minY = Math.Min(Math.Min(y0, y1), Math.Min(y2, y3));
        double maxY = Math.Max(Math.Max(y0, y1), Math.Max(y2, y3));
        image.cud = minX;
        image.cue = minY;
        image.cuf = maxX - minX;
        image.cug = maxY - minY;
    }

    private static byte[] DecodeColors(ct document, dj dictionary, byte[] data, int width, int height, int bitsPerComponent)
    {
        dc colorSpace = document.cza(GetEntry(dictionary, jv.vtr(41324), jv.vtr(41337)));
        ResolveColorSpace(document, colorSpace, out string name, out int components, out byte[] palette, out int paletteStride);
        byte[] rgb = new byte[width * height * 3];
        // Indexed images read one index per pixel at bitsPerComponent bits and look the colour up
        // in the palette.
        if (palette != null)
        {
            BitReader indexReader = new BitReader(data, width, bitsPerComponent, 1);
            // A 768-byte palette with stride 3 holds 256 entries, so maxIndex is 255, and larger
            // indices are clamped to the last entry.
            int maxIndex = palette.Length / paletteStride - 1;
            for (int row = 0; row < height; row++)
            {
                indexReader.StartRow(row);
                for (int column = 0; column < width; column++)
                {
                    int index = indexReader.Read();
                    if (index > maxIndex)
                    {
                        index = maxIndex;
                    }
                    if (index < 0)
                    {
                        index = 0;
                    }
                    int offset = (row * width + column) * 3;
                    int entry = index * paletteStride;
                    // A stride of 4 means four-component entries, converted as channel times (1 -
                    // black). For example, the entry (0, 0, 0, 128) gives black = 0.502 and about
                    // 127 in each channel.
                    if (paletteStride == 4)
                    {
                        double black = palette[entry + 3] / 255.0;
                        rgb[offset] = (byte)(255.0 * (1.0 - palette[entry] / 255.0) * (1.0 - black));
                        rgb[offset + 1] = (byte)(255.0 * (1.0 - palette[entry + 1] / 255.0) * (1.0 - black));
                        rgb[offset + 2] = (byte)(255.0 * (1.0 - palette[entry + 2] / 255.0) * (1.0 - black));
                    }
                    else if (paletteStride >= 3)
                    {
                        rgb[offset] = palette[entry];
                        rgb[offset + 1] = palette[entry + 1];
                        rgb[offset + 2] = palette[entry + 2];
                    }
                    else
                    {
                        rgb[offset] = rgb[offset + 1] = rgb[offset + 2] = palette[entry];
                    }
                }
            }
            return rgb;
        }
        if (components == 0)
        {
            return null;
        }
        BitReader reader = new BitReader(data, width, bitsPerComponent, components);
        // The largest sample value for the bit depth, such as 255 for 8 bits or 1 for 1 bit, is
        // used to normalise samples.
        double maxValue = (1 << bitsPerComponent) - 1;
        for (int row = 0; row < height; row++)
        {
            reader.StartRow(row);
            for (int column = 0; column < width; column++)
            {
                int offset = (row * width + column) * 3;
                if (components == 1)
                {
                    int gray = ScaleSample(reader.Read(), maxValue);
                    rgb[offset] = rgb[offset + 1] = rgb[offset + 2] = (byte)gray;
                }
                else if (components == 3)
                {
                    rgb[offset] = (byte)ScaleSample(reader.Read(), maxValue);
                    rgb[offset + 1] = (byte)ScaleSample(reader.Read(), maxValue);
                    rgb[offset + 2] = (byte)ScaleSample(reader.Read(), maxValue);
                }
                else if (components == 4)
                {
                    double cyan = reader.Read() / maxValue;
                    double magenta = reader.Read() / maxValue;
                    double yellow = reader.Read() / maxValue;
                    double black = reader.Read() / maxValue;
                    rgb[offset] = (byte)(255.0 * (1.0 - cyan) * (1.0 - black));
                    rgb[offset + 1] = (byte)(255.0 * (1.0 - magenta) * (1.0 - black));
                    rgb[offset + 2] = (byte)(255.0 * (1.0 - yellow) * (1.0 - black));
                }
                else
                {
                    // Any other component count rejects the whole image.
                    return null;
                }
            }
        }
        return rgb;
    }

    private static int ScaleSample(int value, double maxValue)
    {
        if (maxValue <= 0.0)
        {
            return 0;
        }
        int scaled = (int)Math.Round(value * 255.0 / maxValue);
        if (scaled < 0)
        {
            return 0;
        }
        return (scaled <= 255) ? scaled : 255;
    }

    private static void ResolveColorSpace(ct document, dc colorSpace, out string name, out int components, out byte[] palette, out int paletteStride)
    {
        name = jv.vtr(63782);
        components = 3;
        palette = null;
        paletteStride = 3;
        if (colorSpace is dh)
        {
            name = ((dh)colorSpace).ddr;
            components = GetComponentCount(name);
            return;
        }
        di array = colorSpace as di;
        if (array == null || array.dds.Count == 0)
        {
            return;
        }
        // An array's first element names the family. A first element that is not a name gives an
        // empty family, which ends in the default branch.
        string family = ((document.cza(array.dds[0]) is dh) ? ((dh)document.cza(array.dds[0])).ddr : "");
        if (family == jv.vtr(41342))
        {
            dl profile = document.cza(array.dds[1]) as dl;
            // For this family the component count comes from an entry in the dictionary of the
            // stream held in the second element. A missing or non-positive count gives 3.
            int count = ((profile != null) ? GetIntEntry(document, profile.ddy, jv.vtr(41766), null) : 3);
            components = ((count > 0) ? count : 3);
            name = jv.vtr(41342);
            return;
        }
        // Indexed family: the second element is the base space and the fourth is the lookup table,
        // given either as a byte string or as a stream that cu.czr decodes.
        if (family == jv.vtr(41333) || family == jv.vtr(63507))
        {
            dc baseSpace = document.cza(array.dds[1]);
            // The base is resolved recursively only for its component count, which decides how
            // wide each palette entry is.
            ResolveColorSpace(document, baseSpace, out _, out int baseComponents, out _, out _);
            paletteStride = ((baseComponents >= 3) ? 3 : 1);
            dc lookup = document.cza(array.dds[3]);
            byte[] table = null;
            if (lookup is dg)
            {
                table = ((dg)lookup).ddq;
            }
            else if (lookup is dl)
            {
                table = cu.czr((dl)lookup, document.cza);
            }
            palette = table;
            if (palette == null || baseComponents < 3)
            {
                return;
            }
            // A base of 3 or more components uses its own count as the stride, so a four-component
            // base gives stride 4 and triggers the four-component conversion in DecodeColors. A
            // smaller base keeps stride 1.
            paletteStride = baseComponents;
            return;
        }
        if (family == jv.vtr(63143) || family == jv.vtr(41293) || family == jv.vtr(41285))
        {
            components = 1;
            name = jv.vtr(63143);
            return;
        }
        if (family == jv.vtr(63146))
        {
            components = 4;
            name = jv.vtr(63146);
            return;
        }
        components = 3;
        name = jv.vtr(63782);
    }

    private static int GetComponentCount(string name)
    {
        if (name == jv.vtr(63143) || name == jv.vtr(41293) || name == jv.vtr(41285))
        {
            return 1;
        }
        if (name == jv.vtr(63146))
        {
            return 4;
        }
        return 3;
    }

    private static byte[] DecodeSoftMask(ct document, dj dictionary, int width, int height)
    {
        dl mask = document.cza(GetEntry(dictionary, jv.vtr(41307), null)) as dl;
        if (mask == null)
        {
            return null;
        }
        int maskWidth = GetIntEntry(document, mask.ddy, jv.vtr(41427), jv.vtr(41794));
        int maskHeight = GetIntEntry(document, mask.ddy, jv.vtr(41429), jv.vtr(41390));
        int bitsPerComponent = GetIntEntry(document, mask.ddy, jv.vtr(41066), jv.vtr(41395));
        if (bitsPerComponent == 0)
        {
            // Without a bit depth in the mask dictionary, samples are read as 8 bits.
            bitsPerComponent = 8;
        }
        string filter;
        byte[] data = cu.czq(mask, document.cza, out filter);
        if (filter != null || maskWidth <= 0 || maskHeight <= 0)
        {
            return null;
        }
        byte[] alpha = new byte[width * height];
        BitReader reader = new BitReader(data, maskWidth, bitsPerComponent, 1);
        double maxValue = (1 << bitsPerComponent) - 1;
        for (int row = 0; row < height; row++)
        {
            // Integer scaling picks the source row. For example, a 50-row mask on a 100-row image
            // maps row 37 to row 18.
            int sourceRow = ((maskHeight == height) ? row : (row * maskHeight / height));
            reader.StartRow(sourceRow);
            // The reader only moves forward, so lastRead tracks the last mask column consumed in
            // this row, and value holds that column's scaled sample.
            int lastRead = -1;
            int value = 255;
            for (int column = 0; column < width; column++)
            {
                int sourceColumn = ((maskWidth == width) ? column : (column * maskWidth / width));
                // Reads forward until the wanted source column is reached. When upscaling, a
                // sample is reused for repeated columns; when downscaling, skipped columns are
                // read and discarded so the reader stays in step.
                for (; lastRead < sourceColumn; lastRead++)
                {
                    value = ScaleSample(reader.Read(), maxValue);
                }
                alpha[row * width + column] = (byte)value;
            }
        }
        return alpha;
    }

    private static dc GetEntry(dj dictionary, string key, string alternateKey)
    {
        dc value = dictionary.ddu(key);
        if (value == null && alternateKey != null)
        {
            value = dictionary.ddu(alternateKey);
        }
        return value;
    }

    private static int GetIntEntry(ct document, dj dictionary, string key, string alternateKey)
    {
        dc value = document.cza(GetEntry(dictionary, key, alternateKey));
        if (!(value is df))
        {
            return 0;
        }
        return ((df)value).wdf;
    }

    private static bool GetBoolEntry(ct document, dj dictionary, string key, string alternateKey)
    {
        dc value = document.cza(GetEntry(dictionary, key, alternateKey));
        if (!(value is de))
        {
            return false;
        }
        return ((de)value).ddn;
    }

    private sealed class BitReader
    {
        private readonly byte[] data;

        private readonly int bitsPerComponent;

        private readonly int components;

        /// <summary>
        /// Bytes per row, rounded up to whole bytes. For example, a width of 10 with 1 component at
        /// 1 bit gives (10 + 7) / 8 = 2.
        /// </summary>
        private readonly int rowBytes;

        private int rowStart;

        /// <summary>
        /// Bit offset within the current row. It advances by bitsPerComponent on each Read, across
        /// all components of a pixel.
        /// </summary>
        private int bitPosition;

        public BitReader(byte[] data, int width, int bitsPerComponent, int components)
        {
            this.data = data;
            this.bitsPerComponent = bitsPerComponent;
            this.components = components;
            rowBytes = (width * components * bitsPerComponent + 7) / 8;
        }

        public void StartRow(int row)
        {
            rowStart = row * rowBytes;
            bitPosition = 0;
        }

        public int Read()
        {
            if (bitsPerComponent == 8)
            {
                int index = rowStart + bitPosition / 8;
                bitPosition += 8;
                if (index >= data.Length)
                {
                    return 0;
                }
                return data[index];
            }
            if (bitsPerComponent == 16)
            {
                int index = rowStart + bitPosition / 8;
                bitPosition += 16;
                if (index + 1 >= data.Length)
                {
                    return 0;
                }
                return (data[index] << 8) | data[index + 1];
            }
            // Other depths are assembled bit by bit. For example, at 2 bits the byte 10110000
            // yields 2 on the first read and 3 on the second.
            int value = 0;
            for (int i = 0; i < bitsPerComponent; i++)
            {
                int index = rowStart + bitPosition / 8;
                int shift = 7 - bitPosition % 8;
                int bit = ((index < data.Length) ? ((data[index] >> shift) & 1) : 0);
                value = (value << 1) | bit;
                bitPosition++;
            }
            return value;
        }
    }
}
