/*
 * Holds the paragraph-level formatting of a WordprocessingML paragraph and converts it between the
 * w:pPr element and an object model. The internal constructor walks an XmlReader forward from the
 * pPr start through its children, filling fields element by element, and hands nested elements
 * such as rPr, shd, numPr, sectPr, pPrChange, tab and the border sides to their own constructors
 * until it reaches a closing pPr. ToString rebuilds the element by appending set properties in a
 * fixed order and leaves out most properties still at their unset value. Clone produces an
 * independent copy by replacing each nested object with its own Clone result. A private flag that
 * only the parsing constructor sets makes a parsed instance with nothing to write serialize as an
 * empty string rather than an empty pPr wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Most switches use a three-state ExtendedBoolean. False means the element is absent and is
	/// not written, True writes the bare element, and Off writes it with w:val="false". The reader
	/// maps an element present without a val to True. overflowPunct is handled differently on
	/// output; see ToString.
	/// </summary>
	public class ParagraphProperties
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			// A fresh instance never has the parsing flag, so its output is the full pPr wrapper
			// plus whatever defaults it writes. A parsed instance with no settings yields ""
			// instead, which the length test catches, so both forms count as empty. A new instance
			// is built and serialized on every call.
			return xml == null || xml.Length == 0 || xml == new ParagraphProperties().ToString();
		}

		/// <summary>
		/// The six border sides come from pBdr. Each is null until it is read or set, and ToString
		/// writes the pBdr wrapper only when at least one side is non-null.
		/// </summary>
		private BarBorder barBorder;
		private BetweenBorder betweenBorder;
		private TopBorder topBorder;
		private LeftBorder leftBorder;
		private BottomBorder bottomBorder;
		private RightBorder rightBorder;
		/// <summary>
		/// The ExtendedBoolean switches below start at False, which ToString treats as "not
		/// specified" and never writes.
		/// </summary>
		private ExtendedBoolean rightToLeft = ExtendedBoolean.False;
		private ExtendedBoolean adjustRightIndent = ExtendedBoolean.False;
		private ExtendedBoolean keepLines = ExtendedBoolean.False;
		private ExtendedBoolean keepNext = ExtendedBoolean.False;
		private ExtendedBoolean kinsoku = ExtendedBoolean.False;
		private ExtendedBoolean pageBreakBefore = ExtendedBoolean.False;
		private ExtendedBoolean ignoreSpace = ExtendedBoolean.False;
		private ExtendedBoolean snapToGrid = ExtendedBoolean.False;
		private ExtendedBoolean suppressAutoHyphens = ExtendedBoolean.False;
		private ExtendedBoolean suppressLineNumbers = ExtendedBoolean.False;
		private ExtendedBoolean suppressOverlap = ExtendedBoolean.False;
		private ExtendedBoolean wordWrap = ExtendedBoolean.False;
		private ExtendedBoolean topLinePunctuation = ExtendedBoolean.False;
		private ExtendedBoolean widowControl = ExtendedBoolean.False;
		private ExtendedBoolean adjustSpaceLatinAndEastAsian = ExtendedBoolean.False;
		private ExtendedBoolean adjustSpaceEastAsianAndNumbers = ExtendedBoolean.False;
		/// <summary>
		/// This field has no initializer, so it starts at the enum's zero value. ToString writes
		/// overflowPunct w:val="false" whenever the value is anything other than True.
		/// </summary>
		private ExtendedBoolean allowPunctuation;
		private ExtendedBoolean mirrorIndents = ExtendedBoolean.False;
		/// <summary>
		/// -1 marks divId as unset. ToString writes the element only when the value is greater than
		/// -1, and the reader assigns it with long.Parse.
		/// </summary>
		private long divID = -1;
		/// <summary>
		/// None means no jc element is written.
		/// </summary>
		private HorizontalAlignmentType horizontalTextAlignment = HorizontalAlignmentType.None;
		/// <summary>
		/// -1 marks the outline level as unset. 0 and above are written as outlineLvl, and any
		/// negative value is left out.
		/// </summary>
		private int outlineLevel = -1;
		/// <summary>
		/// Records that overflowPunct was read or that AllowPunctuation was assigned. This is the
		/// only way a True value produces a bare overflowPunct element.
		/// </summary>
		private bool allowPunctuationContainsValue = false;
		/// <summary>
		/// Set only by the parsing constructor and copied by Clone. When true, an instance whose
		/// output would be the bare pPr wrapper returns an empty string instead.
		/// </summary>
		private bool ValueContainerForIndentation = false;
		/// <summary>
		/// Value of pStyle. Null means no pStyle element, and the text is escaped when it is
		/// written.
		/// </summary>
		private string styleName;
		/// <summary>
		/// This and the nested objects below are null when their element was absent and are written
		/// only when non-null.
		/// </summary>
		private Indentation indentation;
		private Independentsoft.Office.Word.Sections.Section section;
		private TextFrame frame;
		private Shading shading;
		private Spacing spacing;
		private Independentsoft.Office.Word.Numbering.NumberingReference numberingReference;
		/// <summary>
		/// Created here and replaced only by the reader's rPr or by Clone. It is exposed only
		/// through a getter, so callers edit it in place. ToString includes it only when
		/// RunProperties.IsEmpty rejects its output.
		/// </summary>
		private RunProperties paragraphMarkRunProperties = new RunProperties();
		private ConditionalFormatting conditionalFormatting;
		/// <summary>
		/// For these three enums, None means the corresponding element is omitted.
		/// </summary>
		private TextDirection textDirection = Independentsoft.Office.Word.TextDirection.None;
		private TextboxTightWrap textboxTightWrap = Independentsoft.Office.Word.TextboxTightWrap.None;
		private VerticalTextAlignment verticalTextAlignment = Independentsoft.Office.Word.VerticalTextAlignment.None;
		/// <summary>
		/// Always an allocated list with no setter, so callers add Tab objects to it directly.
		/// ToString writes a tabs wrapper only when the list has entries.
		/// </summary>
		private IList<Tab> tabs = new List<Tab>();
		/// <summary>
		/// Comes from pPrChange and is written last inside pPr.
		/// </summary>
		private ParagraphPropertiesRevision revision;

		/// <summary>
		/// Leaves every field at its initializer and the parsing flag off, so a new instance
		/// serializes with the pPr wrapper even when nothing is set.
		/// </summary>
		public ParagraphProperties()
		{
		}

        /// <summary>
        /// Expects the reader on the w:pPr start element and stops with it on the closing pPr, or
        /// on the pPr start itself when that element is self-closing. Children may come in any
        /// order. A repeated child overwrites the earlier value, except tab entries, which
        /// accumulate in the list.
        /// </summary>
        internal ParagraphProperties(InternalXmlReader reader)
        {
            // Marks the instance as parsed so that a pPr with no recognised settings serializes
            // back to an empty string.
            ValueContainerForIndentation = true;

            // Each pass handles the current node, then tests for the pPr end, then reads one node
            // forward. The test comes before Read so that an empty <w:pPr/> finishes on its very
            // first pass.
            while(true)
            {
                // Only start elements in the WordprocessingML namespace are dispatched. Text, end
                // tags, the pPr start itself and elements from other namespaces fall through to
                // the end test and are skipped by Read.
                if (reader.XmlReader.IsStartElement())
                {
                    if(reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        if(reader.XmlReader.LocalName == "pStyle")
                        {
                            // An absent val stores null, which leaves pStyle out on output.
                            styleName = reader.XmlReader.GetAttribute("val", Namespace.W);
                        }
                        else if(reader.XmlReader.LocalName == "tabs")
                        {
                            // Inner loop over the tab children. It reads forward from the tabs
                            // start itself and leaves the reader on the tabs end, which the outer
                            // Read then steps past.
                            while(true)
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    // Each w:tab becomes a Tab appended in document order. Nodes
                                    // with other names or namespaces are stepped over.
                                    if(reader.XmlReader.LocalName == "tab")
                                    {
                                        if(reader.XmlReader.NamespaceURI == Namespace.W)
                                        {
                                            Tab tab = new Tab(reader);
                                            tabs.Add(tab);
                                        }
                                    }
                                }

                                if(reader.XmlReader.LocalName == "tabs")
                                {
                                    if(reader.XmlReader.NamespaceURI == Namespace.W)
                                    {
                                        // An empty <w:tabs/> stops on its own start tag, because
                                        // IsEmptyElement is true there and no end tag will follow.
                                        if(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                                        {
                                            break;
                                        }
                                    }
                                }

                                reader.XmlReader.Read();
                            }
                        }
                        else if(reader.XmlReader.LocalName == "rPr")
                        {
                            // Replaces the default run properties with those of the paragraph
                            // mark. The RunProperties constructor receives the reader while it is
                            // positioned on rPr.
                            paragraphMarkRunProperties = new RunProperties(reader);
                        }
                        else if(reader.XmlReader.LocalName == "ind")
                        {
                            // All twelve ind attributes are read first as raw strings, with null
                            // meaning the attribute is absent. No node is consumed here, so the
                            // outer Read continues past the element.
                            string firstLine = reader.XmlReader.GetAttribute("firstLine", Namespace.W);
                            string firstLineChars = reader.XmlReader.GetAttribute("firstLineChars", Namespace.W);
                            string hanging = reader.XmlReader.GetAttribute("hanging", Namespace.W);
                            string hangingChars = reader.XmlReader.GetAttribute("hangingChars", Namespace.W);
                            string left = reader.XmlReader.GetAttribute("left", Namespace.W);
                            string leftChars = reader.XmlReader.GetAttribute("leftChars", Namespace.W);

                            string right = reader.XmlReader.GetAttribute("right", Namespace.W);
                            string rightChars = reader.XmlReader.GetAttribute("rightChars", Namespace.W);
                            string start = reader.XmlReader.GetAttribute("start", Namespace.W);
                            string startChars = reader.XmlReader.GetAttribute("startChars", Namespace.W);
                            string end = reader.XmlReader.GetAttribute("end", Namespace.W);
                            string endChars = reader.XmlReader.GetAttribute("endChars", Namespace.W);

                            // start/end are alternate attribute names. They fill left/right only
                            // where the matching left/right attribute is absent, so left/right win
                            // when both are present. Example: w:start="720" w:hanging="360" gives
                            // Left 720, Hanging 360 and UsesStartEnd true.
                            if((start != null) || (startChars != null) || (end != null) || (endChars != null))
                            {
                                if(left == null)
                                {
                                    left = start;
                                }

                                if(leftChars == null)
                                {
                                    leftChars = startChars;
                                }

                                if(right == null)
                                {
                                    right = end;
                                }

                                if(rightChars == null)
                                {
                                    rightChars = endChars;
                                }
                            }

                            // An Indentation is created whenever ind appears, even with no
                            // attributes, so its ToString is still emitted on output.
                            indentation = new Indentation();
                            if((start != null) || (startChars != null) || (end != null) || (endChars != null))
                            {
                                // Records whether any start/end attribute was present, whether or
                                // not a left/right attribute overrode its value.
                                indentation.UsesStartEnd = true;
                            }

                            // Empty attribute strings are skipped as if absent, leaving that
                            // Indentation member at its own default.
                            if (firstLine != null && firstLine.Length > 0)
                            {
                                indentation.FirstLine = Util.ParseInt(firstLine);
                            }

                            if (firstLineChars != null && firstLineChars.Length > 0)
                            {
                                indentation.FirstLineChars = Util.ParseInt(firstLineChars);
                            }

                            if (hanging != null && hanging.Length > 0)
                            {
                                indentation.Hanging = Util.ParseInt(hanging);
                            }

                            if (hangingChars != null && hangingChars.Length > 0)
                            {
                                indentation.HangingChars = Util.ParseInt(hangingChars);
                            }

                            if (left != null && left.Length > 0)
                            {
                                indentation.Left = Util.ParseInt(left);
                            }

                            if (leftChars != null && leftChars.Length > 0)
                            {
                                indentation.LeftChars = Util.ParseInt(leftChars);
                            }

                            if (right != null && right.Length > 0)
                            {
                                indentation.Right = Util.ParseInt(right);
                            }

                            if (rightChars != null && rightChars.Length > 0)
                            {
                                indentation.RightChars = Util.ParseInt(rightChars);
                            }
                        }
                        else if(reader.XmlReader.LocalName == "jc")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null && val.Length > 0)
                            {
                                // An empty or absent val leaves the alignment at None, so no jc is
                                // written back.
                                horizontalTextAlignment = JavaConversions.toAlignment(val);
                            }
                        }
                        else if(reader.XmlReader.LocalName == "rtl")
                        {
                            // A bare element with no val means on. An explicit val is parsed, and
                            // a false result is kept as Off so it round-trips as w:val="false"
                            // rather than disappearing. The toggle elements below use the same
                            // mapping.
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    rightToLeft = ExtendedBoolean.True;
                                }
                                else
                                {
                                    rightToLeft = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                rightToLeft = ExtendedBoolean.True;
                            }
                        }
                        else if(reader.XmlReader.LocalName == "adjustRightInd")
                        {
                            // Same three-way mapping as rtl, stored in adjustRightIndent.
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    adjustRightIndent = ExtendedBoolean.True;
                                }
                                else
                                {
                                    adjustRightIndent = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                adjustRightIndent = ExtendedBoolean.True;
                            }
                        }
                        else if(reader.XmlReader.LocalName == "spacing")
                        {
                            // All spacing attributes are read as raw strings first. Numeric ones
                            // are parsed only when non-empty.
                            string after = reader.XmlReader.GetAttribute("after", Namespace.W);
                            string afterAutospacing = reader.XmlReader.GetAttribute("afterAutospacing", Namespace.W);
                            string afterLines = reader.XmlReader.GetAttribute("afterLines", Namespace.W);
                            string before = reader.XmlReader.GetAttribute("before", Namespace.W);
                            string beforeAutospacing = reader.XmlReader.GetAttribute("beforeAutospacing", Namespace.W);
                            string beforeLines = reader.XmlReader.GetAttribute("beforeLines", Namespace.W);
                            string line = reader.XmlReader.GetAttribute("line", Namespace.W);
                            string lineRule = reader.XmlReader.GetAttribute("lineRule", Namespace.W);

                            // A Spacing is created even when the element has no attributes, so an
                            // ind-like empty spacing is still written back.
                            spacing = new Spacing();

                            if (after != null && after.Length > 0)
                            {
                                spacing.After = Util.ParseInt(after);
                            }

                            // The autospacing flags map a present attribute to True or Off. Unlike
                            // the toggle elements, an absent attribute leaves the Spacing default
                            // rather than meaning True.
                            if (afterAutospacing != null)
                            {
                                if (Util.ParseBoolean(afterAutospacing))
                                {
                                    spacing.AfterAutospacing = ExtendedBoolean.True;
                                }
                                else
                                {
                                    spacing.AfterAutospacing = ExtendedBoolean.Off;
                                }
                            }

                            if (afterLines != null && afterLines.Length > 0)
                            {
                                spacing.AfterLines = Util.ParseInt(afterLines);
                            }

                            if (before != null && before.Length > 0)
                            {
                                spacing.Before = Util.ParseInt(before);
                            }

                            if (beforeAutospacing != null)
                            {
                                if (Util.ParseBoolean(beforeAutospacing))
                                {
                                    spacing.BeforeAutospacing = ExtendedBoolean.True;
                                }
                                else
                                {
                                    spacing.BeforeAutospacing = ExtendedBoolean.Off;
                                }
                            }

                            if (beforeLines != null && beforeLines.Length > 0)
                            {
                                spacing.BeforeLines = Util.ParseInt(beforeLines);
                            }

                            if (line != null && line.Length > 0)
                            {
                                spacing.Line = Util.ParseInt(line);
                            }

                            if (lineRule != null && lineRule.Length > 0)
                            {
                                // lineRule is converted from its text form to the enum by
                                // WordEnumConverter.
                                spacing.LineRule = global::WordEnumConverter.ParseLineSpacingRule(lineRule);
                            }
                        }
                        else if(reader.XmlReader.LocalName == "framePr")
                        {
                            // x, y, xAlign and yAlign hold the frame's position. They are kept in
                            // local variables named drop*, and the names do not restrict them to
                            // drop caps.
                            string anchorLock = reader.XmlReader.GetAttribute("anchorLock", Namespace.W);
                            string dropCap = reader.XmlReader.GetAttribute("dropCap", Namespace.W);
                            string height = reader.XmlReader.GetAttribute("h", Namespace.W);
                            string hAnchor = reader.XmlReader.GetAttribute("hAnchor", Namespace.W);
                            string vAnchor = reader.XmlReader.GetAttribute("vAnchor", Namespace.W);
                            string heightRule = reader.XmlReader.GetAttribute("hRule", Namespace.W);
                            string horizontalSpace = reader.XmlReader.GetAttribute("hSpace", Namespace.W);
                            string verticalSpace = reader.XmlReader.GetAttribute("vSpace", Namespace.W);
                            string lines = reader.XmlReader.GetAttribute("lines", Namespace.W);
                            string width = reader.XmlReader.GetAttribute("w", Namespace.W);
                            string wrap = reader.XmlReader.GetAttribute("wrap", Namespace.W);
                            string dropX = reader.XmlReader.GetAttribute("x", Namespace.W);
                            string dropY = reader.XmlReader.GetAttribute("y", Namespace.W);
                            string dropXAlign = reader.XmlReader.GetAttribute("xAlign", Namespace.W);
                            string dropYAlign = reader.XmlReader.GetAttribute("yAlign", Namespace.W);

                            // A TextFrame is created whenever framePr appears, and only the
                            // attributes that are present and non-empty are copied onto it.
                            frame = new TextFrame();

                            if (anchorLock != null)
                            {
                                // anchorLock follows the autospacing rule: present means True or
                                // Off, and absent leaves the frame default.
                                if (Util.ParseBoolean(anchorLock))
                                {
                                    frame.AnchorLock = ExtendedBoolean.True;
                                }
                                else
                                {
                                    frame.AnchorLock = ExtendedBoolean.Off;
                                }
                            }
                            
                            if (dropCap != null && dropCap.Length > 0)
                            {
                                frame.DropCap = global::WordEnumConverter.ParseDropCap(dropCap);
                            }

                            if (height != null && height.Length > 0)
                            {
                                frame.Height = Util.ParseInt(height);
                            }

                            if (hAnchor != null && hAnchor.Length > 0)
                            {
                                frame.HorizontalAnchor = global::WordEnumConverter.ParseAnchorLocation(hAnchor);
                            }

                            if (vAnchor != null && vAnchor.Length > 0)
                            {
                                frame.VerticalAnchor = global::WordEnumConverter.ParseAnchorLocation(vAnchor);
                            }

                            if (heightRule != null && heightRule.Length > 0)
                            {
                                frame.HeightRule = global::WordEnumConverter.ParseHeightRule(heightRule);
                            }

                            if (horizontalSpace != null && horizontalSpace.Length > 0)
                            {
                                frame.HorizontalSpace = Util.ParseInt(horizontalSpace);
                            }

                            if (verticalSpace != null && verticalSpace.Length > 0)
                            {
                                frame.VerticalSpace = Util.ParseInt(verticalSpace);
                            }

                            if (lines != null && lines.Length > 0)
                            {
                                frame.Lines = Util.ParseInt(lines);
                            }

                            if (width != null && width.Length > 0)
                            {
                                frame.Width = Util.ParseInt(width);
                            }

                            if (wrap != null && wrap.Length > 0)
                            {
                                // wrap, xAlign and yAlign are converted through WordEnumUtil.
                                // dropCap, the anchors and hRule go through WordEnumConverter.
                                frame.Wrap = WordEnumUtil.ParseFrameWrap(wrap);
                            }

                            if (dropX != null && dropX.Length > 0)
                            {
                                frame.AbsoluteHorizontalPosition = Util.ParseInt(dropX);
                            }

                            if (dropY != null && dropY.Length > 0)
                            {
                                frame.AbsoluteVerticalPosition = Util.ParseInt(dropY);
                            }

                            if (dropXAlign != null && dropXAlign.Length > 0)
                            {
                                frame.RelativeHorizontalPosition = WordEnumUtil.ParseHorizontalAlignment(dropXAlign);
                            }

                            if (dropYAlign != null && dropYAlign.Length > 0)
                            {
                                frame.RelativeVerticalPosition = WordEnumUtil.ParseVerticalAlignment(dropYAlign);
                            }
                        }
                        else if(reader.XmlReader.LocalName == "textAlignment")
                        {
                            // textAlignment fills verticalTextAlignment. Horizontal alignment
                            // comes from jc instead.
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null && val.Length > 0)
                            {
                                verticalTextAlignment = EnumHelper.GetVerticalTextAlignment(val);
                            }
                        }
                        else if(reader.XmlReader.LocalName == "keepLines")
                        {
                            // keepLines, keepNext, kinsoku and the following switches repeat the
                            // rtl mapping, each storing into its own field.
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    keepLines = ExtendedBoolean.True;
                                }
                                else
                                {
                                    keepLines = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                keepLines = ExtendedBoolean.True;
                            }
                        }
                        else if(reader.XmlReader.LocalName == "keepNext")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    keepNext = ExtendedBoolean.True;
                                }
                                else
                                {
                                    keepNext = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                keepNext = ExtendedBoolean.True;
                            }
                        }
                        else if(reader.XmlReader.LocalName == "kinsoku")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    kinsoku = ExtendedBoolean.True;
                                }
                                else
                                {
                                    kinsoku = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                kinsoku = ExtendedBoolean.True;
                            }
                        }

                        else if(reader.XmlReader.LocalName == "pageBreakBefore")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    pageBreakBefore = ExtendedBoolean.True;
                                }
                                else
                                {
                                    pageBreakBefore = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                pageBreakBefore = ExtendedBoolean.True;
                            }
                        }
                        else if(reader.XmlReader.LocalName == "suppressLineNumbers")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    suppressLineNumbers = ExtendedBoolean.True;
                                }
                                else
                                {
                                    suppressLineNumbers = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                suppressLineNumbers = ExtendedBoolean.True;
                            }
                        }
                        else if(reader.XmlReader.LocalName == "suppressAutoHyphens")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    suppressAutoHyphens = ExtendedBoolean.True;
                                }
                                else
                                {
                                    suppressAutoHyphens = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                suppressAutoHyphens = ExtendedBoolean.True;
                            }
                        }
                        else if(reader.XmlReader.LocalName == "suppressOverlap")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    suppressOverlap = ExtendedBoolean.True;
                                }
                                else
                                {
                                    suppressOverlap = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                suppressOverlap = ExtendedBoolean.True;
                            }
                        }
                        else if(reader.XmlReader.LocalName == "wordWrap")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    wordWrap = ExtendedBoolean.True;
                                }
                                else
                                {
                                    wordWrap = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                wordWrap = ExtendedBoolean.True;
                            }
                        }
                        else if(reader.XmlReader.LocalName == "topLinePunct")
                        {
                            // The element name topLinePunct maps to the topLinePunctuation field.
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    topLinePunctuation = ExtendedBoolean.True;
                                }
                                else
                                {
                                    topLinePunctuation = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                topLinePunctuation = ExtendedBoolean.True;
                            }
                        }
                        else if(reader.XmlReader.LocalName == "snapToGrid")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    snapToGrid = ExtendedBoolean.True;
                                }
                                else
                                {
                                    snapToGrid = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                snapToGrid = ExtendedBoolean.True;
                            }
                        }

                        else if(reader.XmlReader.LocalName == "widowControl")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    widowControl = ExtendedBoolean.True;
                                }
                                else
                                {
                                    widowControl = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                widowControl = ExtendedBoolean.True;
                            }
                        }

                        else if(reader.XmlReader.LocalName == "contextualSpacing")
                        {
                            // contextualSpacing is stored in the field named ignoreSpace.
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    ignoreSpace = ExtendedBoolean.True;
                                }
                                else
                                {
                                    ignoreSpace = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                ignoreSpace = ExtendedBoolean.True;
                            }
                        }

                        else if(reader.XmlReader.LocalName == "mirrorIndents")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    mirrorIndents = ExtendedBoolean.True;
                                }
                                else
                                {
                                    mirrorIndents = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                mirrorIndents = ExtendedBoolean.True;
                            }
                        }
                        else if (reader.XmlReader.LocalName == "overflowPunct")
                        {
                            // Set before val is inspected, so a present overflowPunct is
                            // remembered whatever its value. ToString relies on this to write a
                            // bare overflowPunct for True.
                            allowPunctuationContainsValue = true;
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    allowPunctuation = ExtendedBoolean.True;
                                }
                                else
                                {
                                    allowPunctuation = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                allowPunctuation = ExtendedBoolean.True;
                            }
                        }
                        else if (reader.XmlReader.LocalName == "autoSpaceDE")
                        {
                            // autoSpaceDE maps to adjustSpaceLatinAndEastAsian, and autoSpaceDN
                            // below maps to adjustSpaceEastAsianAndNumbers.
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    adjustSpaceLatinAndEastAsian = ExtendedBoolean.True;
                                }
                                else
                                {
                                    adjustSpaceLatinAndEastAsian = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                adjustSpaceLatinAndEastAsian = ExtendedBoolean.True;
                            }
                        }
                        else if (reader.XmlReader.LocalName == "autoSpaceDN")
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (val != null)
                            {
                                if (Util.ParseBoolean(val))
                                {
                                    adjustSpaceEastAsianAndNumbers = ExtendedBoolean.True;
                                }
                                else
                                {
                                    adjustSpaceEastAsianAndNumbers = ExtendedBoolean.Off;
                                }
                            }
                            else
                            {
                                adjustSpaceEastAsianAndNumbers = ExtendedBoolean.True;
                            }
                        }
                        else if (reader.XmlReader.LocalName == "divId")
                        {
                            string value = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                // Uses the framework's long.Parse, which throws FormatException
                                // for non-numeric text and OverflowException for values outside
                                // the long range. Either exception ends parsing of the whole pPr.
                                divID = long.Parse(value);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "outlineLvl")
                        {
                            string value = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                // A negative outline level read here is kept in the field but is
                                // not written back by ToString.
                                outlineLevel = Util.ParseInt(value);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "cnfStyle")
                        {
                            string value = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                // The raw val string is handed to ConditionalFormatting and
                                // written back by its ToXml.
                                conditionalFormatting = new ConditionalFormatting(value);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "textboxTightWrap")
                        {
                            string value = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                textboxTightWrap = EnumHelper.GetTextboxTightWrap(value);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "textDirection")
                        {
                            string value = reader.XmlReader.GetAttribute("val", Namespace.W);
                            if (value != null && value.Length > 0)
                            {
                                textDirection = WordEnumUtil.ParseTextDirection(value);
                            }
                        }

                        else if(reader.XmlReader.LocalName == "pPrChange")
                        {
                            // The revision receives the reader at pPrChange. The outer stop test
                            // matches any closing pPr in this namespace, so the revision's reading
                            // must move the reader past its own inner pPr before returning, or
                            // parsing would end early.
                            revision = new ParagraphPropertiesRevision(reader);
                        }
                        else if(reader.XmlReader.LocalName == "shd")
                        {
                            shading = new Shading(reader);
                        }
                        else if (reader.XmlReader.LocalName == "numPr")
                        {
                            numberingReference = new Independentsoft.Office.Word.Numbering.NumberingReference(reader);
                        }
                        else if (reader.XmlReader.LocalName == "sectPr")
                        {
                            // The section properties are parsed from a sectPr nested inside pPr
                            // and are written back near the end of the element.
                            section = new Independentsoft.Office.Word.Sections.Section(reader);
                        }
                        else if (reader.XmlReader.LocalName == "pBdr")
                        {
                            // Reads the border children until the pBdr end. Each side name maps to
                            // its own border type, and a repeated side overwrites the earlier one.
                            while (true)
                            {
                                // Unlike the tabs loop, the namespace is checked together with the
                                // start test, so foreign elements are skipped without inspecting
                                // their names.
                                if (reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == Namespace.W)
                                {
                                    if (reader.XmlReader.LocalName == "bar")
                                    {
                                        barBorder = new BarBorder(reader);
                                    }
                                    else if (reader.XmlReader.LocalName == "between")
                                    {
                                        betweenBorder = new BetweenBorder(reader);
                                    }
                                    else if (reader.XmlReader.LocalName == "top")
                                    {
                                        topBorder = new TopBorder(reader);
                                    }
                                    else if (reader.XmlReader.LocalName == "left")
                                    {
                                        leftBorder = new LeftBorder(reader);
                                    }
                                    else if (reader.XmlReader.LocalName == "bottom")
                                    {
                                        bottomBorder = new BottomBorder(reader);
                                    }
                                    else if (reader.XmlReader.LocalName == "right")
                                    {
                                        rightBorder = new RightBorder(reader);
                                    }
                                }

                                if (reader.XmlReader.LocalName == "pBdr")
                                {
                                    if (reader.XmlReader.NamespaceURI == Namespace.W)
                                    {
                                        // An empty <w:pBdr/> stops on its start tag and leaves
                                        // every side null.
                                        if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                                        {
                                            break;
                                        }
                                    }
                                }

                                reader.XmlReader.Read();
                            }
                        }
                    }
                }

                // Any closing pPr in this namespace ends parsing, as does the pPr start when it is
                // self-closing. The reader is left on that node because the Read below is skipped.
                if (reader.XmlReader.LocalName == "pPr")
                {
                    if (reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                        {
                            break;
                        }
                    }
                }

                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Builds a deep copy. Value fields and the immutable style name are copied, each non-null
		/// nested object is replaced by its own Clone result, and each Tab is cloned into the
		/// copy's own list.
		/// </summary>
		public ParagraphProperties Clone()
		{
			ParagraphProperties entry = new ParagraphProperties();
			entry.adjustRightIndent = adjustRightIndent;
			entry.adjustSpaceEastAsianAndNumbers = adjustSpaceEastAsianAndNumbers;
			entry.adjustSpaceLatinAndEastAsian = adjustSpaceLatinAndEastAsian;
			entry.allowPunctuation = allowPunctuation;
			entry.allowPunctuationContainsValue = allowPunctuationContainsValue;
			// Copying the parsed flag gives the copy the same empty-string behaviour in ToString.
			entry.ValueContainerForIndentation = ValueContainerForIndentation;

			if (barBorder != null)
			{
				entry.barBorder = barBorder.Clone();
			}

			if (betweenBorder != null)
			{
				entry.betweenBorder = betweenBorder.Clone();
			}

			if (bottomBorder != null)
			{
				entry.bottomBorder = bottomBorder.Clone();
			}

			if (conditionalFormatting != null)
			{
				entry.conditionalFormatting = conditionalFormatting.Clone();
			}
			entry.divID = divID;

			if (frame != null)
			{
				entry.frame = frame.Clone();
			}

			entry.horizontalTextAlignment = horizontalTextAlignment;
			entry.ignoreSpace = ignoreSpace;

			if (indentation != null)
			{
				entry.indentation = indentation.Clone();
			}
			entry.keepLines = keepLines;
			entry.keepNext = keepNext;
			entry.kinsoku = kinsoku;

			if (leftBorder != null)
			{
				entry.leftBorder = leftBorder.Clone();
			}
			entry.mirrorIndents = mirrorIndents;

			if (numberingReference != null)
			{
				entry.numberingReference = numberingReference.Clone();
			}
			entry.outlineLevel = outlineLevel;
			entry.pageBreakBefore = pageBreakBefore;

			// The copy starts with a fresh RunProperties from its initializer, and this replaces
			// it with a clone of this instance's run properties.
			if (paragraphMarkRunProperties != null)
			{
				entry.paragraphMarkRunProperties = paragraphMarkRunProperties.Clone();
			}

			if (revision != null)
			{
				entry.revision = revision.Clone();
			}

			if (rightBorder != null)
			{
				entry.rightBorder = rightBorder.Clone();
			}
			entry.rightToLeft = rightToLeft;

			if (section != null)
			{
				entry.section = section.Clone();
			}

			if (shading != null)
			{
				entry.shading = shading.Clone();
			}
			entry.snapToGrid = snapToGrid;

			if (spacing != null)
			{
				entry.spacing = spacing.Clone();
			}
			entry.styleName = styleName;
			entry.suppressAutoHyphens = suppressAutoHyphens;
			entry.suppressLineNumbers = suppressLineNumbers;
			entry.suppressOverlap = suppressOverlap;

			// entry.tabs is the copy's own empty list from the field initializer, so cloned tabs
			// are appended and the list itself is not shared.
			foreach (Tab tab in tabs)
			{
				entry.tabs.Add(tab.Clone());
			}
			entry.textboxTightWrap = textboxTightWrap;
			entry.textDirection = textDirection;

			if (topBorder != null)
			{
				entry.topBorder = topBorder.Clone();
			}
			entry.topLinePunctuation = topLinePunctuation;
			entry.verticalTextAlignment = verticalTextAlignment;
			entry.widowControl = widowControl;
			entry.wordWrap = wordWrap;

			return entry;
		}

        /// <summary>
        /// Builds the pPr markup by string concatenation, appending elements in a fixed order that
        /// follows the sequence the WordprocessingML schema gives pPr children. Reordering these
        /// blocks can produce markup that consumers reject. Reading accepts any order, so a round
        /// trip may reorder elements.
        /// </summary>
        public override string ToString()
        {
            string xml = "<w:pPr>";

            if (styleName != null)
            {
                // The style name is escaped here, so callers pass plain text.
                xml += "<w:pStyle w:val=\"" + Util.EncodeEscapeCharacters(styleName) + "\"/>";
            }

            // Toggle pattern used throughout: False writes nothing, True writes the bare element,
            // and any other value writes w:val="false".
            if (keepNext != ExtendedBoolean.False)
            {
                if (keepNext == ExtendedBoolean.True)
                {
                    xml += "<w:keepNext/>";
                }
                else
                {
                    xml += "<w:keepNext w:val=\"false\"/>";
                }
            }

            if (keepLines != ExtendedBoolean.False)
            {
                if (keepLines == ExtendedBoolean.True)
                {
                    xml += "<w:keepLines/>";
                }
                else
                {
                    xml += "<w:keepLines w:val=\"false\"/>";
                }
            }

            if (pageBreakBefore != ExtendedBoolean.False)
            {
                if (pageBreakBefore == ExtendedBoolean.True)
                {
                    xml += "<w:pageBreakBefore/>";
                }
                else
                {
                    xml += "<w:pageBreakBefore w:val=\"false\"/>";
                }
            }

            // framePr is placed after pageBreakBefore and before widowControl, with its text
            // coming entirely from TextFrame.ToString.
            if (frame != null)
            {
                xml += frame.ToString();
            }

            if (widowControl != ExtendedBoolean.False)
            {
                if (widowControl == ExtendedBoolean.True)
                {
                    xml += "<w:widowControl/>";
                }
                else
                {
                    xml += "<w:widowControl w:val=\"false\"/>";
                }
            }

            // numPr follows widowControl. NumberingReference supplies the whole element.
            if (numberingReference != null)
            {
                xml += numberingReference.ToString();
            }

            if (suppressLineNumbers != ExtendedBoolean.False)
            {
                if (suppressLineNumbers == ExtendedBoolean.True)
                {
                    xml += "<w:suppressLineNumbers/>";
                }
                else
                {
                    xml += "<w:suppressLineNumbers w:val=\"false\"/>";
                }
            }

            // pBdr is written once when any side is set. The sides appear in the fixed order top,
            // left, bottom, right, between, bar, regardless of the order they were read in.
            if (barBorder != null || betweenBorder != null || topBorder != null || leftBorder != null || bottomBorder != null || rightBorder != null)
            {
                xml += "<w:pBdr>";
                if (topBorder != null)
                {
                    xml += topBorder.ToString();
                }

                if (leftBorder != null)
                {
                    xml += leftBorder.ToString();
                }

                if (bottomBorder != null)
                {
                    xml += bottomBorder.ToString();
                }

                if (rightBorder != null)
                {
                    xml += rightBorder.ToString();
                }

                if (betweenBorder != null)
                {
                    xml += betweenBorder.ToString();
                }

                if (barBorder != null)
                {
                    xml += barBorder.ToString();
                }

                xml += "</w:pBdr>";
            }

            if (shading != null)
            {
                xml += shading.ToString();
            }

            // The null test only guards the loop, since the list is allocated at construction and
            // has no setter. An empty list writes no tabs wrapper.
            if (tabs != null && tabs.Count > 0)
            {
                xml += "<w:tabs>";
                for (int i = 0; i < tabs.Count; i++)
                {
                    xml += tabs[i].ToString();
                }
                xml += "</w:tabs>";
            }

            if (suppressAutoHyphens != ExtendedBoolean.False)
            {
                if (suppressAutoHyphens == ExtendedBoolean.True)
                {
                    xml += "<w:suppressAutoHyphens/>";
                }
                else
                {
                    xml += "<w:suppressAutoHyphens w:val=\"false\"/>";
                }
            }

            if (kinsoku != ExtendedBoolean.False)
            {
                if (kinsoku == ExtendedBoolean.True)
                {
                    xml += "<w:kinsoku/>";
                }
                else
                {
                    xml += "<w:kinsoku w:val=\"false\"/>";
                }
            }

            if (wordWrap != ExtendedBoolean.False)
            {
                if (wordWrap == ExtendedBoolean.True)
                {
                    xml += "<w:wordWrap/>";
                }
                else
                {
                    xml += "<w:wordWrap w:val=\"false\"/>";
                }
            }

            // overflowPunct is inverted from the other toggles. True is written bare only when
            // allowPunctuationContainsValue shows it was read or assigned. Every other value,
            // including the field's starting value unless that equals True, becomes w:val="false".
            if (allowPunctuation != ExtendedBoolean.True)
            {
                if (allowPunctuation == ExtendedBoolean.False)
                {
                    xml += "<w:overflowPunct w:val=\"false\"/>";
                }
                else
                {
                    xml += "<w:overflowPunct w:val=\"false\"/>";
                }
            }
            else if (allowPunctuationContainsValue)
            {
                xml += "<w:overflowPunct/>";
            }

            if (topLinePunctuation != ExtendedBoolean.False)
            {
                if (topLinePunctuation == ExtendedBoolean.True)
                {
                    xml += "<w:topLinePunct/>";
                }
                else
                {
                    xml += "<w:topLinePunct w:val=\"false\"/>";
                }
            }

            if (adjustSpaceLatinAndEastAsian != ExtendedBoolean.False)
            {
                if (adjustSpaceLatinAndEastAsian == ExtendedBoolean.True)
                {
                    xml += "<w:autoSpaceDE/>";
                }
                else
                {
                    xml += "<w:autoSpaceDE w:val=\"false\"/>";
                }
            }

            if (adjustSpaceEastAsianAndNumbers != ExtendedBoolean.False)
            {
                if (adjustSpaceEastAsianAndNumbers == ExtendedBoolean.True)
                {
                    xml += "<w:autoSpaceDN/>";
                }
                else
                {
                    xml += "<w:autoSpaceDN w:val=\"false\"/>";
                }
            }

            // rightToLeft is written under the element name rtl, the same name the reader accepts.
            if (rightToLeft != ExtendedBoolean.False)
            {
                if (rightToLeft == ExtendedBoolean.True)
                {
                    xml += "<w:rtl/>";
                }
                else
                {
                    xml += "<w:rtl w:val=\"false\"/>";
                }
            }

            if (adjustRightIndent != ExtendedBoolean.False)
            {
                if (adjustRightIndent == ExtendedBoolean.True)
                {
                    xml += "<w:adjustRightInd/>";
                }
                else
                {
                    xml += "<w:adjustRightInd w:val=\"false\"/>";
                }
            }

            if (snapToGrid != ExtendedBoolean.False)
            {
                if (snapToGrid == ExtendedBoolean.True)
                {
                    xml += "<w:snapToGrid/>";
                }
                else
                {
                    xml += "<w:snapToGrid w:val=\"false\"/>";
                }
            }

            // spacing and ind come after snapToGrid and before contextualSpacing, each delegated
            // to its own ToString.
            if (spacing != null)
            {
                xml += spacing.ToString();
            }

            if (indentation != null)
            {
                xml += indentation.ToString();
            }

            if (ignoreSpace != ExtendedBoolean.False)
            {
                if (ignoreSpace == ExtendedBoolean.True)
                {
                    xml += "<w:contextualSpacing/>";
                }
                else
                {
                    xml += "<w:contextualSpacing w:val=\"false\"/>";
                }
            }

            if (mirrorIndents != ExtendedBoolean.False)
            {
                if (mirrorIndents == ExtendedBoolean.True)
                {
                    xml += "<w:mirrorIndents/>";
                }
                else
                {
                    xml += "<w:mirrorIndents w:val=\"false\"/>";
                }
            }

            if (suppressOverlap != ExtendedBoolean.False)
            {
                if (suppressOverlap == ExtendedBoolean.True)
                {
                    xml += "<w:suppressOverlap/>";
                }
                else
                {
                    xml += "<w:suppressOverlap w:val=\"false\"/>";
                }
            }

            // None omits jc. Other values are turned to text by JavaConversions.toString, the
            // counterpart of toAlignment in the reader.
            if (horizontalTextAlignment != HorizontalAlignmentType.None)
            {
                xml += "<w:jc w:val=\"" + JavaConversions.toString(horizontalTextAlignment) + "\"/>";
            }

            if (textDirection != Independentsoft.Office.Word.TextDirection.None)
            {
                xml += "<w:textDirection w:val=\"" + WordEnumUtil.FormatTextDirection(textDirection) + "\"/>";
            }

            if (verticalTextAlignment != Independentsoft.Office.Word.VerticalTextAlignment.None)
            {
                xml += "<w:textAlignment w:val=\"" + EnumHelper.GetString(verticalTextAlignment) + "\"/>";
            }

            if (textboxTightWrap != Independentsoft.Office.Word.TextboxTightWrap.None)
            {
                xml += "<w:textboxTightWrap w:val=\"" + EnumHelper.GetString(textboxTightWrap) + "\"/>";
            }

            // Only values above -1 are written, so 0 is kept. Example: OutlineLevel = 0 writes
            // <w:outlineLvl w:val="0"/>, while -1 or -3 writes nothing.
            if (outlineLevel > -1)
            {
                xml += "<w:outlineLvl w:val=\"" + outlineLevel.ToString() + "\"/>";
            }

            // Same sentinel rule as outlineLvl, using long formatting.
            if (divID > -1)
            {
                xml += "<w:divId w:val=\"" + divID.ToString() + "\"/>";
            }

            // ConditionalFormatting is written through ToXml, not ToString.
            if (conditionalFormatting != null)
            {
                xml += conditionalFormatting.ToXml();
            }

            // The paragraph-mark run properties are serialized once and included only when
            // RunProperties.IsEmpty rejects that text.
            string paramRunPropertiesString = paragraphMarkRunProperties.ToString();
            if ((!RunProperties.IsEmpty(paramRunPropertiesString)))
            {
                xml += paramRunPropertiesString;
            }

            // sectPr and then pPrChange close the element, in that order.
            if (section != null)
            {
                xml += section.ToString();
            }

            if (revision != null)
            {
                xml += revision.ToString();
            }

            xml += "</w:pPr>";

            // The bare wrapper becomes an empty string only when every block above added nothing
            // and the instance came from the reader or was cloned from one. A new instance in the
            // same state keeps the wrapper.
            if (ValueContainerForIndentation && xml == "<w:pPr></w:pPr>")
            {
                return "";
            }

            return xml;
        }

		/// <summary>
		/// True only for the exact text &lt;w:pPr&gt;&lt;/w:pPr&gt;. Null and "" return false,
		/// unlike IsEmpty, which also accepts those and the output of a fresh instance.
		/// </summary>
		internal static Boolean IsNullOrEmpty(String value)
		{
			if (value == "<w:pPr></w:pPr>") 
			{
				return true;
			}
			else 
			{
				return false;
			}
		}

		/// <summary>
		/// Written as w:rtl. Setting False removes the element, and Off writes it with
		/// w:val="false".
		/// </summary>
		public ExtendedBoolean RightToLeft
		{
			get
			{
				return rightToLeft;
			}
			set
			{
				rightToLeft = value;
			}
		}

		/// <summary>
		/// Maps to adjustRightInd. Each ExtendedBoolean property below follows the same three-state
		/// rule.
		/// </summary>
		public ExtendedBoolean AdjustRightIndent
		{
			get
			{
				return adjustRightIndent;
			}
			set
			{
				adjustRightIndent = value;
			}
		}

		public ExtendedBoolean KeepLines
		{
			get
			{
				return keepLines;
			}
			set
			{
				keepLines = value;
			}
		}

		public ExtendedBoolean KeepNext
		{
			get
			{
				return keepNext;
			}
			set
			{
				keepNext = value;
			}
		}

		public ExtendedBoolean Kinsoku
		{
			get
			{
				return kinsoku;
			}
			set
			{
				kinsoku = value;
			}
		}

		public ExtendedBoolean PageBreakBefore
		{
			get
			{
				return pageBreakBefore;
			}
			set
			{
				pageBreakBefore = value;
			}
		}

		/// <summary>
		/// Reads and writes the contextualSpacing element.
		/// </summary>
		public ExtendedBoolean IgnoreSpace
		{
			get
			{
				return ignoreSpace;
			}
			set
			{
				ignoreSpace = value;
			}
		}

		public ExtendedBoolean SnapToGrid
		{
			get
			{
				return snapToGrid;
			}
			set
			{
				snapToGrid = value;
			}
		}

		public ExtendedBoolean SuppressAutoHyphens
		{
			get
			{
				return suppressAutoHyphens;
			}
			set
			{
				suppressAutoHyphens = value;
			}
		}

		public ExtendedBoolean SuppressLineNumbers
		{
			get
			{
				return suppressLineNumbers;
			}
			set
			{
				suppressLineNumbers = value;
			}
		}

		public ExtendedBoolean SuppressOverlap
		{
			get
			{
				return suppressOverlap;
			}
			set
			{
				suppressOverlap = value;
			}
		}

		public ExtendedBoolean WordWrap
		{
			get
			{
				return wordWrap;
			}
			set
			{
				wordWrap = value;
			}
		}

		/// <summary>
		/// Reads and writes the topLinePunct element.
		/// </summary>
		public ExtendedBoolean TopLinePunctuation
		{
			get
			{
				return topLinePunctuation;
			}
			set
			{
				topLinePunctuation = value;
			}
		}

		public ExtendedBoolean WidowControl
		{
			get
			{
				return widowControl;
			}
			set
			{
				widowControl = value;
			}
		}

		public ExtendedBoolean MirrorIndents
		{
			get
			{
				return mirrorIndents;
			}
			set
			{
				mirrorIndents = value;
			}
		}

		/// <summary>
		/// Setting any value also marks overflowPunct as present, so True is then written as a bare
		/// element. The marker stays set after later assignments and is copied by Clone.
		/// </summary>
		public ExtendedBoolean AllowPunctuation
		{
			get
			{
				return allowPunctuation;
			}
			set
			{
				allowPunctuation = value;
				allowPunctuationContainsValue = true;
			}
		}

		/// <summary>
		/// Maps to autoSpaceDE. AdjustSpaceEastAsianAndNumbers below maps to autoSpaceDN.
		/// </summary>
		public ExtendedBoolean AdjustSpaceLatinAndEastAsian
		{
			get
			{
				return adjustSpaceLatinAndEastAsian;
			}
			set
			{
				adjustSpaceLatinAndEastAsian = value;
			}
		}

		public ExtendedBoolean AdjustSpaceEastAsianAndNumbers
		{
			get
			{
				return adjustSpaceEastAsianAndNumbers;
			}
			set
			{
				adjustSpaceEastAsianAndNumbers = value;
			}
		}

		/// <summary>
		/// Assigning null to a side removes it, and pBdr disappears from the output once all six
		/// sides are null.
		/// </summary>
		public BarBorder BarBorder
		{
			get
			{
				return barBorder;
			}
			set
			{
				barBorder = value;
			}
		}

		public BetweenBorder BetweenBorder
		{
			get
			{
				return betweenBorder;
			}
			set
			{
				betweenBorder = value;
			}
		}

		public TopBorder TopBorder
		{
			get
			{
				return topBorder;
			}
			set
			{
				topBorder = value;
			}
		}

		public LeftBorder LeftBorder
		{
			get
			{
				return leftBorder;
			}
			set
			{
				leftBorder = value;
			}
		}

		public BottomBorder BottomBorder
		{
			get
			{
				return bottomBorder;
			}
			set
			{
				bottomBorder = value;
			}
		}

		public RightBorder RightBorder
		{
			get
			{
				return rightBorder;
			}
			set
			{
				rightBorder = value;
			}
		}

		/// <summary>
		/// -1 or any other negative value means no divId element.
		/// </summary>
		public long DivID
		{
			get
			{
				return divID;
			}
			set
			{
				divID = value;
			}
		}

		/// <summary>
		/// -1 or any other negative value means no outlineLvl element. 0 is written.
		/// </summary>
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

		/// <summary>
		/// Null removes pStyle. The value is escaped on output, so it should be given unescaped.
		/// </summary>
		public string StyleName
		{
			get
			{
				return styleName;
			}
			set
			{
				styleName = value;
			}
		}

		/// <summary>
		/// Written as sectPr near the end of pPr, after the paragraph-mark run properties and
		/// before pPrChange.
		/// </summary>
		public Independentsoft.Office.Word.Sections.Section Section
		{
			get
			{
				return section;
			}
			set
			{
				section = value;
			}
		}

		/// <summary>
		/// Written as framePr. Null omits the element.
		/// </summary>
		public TextFrame Frame
		{
			get
			{
				return frame;
			}
			set
			{
				frame = value;
			}
		}

		public Shading Shading
		{
			get
			{
				return shading;
			}
			set
			{
				shading = value;
			}
		}

		/// <summary>
		/// Null omits the spacing element. A parsed spacing element always yields a non-null
		/// Spacing, even with no attributes.
		/// </summary>
		public Spacing Spacing
		{
			get
			{
				return spacing;
			}
			set
			{
				spacing = value;
			}
		}

		/// <summary>
		/// Written as numPr directly after widowControl. Null omits it.
		/// </summary>
		public Independentsoft.Office.Word.Numbering.NumberingReference NumberingReference
		{
			get
			{
				return numberingReference;
			}
			set
			{
				numberingReference = value;
			}
		}

		/// <summary>
		/// There is no setter, so the paragraph mark's run formatting is changed through the
		/// returned object. The object starts as a new RunProperties and is replaced only while
		/// parsing or cloning.
		/// </summary>
		public RunProperties ParagraphMarkRunProperties
		{
			get
			{
			    return paragraphMarkRunProperties;
			}
		}

		/// <summary>
		/// Written as cnfStyle through ConditionalFormatting.ToXml. Null omits it.
		/// </summary>
		public ConditionalFormatting ConditionalFormatting
		{
			get
			{
				return conditionalFormatting;
			}
			set
			{
				conditionalFormatting = value;
			}
		}

		/// <summary>
		/// Null omits ind. A parsed ind always produces a non-null Indentation, with UsesStartEnd
		/// recording whether start/end names were seen.
		/// </summary>
		public Indentation Indentation
		{
			get
			{
				return indentation;
			}
			set
			{
				indentation = value;
			}
		}

		/// <summary>
		/// Written as jc. None omits the element.
		/// </summary>
		public HorizontalAlignmentType HorizontalTextAlignment
		{
			get
			{
				return horizontalTextAlignment;
			}
			set
			{
				horizontalTextAlignment = value;
			}
		}

		/// <summary>
		/// Written as textDirection through WordEnumUtil. None omits it.
		/// </summary>
		public TextDirection TextDirection
		{
			get
			{
				return textDirection;
			}
			set
			{
				textDirection = value;
			}
		}

		public TextboxTightWrap TextboxTightWrap
		{
			get
			{
				return textboxTightWrap;
			}
			set
			{
				textboxTightWrap = value;
			}
		}

		/// <summary>
		/// Written as textAlignment, which is separate from the jc alignment. None omits it.
		/// </summary>
		public VerticalTextAlignment VerticalTextAlignment
		{
			get
			{
				return verticalTextAlignment;
			}
			set
			{
				verticalTextAlignment = value;
			}
		}

		/// <summary>
		/// A live list with no setter. Edits show up in the next ToString, and Clone copies each
		/// Tab.
		/// </summary>
		public IList<Tab> Tabs
		{
			get
			{
			    return tabs;
			}
		}

		/// <summary>
		/// Written as the last child of pPr. Null omits the pPrChange element.
		/// </summary>
		public ParagraphPropertiesRevision Revision
		{
			get
			{
				return revision;
			}
			set
			{
				revision = value;
			}
		}
	}
}
