/*
 * Builds a font model from a parsed font dictionary and turns byte strings into glyph records that
 * carry a code, an optional text and an advance width. Create runs Load, which reads the base name
 * and an optional toUnicode map, then branches on the subtype into LoadComposite or LoadSimple.
 * Those fill the widths table and defaultWidth, plus either cidEncoding or the byte-to-text
 * encoding table, and both pass the descriptor to LoadDescriptor for style bits. DecodeGlyphs then
 * reads these fields: composite fonts advance by the byte count cidEncoding.crk reports and look
 * widths up by the mapped id, while simple fonts use one byte per code.
 */
using System;
using System.Collections.Generic;

internal sealed class PdfFont
{
    private readonly ct resolver;
    private bool isComposite;
    /// <summary>
    /// Consulted before the simple encoding table in DecodeGlyphs; when it is null, simple fonts
    /// fall back to encoding and composite glyphs get null text.
    /// </summary>
    private cc toUnicode;
    private cc cidEncoding;
    private Dictionary<int, string> encoding;
    private Dictionary<int, double> widths;
    /// <summary>
    /// Kept at 500 unless the descriptor's value (simple fonts) or the descendant's value
    /// (composite, 1000 when not a number) replaces it; GetWidth returns it for any code missing
    /// from widths.
    /// </summary>
    private double defaultWidth = 500.0;
    public string FontName = "";
    public bool IsBold;
    public bool IsItalic;
    /// <summary>
    /// Returns the width stored under key 32 when it is positive, otherwise 250. For composite
    /// fonts the key is a mapped id, not a byte code, because LoadCidWidths fills widths by id.
    /// </summary>
    public double SpaceWidth
    {
        get
        {
            double width;
            if (widths != null && widths.TryGetValue(32, out width) && width > 0.0)
            {
                return width;
            }
            return 250.0;
        }
    }

    /// <summary>
    /// Any exception thrown inside Load is swallowed. The caller still gets a font, with whatever
    /// fields were set before the failure and defaults for the rest, such as an empty FontName and
    /// a 500 default width.
    /// </summary>
    public static PdfFont Create(ct resolver, dj fontDictionary)
    {
        PdfFont result = new PdfFont(resolver);
        try
        {
            result.Load(fontDictionary);
        }
        catch
        {
        }
        return result;
    }

    private PdfFont(ct resolver)
    {
        this.resolver = resolver;
    }

    private void Load(dj font)
    {
        string subtype = GetName(resolver.cza(font.ddu(jv.vtr(42662))));
        string baseFont = GetName(resolver.cza(font.ddu(jv.vtr(41073))));
        FontName = baseFont;
        // A name with a '+' at index 6 and more than seven characters loses its first seven, so
        // "ABCDEFG" stays but "ABCDEF+Arial" becomes "Arial".
        FontName = StripSubsetPrefix(FontName);
        // This map is read before the subtype branch, so both font kinds can use it in
        // DecodeGlyphs.
        dc toUnicodeObject = resolver.cza(font.ddu(jv.vtr(41032)));
        if (toUnicodeObject is dl)
        {
            toUnicode = cc.crc(cu.czr((dl)toUnicodeObject, new Func<dc, dc>(resolver.cza)));
        }
        if (subtype == jv.vtr(41030))
        {
            LoadComposite(font);
        }
        else
        {
            LoadSimple(font);
        }
        // Style detection runs on the stripped but not yet cleaned name, so text after a '-' or
        // ',' is still visible to the name checks before CleanFontName cuts it off.
        DetectStyleFromName(font, subtype);
        FontName = CleanFontName(FontName);
    }

    private void LoadComposite(dj font)
    {
        isComposite = true;
        dc encodingObject = resolver.cza(font.ddu(jv.vtr(41048)));
        dh encodingName = encodingObject as dh;
        if (encodingName != null)
        {
            string name = encodingName.ddr;
            if (name.StartsWith(jv.vtr(41908)))
            {
                cidEncoding = cc.crd();
            }
            else
            {
                cidEncoding = cc.crd();
            }
        }
        else
        {
            if (encodingObject is dl)
            {
                cidEncoding = cc.crc(cu.czr((dl)encodingObject, new Func<dc, dc>(resolver.cza)));
            }
            else
            {
                cidEncoding = cc.crd();
            }
        }
        // Width keys for composite fonts are ids rather than byte codes. If there is no non-empty
        // descendant array, widths stays empty and defaultWidth stays 500.
        widths = new Dictionary<int, double>();
        di descendants = resolver.cza(font.ddu(jv.vtr(41047))) as di;
        if (descendants != null && descendants.dds.Count > 0)
        {
            dj descendant = resolver.cza(descendants.dds[0]) as dj;
            if (descendant != null)
            {
                dc defaultWidthObject = resolver.cza(descendant.ddu(jv.vtr(40999)));
                if (defaultWidthObject is df)
                {
                    defaultWidth = ((df)defaultWidthObject).ddo;
                }
                else
                {
                    defaultWidth = 1000.0;
                }
                LoadCidWidths(resolver.cza(descendant.ddu(jv.vtr(41794))) as di);
                dj descriptor = resolver.cza(descendant.ddu(jv.vtr(40996))) as dj;
                LoadDescriptor(descriptor);
            }
        }
    }

    /// <summary>
    /// Reads two entry shapes from one flat array. "start [w0 w1 ...]" assigns consecutive keys, so
    /// 10 [500 600] gives 10→500 and 11→600. "start end w" gives one width to a range, so 20 25 700
    /// sets keys 20 through 25 to 700.
    /// </summary>
    private void LoadCidWidths(di array)
    {
        if (array == null)
        {
            return;
        }
        int i = 0;
        while (i < array.dds.Count)
        {
            dc first = resolver.cza(array.dds[i]);
            // A leading item that is not a number is skipped one slot at a time until a start
            // number is found.
            if (!(first is df))
            {
                i++;
                continue;
            }
            int start = ((df)first).wdf;
            if (i + 1 < array.dds.Count && resolver.cza(array.dds[i + 1]) is di)
            {
                di list = (di)resolver.cza(array.dds[i + 1]);
                for (int j = 0; j < list.dds.Count; j++)
                {
                    dc item = resolver.cza(list.dds[j]);
                    if (item is df)
                    {
                        widths[start + j] = ((df)item).ddo;
                    }
                }
                i += 2;
            }
            else
            {
                // A range entry needs three items; a trailing start without its end and width ends
                // parsing.
                if (i + 2 >= array.dds.Count)
                {
                    break;
                }
                int end = GetInt(resolver.cza(array.dds[i + 1]));
                dc widthObject = resolver.cza(array.dds[i + 2]);
                // A non-numeric width in a range falls back to the default width already read from
                // the descendant.
                double width = (widthObject is df) ? ((df)widthObject).ddo : defaultWidth;
                for (int k = start; k <= end; k++)
                {
                    // This caps a single range at 65536 keys, so a huge end value cannot fill the
                    // dictionary without bound. An end below start assigns nothing.
                    if (k - start >= 65536)
                    {
                        break;
                    }
                    widths[k] = width;
                }
                i += 3;
            }
        }
    }

    private void LoadSimple(dj font)
    {
        isComposite = false;
        encoding = new Dictionary<int, string>();
        widths = new Dictionary<int, double>();
        // Later assignments override the default table: a name encoding replaces it outright, and
        // a dictionary's base encoding replaces it only when the name is non-empty.
        char[] table = cq.wcx;
        dc encodingObject = resolver.cza(font.ddu(jv.vtr(41048)));
        dj encodingDictionary = encodingObject as dj;
        if (encodingObject is dh)
        {
            table = cq.cws(((dh)encodingObject).ddr);
        }
        else
        {
            if (encodingDictionary != null)
            {
                string baseEncoding = GetName(resolver.cza(encodingDictionary.ddu(jv.vtr(41013))));
                if (baseEncoding.Length > 0)
                {
                    table = cq.cws(baseEncoding);
                }
            }
        }
        for (int i = 0; i < 256; i++)
        {
            // The table is indexed for all 256 byte codes; null tables and '\0' slots leave those
            // codes unmapped.
            char c = (table != null) ? table[i] : '\0';
            if (c != '\0')
            {
                encoding[i] = c.ToString();
            }
        }
        if (encodingDictionary != null)
        {
            di differences = resolver.cza(encodingDictionary.ddu(jv.vtr(40960))) as di;
            if (differences != null)
            {
                // In the differences array, a number resets the current code and each following
                // name fills the next code. For example, 65 n1 n2 maps 65 and 66. The code still
                // advances when cwt returns null.
                int code = 0;
                foreach (dc current in differences.dds)
                {
                    dc item = resolver.cza(current);
                    if (item is df)
                    {
                        code = ((df)item).wdf;
                    }
                    else
                    {
                        if (item is dh)
                        {
                            string text = cq.cwt(((dh)item).ddr);
                            if (text != null)
                            {
                                encoding[code] = text;
                            }
                            code++;
                        }
                    }
                }
            }
        }
        // A missing first-char value counts as 0, so the width array then maps from code 0.
        int firstChar = GetInt(resolver.cza(font.ddu(jv.vtr(40988))));
        di widthArray = resolver.cza(font.ddu(jv.vtr(41450))) as di;
        if (widthArray != null)
        {
            for (int j = 0; j < widthArray.dds.Count; j++)
            {
                dc item = resolver.cza(widthArray.dds[j]);
                if (item is df)
                {
                    widths[firstChar + j] = ((df)item).ddo;
                }
            }
        }
        dj descriptor = resolver.cza(font.ddu(jv.vtr(40996))) as dj;
        if (descriptor != null)
        {
            // This replaces the 500 default only when the value is a number.
            dc missingWidth = resolver.cza(descriptor.ddu(jv.vtr(41443)));
            if (missingWidth is df)
            {
                defaultWidth = ((df)missingWidth).ddo;
            }
        }
        LoadDescriptor(descriptor);
    }

    private void DetectStyleFromName(dj font, string subtype)
    {
        // The checks are case-insensitive because the name is lowered first. The flags only ever
        // turn on here, so styles already set by LoadDescriptor are kept.
        string name = FontName.ToLowerInvariant();
        if (name.Contains(jv.vtr(61090)))
        {
            IsBold = true;
        }
        if (name.Contains(jv.vtr(61118)) || name.Contains(jv.vtr(61111)))
        {
            IsItalic = true;
        }
    }

    private void LoadDescriptor(dj descriptor)
    {
        if (descriptor == null)
        {
            return;
        }
        dc flagsObject = resolver.cza(descriptor.ddu(jv.vtr(41470)));
        df flagsNumber = flagsObject as df;
        if (flagsNumber != null)
        {
            int flags = flagsNumber.wdf;
            // Bit value 262144 sets IsBold and bit value 64 sets IsItalic; other bits are ignored.
            if ((flags & 262144) != 0)
            {
                IsBold = true;
            }
            if ((flags & 64) != 0)
            {
                IsItalic = true;
            }
        }
        dc italicAngle = resolver.cza(descriptor.ddu(jv.vtr(41456)));
        // Any italic angle whose magnitude exceeds 0.01 counts as italic, whatever its sign.
        if (italicAngle is df && System.Math.Abs(((df)italicAngle).ddo) > 0.01)
        {
            IsItalic = true;
        }
        resolver.cza(descriptor.ddu(jv.vtr(41420)));
    }

    public List<cv> DecodeGlyphs(byte[] bytes)
    {
        List<cv> list = new List<cv>();
        if (bytes == null)
        {
            return list;
        }
        // For composite fonts, the text lookup uses the raw code but the width lookup uses the id
        // from crm, since widths are keyed by id there.
        if (isComposite)
        {
            int position = 0;
            while (position < bytes.Length)
            {
                int consumed;
                // crk reads one code starting at position and reports how many bytes it used, and
                // position advances by that count.
                int code = cidEncoding.crk(bytes, position, out consumed);
                position += consumed;
                int cid = cidEncoding.crm(code);
                list.Add(new cv
                {
                    daj = code,
                    dah = ((toUnicode != null) ? toUnicode.crl(code) : null),
                    dai = GetWidth(cid)
                });
            }
        }
        else
        {
            for (int i = 0; i < bytes.Length; i++)
            {
                // Simple fonts treat each byte as one code. Text comes from toUnicode first, then
                // the encoding table, and stays null if neither has it.
                int code = (int)bytes[i];
                string text = (toUnicode != null) ? toUnicode.crl(code) : null;
                if (text == null && encoding != null)
                {
                    encoding.TryGetValue(code, out text);
                }
                list.Add(new cv
                {
                    daj = code,
                    dah = text,
                    dai = GetWidth(code)
                });
            }
        }
        return list;
    }

    private double GetWidth(int code)
    {
        double result;
        if (widths != null && widths.TryGetValue(code, out result))
        {
            return result;
        }
        return defaultWidth;
    }

    /// <summary>
    /// Returns an empty string for anything that is not a dh, so callers can compare or check
    /// Length without a null test.
    /// </summary>
    private static string GetName(dc value)
    {
        if (!(value is dh))
        {
            return "";
        }
        return ((dh)value).ddr;
    }

    /// <summary>
    /// Returns 0 for anything that is not a df. That makes a missing first-char default to code 0
    /// and a missing range end produce no range keys when the start is positive.
    /// </summary>
    private int GetInt(dc value)
    {
        if (!(value is df))
        {
            return 0;
        }
        return ((df)value).wdf;
    }

    private static string StripSubsetPrefix(string name)
    {
        if (!string.IsNullOrEmpty(name) && name.Length > 7 && name[6] == '+')
        {
            return name.Substring(7);
        }
        return name ?? "";
    }

    private static string CleanFontName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return "";
        }
        // A separator at index 0 is ignored because index must be positive, so "-Bold" is kept
        // whole. "Arial,Bold" becomes "Arial".
        int index = name.IndexOfAny(new char[]
        {
            '-',
            ','
        });
        if (index > 0)
        {
            name = name.Substring(0, index);
        }
        name = RemoveSuffix(name, jv.vtr(41414));
        name = RemoveSuffix(name, jv.vtr(41433));
        name = RemoveSuffix(name, jv.vtr(41438));
        if (name.Length <= 0)
        {
            return "";
        }
        return name;
    }

    private static string RemoveSuffix(string value, string suffix)
    {
        // The value must be strictly longer than the suffix, so a name equal to a suffix is kept
        // rather than emptied.
        if (value.Length > suffix.Length && value.EndsWith(suffix))
        {
            return value.Substring(0, value.Length - suffix.Length);
        }
        return value;
    }
}
