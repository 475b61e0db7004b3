/*
 * Represents the style:list-level-label-alignment element, which positions a list label through a
 * left margin, a text indent, a tab stop and the separator that follows the label. The internal
 * constructor reads the fo and text attributes from the reader's current start tag. It then
 * advances the reader past any content to the element's end, keeping no child elements. Clone
 * copies each Size through its own Clone, and ToString always emits a self-closing element.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ListLevelLabelAlignment
    {
        private Size leftMargin;
        private Size textIndent;
        private Size listTabStopPosition;
        /// <summary>
        /// Starts as LabelFollowedBy.Nothing, so an element without label-followed-by keeps this
        /// value, and ToString still writes it.
        /// </summary>
        private LabelFollowedBy labelFollowedBy = LabelFollowedBy.Nothing;

        public ListLevelLabelAlignment()
        {
        }

        internal ListLevelLabelAlignment(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "list-level-label-alignment";
            string styleNamepaceUri = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            // Attribute lookups must happen while the reader sits on the start tag, before the
            // loop calls Read.
            string strLeftMargin = reader.XmlReader.GetAttribute("margin-left", Namespace.Fo);
            string strTextIndent = reader.XmlReader.GetAttribute("text-indent", Namespace.Fo);
            string strLabelFollowedBy = reader.XmlReader.GetAttribute("label-followed-by", Namespace.Text);
            string strListTabStopPosition = reader.XmlReader.GetAttribute("list-tab-stop-position", Namespace.Text);

            // Empty strings are treated like missing attributes and leave the Size null.
            if (strLeftMargin != null && strLeftMargin.Length > 0)
            {
                leftMargin = new Size(strLeftMargin);
            }

            if (strTextIndent != null && strTextIndent.Length > 0)
            {
                textIndent = new Size(strTextIndent);
            }

            if (strLabelFollowedBy != null && strLabelFollowedBy.Length > 0)
            {
                labelFollowedBy = EnumUtil.ParseLabelFollowedBy(strLabelFollowedBy);
            }

            if (strListTabStopPosition != null && strListTabStopPosition.Length > 0)
            {
                listTabStopPosition = new Size(strListTabStopPosition);
            }

            // No children are kept: the loop only reads forward to the closing tag, or exits on
            // the first pass when the element is empty, leaving the reader on this element for the
            // caller to continue from.
            while (true)
            {
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == styleNamepaceUri) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The enum is copied by value; the three Size fields are copied only when set.
        /// </summary>
        public ListLevelLabelAlignment Clone()
        {
            ListLevelLabelAlignment cloned = new ListLevelLabelAlignment();

            if (leftMargin != null)
            {
                cloned.leftMargin = leftMargin.Clone();
            }

            if (textIndent != null)
            {
                cloned.textIndent = textIndent.Clone();
            }

            if (listTabStopPosition != null)
            {
                cloned.listTabStopPosition = listTabStopPosition.Clone();
            }

            cloned.labelFollowedBy = labelFollowedBy;

            return cloned;
        }

        public override string ToString()
        {
            string attributesPart = "";

            // Unlike the other attributes, label-followed-by is written unconditionally, so the
            // output always carries at least one attribute.
            attributesPart = attributesPart + " text:label-followed-by=\"" + EnumUtil.ParseLabelFollowedBy(labelFollowedBy) + "\"";

            if (listTabStopPosition != null)
            {
                attributesPart = attributesPart + " text:list-tab-stop-position=\"" + listTabStopPosition.ToString() + "\"";
            }

            if (textIndent != null)
            {
                attributesPart = attributesPart + " fo:text-indent=\"" + textIndent.ToString() + "\"";
            }

            if (leftMargin != null)
            {
                attributesPart = attributesPart + " fo:margin-left=\"" + leftMargin.ToString() + "\"";
            }

            // Always self-closing, since this type holds no child content.
            return "<style:list-level-label-alignment" + attributesPart + "/>";
        }

        /// <summary>
        /// Gets or sets the minimum space between the bulleted item’s left edge and the element’s left margin.
        /// </summary>
        public Size LeftMargin
        {
            get { return leftMargin; }
            set { leftMargin = value; }
        }

        /// <summary>
        /// Gets or sets the minimum amount that the bulleted item indents.
        /// </summary>
        public Size TextIndent
        {
            get { return textIndent; }
            set { textIndent = value; }
        }

        /// <summary>
        /// Gets or sets the label that separates number from list content. Default value is LabelFollowedBy.Nothing.
        /// </summary>
        public LabelFollowedBy LabelFollowedBy
        {
            get { return labelFollowedBy; }
            set { labelFollowedBy = value; }
        }

        /// <summary>
        /// Gets or sets the position of the next tab stop.
        /// </summary>
        public Size ListTabStopPosition
        {
            get { return listTabStopPosition; }
            set { listTabStopPosition = value; }
        }
    }   
}
