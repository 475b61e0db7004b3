/*
 * Builds the ordered list of cm items for one cn page from three sources: regions found by ds.dfn,
 * the output of dx.dgw on the page's cuk elements, and the page's cum images turned into Word
 * picture paragraphs. Elements inside any region are removed before dx.dgw runs, so each region
 * stands in for them with its own item. The final list is sorted by cuh.
 */
using System.Collections.Generic;
using System.Globalization;
using Independentsoft.Office.Word;

internal static class PdfPageConverter
{
    private const double EmusPerPoint = 12700.0;

    /// <summary>
    /// imageIndex is passed by ref, so picture numbers keep counting up across calls.
    /// </summary>
    public static List<cm> Convert(cn page, ref int imageIndex)
    {
        List<cm> list = new List<cm>();
        List<ds.dt> list2 = ds.dfn(page);
        cn filtered = page;
        if (list2.Count > 0)
        {
            filtered = ExcludeElements(page, list2);
        }

        list.AddRange(dx.dgw(filtered));
        foreach (ds.dt item in list2)
        {
            cm @object = new cm();
            @object.cuh = item.dgc;
            @object.cuj = item.dgg;
            list.Add(@object);
        }

        foreach (cl item2 in page.cum)
        {
            if (item2.cub != null && item2.cub.Length != 0)
            {
                Paragraph paragraph = CreateImageParagraph(item2, ref imageIndex);
                if (paragraph != null)
                {
                    cm object2 = new cm();
                    object2.cuh = item2.cue;
                    object2.cui = paragraph;
                    list.Add(object2);
                }
            }
        }

        // List.Sort is not stable, so items with equal cuh may come out in any order.
        list.Sort((left, right) => left.cuh.CompareTo(right.cuh));
        return list;
    }

    private static Paragraph CreateImageParagraph(cl image, ref int imageIndex)
    {
        // Sizes are scaled by 12700 per point, so a size of 72 gives 914400, which is also the
        // fallback for zero or negative sizes.
        long num = (long)System.Math.Round(image.cuf * EmusPerPoint);
        long num2 = (long)System.Math.Round(image.cug * EmusPerPoint);
        long num3 = num;
        long num4 = num2;
        if (num3 <= 0)
        {
            num3 = 914400L;
        }

        if (num4 <= 0)
        {
            num4 = 914400L;
        }

        // Incremented before use, so a counter that starts at 0 numbers the first picture 1.
        imageIndex++;
        bool flag = image.cuc == jv.vtr(7031);
        string text = (flag ? jv.vtr(6957) : jv.vtr(6944));
        DrawingObject drawingObject = new DrawingObject(new Independentsoft.Office.Word.Drawing.Inline(new Independentsoft.Office.Drawing.Picture(jv.vtr(32224) + imageIndex + text, image.cub))
        {
            Size = new Independentsoft.Office.Word.Drawing.DrawingObjectSize(num3, num4),
            ID = imageIndex.ToString(CultureInfo.InvariantCulture),
            Name = jv.vtr(53823) + imageIndex
        });
        Run run = new Run();
        run.Add(drawingObject);
        Paragraph paragraph = new Paragraph();
        paragraph.Add(run);
        return paragraph;
    }

    /// <summary>
    /// Builds a new cn that shares cun, cuo, cum and cul with the original and keeps only the cuk
    /// elements that no region's dgh matches.
    /// </summary>
    private static cn ExcludeElements(cn page, List<ds.dt> regions)
    {
        cn cn2 = new cn();
        cn2.cun = page.cun;
        cn2.cuo = page.cuo;
        cn2.cum = page.cum;
        cn2.cul = page.cul;
        foreach (cj item in page.cuk)
        {
            bool flag = false;
            foreach (ds.dt item2 in regions)
            {
                if (item2.dgh(item))
                {
                    flag = true;
                    break;
                }
            }

            if (!flag)
            {
                cn2.cuk.Add(item);
            }
        }

        return cn2;
    }
}
