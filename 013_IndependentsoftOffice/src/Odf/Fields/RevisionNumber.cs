/*
 * Holds a revision number field, which is read and written as a text:editing-cycles element with a
 * fixed flag and its text. Parsing from an InputStore fills both fields and leaves the reader on
 * the element's end. ToString rebuilds the markup, and Clone with CloneInternal returns a
 * field-by-field copy.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a revision number field.
    /// </summary>
    public class RevisionNumber : Field
    {
        private bool isFixed;
        /// <summary>
        /// Kept as the raw text of the element and never parsed or checked as a number. Any string
        /// passes through Parse and Clone unchanged and only goes through OdfConverter.ToXmlString
        /// on output.
        /// </summary>
        private string revisionNumber;

        /// <summary>
        /// Gets or sets whether field value is fixed.
        /// </summary>
        public bool IsFixed
        {
            get { return isFixed; }
            set { isFixed = value; }
        }

        /// <summary>
        /// Gets or sets revision number value.
        /// </summary>
        public string Value
        {
            get { return revisionNumber; }
            set { revisionNumber = value; }
        }



        /// <summary>
        /// Initializes a new instance of the RevisionNumber class.
        /// </summary>
        public RevisionNumber()
        {

        }

        internal RevisionNumber(InputStore store)
        {
            Parse(store);
        }

        private void Parse(InputStore store)
        {
            string attribute = store.reader.GetAttribute("fixed", OdfSchema.Text);

            if (attribute != null && attribute.Length > 0)
            {
                // The attribute is converted only when present and non-empty; otherwise isFixed
                // keeps its default of false.
                isFixed = OdfConverter.ToBool(attribute);
            }

            revisionNumber = store.GetString();

            while (true)
            {
                // The loop ends on the text:editing-cycles end tag or on a self-closing element of
                // that name. That element name differs from the class name, so both this check and
                // ToString must keep using editing-cycles.
                if (store.reader.LocalName == "editing-cycles" && store.reader.NamespaceURI == OdfSchema.Text)
                {
                    if (store.reader.NodeType == System.Xml.XmlNodeType.EndElement || store.reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                store.reader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this RevisionNumber.
        /// </summary>
        public RevisionNumber Clone()
        {
            RevisionNumber RevisionNumber = new RevisionNumber();

            RevisionNumber.isFixed = isFixed;
            RevisionNumber.revisionNumber = revisionNumber;

            return RevisionNumber;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        public override string ToString()
        {
            string outerXml = "";

            if (isFixed)
            {
                outerXml += " text:fixed=\"true\"";
            }

            // With fixed set and value "7" the result is <text:editing-cycles
            // text:fixed="true">7</text:editing-cycles>.
            outerXml = "<text:editing-cycles" + outerXml + ">";

            if (revisionNumber != null)
            {
                outerXml += OdfConverter.ToXmlString(revisionNumber);
            }

            outerXml += "</text:editing-cycles>";

            return outerXml;
        }
    }
}
