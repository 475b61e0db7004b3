/*
 * Models one style:column entry of a section's column layout: a relative width plus four optional
 * spacing sizes taken from fo attributes. Parse reads the attributes and advances to the end of
 * the element. ToString always writes a rel-width and writes each spacing only when it is set.
 * Clone copies each Size so the copy can be changed on its own.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class SectionColumn
    {
        /// <summary>
        /// Read from values such as "2*". A width of 0 or less is written out as 1.
        /// </summary>
        private int relativeWidth;
        /// <summary>
        /// The four spacings map to fo:start-indent, fo:end-indent, fo:space-before and
        /// fo:space-after. Null means the attribute is absent.
        /// </summary>
        private Size leftSpace;
        private Size rightSpace;
        private Size upperSpace;
        private Size lowerSpace;

        public SectionColumn()
        {
        }

        internal SectionColumn(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "column";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            string relativeWidthValue = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string leftSpaceValue = reader.XmlReader.GetAttribute("start-indent", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string rightSpaceValue = reader.XmlReader.GetAttribute("end-indent", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string upperSpaceValue = reader.XmlReader.GetAttribute("space-before", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string lowerSpaceValue = reader.XmlReader.GetAttribute("space-after", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

            if (relativeWidthValue != null && relativeWidthValue.Length > 0)
            {
                // The '*' that marks a relative width is removed before parsing, so "3*" becomes
                // 3. Replace removes every '*' in the value.
                relativeWidthValue = relativeWidthValue.Replace("*", string.Empty);
                relativeWidth = Util.ParseInteger(relativeWidthValue);
            }

            if (leftSpaceValue != null && leftSpaceValue.Length > 0)
            {
                leftSpace = new Size(leftSpaceValue);
            }

            if (rightSpaceValue != null && rightSpaceValue.Length > 0)
            {
                rightSpace = new Size(rightSpaceValue);
            }

            if (upperSpaceValue != null && upperSpaceValue.Length > 0)
            {
                upperSpace = new Size(upperSpaceValue);
            }

            if (lowerSpaceValue != null && lowerSpaceValue.Length > 0)
            {
                lowerSpace = new Size(lowerSpaceValue);
            }

            // The loop advances to the column end tag, or stops at once if the element is
            // self-closing.
            while (true)
            {
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public SectionColumn Clone()
        {
            SectionColumn copy = new SectionColumn();
            copy.relativeWidth = this.relativeWidth;

            // A null size stays null in the copy, and a set size is cloned.
            if(leftSpace!=null)
            {
                copy.leftSpace = leftSpace.Clone();
            }

            if (rightSpace != null)
            {
                copy.rightSpace = rightSpace.Clone();
            }

            if (upperSpace != null)
            {
                copy.upperSpace = upperSpace.Clone();
            }

            if (lowerSpace != null)
            {
                copy.lowerSpace= lowerSpace.Clone();
            }

            return copy;
        }

        public override string ToString()
        {
            string value = "";

            // rel-width is never left out. A default column gives style:rel-width="1*", and a
            // width of 4 gives "4*".
            value += " style:rel-width=\"" + (relativeWidth > 0 ? relativeWidth : 1).ToString() + "*\"";

            if (leftSpace != null)
            {
                value += " fo:start-indent=\"" + leftSpace.ToString() + "\"";
            }

            if (rightSpace != null)
            {
                value += " fo:end-indent=\"" + rightSpace.ToString() + "\"";
            }

            if (upperSpace != null)
            {
                value += " fo:space-before=\"" + upperSpace.ToString() + "\"";
            }

            if (lowerSpace != null)
            {
                value += " fo:space-after=\"" + lowerSpace.ToString() + "\"";
            }

            return "<style:column" + value + "/>";
        }

        public int RelativeWidth
        {
            get { return relativeWidth; }
            set { relativeWidth = value; }
        }
        public Size LeftSpace 
        {
            get { return leftSpace; }
            set { leftSpace = value; }
        }

        public Size RightSpace
        {
            get { return rightSpace; } 
            set { rightSpace = value; }
        }

        public Size UpperSpace 
        {
            get { return upperSpace; } 
            set { upperSpace = value; }
        }

        public Size LowerSpace 
        {
            get { return lowerSpace; } 
            set { lowerSpace = value; }
        }
    }
}
