/*
 * Holds the subscript properties element (m:sSubPr), which in this code carries only control
 * properties. It reads them from an InternalXmlReader, copies them with Clone, and writes them
 * back as m:sSubPr markup. IsNullOrEmpty recognises the markup ToString produces when there is
 * nothing inside.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Represents subscript properties.
    /// </summary>
	public class SubscriptProperties
    {
        /// <summary>
        /// Starts as a new instance, and the reader constructor only replaces it with another new
        /// one, so Clone and ToString can call it without a null check.
        /// </summary>
        private ControlProperties controlProperties = new ControlProperties();

        /// <summary>
        /// Default constructor of SubscriptProperties class.
        /// </summary>
        public SubscriptProperties()
        {
        }

        internal SubscriptProperties(InternalXmlReader xmlReader)
        {
            if (xmlReader.XmlReader.LocalName == "sSubPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
            {
                // Reads nodes until the sSubPr end tag, or stops at once for an empty <m:sSubPr/>;
                // only ctrlPr is kept, and a later ctrlPr replaces an earlier one.
                while (!(xmlReader.XmlReader.LocalName == "sSubPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
                {
                    if (xmlReader.XmlReader.LocalName == "ctrlPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        controlProperties = new ControlProperties(xmlReader);
                    }

                    xmlReader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>Copy of this object</returns>         
        public SubscriptProperties Clone()
        {
            // The copy gets its own ControlProperties clone, so changes to one object's control
            // properties do not reach the other.
            return new SubscriptProperties 
            { 
                controlProperties = controlProperties.Clone()
            };
        }

        public override string ToString()
        {
            string str = "<m:sSubPr>";

            string controlPropertiesString = controlProperties.ToString();

            // When the control properties are empty, the output is just <m:sSubPr></m:sSubPr>, the
            // exact string that IsNullOrEmpty tests for.
            if (!ControlProperties.IsEmpty(controlPropertiesString))
            {
                str += controlPropertiesString;
            }

            str += "</m:sSubPr>";

            return str;
        }

        internal static bool IsNullOrEmpty(string str)
        {
            // Matches only that exact literal; a null argument returns false because it is not
            // equal to the literal.
            if (str == "<m:sSubPr></m:sSubPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the control properties of the element.
        /// </summary>
        public ControlProperties ControlProperties
        {
            get
            {
                // Returns the stored instance itself, so changes made through it apply to this
                // object.
                return controlProperties;
            }
        }
    }
}
