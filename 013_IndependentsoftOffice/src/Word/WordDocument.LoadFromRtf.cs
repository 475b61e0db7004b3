using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents an Open XML Word document or Rich Text Format (RTF) document.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Six width tables of 95 entries each, one per printable ASCII character from space (32)
        /// through tilde (126). Look a character up at index (c - 32). Widths are in thousandths of
        /// the font size, so an entry of 556 at 12 pt gives 556 * 12 / 1000 = 6.672 pt.
        /// </summary>
        static WordDocument()
        {
            helveticaWidths = new int[]
            {
                278,278,355,556,556,889,667,191,333,333,389,584,278,333,278,278,556,556,556,556,556,556,556,556,556,
                556,278,278,584,584,584,556,1015,667,667,722,722,667,611,778,722,278,500,667,556,833,722,778,667,778,
                722,667,611,722,667,944,667,667,611,278,278,278,469,556,333,556,556,500,556,556,278,556,556,222,222,
                500,222,833,556,556,556,556,333,500,278,556,500,722,500,500,500,334,260,334,584
            };

            helveticaBoldWidths = new int[]
            {
                278,333,474,556,556,889,722,238,333,333,389,584,278,333,278,278,556,556,556,556,556,556,556,556,556,
                556,333,333,584,584,584,611,975,722,722,722,722,667,611,778,722,278,556,722,611,833,722,778,667,778,
                722,667,611,722,667,944,667,667,611,333,278,333,584,556,333,556,611,556,611,556,333,611,611,278,278,
                556,278,889,611,611,611,611,389,556,333,611,556,778,556,556,500,389,280,389,584
            };

            timesRomanWidths = new int[]
            {
                250,333,408,500,500,833,778,180,333,333,500,564,250,333,250,278,500,500,500,500,500,500,500,500,500,
                500,278,278,564,564,564,444,921,722,667,667,722,611,556,722,722,333,389,722,611,889,722,722,556,722,
                667,556,611,722,722,944,722,722,611,333,278,333,469,500,333,444,500,444,500,444,333,500,500,278,278,
                500,278,778,500,500,500,500,333,389,278,500,500,722,500,500,444,480,200,480,541
            };

            timesBoldWidths = new int[]
            {
                250,333,555,500,500,1000,833,278,333,333,500,570,250,333,250,278,500,500,500,500,500,500,500,500,500,
                500,333,333,570,570,570,500,930,722,667,722,722,667,611,778,778,389,500,778,667,944,722,778,611,778,
                722,556,667,722,722,1000,722,722,667,333,278,333,581,500,333,500,556,444,556,444,333,500,556,278,333,
                556,278,833,556,500,556,556,444,389,333,556,500,722,500,500,444,394,220,394,520
            };

            timesItalicWidths = new int[]
            {
                250,333,420,500,500,833,778,214,333,333,500,675,250,333,250,278,500,500,500,500,500,500,500,500,500,
                500,333,333,675,675,675,500,920,611,611,667,722,611,611,722,722,333,444,667,556,833,667,722,611,722,
                611,500,556,722,611,833,611,556,556,389,278,389,422,500,333,500,500,444,500,444,278,500,500,278,278,
                444,278,722,500,500,500,500,389,389,278,500,444,667,444,444,389,400,275,400,541
            };

            timesBoldItalicWidths = new int[]
            {
                250,389,555,500,500,833,778,278,333,333,500,570,250,333,250,278,500,500,500,500,500,500,500,500,500,
                500,333,333,570,570,570,500,832,667,667,667,722,667,667,722,778,389,500,667,611,889,722,722,611,722,
                667,556,611,722,667,889,667,611,611,333,278,333,570,500,333,500,500,444,500,444,333,500,556,278,278,
                500,278,778,556,500,500,500,389,389,278,556,444,667,500,444,389,348,220,348,570
            };
        }

#if PDF_IMPORT
        // PDF-to-Word import: held out of the build. Its PDF reading and layout engine (dj, cm, dm, dn and the classes
        // that ct and co use) is in no file of the repo; define PDF_IMPORT once that engine is there.
        private void LoadFromDocx(byte[] data)
        {
            ct package = ct.cyp(data);

            // The load is refused when wcy is set and wcz is not, before any body is created, so
            // the existing body is kept in that case.
            if (package.wcy && !package.wcz)
            {
                throw new NotSupportedException(jv.vtr(63904));
            }

            // The body is replaced only after the package opens and passes the check above. An
            // exception from ct.cyp leaves the previous body in place.
            body = new Body();

            List<dj> partList = package.czg();

            // partCount is passed by ref through every part, so the count keeps growing across
            // parts instead of restarting at zero for each one.
            int partCount = 0;

            for (int i = 0; i < partList.Count; i++)
            {
                // Every part after the first starts on a new page, so N parts yield N-1 page-break
                // paragraphs. A part that failed to parse still gets its break, which can leave an
                // empty page.
                if (i > 0)
                {
                    body.Add(CreatePageBreakParagraph());
                }

                List<cm> bodyItemList;

                try
                {
                    dm part = new dm(package, partList[i]);

                    co reader = new co(package);

                    // Parse errors in a part are swallowed: that part contributes no items, and
                    // loading continues with the remaining parts.
                    bodyItemList = dn.dei(reader.cvb(part), ref partCount);
                }
                catch
                {
                    bodyItemList = new List<cm>();
                }

                using (List<cm>.Enumerator enumerator = bodyItemList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        cm bodyItem = enumerator.Current;

                        // cuj is checked before cui, so an item with both set adds only cuj. Items
                        // with neither set are dropped.
                        if (bodyItem.cuj != null)
                        {
                            body.Add(bodyItem.cuj);
                        }
                        else if (bodyItem.cui != null)
                        {
                            body.Add(bodyItem.cui);
                        }
                    }
                }
            }
        }
#endif

        private static Paragraph CreatePageBreakParagraph()
        {
            Paragraph paragraph = new Paragraph();

            Run run = new Run();
            run.Add(new Break(BreakType.Page));
            paragraph.Add(run);

            return paragraph;
        }

        private static byte[] ReadToEnd(Stream stream)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                //Read the 8K bytes
                byte[] buffer = new byte[8192];
                int bytesCount;
                // Reads until Read returns 0, so streams that return short reads are still copied
                // completely. The stream is not disposed here.
                while ((bytesCount = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    memoryStream.Write(buffer, 0, bytesCount);
                }
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Loads Rich Text Format (RTF) document from a file.
        /// </summary>
        /// <param name="file">The path for the file to open.</param>
        public void LoadFromRtf(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            LoadFromRtf(bytes);
        }

        /// <summary>
        /// Loads Rich Text Format (RTF) document from a stream.
        /// </summary>
        /// <param name="stream">The stream containing rich text format document.</param>
        public void LoadFromRtf(Stream stream)
        {
            // Same copy loop as ReadToEnd. The caller keeps ownership of the stream.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                //Read the 8K bytes
                byte[] buffer = new byte[8192];
                int bytesCount;
                while ((bytesCount = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    memoryStream.Write(buffer, 0, bytesCount);
                }
                LoadFromRtf(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// Loads Rich Text Format (RTF) document from a string.
        /// </summary>
        /// <param name="rtfContent">The string containing rich text format document.</param>
        public void LoadFromRtfString(string rtfContent)
        {
            // A null string is loaded as empty content rather than throwing.
            if (rtfContent == null)
            {
                rtfContent = "";
            }

            byte[] rtfContentInBytes = new byte[rtfContent.Length];

            for (int i = 0; i < rtfContent.Length; i++)
            {
                // Each UTF-16 code unit is cut to its low 8 bits, so only characters up to U+00FF
                // survive unchanged. For example, U+0141 becomes byte 0x41. The input is expected
                // to be ASCII-style RTF with non-ASCII text already escaped.
                rtfContentInBytes[i] = (byte)((int)rtfContent[i] & 0xFF);
            }

            LoadFromRtf(rtfContentInBytes);
        }

        private void LoadFromRtf(byte[] data)
        {
            // The body is replaced before parsing, so if the reader throws partway, the document
            // holds a partially filled body.
            body = new Body();
            RtfContentReader reader = new RtfContentReader(data, body);
            reader.Read();
        }

        private class FileProperties
        {
            private int properties;
            private long fileLength;
            private string comment;

            public int Properties
            {
                get
                {
                    return properties;
                }
                set
                {
                    properties = value;
                }
            }

            public long FileLength
            {
                get
                {
                    return fileLength;
                }
                set
                {
                    fileLength = value;
                }
            }

            public string Comment
            {
                get
                {
                    return comment;
                }
                set
                {
                    comment = value;
                }
            }
        }

        private class ParagraphStyle
        {
            private string name;
            private string backUpName;
            private string outlineTitle;
            private int outlineLevel;
            private string next;
            private bool isDefault;
            private bool isCharacterStyle;
            private bool isNumberingStyle;
            private bool isTableStyle;

            public string Name
            {
                get
                {
                    return name;
                }

                set
                {
                    name = value;
                }
            }

            public string BackUpName
            {
                get
                {
                    return backUpName;
                }

                set
                {
                    backUpName = value;
                }
            }

            public string OutlineTitle
            {
                get
                {
                    return outlineTitle;
                }

                set
                {
                    outlineTitle = value;
                }
            }

            public int OutlineLevel
            {
                get
                {
                    return outlineLevel;
                }

                set
                {
                    outlineLevel = value;
                }
            }


            public string Next
            {
                get
                {
                    return next;
                }

                set
                {
                    next = value;
                }
            }

            public bool IsDefault
            {
                get
                {
                    return isDefault;
                }

                set
                {
                    isDefault = value;
                }
            }

            public bool IsCharacterStyle
            {
                get
                {
                    return isCharacterStyle;
                }

                set
                {
                    isCharacterStyle = value;
                }
            }
            public bool IsNumberingStyle
            {
                get
                {
                    return isNumberingStyle;
                }

                set
                {
                    isNumberingStyle = value;
                }
            }

            public bool IsTableStyle
            {
                get
                {
                    return isTableStyle;
                }

                set
                {
                    isTableStyle = value;
                }
            }

            /// <summary>
            /// All fields are value types or strings, so the clone shares no mutable state with the
            /// original.
            /// </summary>
            public ParagraphStyle Clone()
            {
                return new ParagraphStyle()
                {
                    name = name,
                    backUpName = backUpName,
                    outlineTitle = outlineTitle,
                    outlineLevel = outlineLevel,
                    next = next,
                    isDefault = isDefault,
                    isCharacterStyle = isCharacterStyle,
                    isNumberingStyle = isNumberingStyle,
                    isTableStyle = isTableStyle
                };
            }
        }

        private class MarkupParser
        {
            private MarkupNode root;

            public MarkupNode Root
            {
                get
                {
                    return root;
                }
                private set
                {
                    root = value;
                }
            }

            public MarkupParser(string text)
            {
                Root = Parse(text);
            }

            public List<MarkupNode> FindElements(string name)
            {
                List<MarkupNode> elements = new List<MarkupNode>();
                // Matching is case-insensitive: both the query and the node names are lowercased.
                // Results come back in document order, depth-first.
                CollectElements(Root, name.ToLower(), elements);
                return elements;
            }

            private void CollectElements(MarkupNode node, string name, List<MarkupNode> elements)
            {
                if (node == null)
                {
                    return;
                }

                if (!node.IsText && node.Name.ToLower() == name)
                {
                    elements.Add(node);
                }

                foreach (MarkupNode child in node.Children)
                {
                    CollectElements(child, name, elements);
                }
            }

            private MarkupNode Parse(string text)
            {
                MarkupNode document = new MarkupNode();
                document.Name = jv.vtr(63889);
                document.IsText = false;

                int position = 0;
                ParseNodes(text, ref position, document);

                return document;
            }

            private void ParseNodes(string text, ref int position, MarkupNode parent)
            {
                // Recursive-descent scan: each call fills parent until it meets a closing tag,
                // then returns to the caller. Closing-tag names are never matched, so any closing
                // tag ends the innermost open element.
                while (position < text.Length)
                {
                    if (text[position] == '<')
                    {
                        // A closing tag with no '>' anywhere after it falls through and is treated
                        // as text up to the next '<'.
                        if (position + 1 < text.Length && text[position + 1] == '/')
                        {
                            int closeEnd = text.IndexOf('>', position);

                            // IndexOf searches from position, which is at least 0, so closeEnd > 0
                            // here just means "found".
                            if (closeEnd > 0)
                            {
                                position = closeEnd + 1;
                                return;
                            }
                        }
                        else
                        {
                            bool skipped = false;

                            // A four-character opener is compared here; the end marker found below
                            // is skipped by adding 3, so it is three characters long.
                            if (position + 3 < text.Length && text.Substring(position, 4) == jv.vtr(63892))
                            {
                                int commentEnd = text.IndexOf(jv.vtr(63855), position);

                                if (commentEnd > 0)
                                {
                                    position = commentEnd + 3;
                                    continue;
                                }

                                // An unterminated comment is not parsed as a tag. It falls through
                                // and becomes text instead.
                                skipped = true;
                            }

                            if (!skipped)
                            {
                                int tagEnd = text.IndexOf('>', position);

                                // A '<' with no later '>' is kept as literal text by the fallback
                                // below, so malformed input never throws here.
                                if (tagEnd > 0)
                                {
                                    string tag = text.Substring(position + 1, tagEnd - position - 1);
                                    bool isSelfClosing = tag.EndsWith(jv.vtr(27454));

                                    if (isSelfClosing)
                                    {
                                        tag = tag.Substring(0, tag.Length - 1).Trim();
                                    }

                                    MarkupNode element = ParseElement(tag);
                                    parent.Children.Add(element);
                                    position = tagEnd + 1;

                                    if (isSelfClosing)
                                    {
                                        continue;
                                    }

                                    // Void elements never take children, even without a trailing
                                    // slash, so content after them stays at the current level.
                                    if (IsVoidElement(element.Name))
                                    {
                                        continue;
                                    }

                                    ParseNodes(text, ref position, element);
                                    continue;
                                }
                            }
                        }
                    }

                    // Searching from position + 1 lets a stray '<' that was not consumed as a tag
                    // be included in the text run, so the loop always advances.
                    int textEnd = text.IndexOf('<', position + 1);

                    if (textEnd < 0)
                    {
                        textEnd = text.Length;
                    }

                    string content = text.Substring(position, textEnd - position);

                    // Whitespace-only runs between tags are dropped entirely, including runs that
                    // contain only spaces and newlines.
                    if (!string.IsNullOrWhiteSpace(content))
                    {
                        MarkupNode textNode = new MarkupNode() { IsText = true, Text = DecodeEntities(content) };
                        parent.Children.Add(textNode);
                    }

                    position = textEnd;
                }
            }

            private MarkupNode ParseElement(string tag)
            {
                MarkupNode element = new MarkupNode();
                element.IsText = false;

                // The name ends at the first whitespace. A tag with no whitespace is taken whole
                // as the name, and an empty tag gives an empty name.
                int separator = tag.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' });

                if (separator > 0)
                {
                    element.Name = tag.Substring(0, separator);
                    string attributes = tag.Substring(separator + 1).Trim();
                    ParseAttributes(attributes, element);
                }
                else
                {
                    element.Name = tag;
                }

                return element;
            }

            private void ParseAttributes(string text, MarkupNode element)
            {
                int position = 0;

                while (position < text.Length)
                {
                    while (position < text.Length && char.IsWhiteSpace(text[position]))
                    {
                        position++;
                    }

                    if (position >= text.Length)
                    {
                        return;
                    }

                    // A token with no '=' (a bare attribute) stops attribute parsing, so any
                    // attributes after it are lost.
                    int equalsIndex = text.IndexOf('=', position);

                    if (equalsIndex < 0)
                    {
                        return;
                    }

                    string name = text.Substring(position, equalsIndex - position).Trim();
                    position = equalsIndex + 1;

                    while (position < text.Length && char.IsWhiteSpace(text[position]))
                    {
                        position++;
                    }

                    if (position >= text.Length)
                    {
                        return;
                    }

                    string value;

                    if (text[position] == '"' || text[position] == '\'')
                    {
                        char quote = text[position];
                        position++;

                        int valueEnd = text.IndexOf(quote, position);

                        // A missing closing quote takes the rest of the tag as the value. valueEnd
                        // + 1 then passes the end, which ends the loop.
                        if (valueEnd < 0)
                        {
                            valueEnd = text.Length;
                        }

                        value = text.Substring(position, valueEnd - position);
                        position = valueEnd + 1;
                    }
                    else
                    {
                        // An unquoted value runs to the next whitespace, so it cannot contain
                        // spaces.
                        int valueEnd = position;

                        while (valueEnd < text.Length && !char.IsWhiteSpace(text[valueEnd]))
                        {
                            valueEnd++;
                        }

                        value = text.Substring(position, valueEnd - position);
                        position = valueEnd;
                    }

                    // A repeated attribute name overwrites the earlier value. Keys keep their
                    // original case, so GetAttribute lookups are case-sensitive, while element
                    // name matching is not.
                    element.Attributes[name] = DecodeEntities(value);
                }
            }

            private bool IsVoidElement(string name)
            {
                string[] voidElements = new string[]
                {
                    jv.vtr(21496), jv.vtr(63843), jv.vtr(4593), jv.vtr(63840), jv.vtr(63866), jv.vtr(63869), jv.vtr(63856),
                    jv.vtr(63819), jv.vtr(63822), jv.vtr(63810), jv.vtr(63812), jv.vtr(63838), jv.vtr(63831), jv.vtr(63785)
                };

                // Names are lowercased before lookup, so the list entries must be lowercase.
                return Array.IndexOf<string>(voidElements, name.ToLower()) >= 0;
            }

            private string DecodeEntities(string text)
            {
                // Null and empty strings are returned unchanged.
                if (string.IsNullOrEmpty(text))
                {
                    return text;
                }

                // The replacements run in order, so the result depends on their sequence. A
                // replacement that produces text matching a later pattern will be decoded again by
                // that later step.
                text = text.Replace(jv.vtr(32468), jv.vtr(32470));
                text = text.Replace(jv.vtr(32429), jv.vtr(32431));
                text = text.Replace(jv.vtr(32476), jv.vtr(32478));
                text = text.Replace(jv.vtr(32447), jv.vtr(24950));
                text = text.Replace(jv.vtr(32422), jv.vtr(32416));
                text = text.Replace(jv.vtr(63789), jv.vtr(32472));

                return text;
            }
        }

        private class MarkupNode
        {
            private string name;
            private bool isText;
            private string text;
            private Dictionary<string, string> attributes;
            private List<MarkupNode> children;

            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }

            public bool IsText
            {
                get
                {
                    return isText;
                }
                set
                {
                    isText = value;
                }
            }

            public string Text
            {
                get
                {
                    return text;
                }
                set
                {
                    text = value;
                }
            }

            public Dictionary<string, string> Attributes
            {
                get
                {
                    return attributes;
                }
                set
                {
                    attributes = value;
                }
            }

            public List<MarkupNode> Children
            {
                get
                {
                    return children;
                }
                set
                {
                    children = value;
                }
            }

            /// <summary>
            /// Both collections are created eagerly, so code can add to Children or Attributes
            /// without checking for null.
            /// </summary>
            public MarkupNode()
            {
                Attributes = new Dictionary<string, string>();
                Children = new List<MarkupNode>();
            }

            public string GetAttribute(string attributeName)
            {
                // Returns null rather than throwing when the attribute is absent.
                if (Attributes.ContainsKey(attributeName))
                {
                    return Attributes[attributeName];
                }

                return null;
            }
        }

        private class SectionItem
        {
            public Independentsoft.Office.Word.Sections.Section Section;
        }

        private class TabInfo
        {
            public double Position;
            public TabType TabType;
        }

        private class PictureProperties
        {
            public string Name;
            public string Value;
            public double Height;

            public PictureProperties(string name, string value)
            {
                Name = name;
                Value = value;
            }
        }

        private class StackElement
        {
            public bool IsUnknownDestination;
            public bool IsIgnorable;
            public StringBuilder Text = new StringBuilder();
        }

        private class StackManager
        {
            public List<StackElement> Stack = new List<StackElement>();
            public StackElement CurrentStackElement
            {
                get
                {
                    // Returns null on an empty stack, so callers must check before using the top
                    // element.
                    if (Stack.Count > 0)
                    {
                        return Stack[Stack.Count - 1];
                    }
                    return null;
                }
            }
        }

        private class CharacterFormat
        {
            public double FontSize = 11;
            public bool FontSizeChanged;
            public int UnicodeSkipCount;
            public string FontFamily;
            public string FontNumber;
            public bool IsItalic;
            public bool IsBold;
            public bool IsUnderline;
            public string FontAlign;
            public string HighlightColor;
            public bool IsStrikethrough;
            public bool IsDoubleStrikethrough;
            public string VerticalAlign;
            public bool IsVanish;
            public bool IsAllCapitals;
            public bool IsSmallCaps;
            public bool IsEmbossed;
            public bool IsImprint;
            public bool IsShadow;
            public bool IsOutline;

            /// <summary>
            /// Shallow copy: every field is either a value type or a string, so the copy is
            /// independent of the original.
            /// </summary>
            public CharacterFormat Clone()
            {
                return new CharacterFormat()
                {
                    FontSize = FontSize,
                    FontSizeChanged = FontSizeChanged,
                    UnicodeSkipCount = UnicodeSkipCount,
                    FontFamily = FontFamily,
                    FontNumber = FontNumber,
                    IsItalic = IsItalic,
                    IsBold = IsBold,
                    IsUnderline = IsUnderline,
                    FontAlign = FontAlign,
                    HighlightColor = HighlightColor,
                    IsStrikethrough = IsStrikethrough,
                    IsDoubleStrikethrough = IsDoubleStrikethrough,
                    VerticalAlign = VerticalAlign,
                    IsVanish = IsVanish,
                    IsAllCapitals = IsAllCapitals,
                    IsSmallCaps = IsSmallCaps,
                    IsEmbossed = IsEmbossed,
                    IsImprint = IsImprint,
                    IsShadow = IsShadow,
                    IsOutline = IsOutline
                };
            }
        }

        private class SectionAttributes
        {
            public double LeftIndentation;
            public double RightIndentation;
            public double FirstLineIndentation;
            public HorizontalAlignmentType Alignment = HorizontalAlignmentType.None;
            public double SpaceBefore;
            public double SpaceAfter;
            public double LineSpacing;
            public bool UnknownLineSpacing;
            public double DefaultTabWidth;
            public List<TabInfo> TabList;
            /// <summary>
            /// -1 marks "no outline level" and "no list level", as distinct from level 0.
            /// </summary>
            public int OutlineLevel = -1;
            public int ListId;
            public int ListLevel = -1;
            public Border TopBorder;
            public Border BottomBorder;
            public Border LeftBorder;
            public Border RightBorder;
            public double ShadingPercentValue;
            public bool ShadingPercentValueChanged;
            public string ShadingFillColor;
            public double ListIndentation;
            public bool IsRightToLeft;
            public bool PageBreakBefore;
        }

        private class ParserState
        {
            public string StyleName;
            public double FontSize = 11;
            public bool InTable;
            public int ListLevel;
            public bs TableState;
            public bool IsBold;
            public bool IsItalic;
            public bool IsUnderline;
            public string Color;
            public string HighlightColor;
            public bool IsStrikethrough;
            public bool IsHidden;
            public string FontFamily;
            public bool IsSuperscript;
            public bool IsSubscript;
            public bool IsAllCapitals;
            public bool IsSmallCaps;
            public bool InParagraph;
            public double DefaultTabWidth = 36;
            public bool InList;
            public bool InPreformatted;
            public bool InHyperlink;
            public string HyperlinkAddress;
            public byte[] ImageData;
            public string ImageType;
            public double ImageWidth;
            public double ImageHeight;
            public PictureProperties PictureProperties;
            public bool PreserveWhitespace;
            public bool InListItem;

            /// <summary>
            /// Shallow copy: TableState, ImageData and PictureProperties are shared references with
            /// the original, so changes made through them affect both states.
            /// </summary>
            public ParserState Clone()
            {
                return new ParserState()
                {
                    StyleName = StyleName,
                    FontSize = FontSize,
                    InTable = InTable,
                    ListLevel = ListLevel,
                    TableState = TableState,
                    IsBold = IsBold,
                    IsItalic = IsItalic,
                    IsUnderline = IsUnderline,
                    Color = Color,
                    HighlightColor = HighlightColor,
                    IsStrikethrough = IsStrikethrough,
                    IsHidden = IsHidden,
                    FontFamily = FontFamily,
                    IsSuperscript = IsSuperscript,
                    IsSubscript = IsSubscript,
                    IsAllCapitals = IsAllCapitals,
                    IsSmallCaps = IsSmallCaps,
                    InParagraph = InParagraph,
                    DefaultTabWidth = DefaultTabWidth,
                    InList = InList,
                    InPreformatted = InPreformatted,
                    InHyperlink = InHyperlink,
                    HyperlinkAddress = HyperlinkAddress,
                    ImageData = ImageData,
                    ImageType = ImageType,
                    ImageWidth = ImageWidth,
                    ImageHeight = ImageHeight,
                    PictureProperties = PictureProperties,
                    PreserveWhitespace = PreserveWhitespace,
                    InListItem = InListItem
                };
            }
        }

        private class ListItemInfo
        {
            public int Level;
            public double LeftIndentation;
            public double HangingIndentation;
            public string NumberFormat;
            public double TabPosition;
            public string BulletText;
            public bs Format;
        }

        private class ListReference
        {
            public string Name;
            public int ListId;
            public int Level;
            public double Indentation;
        }

        private class BoxInfo
        {
            public double Top;
            public double Bottom;
            public double Left;
            public double Right;
            public string BackgroundColor;
        }

        private class CellProperties
        {
            public Independentsoft.Office.Word.Tables.Cell Cell;
            public int ColumnIndex;
            public bool Merge;
            public double Width;
            /// <summary>
            /// Spans default to 1, meaning the cell covers only itself.
            /// </summary>
            public int ColumnSpan = 1;
            public int RowSpan = 1;
        }

        private class RowProperties
        {
            public Independentsoft.Office.Word.Tables.Row Row;
            public double Height;
            public bool IsHeader;

            public List<CellProperties> CellPropertiesList = new List<CellProperties>();
        }


        private class ColumnProperties
        {
            public List<RowProperties> RowPropertiesList;
            public double[] ColumnWidthArray;

            public double TotalColumnWidth;
            public int ColumnCount;

            public Border TopBorder;
            public Border BottomBorder;
            public Border LeftBorder;
            public Border RightBorder;
            public Border InsideHorizontalBorder;
            public Border InsideVerticalBorder;

            public double TableLeftIndent;
            public double CellSpacing;
            public double CellPadding;
            public double TableWidth;
        }

        private class SectionProperties
        {
            public WordDocument WordDocument;
            public bn Converter;
            public DocumentMap Map;

            public int Columns;
            public double PageWidth;
            public double PageHeight;

            public double PageLeftMargin;
            public double PageTopMargin;
            public double PageRightMargin;
            public double PageBottomMargin;
            public double PageHeaderMargin;
            public double PageFooterMargin;
            public double PageLineHeight;

            public double TextColumnWidth;
            public double ColumnSpacing;

            public int ListCount;
            public double LeftIndentation;
            public int ImageCount;
            public int TableCount;

            public List<SectionItem> SectionList = new List<SectionItem>();
            public List<int> ColumnWidthList = new List<int>();
            public List<PictureProperties> PictureList = new List<PictureProperties>();
            public List<PictureProperties> BackupPictureList = new List<PictureProperties>();
            public List<ListItemInfo> ListItemList = new List<ListItemInfo>();
            public List<ListReference> ListReferenceList = new List<ListReference>();
            /// <summary>
            /// Counters are keyed by list id, then by level, and each holds the current number at
            /// that level.
            /// </summary>
            public Dictionary<int, Dictionary<int, int>> ListLevelCounters = new Dictionary<int, Dictionary<int, int>>();

            public double TotalTextColumnWidth
            {
                get
                {
                    // Adds a fixed 10 whenever any picture is pending. For example, a column width
                    // of 400 plus an indent of 20 with one picture gives 430.
                    return (TextColumnWidth + LeftIndentation + (PictureList.Count > 0 ? 10 : 0));
                }
            }
        }

        private class PictureRecord
        {
            public int WBMImageType;
            public int DeviceIndependentBytesPerPixel;
            public bool WBMCompression;
            public byte[] MetafilePictureObject;
            public byte[] BuffureForPixelData;
            public int WidthGoal;
            public int HeightGoal;
            public string PictureType = jv.vtr(63782);
        }

        private partial class DocumentMap
        {
            public double Height;
            public double Width;
        }
    }
}
