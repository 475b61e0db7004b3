/*
 * Reads one page's entries from its page dictionary, passing each looked-up value through
 * document.cza before its type is checked. GetMediaBox returns a box with sorted corners,
 * GetContents joins one or several content streams into one byte array, and Resources returns a
 * dictionary or null.
 */
using System;
using System.IO;

internal sealed class PdfPage
{
    private readonly ct document;

    private readonly PdfDictionary dictionary;

    public PdfDictionary Resources
    {
        get
        {
            // Null when the entry is missing or is not a dictionary after cza.
            return document.cza(dictionary.Get(jv.vtr(42634))) as PdfDictionary;
        }
    }

    public PdfPage(ct document, PdfDictionary dictionary)
    {
        this.document = document;
        this.dictionary = dictionary;
    }

    public double[] GetMediaBox()
    {
        // A missing entry, a value that is not an array, or an array shorter than four falls back
        // to a 612 by 792 box at the origin.
        if (!(document.cza(dictionary.Get(jv.vtr(41790))) is PdfArray array) || array.Items.Count < 4)
        {
            return new double[4]
            {
            0.0,
            0.0,
            612.0,
            792.0
            };
        }

        double num = ToDouble(array.Items[0]);
        double num2 = ToDouble(array.Items[1]);
        double num3 = ToDouble(array.Items[2]);
        double num4 = ToDouble(array.Items[3]);
        // Corners are sorted, so [612 792 0 0] comes back as [0 0 612 792]; non-number items count
        // as 0.
        return new double[4]
        {
        Math.Min(num, num3),
        Math.Min(num2, num4),
        Math.Max(num, num3),
        Math.Max(num2, num4)
        };
    }

    public byte[] GetContents()
    {
        PdfObject contents = document.cza(dictionary.Get(jv.vtr(41309)));
        using (MemoryStream memoryStream = new MemoryStream())
        {
            if (contents is PdfStream stream)
            {
                AppendStream(memoryStream, stream);
            }
            else if (contents is PdfArray array)
            {
                foreach (PdfObject item in array.Items)
                {
                    if (document.cza(item) is PdfStream part)
                    {
                        AppendStream(memoryStream, part);
                        // A newline after each part keeps the last token of one stream from
                        // joining the first token of the next.
                        memoryStream.WriteByte(10);
                    }
                }
            }

            return memoryStream.ToArray();
        }
    }

    private void AppendStream(MemoryStream output, PdfStream stream)
    {
        byte[] array = cu.czr(stream, document.cza);
        if (array != null)
        {
            output.Write(array, 0, array.Length);
        }
    }

    private double ToDouble(PdfObject value)
    {
        if (document.cza(value) is PdfNumber number)
        {
            return number.Value;
        }

        return 0.0;
    }
}
