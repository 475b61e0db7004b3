/*
 * Holds the formatting of an n-ary operator (its character, limit placement, growth, hidden
 * sub/superscripts and control properties) and converts it between the m:naryPr XML element and
 * this object. The internal constructor fills the fields from an XmlReader, Clone copies them, and
 * ToString writes them back as markup. Each flag field has three states, so a value explicitly
 * turned off survives a read-then-write round trip and is kept apart from one that was never set.
 * Properties give direct access to every field, except ControlProperties, which has no setter.
 */
using System;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Specifies the properties for Nary Operator.
    /// </summary>
    public class NaryProperties
    {
        /// <summary>
        /// The default '\0' means no operator character is set, and ToString then writes no m:chr
        /// element.
        /// </summary>
        char aaaShortDescription;
        /// <summary>
        /// The three flags share one encoding: False means the element is absent and is not
        /// written, True is written as val="1", and Off is written as val="0".
        /// </summary>
        ExtendedBoolean aaaGrow = ExtendedBoolean.False;
        ExtendedBoolean aaaHideSubscript = ExtendedBoolean.False;
        ExtendedBoolean aaaHideSuperscript = ExtendedBoolean.False;
        /// <summary>
        /// None means no limit location is set, and ToString then omits m:limLoc.
        /// </summary>
        LimitLocation aaaLimitLocation = LimitLocation.None;
        /// <summary>
        /// Only constructors and Clone assign this field and no setter exists, so ToString and
        /// Clone call its methods without a null check.
        /// </summary>
        ControlProperties aaaControlProperties = new ControlProperties();

        /// <summary>
        /// Initializes a new instance of the NaryProperties class.
        /// </summary>
        public NaryProperties()
        {
        }

        /// <summary>
        /// Expects the reader on the m:naryPr start tag or inside it, and reads until that element
        /// closes; children it does not recognise are passed over one node at a time.
        /// </summary>
        internal NaryProperties(InternalXmlReader reader)
        {
            // The IsEmptyElement test stops the loop at once for <m:naryPr/>, leaving every field
            // at its default.
            while (!(reader.XmlReader.LocalName == "naryPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "chr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attributeValue != null)
                    {
                        // Convert.ToChar accepts only a string of exactly one character; an empty
                        // or longer value throws FormatException.
                        aaaShortDescription = Convert.ToChar(attributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "grow" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attributeValue != null)
                    {
                        if (Util.ParseBoolean(attributeValue))
                        {
                            aaaGrow = ExtendedBoolean.True;
                        }
                        else
                        {
                            aaaGrow = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        // An element with no val attribute counts as on, so <m:grow/> sets True,
                        // the same as a value Util.ParseBoolean reads as true.
                        aaaGrow = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "subHide" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attributeValue != null)
                    {
                        if (Util.ParseBoolean(attributeValue))
                        {
                            aaaHideSubscript = ExtendedBoolean.True;
                        }
                        else
                        {
                            aaaHideSubscript = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        aaaHideSubscript = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "supHide" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    if (attributeValue != null)
                    {
                        if (Util.ParseBoolean(attributeValue))
                        {
                            aaaHideSuperscript = ExtendedBoolean.True;
                        }
                        else
                        {
                            aaaHideSuperscript = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        aaaHideSuperscript = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "limLoc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    string attributeValue = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                    // An empty val is ignored, so the limit location stays at its previous value
                    // (None unless set earlier).
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        aaaLimitLocation = WordEnumUtil.ParseLimitLocation(attributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    // ControlProperties receives the shared reader, and this loop then continues
                    // from wherever that constructor leaves it.
                    aaaControlProperties = new ControlProperties(reader);
                }

                // Advances exactly one node per pass; end tags and unmatched elements are consumed
                // only here.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        /// <returns>A copy of the object.</returns>
        public NaryProperties Clone()
        {
            // Every other field is a value type and is copied directly; ControlProperties is
            // cloned so the copy and the original do not share one mutable instance.
            NaryProperties copy = new NaryProperties();
            copy.aaaShortDescription = this.aaaShortDescription;
            copy.aaaControlProperties = this.aaaControlProperties.Clone();
            copy.aaaGrow = this.aaaGrow;
            copy.aaaHideSubscript = this.aaaHideSubscript;
            copy.aaaHideSuperscript = this.aaaHideSuperscript;
            copy.aaaLimitLocation = this.aaaLimitLocation;

            return copy;
        }

        /// <summary>
        /// Converts the object to its required xml string representation.
        /// </summary>
        /// <returns>An xml string representation of the object.</returns>
        public override string ToString()
        {
            // Children are written in a fixed order (chr, limLoc, grow, subHide, supHide, ctrlPr),
            // whatever order they were read in; a default instance yields "<m:naryPr></m:naryPr>".
            string xml = "<m:naryPr>";

            if (aaaShortDescription != '\0')
            {
                xml += "<m:chr m:val=\"" + Util.EncodeEscapeCharacters(aaaShortDescription.ToString()) + "\"/>";
            }

            if (aaaLimitLocation != LimitLocation.None)
            {
                xml += "<m:limLoc m:val=\"" + WordEnumUtil.FormatLimitLocation(aaaLimitLocation) + "\"/>";
            }

            // For example, Grow = Off writes <m:grow m:val="0"/>, Grow = True writes val="1", and
            // Grow = False writes nothing.
            if (aaaGrow != ExtendedBoolean.False)
            {
                if (aaaGrow == ExtendedBoolean.Off)
                {
                    xml += "<m:grow m:val=\"0\"/>";
                }
                else
                {
                    xml += "<m:grow m:val=\"1\"/>";
                }
            }

            if (aaaHideSubscript != ExtendedBoolean.False)
            {
                if (aaaHideSubscript == ExtendedBoolean.Off)
                {
                    xml += "<m:subHide m:val=\"0\"/>";
                }
                else
                {
                    xml += "<m:subHide m:val=\"1\"/>";
                }
            }

            if (aaaHideSuperscript != ExtendedBoolean.False)
            {
                if (aaaHideSuperscript == ExtendedBoolean.Off)
                {
                    xml += "<m:supHide m:val=\"0\"/>";
                }
                else
                {
                    xml += "<m:supHide m:val=\"1\"/>";
                }
            }

            string ctrlPrString = aaaControlProperties.ToString();

            // The control properties are left out whenever ControlProperties.IsEmpty judges their
            // markup empty.
            if (!ControlProperties.IsEmpty(ctrlPrString))
            {
                xml += ctrlPrString;
            }

            xml += "</m:naryPr>";
            return xml;
        }

        internal static bool IsNaryPropertiesElement(string value)
        {
            // The match is on the exact string, so the element is recognised only when written
            // with the "m" prefix.
            if (value == "m:naryPr")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets short character that represents this nary operator.
        /// </summary>
        public char Character
        {
            get { return aaaShortDescription; }
            set { aaaShortDescription = value; }
        }

        /// <summary>
        /// Gets or sets indicate whether this nary operator grows to the height of its argument.
        /// </summary>
        public ExtendedBoolean Grow
        {
            get { return aaaGrow; }
            set { aaaGrow = value; }
        }

        /// <summary>
        /// Gets or sets where nary limy are placed.
        /// </summary>
        public LimitLocation LimitLocation
        {
            get { return aaaLimitLocation; }
            set { aaaLimitLocation = value; }
        }

        /// <summary>
        /// Gets or sets whether subscript should be hide.
        /// </summary>
        public ExtendedBoolean HideSubscript
        {
            get { return aaaHideSubscript; }
            set { aaaHideSubscript = value; }
        }

        /// <summary>
        /// Gets or sets whether superscript should be hide.
        /// </summary>
        public ExtendedBoolean HideSuperscript
        {
            get { return aaaHideSuperscript; }
            set { aaaHideSuperscript = value; }
        }

        /// <summary>
        /// Specifies the properties for the control character.
        /// </summary>
        public ControlProperties ControlProperties
        {
            // Read-only: callers change control formatting by modifying the returned instance.
            get { return aaaControlProperties; }
        }
    }
}
