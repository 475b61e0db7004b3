/*
 * Represents a named property in a namespace with a string value. It can be built from its parts,
 * from a PropertyName, or by parsing an XML fragment. DecodedValue URL-decodes Value on each read.
 * XmlValue holds the original fragment only when the XML constructor was used.
 */
using System;
using System.IO;
using System.Xml;

namespace Independentsoft.Webdav
{
	public class Property
	{    
        public Property()
        {

        }
        
        public Property(String name, String ns)
        {
            this.name       = name;
            this.ns         = ns;
        }

        /// <summary>
        /// A null propertyName fails on the first member access, and Value stays null.
        /// </summary>
        public Property(PropertyName propertyName)
        {
            this.name       = propertyName.Name;
            this.ns         = propertyName.Namespace;
        }

        /// <summary>
        /// Only the first node is read: for &lt;d:getetag xmlns:d="DAV:"&gt;abc&lt;/d:getetag&gt;,
        /// Name becomes getetag, Namespace becomes DAV: and Value becomes abc. Any child markup is
        /// kept as XML text in Value.
        /// </summary>
        public Property(string xml)
        {
            if(xml == null)
            {
                throw new ArgumentNullException("xml");
            }

            this.xml = xml;

            StringReader stringReader = new StringReader(xml);

            using (stringReader)
            {
                XmlTextReader reader = new XmlTextReader(stringReader);
                // Skipping whitespace means leading blanks are not read as the first node, so Read
                // lands on the element itself.
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.Read();

                this.name       = reader.LocalName;
                this.ns         = reader.NamespaceURI;
                this.value      = reader.ReadInnerXml();
            }         
        }
        
        public Property(String name, String ns, String value)
		{
			this.name       = name;
			this.ns         = ns;
			this.value      = value;
		}
        
        public String Namespace
        {
            get
            {
                return this.ns;
            }
            set
            {
                this.ns = value;
            }
        }
        public String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        public String Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
        /// <summary>
        /// Decodes on every read with nothing cached; the stored Value stays encoded.
        /// </summary>
        public String DecodedValue
        {
            get
            {
                return UrlUtil.UrlDecode(value);
            }
        }
        internal String XmlValue
        {
            get
            {
                return this.xml;
            }
            set
            {
                this.xml = value;
            }
        }
        		
		private String name;
		private String ns;
		private String value;
        private String xml;

        public static readonly string DefaultNamespace = WebdavNameSpace.DAV;
	}
}
