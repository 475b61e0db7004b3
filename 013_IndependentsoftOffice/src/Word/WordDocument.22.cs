/*
 * Collects per-page drawing commands and writes the whole document as numbered objects followed by
 * an offset table and trailer. The page canvas class appends text, line, rectangle and image
 * commands to a string buffer, and records which registered images and links the page uses along
 * with its width and height. The writer class registers image bytes, converting each into a stored
 * image entry. WriteTo then numbers every object up front, writes the objects in that order while
 * recording each start offset, and finishes with the offset table. RegisterImage must run before
 * AppendImage so the page can use the 1-based index it returns, and every page and image must
 * exist before WriteTo.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a Microsoft Word document.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        private partial class bm
        {
            /// <summary>
            /// Registered image indices this page draws, each listed once in first-use order.
            /// WriteTo turns them into the page's image resources and keeps only indices between 1
            /// and the image count.
            /// </summary>
            public List<int> UsedImages = new List<int>();
            /// <summary>
            /// Links placed on this page. WriteTo gives each one its own object number right after
            /// the page's numbers and lists them on the page object.
            /// </summary>
            public List<WordDocument.bg> Links = new List<WordDocument.bg>();
            /// <summary>
            /// Accumulated drawing commands for the page. WriteTo encodes this text and stores it
            /// compressed or raw, whichever is smaller.
            /// </summary>
            private StringBuilder content = new StringBuilder();

            /// <summary>
            /// Stores the page width and height in bzp and bzq, which WriteTo prints as the page
            /// size. The values are not checked, so a zero or negative size passes straight
            /// through.
            /// </summary>
            public bm(double width, double height)
            {
                bzp = width;
                bzq = height;
            }

            public bool HasContent => content.Length > 0;

            public string GetContent() => content.ToString();

            /// <summary>
            /// Emits one self-contained text block. It opens the block, selects fontName at
            /// fontSize, sets an optional colour and optional spacing, moves to x,y, shows the text
            /// and closes the block. The text is inserted verbatim with no escaping here, so
            /// callers must pass it already prepared.
            /// </summary>
            public void AppendText(string text, string fontName, double fontSize, double x, double y,
                                   string color, double spacing)
            {
                content.Append(jv.vtr(63804));
                content.Append(jv.vtr(27454) + fontName + jv.vtr(32472) + Format(fontSize) + jv.vtr(63792));
                // A null or empty colour skips the colour command entirely.
                if (!string.IsNullOrEmpty(color))
                    content.Append(color + jv.vtr(63755));
                // Spacing is written only above 0.01, so zero, tiny or negative values leave it
                // out.
                if (spacing > 0.01)
                    content.Append(Format(spacing) + jv.vtr(63758));
                content.Append(Format(x) + jv.vtr(32472) + Format(y) + jv.vtr(63745));
                content.Append(jv.vtr(63748) + text + jv.vtr(63770));
                content.Append(jv.vtr(63772));
            }

            /// <summary>
            /// Uses the same block structure as AppendText, but inserts operators raw where the
            /// single show-text command would go, so the caller supplies its own sequence. There is
            /// no spacing option.
            /// </summary>
            public void AppendTextOperators(string fontName, double fontSize, double x, double y,
                                            string color, string operators)
            {
                content.Append(jv.vtr(63804));
                content.Append(jv.vtr(27454) + fontName + jv.vtr(32472) + Format(fontSize) + jv.vtr(63792));
                if (!string.IsNullOrEmpty(color))
                    content.Append(color + jv.vtr(63755));
                content.Append(Format(x) + jv.vtr(32472) + Format(y) + jv.vtr(63745));
                content.Append(operators + jv.vtr(4595));
                content.Append(jv.vtr(63772));
            }

            /// <summary>
            /// Strokes a segment from x1,y1 to x2,y2, writing colour and width before the path
            /// every time. color is appended without a null check; in C# a null simply concatenates
            /// as an empty string.
            /// </summary>
            public void AppendLine(double x1, double y1, double x2, double y2, string color, double lineWidth)
            {
                content.Append(color + jv.vtr(63760));
                content.Append(Format(lineWidth) + jv.vtr(63211));
                content.Append(Format(x1) + jv.vtr(32472) + Format(y1) + jv.vtr(63215));
                content.Append(Format(x2) + jv.vtr(32472) + Format(y2) + jv.vtr(63203));
                content.Append(jv.vtr(63207));
            }

            /// <summary>
            /// Works like AppendLine, but first writes the dash lengths in order, separated like
            /// coordinates, and appends one extra fragment after the stroke. An empty dashPattern
            /// writes an empty list; a null one throws NullReferenceException at Length.
            /// </summary>
            public void AppendDashedLine(double x1, double y1, double x2, double y2, string color, double lineWidth,
                                         double[] dashPattern)
            {
                content.Append(color + jv.vtr(63760));
                content.Append(Format(lineWidth) + jv.vtr(63211));
                content.Append(jv.vtr(32386));
                for (int i = 0; i < dashPattern.Length; i++)
                {
                    if (i > 0)
                        content.Append(jv.vtr(32472));
                    content.Append(Format(dashPattern[i]));
                }
                content.Append(jv.vtr(63204));
                content.Append(Format(x1) + jv.vtr(32472) + Format(y1) + jv.vtr(63215));
                content.Append(Format(x2) + jv.vtr(32472) + Format(y2) + jv.vtr(63203));
                content.Append(jv.vtr(63207));
                content.Append(jv.vtr(63229));
            }

            /// <summary>
            /// Fills the rectangle given by x, y, width and height. As in AppendLine, the colour is
            /// always written and a null colour concatenates as empty.
            /// </summary>
            public void FillRectangle(double x, double y, double width, double height, string color)
            {
                content.Append(color + jv.vtr(63755));
                content.Append(Format(x) + jv.vtr(32472) + Format(y) + jv.vtr(32472) + Format(width) + jv.vtr(32472) + Format(height) + jv.vtr(63221));
                content.Append(jv.vtr(63176));
            }

            /// <summary>
            /// Records imageIndex for the page's resources, then draws the image through a
            /// transform built from width, height, x and y. It refers to the image by a name built
            /// from its index, which matches the names WriteTo puts in the page resources. A -1 or
            /// other out-of-range index is still drawn here but gets no resource entry in WriteTo.
            /// </summary>
            public void AppendImage(int imageIndex, double x, double y, double width, double height)
            {
                if (!UsedImages.Contains(imageIndex))
                    UsedImages.Add(imageIndex);
                content.Append(jv.vtr(63181));
                content.Append(Format(width) + jv.vtr(63170) + Format(height) + jv.vtr(32472) + Format(x) + jv.vtr(32472) + Format(y) + jv.vtr(63172));
                content.Append(jv.vtr(63199) + imageIndex.ToString() + jv.vtr(63186));
                content.Append(jv.vtr(63189));
            }

            /// <summary>
            /// Formats every coordinate and size with the invariant culture, so the decimal
            /// separator is a period whatever the current thread culture is.
            /// </summary>
            private static string Format(double d)
            {
                return d.ToString(jv.vtr(63915), CultureInfo.InvariantCulture);
            }
        }

        private partial class bn
        {
            /// <summary>
            /// Optional bookmark list. When it is non-empty, WriteTo builds an outline tree from
            /// each entry's level, target page and vertical value.
            /// </summary>
            public List<WordDocument.bf> Bookmarks;
            /// <summary>
            /// Optional font set. Its cdg list, when present, supplies the embedded fonts, and each
            /// embedded font receives five consecutive object numbers.
            /// </summary>
            public WordDocument.bt Fonts;
            /// <summary>
            /// Document info strings, each written only when it is non-null and non-empty.
            /// </summary>
            public string Title;
            public string Author;
            public string Subject;
            public string Keywords;
            public string Creator;

            /// <summary>
            /// Returns the new entry's 1-based position in cal, or -1 on failure. Failure covers
            /// null or empty data, an unhandled type, a failed decode, a null from compression, or
            /// any exception. One detected type is kept as-is, with its dimensions read from its
            /// bytes. Three other types are decoded to pixels, recompressed, and may carry a
            /// separate alpha mask.
            /// </summary>
            public int RegisterImage(byte[] data)
            {
                if (data == null || data.Length == 0)
                    return -1;

                int cached;
                // Results are cached in cam under the data key, so a repeat call returns the first
                // answer without processing the bytes again.
                if (cam.TryGetValue(data, out cached))
                    return cached;

                int objNum = -1;
                string imageType = WordDocument.bpz(data);
                try
                {
                    if (imageType == jv.vtr(7031))
                    {
                        // These defaults remain if bqa leaves the ref values unchanged.
                        int width = 1;
                        int height = 1;
                        int components = 3;
                        WordDocument.bqa(data, ref width, ref height, ref components);
                        WordDocument.bl image = new WordDocument.bl();
                        image.bzj = true;
                        image.bzk = data;
                        image.bzm = width;
                        image.bzn = height;
                        string colorSpace;
                        // The component count picks the colour space. Counts 4 and 1 have their
                        // own values; every other count, including the default 3, shares the value
                        // the decoded types use.
                        switch (components)
                        {
                            case 4:
                                colorSpace = jv.vtr(63146);
                                break;
                            case 1:
                                colorSpace = jv.vtr(63143);
                                break;
                            default:
                                colorSpace = jv.vtr(63782);
                                break;
                        }
                        image.bzo = colorSpace;
                        cal.Add(image);
                        // The count right after Add is the new entry's 1-based position, which
                        // AppendImage and the page resources use to find it again.
                        objNum = cal.Count;
                    }
                    else if (imageType == jv.vtr(6977) || imageType == jv.vtr(7001) || imageType == jv.vtr(6981))
                    {
                        int width, height;
                        byte[] pixels = null;
                        byte[] alpha = null;
                        bool decoded;
                        // Only the first and third decoders return alpha. For the second, alpha
                        // stays null, so no mask is built.
                        if (imageType == jv.vtr(6977))
                            decoded = WordDocument.bqd(data, out width, out height, out pixels, out alpha);
                        else if (imageType == jv.vtr(7001))
                            decoded = WordDocument.bqh(data, out width, out height, out pixels);
                        else
                            decoded = WordDocument.bqj(data, out width, out height, out pixels, out alpha);

                        // An image is stored only when the decoder reports success, returns pixels
                        // and gives positive dimensions; otherwise objNum stays -1.
                        if (decoded && pixels != null && width > 0 && height > 0)
                        {
                            byte[] compressed = WordDocument.bqc(pixels);
                            if (compressed != null)
                            {
                                WordDocument.bl image = new WordDocument.bl();
                                image.bzj = false;
                                image.bzk = compressed;
                                image.bzm = width;
                                image.bzn = height;
                                image.bzo = jv.vtr(63782);
                                // The alpha bytes are compressed separately into bzl, and WriteTo
                                // writes them as a second object that the image refers to.
                                if (alpha != null)
                                    image.bzl = WordDocument.bqc(alpha);
                                cal.Add(image);
                                objNum = cal.Count;
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception during detection, decoding or compression is swallowed and
                    // reported as -1.
                    objNum = -1;
                }
                // Failures are cached too, so a failing image is not retried on later calls with
                // the same key.
                cam[data] = objNum;
                return objNum;
            }

            /// <summary>
            /// Numbers every object first, starting at 1: standard fonts, five per embedded font,
            /// each image and its optional mask, then each page's content, page and link objects,
            /// then the outline root and items, and finally the page list, info and catalog. For
            /// example, two standard fonts, one masked image and one page with one link give fonts
            /// 1-2, image 3, mask 4, content 5, page 6, link 7, page list 8, info 9 and catalog 10.
            /// Objects refer forward to numbers not yet written, so every number must be fixed
            /// before writing starts.
            /// </summary>
            public void WriteTo(System.IO.Stream stream)
            {
                // All fragments and page text use this one encoding. position adds the length of
                // each write, and each recorded offset is read from position.
                Encoding encoding = Encoding.GetEncoding(28591);
                int next = 1;
                int fontBase = next;
                next += can.Length;

                // A missing font set, or a set without an embedded list, counts as having no
                // embedded fonts.
                List<WordDocument.bs> embeddedFonts = (Fonts != null && Fonts.cdg != null)
                    ? Fonts.cdg
                    : new List<WordDocument.bs>();

                foreach (WordDocument.bs font in embeddedFonts)
                {
                    font.ccy = next++;
                    font.ccz = next++;
                    font.cda = next++;
                    font.cdb = next++;
                    font.cdc = next++;
                }

                foreach (WordDocument.bl image in cal)
                {
                    image.bzh = next++;
                    // A mask gets its number right after its image. WriteTo checks both bzl and
                    // bzi before it refers to the mask.
                    if (image.bzl != null)
                        image.bzi = next++;
                }

                // Page-related numbers are kept per page index so each page object can refer to
                // its content and links.
                int[] contentIds = new int[cad.Count];
                int[] pageIds = new int[cad.Count];
                int[][] linkIds = new int[cad.Count][];
                for (int i = 0; i < cad.Count; i++)
                {
                    contentIds[i] = next++;
                    pageIds[i] = next++;
                    linkIds[i] = new int[cad[i].Links.Count];
                    for (int j = 0; j < cad[i].Links.Count; j++)
                        linkIds[i][j] = next++;
                }

                // Outlines are written only for a non-null, non-empty bookmark list. Otherwise
                // outlinesId stays 0 and the catalog leaves out the outline reference.
                bool hasOutlines = Bookmarks != null && Bookmarks.Count > 0;
                int outlinesId = 0;
                int[] outlineIds = null;
                if (hasOutlines)
                {
                    outlinesId = next++;
                    outlineIds = new int[Bookmarks.Count];
                    for (int i = 0; i < Bookmarks.Count; i++)
                        outlineIds[i] = next++;
                }

                int pagesId = next++;
                int infoId = next++;
                int catalogId = next++;
                int lastId = next - 1;
                // offsets is sized one past the highest number, so it can be indexed directly by
                // object number; slot 0 is unused.
                long[] offsets = new long[lastId + 1];
                long position = 0L;

                byte[] header = encoding.GetBytes(jv.vtr(63164));
                stream.Write(header, 0, header.Length);
                position += header.Length;
                // A fixed byte sequence follows the header, and its length is counted into
                // position like every other write.
                byte[] binaryMarker = new byte[] { 37, 226, 227, 207, 211, 10 };
                stream.Write(binaryMarker, 0, binaryMarker.Length);
                position += binaryMarker.Length;

                // Each standard font becomes a small object built from its can entry. Page
                // resources name it by its 1-based index.
                for (int i = 0; i < can.Length; i++)
                {
                    int fontId = fontBase + i;
                    offsets[fontId] = position;
                    string fontObject = fontId.ToString() + jv.vtr(63114) + can[i] + jv.vtr(63096);
                    position += cas(stream, encoding, fontObject);
                }

                foreach (WordDocument.bs font in embeddedFonts)
                {
                    // caq is handed offsets and the current position for one embedded font, and
                    // its return value advances position.
                    position += caq(stream, encoding, offsets, position, font);
                }

                foreach (WordDocument.bl image in cal)
                {
                    offsets[image.bzh] = position;
                    StringBuilder imageHeader = new StringBuilder();
                    // The header carries width, height and colour space, then one of two fragments
                    // chosen by bzj: bytes kept as-is versus recompressed pixels. A mask reference
                    // follows when there is one, then the data length, which must equal the bytes
                    // written next.
                    imageHeader.Append(image.bzh.ToString() + jv.vtr(63057) + image.bzm.ToString() + jv.vtr(62976) + image.bzn.ToString() + jv.vtr(63006) + image.bzo + jv.vtr(63471) + (image.bzj ? jv.vtr(63428) : jv.vtr(63432)));
                    if (image.bzl != null && image.bzi > 0)
                        imageHeader.Append(jv.vtr(63442) + image.bzi.ToString() + jv.vtr(63401));
                    imageHeader.Append(jv.vtr(63404) + image.bzk.Length.ToString() + jv.vtr(63418));
                    position += cas(stream, encoding, imageHeader.ToString());
                    stream.Write(image.bzk, 0, image.bzk.Length);
                    position += image.bzk.Length;
                    position += cas(stream, encoding, jv.vtr(63414));

                    if (image.bzl != null && image.bzi > 0)
                    {
                        // The mask object comes directly after its image, uses the same
                        // dimensions, and is recorded under bzi.
                        offsets[image.bzi] = position;
                        string maskHeader = string.Concat(
                            image.bzi.ToString(), jv.vtr(63057),
                            image.bzm.ToString(), jv.vtr(62976),
                            image.bzn.ToString(), jv.vtr(63387),
                            image.bzl.Length.ToString(), jv.vtr(63418));
                        position += cas(stream, encoding, maskHeader);
                        stream.Write(image.bzl, 0, image.bzl.Length);
                        position += image.bzl.Length;
                        position += cas(stream, encoding, jv.vtr(63414));
                    }
                }

                for (int i = 0; i < cad.Count; i++)
                {
                    WordDocument.bm page = cad[i];
                    byte[] raw = encoding.GetBytes(page.GetContent());
                    byte[] compressed = WordDocument.bqc(raw);
                    // The compressed form is used only when bqc succeeds and its result is
                    // strictly shorter. Otherwise the raw bytes are written and the header leaves
                    // out the compression fragment.
                    bool useCompressed = compressed != null && compressed.Length < raw.Length;
                    byte[] streamData = useCompressed ? compressed : raw;

                    offsets[contentIds[i]] = position;
                    string contentHeader = string.Concat(
                        contentIds[i].ToString(), jv.vtr(63312),
                        streamData.Length.ToString(),
                        useCompressed ? jv.vtr(63269) : "",
                        jv.vtr(63418));
                    position += cas(stream, encoding, contentHeader);
                    stream.Write(streamData, 0, streamData.Length);
                    position += streamData.Length;
                    position += cas(stream, encoding, jv.vtr(63414));

                    offsets[pageIds[i]] = position;
                    StringBuilder pageObject = new StringBuilder();
                    // The page object refers to the page list, gives its size from bzp and bzq,
                    // refers to its content and lists its resources.
                    pageObject.Append(pageIds[i].ToString() + jv.vtr(63247));
                    pageObject.Append(jv.vtr(63239) + pagesId.ToString() + jv.vtr(62703));
                    pageObject.Append(jv.vtr(62689) + cat(page.bzp) + jv.vtr(32472) + cat(page.bzq) + jv.vtr(62705));
                    pageObject.Append(jv.vtr(62710) + contentIds[i].ToString() + jv.vtr(62703));
                    pageObject.Append(jv.vtr(62659));
                    // Every page lists every standard and embedded font, whether or not its
                    // content uses them.
                    for (int f = 0; f < can.Length; f++)
                    {
                        pageObject.Append(string.Concat(jv.vtr(62635), (f + 1).ToString(), jv.vtr(32472), (fontBase + f).ToString(), jv.vtr(62703)));
                    }
                    foreach (WordDocument.bs font in embeddedFonts)
                    {
                        pageObject.Append(jv.vtr(27454) + font.ccx + jv.vtr(32472) + font.ccy.ToString() + jv.vtr(62703));
                    }
                    pageObject.Append(jv.vtr(62632));
                    if (page.UsedImages.Count > 0)
                    {
                        pageObject.Append(jv.vtr(62636));
                        foreach (int imageIndex in page.UsedImages)
                        {
                            // The name pairs the index with that image's object number. An
                            // out-of-range index, such as a -1 passed on from a failed
                            // registration, gets no entry.
                            if (imageIndex >= 1 && imageIndex <= cal.Count)
                                pageObject.Append(jv.vtr(63199) + imageIndex.ToString() + jv.vtr(32472) + cal[imageIndex - 1].bzh.ToString() + jv.vtr(62703));
                        }
                        pageObject.Append(jv.vtr(62632));
                    }
                    pageObject.Append(jv.vtr(62632));
                    // The link list is written only when the page has links.
                    if (linkIds[i].Length != 0)
                    {
                        pageObject.Append(jv.vtr(62655));
                        foreach (int linkId in linkIds[i])
                            pageObject.Append(linkId.ToString() + jv.vtr(62703));
                        pageObject.Append(jv.vtr(62705));
                    }
                    pageObject.Append(jv.vtr(62645));
                    position += cas(stream, encoding, pageObject.ToString());

                    // Link objects come directly after their page, in numbering order. Each has a
                    // rectangle from four coordinates and the target text returned by bpx.
                    for (int j = 0; j < page.Links.Count; j++)
                    {
                        WordDocument.bg link = page.Links[j];
                        offsets[linkIds[i][j]] = position;
                        string target = WordDocument.bpx(link.bxh);
                        string linkObject = linkIds[i][j].ToString() + jv.vtr(62594) + cat(link.bxd) + jv.vtr(32472) + cat(link.bxe) + jv.vtr(32472) + cat(link.bxf) + jv.vtr(32472) + cat(link.bxg) + jv.vtr(62588) + target + jv.vtr(62503);
                        position += cas(stream, encoding, linkObject);
                    }
                }

                if (hasOutlines)
                {
                    // Rebuilds a tree from the flat bookmark list using each entry's level bxa,
                    // with -1 meaning no relation. The stack holds the current chain of ancestors.
                    int count = Bookmarks.Count;
                    int[] parent = new int[count];
                    int[] prev = new int[count];
                    int[] nextSibling = new int[count];
                    int[] firstChild = new int[count];
                    int[] lastChild = new int[count];
                    int[] descendants = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        parent[i] = -1;
                        prev[i] = -1;
                        nextSibling[i] = -1;
                        firstChild[i] = -1;
                        lastChild[i] = -1;
                    }

                    List<int> stack = new List<int>();
                    int firstTop = -1;
                    int lastTop = -1;
                    for (int i = 0; i < count; i++)
                    {
                        int level = Bookmarks[i].bxa;
                        // Pops entries of equal or deeper level, leaving the nearest earlier
                        // bookmark with a smaller level on top. For levels 1, 2, 2, 1: entry 1
                        // gets parent 0; entry 2 gets parent 0 with previous sibling 1; entry 3
                        // pops both and becomes a top-level sibling after entry 0. A jump from
                        // level 1 to 3 still attaches to the level-1 entry.
                        while (stack.Count > 0 && Bookmarks[stack[stack.Count - 1]].bxa >= level)
                            stack.RemoveAt(stack.Count - 1);

                        if (stack.Count > 0)
                        {
                            int p = stack[stack.Count - 1];
                            parent[i] = p;
                            if (firstChild[p] == -1)
                            {
                                firstChild[p] = i;
                            }
                            else
                            {
                                prev[i] = lastChild[p];
                                nextSibling[lastChild[p]] = i;
                            }
                            lastChild[p] = i;
                        }
                        else
                        {
                            // Entries left with no ancestor join the top-level sibling chain,
                            // whose ends are tracked by firstTop and lastTop.
                            if (firstTop == -1)
                            {
                                firstTop = i;
                            }
                            else
                            {
                                prev[i] = lastTop;
                                nextSibling[lastTop] = i;
                            }
                            lastTop = i;
                        }
                        stack.Add(i);

                        // Each new entry adds one to the descendant count of every ancestor. In
                        // the 1, 2, 2, 1 example, entry 0 ends with 2.
                        int ancestor = parent[i];
                        while (ancestor != -1)
                        {
                            descendants[ancestor]++;
                            ancestor = parent[ancestor];
                        }
                    }

                    offsets[outlinesId] = position;
                    // The root points at the first and last top-level items and carries the total
                    // bookmark count. firstTop is always set by now, because entry 0 always
                    // becomes top-level.
                    string outlinesObject = outlinesId.ToString() + jv.vtr(62519) + outlineIds[firstTop].ToString() + jv.vtr(62485) + outlineIds[lastTop].ToString() + jv.vtr(62945) + count.ToString() + jv.vtr(62972);
                    position += cas(stream, encoding, outlinesObject);

                    for (int i = 0; i < count; i++)
                    {
                        offsets[outlineIds[i]] = position;
                        WordDocument.bf bookmark = Bookmarks[i];
                        // A bookmark whose page index bxb is out of range points to the first
                        // page, which requires at least one page to exist.
                        int targetPage = bookmark.bxb >= 0 && bookmark.bxb < pageIds.Length ? pageIds[bookmark.bxb] : pageIds[0];
                        StringBuilder item = new StringBuilder();
                        item.Append(outlineIds[i].ToString() + jv.vtr(62920) + WordDocument.bpx(bookmark.bwz) + jv.vtr(62941));
                        // Top-level items name the outline root as their parent.
                        int parentId = parent[i] == -1 ? outlinesId : outlineIds[parent[i]];
                        item.Append(jv.vtr(62930) + parentId.ToString() + jv.vtr(62703));
                        if (prev[i] != -1)
                            item.Append(jv.vtr(62889) + outlineIds[prev[i]].ToString() + jv.vtr(62703));
                        if (nextSibling[i] != -1)
                            item.Append(jv.vtr(62882) + outlineIds[nextSibling[i]].ToString() + jv.vtr(62703));
                        // Only items with children get first-child, last-child and
                        // descendant-count entries.
                        if (firstChild[i] != -1)
                        {
                            item.Append(jv.vtr(62907) + outlineIds[firstChild[i]].ToString() + jv.vtr(62703));
                            item.Append(jv.vtr(62899) + outlineIds[lastChild[i]].ToString() + jv.vtr(62703));
                            item.Append(jv.vtr(62900) + descendants[i].ToString() + jv.vtr(32472));
                        }
                        // The destination pairs the target page with a vertical value of bxc plus
                        // 14.
                        item.Append(jv.vtr(62860) + targetPage.ToString() + jv.vtr(62852) + cat(bookmark.bxc + 14d) + jv.vtr(62868));
                        position += cas(stream, encoding, item.ToString());
                    }
                }

                offsets[pagesId] = position;
                StringBuilder pagesObject = new StringBuilder();
                pagesObject.Append(pagesId.ToString() + jv.vtr(62842));
                // The page list names every page object in order, followed by the page count.
                for (int i = 0; i < cad.Count; i++)
                    pagesObject.Append(pageIds[i].ToString() + jv.vtr(62703));
                pagesObject.Append(jv.vtr(62811) + cad.Count.ToString() + jv.vtr(62972));
                position += cas(stream, encoding, pagesObject.ToString());

                offsets[infoId] = position;
                StringBuilder infoObject = new StringBuilder();
                infoObject.Append(infoId.ToString() + jv.vtr(62801));
                if (!string.IsNullOrEmpty(Title))
                    infoObject.Append(jv.vtr(62766) + WordDocument.bpx(Title) + jv.vtr(62941));
                if (!string.IsNullOrEmpty(Author))
                    infoObject.Append(jv.vtr(62757) + WordDocument.bpx(Author) + jv.vtr(62941));
                if (!string.IsNullOrEmpty(Subject))
                    infoObject.Append(jv.vtr(62771) + WordDocument.bpx(Subject) + jv.vtr(62941));
                if (!string.IsNullOrEmpty(Keywords))
                    infoObject.Append(jv.vtr(62728) + WordDocument.bpx(Keywords) + jv.vtr(62941));
                if (!string.IsNullOrEmpty(Creator))
                    infoObject.Append(jv.vtr(62724) + WordDocument.bpx(Creator) + jv.vtr(62941));
                // The info object always carries the current local time, formatted with the
                // invariant culture, alongside any non-empty strings above.
                infoObject.Append(jv.vtr(62736) + DateTime.Now.ToString(jv.vtr(62182), CultureInfo.InvariantCulture) + jv.vtr(62941));
                infoObject.Append(jv.vtr(62645));
                position += cas(stream, encoding, infoObject.ToString());

                offsets[catalogId] = position;
                // The catalog refers to the page list and, only when outlines were written, to the
                // outline root.
                string catalogObject = catalogId.ToString() + jv.vtr(62199) + pagesId.ToString() + jv.vtr(63401) + (hasOutlines ? jv.vtr(62166) + outlinesId.ToString() + jv.vtr(63401) : "") + jv.vtr(62972);
                position += cas(stream, encoding, catalogObject);

                // The table's start position is saved before the table is written, because the
                // trailer needs it.
                long xrefPosition = position;
                position += cas(stream, encoding, jv.vtr(62114) + (lastId + 1).ToString() + jv.vtr(4595));
                position += cas(stream, encoding, jv.vtr(62138));
                // The table header states lastId + 1 entries, and a fixed line precedes the
                // numbered entries. Each entry for numbers 1 to lastId is that object's offset,
                // padded with zeros to ten digits.
                for (int i = 1; i <= lastId; i++)
                {
                    string entry = offsets[i].ToString(CultureInfo.InvariantCulture).PadLeft(10, '0') + jv.vtr(62093);
                    position += cas(stream, encoding, entry);
                }

                string trailer = string.Concat(
                    jv.vtr(62106), (lastId + 1).ToString(),
                    jv.vtr(62056), catalogId.ToString(),
                    jv.vtr(62048), infoId.ToString(),
                    jv.vtr(62076), xrefPosition.ToString(),
                    jv.vtr(62017));
                // The trailer gives the entry count, the catalog and info numbers, and the table's
                // start. Its length is not added to position because nothing is written after it.
                cas(stream, encoding, trailer);
            }
        }
    }
}
