/*
 * Represents one `w:docPartEntry` of a glossary: an optional body plus a properties object that is
 * never null. The parsing constructor expects the reader positioned on the entry's start tag. It
 * reads the body and `docPartPr` children, then stops on the entry's end tag or on an empty entry
 * element. The `Name`, `ID`, `Category` and similar properties pass straight through to the
 * properties object, so setting them changes what `ToString` emits in `docPartPr`.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word
{
    public class GlossaryDocumentEntry
    {
        private GlossaryDocumentEntryBody body;
        /// <summary>
        /// Starts as an empty instance, and `Load` only ever assigns a new non-null one, so code
        /// below dereferences it without a check.
        /// </summary>
        private GlossaryDocumentEntryProperties properties = new GlossaryDocumentEntryProperties();

        public GlossaryDocumentEntry()
        {
            
        }

        internal GlossaryDocumentEntry(InternalXmlReader reader)
        {
            Load(reader);
        }

        private void Load(InternalXmlReader reader)
        {
            // Loops one node at a time until the closing `docPartEntry` is reached. For
            // `<w:docPartEntry/>` this happens on the first pass, leaving the defaults in place.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && string.Equals(reader.XmlReader.LocalName, "body", StringComparison.Ordinal) && string.Equals(reader.XmlReader.NamespaceURI, Namespace.W, StringComparison.Ordinal))
                {
                    // A repeated body or docPartPr replaces the earlier one, so only the last
                    // is kept.
                    body = new GlossaryDocumentEntryBody(reader);
                }
                else if (reader.XmlReader.IsStartElement() && string.Equals(reader.XmlReader.LocalName, "docPartPr", StringComparison.Ordinal) && string.Equals(reader.XmlReader.NamespaceURI, Namespace.W, StringComparison.Ordinal))
                {
                    properties = new GlossaryDocumentEntryProperties(reader);
                }

                if (string.Equals(reader.XmlReader.LocalName, "docPartEntry", StringComparison.Ordinal) && string.Equals(reader.XmlReader.NamespaceURI, Namespace.W, StringComparison.Ordinal) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }


        public GlossaryDocumentEntry Clone()
        {
            GlossaryDocumentEntry copy = new GlossaryDocumentEntry();

            if (body != null)
            {
                copy.body = body.Clone();
            }

            // No null check is needed here, since `properties` is never null.
            copy.properties = properties.Clone();

            return copy;
        }

        public override string ToString()
        {
            string xml = "<w:docPartEntry>";

            // The properties are serialized first and then tested, so an entry whose `docPartPr`
            // would carry nothing omits that element.
            string temp = properties.ToString();

            if (!GlossaryDocumentEntryProperties.IsEmpty(temp))
            {
                xml += temp;
            }

            // Properties come before the body in the output, and a null body writes nothing,
            // giving an entry with only `docPartPr`.
            if (body != null)
            {
                xml += body.ToString();
            }

            xml += "</w:docPartEntry>";

            return xml;
        }

        public GlossaryDocumentEntryBody Body
        {
            get
            {
                return body;
            }
            set
            {
                body = value;
            }
        }

        public GlossaryDocumentEntryCategory Category
        {
            get
            {
                return properties.Category;
            }
            set
            {
                properties.Category = value;
            }
        }

        public string Description
        {
            get
            {
                return properties.Description;
            }
            set
            {
                properties.Description = value;
            }
        }

        public string ID
        {
            get
            {
                return properties.ID;
            }
            set
            {
                properties.ID = value;
            }
        }

        /// <summary>
        /// Has no setter; behaviors are added to the returned list, which belongs to the properties
        /// object.
        /// </summary>
        public IList<InsertionBehavior> InsertionBehaviors
        {
            get
            {
                return properties.InsertionBehaviors;
            }
        }

        public string Name
        {
            get
            {
                return properties.Name;
            }
            set
            {
                properties.Name = value;
            }
        }

        public string Style
        {
            get
            {
                return properties.Style;
            }
            set
            {
                properties.Style = value;
            }
        }

        public GlossaryDocumentEntryTypes Types
        {
            get
            {
                return properties.Types;
            }
            set
            {
                properties.Types = value;
            }
        }

    }
}
