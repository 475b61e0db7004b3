using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents a a:tblStyleLst element (§5.1.15.29) that represents the presentation parts table styles and default.
    /// </summary>
    public class TableStyleList
    {
        private string def;

        /// <summary>
        /// Gets a list that contains all table styles.
        /// </summary>
        public IList<TableStyle> Styles
        {
            get
            {
                return styles;
            }
        }

        /// <summary>
        /// Gets or sets the default table style identifier.
        /// <para />
        /// Values should adhere to Registry of style identifiers § 5.1.21.2.
        /// </summary>
        public string Default
        {
            get
            {
                return def;
            }
            set
            {
                def = value;
            }
        }

        /// <summary>
        /// The list is created at construction and is never replaced, so Styles never returns null.
        /// Callers add and remove styles through it directly.
        /// </summary>
        private IList<TableStyle> styles = new List<TableStyle>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TableStyleList"/> class.
        /// <para />
        /// Represents a a:tblStyleLst element (§5.1.15.29) that represents the presentation parts table styles and default.
        /// </summary>
        public TableStyleList()
        {
        }

        /// <summary>
        /// The buffer holds a whole table style part. The relationship is passed to the reader
        /// along with the bytes.
        /// </summary>
        internal TableStyleList(byte[] buffer, Relationship relationship)
        { 
            Parse(buffer, relationship);
        }

        private void Parse(byte[] buffer, Relationship relationship)
        {
            using(MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream, relationship);

                // This is read before the first Read call, so it comes from the node the reader
                // starts on. When the attribute is absent the value stays null and no def
                // attribute is written back.
                def = reader.XmlReader.GetAttribute("def");

                // A tblStyle match hands the subtree to TableStyle, which leaves the reader on
                // that style's end tag. The next Read then moves past it. Styles keep their
                // document order.
                while (reader.XmlReader.Read())
                {
                    if (reader.IsNonStructuralNode())
                    {
                        continue;
                    }

                    if (reader.XmlReader.LocalName == "tblStyle" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                    {
                        TableStyle style = new TableStyle(reader);
                        styles.Add(style);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new deep copy of this instance.
        /// </summary>
        /// <returns>A deep copy of this instance.</returns>
        public TableStyleList Clone()
        {
            TableStyleList clone = new TableStyleList();
           
            // Each style is deep-cloned, so the copy's list and its styles are independent of this
            // one.
            foreach (TableStyle style in styles)
            {
                clone.styles.Add(style.Clone());
            }

            clone.def = def;

            return clone;
        }

        /// <summary>
        /// Returns the XML representation for the current instance.
        /// </summary>
        /// <returns>The XML representation for the current instance.</returns>
        public override string ToString()
        {
            string attributes = "";

            if (def != null)
            {
                attributes += " def=\"" + Util.EncodeEscapeCharacters(def) + "\"";
            }

            // The output is a complete standalone part with an XML declaration. It declares the a
            // and r prefixes itself, so nested elements can use a: without their own declarations.
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";

            xml += "<a:tblStyleLst xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + attributes + ">";

            for (int i = 0; i < styles.Count; i++)
            {
                xml += styles[i].ToString();
            }

            xml += "</a:tblStyleLst>";

            return xml;
        }
    }
}
