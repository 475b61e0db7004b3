/*
 * Keeps one extension child as raw XML text so it can be written back as stored.
 */
namespace Independentsoft.Office.Drawing
{
    public class RawExtensionContent : IExtensionContent
    { 
        private string xml;

        public RawExtensionContent()
        {          
        }

        public RawExtensionContent(string xml)
        {            
            // Only this constructor passes the text through Util.DeclareCompatibilityPrefixes; the
            // Xml setter and Clone store it unchanged.
            this.xml = Util.DeclareCompatibilityPrefixes(xml);
        }

        public IExtensionContent Clone()
        {
            return new RawExtensionContent() { xml = this.xml };
        }

        public override string ToString()
        {
            if (xml == null)
            {
                return "";
            }

            return xml;
        }

        public string Xml
        {
            get { return xml; }
            set { xml = value; }
        }
    }
}
