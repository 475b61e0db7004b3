using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Contains a specification of the Types region of the Building Block Gallery associated with this Building Block.
    /// </summary>
    public class GlossaryDocumentEntryTypes
    {
        private IList<GlossaryDocumentEntryType> types = new List<GlossaryDocumentEntryType>();
        private ExtendedBoolean all = ExtendedBoolean.False;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlossaryDocumentEntryTypes" /> class.
        /// </summary>
        public GlossaryDocumentEntryTypes()
        {
        }

        internal GlossaryDocumentEntryTypes(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "types";

            // The all attribute is read before the loop because the reader still sits on the types
            // start element at this point.
            string all = reader.XmlReader.GetAttribute("all", Namespace.W);

            if (all != null)
            {
                // Any present value that ValidValues accepts becomes True; any other present value
                // becomes Off. An absent attribute leaves the default False, which is not written
                // out.
                if (Util.ParseBoolean(all))
                {
                    this.all = ExtendedBoolean.True;
                }
                else
                {
                    this.all = ExtendedBoolean.Off;
                }
            }

            // Stops on the closing w:types tag, or at once when the types element is empty, so an
            // empty element yields no types.
            while (!(reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.W) && !(reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.W))
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "type" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {

                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        // Types with an absent or empty value are skipped.
                        if (val != null && val.Length > 0)
                        {
                            GlossaryDocumentEntryType type = Independentsoft.Office.Enumeration.LoadGlossaryDocumentEntryType(val);
                            types.Add(type);
                        }
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clone this GlossaryDocumentEntryTypes.
        /// </summary>
        /// <returns>A deep copy of GlossaryDocumentEntryTypes.</returns>
        public GlossaryDocumentEntryTypes Clone()
        {
            GlossaryDocumentEntryTypes copy = new GlossaryDocumentEntryTypes();

            foreach (GlossaryDocumentEntryType item in types)
            {
                copy.types.Add(item);
            }

            copy.all = this.all;

            return copy;
        }

        /// <summary>
        /// Converts the value of this instance to a string.
        /// </summary>
        /// <returns>A string representation.</returns>
        public override string ToString()
        {
            string xml = "<w:types";

            // False means the attribute is omitted; True writes 1 and Off writes 0, keeping an
            // explicit off distinct from absent.
            if(all != ExtendedBoolean.False)
            {
                if(all == ExtendedBoolean.True)
                {
                    xml += " w:all=\"1\"";
                }
                else
                {
                    xml += " w:all=\"0\"";
                }
            }

            xml += ">";

            if(types.Count > 0)
            {
                for (int i = 0; i < types.Count; i++)
                {
                    xml += "<w:type w:val=\"" + Independentsoft.Office.Enumeration.ToString(types[i]) + "\"/>";
                }
            }

            xml += "</w:types>";

            return xml;
        }

        /// <summary>
        /// Gets a collection of @"Independentsoft.Office.Word.GlossaryDocumentEntryType" from this Types region.
        /// </summary>
        public IList<GlossaryDocumentEntryType> Types
        {
            get{ return types; }
        }

        /// <summary>
        /// Gets or sets this element to toggle the visibility and functionality of the Types’ child elements within a type.
        /// </summary>
        public ExtendedBoolean All
        {
            get{ return all; }
            set{ all = value; }
        }
    }
}
