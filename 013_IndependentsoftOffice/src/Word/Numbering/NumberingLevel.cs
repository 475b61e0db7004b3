/*
 * Models one level of a WordprocessingML numbering definition, the w:lvl element, whose settings
 * can be filled from XML or through properties and written back as markup. The internal
 * constructor hands a positioned reader to Parse, which reads the element's attributes and then
 * its child elements up to the closing tag. ToString writes only the fields that differ from their
 * "unset" markers, and Clone copies every field, cloning the nested objects. Integer fields use -1
 * and ExtendedBoolean fields use False to mean "absent", so an explicit false read from XML is
 * stored as Off and written back as "0".
 */
using System;
using System.Xml;
using Independentsoft.Office.Word;

namespace Independentsoft.Office.Word.Numbering
{
    public class NumberingLevel
    {
        /// <summary>
        /// Stays null until a legacy child element is read or the property is set; ToString and
        /// Clone both skip it while null.
        /// </summary>
        private LegacyNumberingLevel legacyLevel;
        /// <summary>
        /// Filled from the isLgl child element, not from an attribute; False means the element was
        /// absent, Off means an explicit false and True means on.
        /// </summary>
        private ExtendedBoolean useArabic = ExtendedBoolean.False;
        private ExtendedBoolean tentative = ExtendedBoolean.False;
        /// <summary>
        /// None means no lvlJc element is written.
        /// </summary>
        private HorizontalAlignmentType justification = HorizontalAlignmentType.None;
        /// <summary>
        /// For this and the other integer fields, -1 means unset; only values above -1 are written,
        /// so 0 is a real value.
        /// </summary>
        private int pictureId = -1;
        private int restart = -1;
        private NumberingFormat format = NumberingFormat.None;
        /// <summary>
        /// Null means no lvlText element is written.
        /// </summary>
        private NumberingLevelText text;
        /// <summary>
        /// Set whenever a numFmt element is read, even one without a val, so ToString still writes
        /// numFmt while format is None.
        /// </summary>
        private bool isLegalNumberingStyle = false;
        /// <summary>
        /// Created here and replaced only in Parse, with no setter, so it is never null and Clone
        /// and ToString use it without checks.
        /// </summary>
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private string paragraphStyleName;
        private RunProperties runProperties = new RunProperties();

        private int start = -1;
        private int level = -1;
        /// <summary>
        /// Null means the tplc attribute or the suff element is left out of the output.
        /// </summary>
        private string templateCode;
        private string suffix;

        /// <summary>
        /// Empty constructor
        /// </summary>
        public NumberingLevel()
        {
        }

        /// <summary>
        /// The reader must sit on the w:lvl start element, because Parse reads that element's
        /// attributes before it moves on.
        /// </summary>
        internal NumberingLevel(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "lvl";

            // GetAttribute returns null for a missing attribute, which leaves the field null and
            // keeps it out of the output.
            templateCode = reader.XmlReader.GetAttribute("tplc", Namespace.W);

            string ilvlString = reader.XmlReader.GetAttribute("ilvl", Namespace.W);
            string tentativeString = reader.XmlReader.GetAttribute("tentative", Namespace.W);

            // An empty ilvl keeps the -1 marker; a non-numeric one makes Int32.Parse throw
            // FormatException, as do the other integer values below.
            if (ilvlString != null)
            {
                if (ilvlString.Length > 0)
                {
                    level = Int32.Parse(ilvlString);
                }
            }

            // A missing attribute leaves False; a present one becomes True or Off depending on
            // Util.ParseBoolean, so an explicit false is not lost.
            if (tentativeString != null)
            {
                if (Util.ParseBoolean(tentativeString))
                {
                    tentative = ExtendedBoolean.True;
                }
                else
                {
                    tentative = ExtendedBoolean.Off;
                }
            }

            // Advances one node per pass, handles each recognized child start element, ignores any
            // other, and stops at the end of this w:lvl.
            while (true)
            {
                // IsStartElement first moves to content, skipping whitespace and comments, so the
                // checks below see element nodes only.
                if(reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "isLgl" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);

                        // A bare isLgl with no val counts as on, which is how this code reads
                        // on/off elements.
                        if (valueString != null)
                        {
                            if (Util.ParseBoolean(valueString))
                            {
                                useArabic = ExtendedBoolean.True;
                            }
                            else
                            {
                                useArabic = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            useArabic = ExtendedBoolean.True;
                        }
                    }
                    else if (reader.XmlReader.LocalName == "legacy" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string legacyString = reader.XmlReader.GetAttribute("legacy", Namespace.W);
                        string legacyIndentString = reader.XmlReader.GetAttribute("legacyIndent", Namespace.W);
                        string legacySpaceString = reader.XmlReader.GetAttribute("legacySpace", Namespace.W);

                        // A second legacy element replaces the first. A missing or empty legacy
                        // attribute sets UseLegacy to True.
                        legacyLevel = new LegacyNumberingLevel();

                        if (legacyString != null && legacyString.Length > 0)
                        {
                            if (Util.ParseBoolean(legacyString))
                            {
                                legacyLevel.UseLegacy = ExtendedBoolean.True;
                            }
                            else
                            {
                                legacyLevel.UseLegacy = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            legacyLevel.UseLegacy = ExtendedBoolean.True;
                        }

                        // A missing or empty indent or space leaves LegacyNumberingLevel's own
                        // value in place.
                        if (legacyIndentString != null)
                        {
                            if (legacyIndentString.Length > 0)
                            {
                                legacyLevel.Indent = Int32.Parse(legacyIndentString);
                            }
                        }

                        if (legacySpaceString != null)
                        {
                            if (legacySpaceString.Length > 0)
                            {
                                legacyLevel.Space = Int32.Parse(legacySpaceString);
                            }
                        }
                    }
                    else if (reader.XmlReader.LocalName == "lvlJc" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (valueString != null)
                        {
                            if (valueString.Length > 0)
                            {
                                // ToString maps the value back with JavaConversions.toString, so
                                // both mappings must stay paired for round trips.
                                justification = JavaConversions.toAlignment(valueString);
                            }
                        }
                    }
                    else if (reader.XmlReader.LocalName == "lvlPicBulletId" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (valueString != null)
                        {
                            if (valueString.Length > 0)
                            {
                                pictureId = Int32.Parse(valueString);
                            }
                        }
                    }
                    else if (reader.XmlReader.LocalName == "lvlRestart" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (valueString != null)
                        {
                            if (valueString.Length > 0)
                            {
                                restart = Int32.Parse(valueString);
                            }
                        }
                    }
                    else if (reader.XmlReader.LocalName == "start" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (valueString != null)
                        {
                            if (valueString.Length > 0)
                            {
                                start = Int32.Parse(valueString);
                            }
                        }
                    }
                    else if (reader.XmlReader.LocalName == "lvlText" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string nullString = reader.XmlReader.GetAttribute("null", Namespace.W);
                        string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);

                        // The text object is created even without a val. A missing or empty null
                        // attribute sets IsNull to True.
                        text = new NumberingLevelText();

                        if (nullString != null && nullString.Length > 0)
                        {
                            if (Util.ParseBoolean(nullString))
                            {
                                text.IsNull = ExtendedBoolean.True;
                            }
                            else
                            {
                                text.IsNull = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            text.IsNull = ExtendedBoolean.True;
                        }

                        // Unlike the other values, an empty val is kept here as an empty string
                        // rather than ignored.
                        if (valueString != null)
                        {
                            text.Text = valueString;
                        }
                    }
                    else if (reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);
                        // Set before val is checked, so a numFmt with a missing or empty val still
                        // marks the level.
                        isLegalNumberingStyle = true;

                        if (valueString != null)
                        {
                            if (valueString.Length > 0)
                            {
                                format = WordEnumUtil.ParseNumberingFormat(valueString);
                            }
                        }
                    }
                    else if (reader.XmlReader.LocalName == "suff" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (valueString != null)
                        {
                            if (valueString.Length > 0)
                            {
                                suffix = valueString;
                            }
                        }
                    }
                    else if (reader.XmlReader.LocalName == "pStyle" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (valueString != null)
                        {
                            if (valueString.Length > 0)
                            {
                                paragraphStyleName = valueString;
                            }
                        }
                    }
                    else if (reader.XmlReader.LocalName == "pPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // This one and the rPr branch below replace the default objects with ones
                        // built from the reader at that element.
                        paragraphProperties = new ParagraphProperties(reader);
                    }
                    else if (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        runProperties = new RunProperties(reader);
                    }
                }

                // Also ends the loop when w:lvl itself is an empty element: for an input of just
                // the w:lvl tag with an ilvl attribute and no children, the first pass is still on
                // that tag and stops at once.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Without this step the loop would inspect the same node forever.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of the current object.
        /// </summary>
        public NumberingLevel Clone()
        {
            NumberingLevel copy = new NumberingLevel();
            copy.useArabic = useArabic;
            copy.tentative = tentative;
            copy.justification = justification;

            // legacyLevel and text default to null and their setters accept null, so they are
            // cloned only when present.
            if (legacyLevel != null)
            {
                copy.legacyLevel = legacyLevel.Clone();
            }

            copy.level = level;
            // No null check here, because these two property objects are never null.
            copy.paragraphProperties = paragraphProperties.Clone();
            copy.paragraphStyleName = paragraphStyleName;
            copy.pictureId = pictureId;
            copy.restart = restart;
            copy.runProperties = runProperties.Clone();
            copy.start = start;
            copy.templateCode = templateCode;
            copy.suffix = suffix;

            if (text != null)
            {
                copy.text = text.Clone();
            }

            copy.format = format;
            copy.isLegalNumberingStyle = isLegalNumberingStyle;

            return copy;
        }

        /// <summary>
        /// Returns a String object representing the NumberingLevel object.
        /// </summary>
        public override string ToString()
        {
            // Collects the attributes of the opening tag before the tag itself is built.
            string buffer = "";

            if (level > -1)
            {
                buffer += " w:ilvl=\"" + level + "\"";
            }

            if (templateCode != null)
            {
                buffer += " w:tplc=\"" + Util.EncodeEscapeCharacters(templateCode) + "\"";
            }

            // Tentative True writes "true" and Off writes "0". With level 0 and tentative Off, the
            // opening tag becomes the lvl tag carrying w:ilvl="0" and w:tentative="0".
            if (tentative != ExtendedBoolean.False)
            {
                if (tentative == ExtendedBoolean.Off)
                {
                    buffer += " w:tentative=\"0\"";
                }
                else
                {
                    buffer += " w:tentative=\"true\"";
                }
            }

            string lvlXml = "<w:lvl" + buffer + ">";

            // The children are written in this fixed order: start, numFmt, lvlRestart, pStyle,
            // isLgl, suff, lvlText, lvlPicBulletId, legacy, lvlJc, pPr, rPr. This matches the
            // sequence the WordprocessingML schema gives for w:lvl, so reordering would give
            // markup that does not follow the schema.
            if (start > -1)
            {
                lvlXml = lvlXml + "<w:start w:val=\"" + start + "\"/>";
            }

            // Written when a numFmt was read or a format was set. With format None, it is written
            // only if Parse saw a numFmt element.
            if (isLegalNumberingStyle == true || format != NumberingFormat.None)
            {
                lvlXml = lvlXml + "<w:numFmt w:val=\"" + WordEnumUtil.FormatNumberingFormat(format) + "\"/>";
            }

            if (restart > -1)
            {
                lvlXml = lvlXml + "<w:lvlRestart w:val=\"" + restart + "\"/>";
            }

            if (paragraphStyleName != null)
            {
                lvlXml = lvlXml + "<w:pStyle w:val=\"" + Util.EncodeEscapeCharacters(paragraphStyleName) + "\"/>";
            }

            // True writes a bare isLgl element and Off writes val "0", mirroring how Parse reads
            // them.
            if (useArabic != ExtendedBoolean.False)
            {
                if (useArabic == ExtendedBoolean.Off)
                {
                    lvlXml += "<w:isLgl w:val=\"0\"/>";
                }
                else
                {
                    lvlXml += "<w:isLgl/>";
                }
            }

            if (suffix != null)
            {
                lvlXml = lvlXml + "<w:suff w:val=\"" + Util.EncodeEscapeCharacters(suffix) + "\"/>";
            }

            if (text != null)
            {
                // NumberingLevelText builds its own element markup, including any null attribute.
                lvlXml = lvlXml + text.ToString();
            }

            if (pictureId > -1)
            {
                lvlXml = lvlXml + "<w:lvlPicBulletId w:val=\"" + pictureId + "\"/>";
            }

            if (legacyLevel != null)
            {
                lvlXml += legacyLevel.ToString();
            }

            if (justification != HorizontalAlignmentType.None)
            {
                lvlXml = lvlXml + "<w:lvlJc w:val=\"" + JavaConversions.toString(justification) + "\"/>";
            }

            // Each property set is turned into markup first and then tested with IsEmpty, so empty
            // pPr or rPr wrappers stay out of the output.
            string paragraphProperiesXml = paragraphProperties.ToString();

            if (!ParagraphProperties.IsEmpty(paragraphProperiesXml))
            {
                lvlXml += paragraphProperiesXml;
            }

            string runPropertiesXml = runProperties.ToString();

            if (!RunProperties.IsEmpty(runPropertiesXml))
            {
                lvlXml += runPropertiesXml;
            }

            lvlXml += "</w:lvl>";

            return lvlXml;
        }

        /// <summary>
        /// Gets paragraph properties to be applied to paragraphs that are set to use this numbering level with any extraneous paragraph properties removed. 
        /// </summary>
        public ParagraphProperties ParagraphProperties
        {
            // Returns the live object, so changes made through it appear in the next ToString
            // output.
            get { return paragraphProperties; }
        }

        /// <summary>
        /// Gets run properties which shall be applied to the numbering itself, instead of 
        /// surrounding runs. If textual content is specified in the txbxContent element
        /// then the run properties are applied to that text. If the numbering is PicBullet,
        /// then the extents of the picture may be adjusted at rendering time to fit the 
        /// surrounding text.
        /// </summary>
        public RunProperties RunProperties
        {
            // Returns the live object, which is never null because there is no setter.
            get { return runProperties; }
        }

        /// <summary>
        /// Gets or sets whether to use Arabic formats.
        /// </summary>
        public ExtendedBoolean UseArabic
        {
            // False leaves isLgl out of the output, Off writes it with val "0", and True writes it
            // bare.
            get { return useArabic; }
            set { useArabic = value; }
        }

        /// <summary>
        /// Gets or sets whether to use a tentative allocation for a style's numId and ilvl values.
        /// </summary>
        public ExtendedBoolean Tentative
        {
            // False leaves the tentative attribute out, Off writes "0" and True writes "true".
            get { return tentative; }
            set { tentative = value; }
        }

        /// <summary>
        /// Gets or sets the numbering template code.
        /// </summary>
        public string TemplateCode
        {
            get { return templateCode; }
            set { templateCode = value; }
        }
        /// <summary>
        /// Gets or sets what content is placed in the document following the number.
        /// </summary>
        public string Suffix
        {
            get { return suffix; }
            set { suffix = value; }
        }

        /// <summary>
        /// Gets or sets emulation of legacy number attributes.
        /// </summary>
        public LegacyNumberingLevel LegacyLevel 
        {
            // Setting null removes the legacy element from the output.
            get { return legacyLevel; }
            set { legacyLevel = value; }
        } 

        /// <summary>
        /// Gets or sets the type of justification used for numbering text.
        /// </summary>
        public HorizontalAlignmentType Justification 
        { 
            get { return justification; }
            set { justification = value; }
        } 

        /// <summary>
        /// Gets or sets which numbering picture definition contains the corresponding picture to use 
        /// for all numbering whose ID is equal to this one.
        /// </summary>
        public int PictureID
        {
            // -1 leaves lvlPicBulletId out; any value of 0 or more is written.
            get { return pictureId; }
            set { pictureId = value; }
        }

        /// <summary>
        /// Gets or sets to which numbering level to reset the numbering.
        /// </summary>
        public int Restart
        {
            // -1 leaves lvlRestart out.
            get { return restart; }
            set { restart = value; }
        }

        /// <summary>
        /// Gets or sets the starting value assigned to the current list definition.
        /// </summary>
        public int Start
        {
            // -1 leaves start out, so a start value of 0 is still written.
            get { return start; }
            set { start = value; }
        } 

        /// <summary>
        /// Gets or sets the text to be displayed for a given multilevel list at the startPriority level.
        /// </summary>
        public NumberingLevelText Text 
        {
            // Setting null removes the lvlText element from the output.
            get { return text; }
            set { text = value; } 
        } 

        /// <summary>
        /// Gets or sets NumberingLevelText format.
        /// </summary>
        public NumberingFormat Format
        {
            // Setting None does not clear a numFmt that Parse has read; that element is still
            // written.
            get { return format; }
            set { format = value; }
        }

        /// <summary>
        /// Gets or sets style name that this numbering level’s properties are inherited from and which is linked to the numbering definition.
        /// </summary>
        public string ParagraphStyleName
        {
            get { return paragraphStyleName; }
            set { paragraphStyleName = value; }
        }

        /// <summary>
        /// Gets or sets definition code.
        /// </summary>
        public int Level
        {
            // Written as the w:ilvl attribute of the opening tag, and only when it is above -1.
            get { return level; }
            set { level = value; }
        }
    }
}
