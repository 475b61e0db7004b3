/*
 * Holds a location as a display name, an annotation and an optional postal address, filled either
 * by the public constructors and properties or by parsing XML. The internal constructor passes the
 * reader to Parse, which picks up the three children of an EnhancedLocation element. ToXml writes
 * the same three back and skips any that are null.
 */
using System.Xml;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Independentsoft.Exchange
{
    public class EnhancedLocation
    {
        private string                  displayName;
        private string                  annotation;
        private PersonaPostalAddress    postalAddress;

        public EnhancedLocation()
        {
        }

        public EnhancedLocation(string displayName)
        {
            this.displayName = displayName;
        }

        public EnhancedLocation(string displayName, string annotation)
        {
            this.displayName = displayName;
            this.annotation = annotation;
        }

        public EnhancedLocation(string displayName, string annotation, PersonaPostalAddress postalAddress)
        {
            this.displayName = displayName;
            this.annotation = annotation;
            this.postalAddress = postalAddress;
        }

        internal EnhancedLocation(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Loops until the reader reaches the closing EnhancedLocation tag or a self-closed
        /// EnhancedLocation element, and a child that is missing simply leaves its field null. Only
        /// start elements in the types namespace match, so elements with the same names in other
        /// namespaces are ignored.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {       
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Annotation" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    annotation = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "PostalAddress" && reader.NamespaceURI == Service.TypesNamespace)
                {
                    // The postal address is built from the same reader and the element name, and
                    // the loop carries on from whatever node that constructor leaves the reader
                    // on.
                    postalAddress = new PersonaPostalAddress(reader, "PostalAddress");
                }

                if(reader.LocalName == "EnhancedLocation" && reader.NamespaceURI == Service.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }        

        /// <summary>
        /// Null fields produce no element at all, so a location with nothing set gives just the
        /// opening and closing wrapper tags. Text values go through Util.FormatHtml before they are
        /// placed between tags.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<types:EnhancedLocation>";

            if (displayName != null)
            {
                xml += "<t:DisplayName>" + Util.FormatHtml(displayName) + "</t:DisplayName>";
            }

            if (annotation != null)
            {
                xml += "<t:Annotation>" + Util.FormatHtml(annotation) + "</t:Annotation>";
            }

            if (postalAddress != null)
            {
                xml += postalAddress.ToXml("PostalAddress");
            }
                       
            xml += "</types:EnhancedLocation>";

            return xml;
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public string Annotation
        {
            get
            {
                return annotation;
            }
            set
            {
                annotation = value;
            }
        }

        public PersonaPostalAddress PostalAddress
        {
            get
            {
                return postalAddress;
            }
            set
            {
                postalAddress = value;
            }
        }
    }
}
