/*
 * Models a number:embedded-text element, which carries a position attribute and a text run. Parse
 * fills both from the reader, ToString writes them back with the text escaped, and Clone copies
 * both values.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class NumberEmbeddedText 
    {
        private string text = null;
        /// <summary>
        /// -1 marks an unset position. It stays -1 when the attribute is missing or empty.
        /// </summary>
        private int position = -1;

        public NumberEmbeddedText()
        {
        }

		internal NumberEmbeddedText(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "embedded-text";
            string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0";

            string embeddedTextpPositionValue = reader.XmlReader.GetAttribute("position", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");

            if (embeddedTextpPositionValue != null && embeddedTextpPositionValue.Length > 0)
            {
                position = Util.ParseInteger(embeddedTextpPositionValue);
            }

            while (true)
            {
                // This test matches the data-style namespace of the element being parsed; the loop
                // ends on the elementName check below.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "embedded-text" && reader.XmlReader.NamespaceURI == elementNamespaceUri)
                {
                    // The text is taken through reader.ReadString. The end test below then checks
                    // wherever that call leaves the cursor.
                    text = reader.ReadString();
                }      

				if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
				{
					break;
                }

                reader.XmlReader.Read();
            }
        }

        public NumberEmbeddedText Clone()
        {
            NumberEmbeddedText numberEmbeddedText = new NumberEmbeddedText();

			numberEmbeddedText.position = position;
			numberEmbeddedText.text = text;

            return numberEmbeddedText;
        }             

        public override string ToString()
        {
            string str = "";
            
            // Any negative position is written as 1, while 0 and above pass through. For example,
            // the default -1 gives number:position="1".
            str += " number:position=\"" + (position > -1 ? position : 1).ToString() + "\"";            

            string embeddedText = "<number:embedded-text" + str + ">";
            
            if (text != null)
            {
                // Escapes &, < and > for element content, with & first so the entities added later
                // are not escaped again. A null text yields an element with an open tag and a
                // close tag but no content.
                embeddedText += text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
            }

            embeddedText += "</number:embedded-text>";
            
            return embeddedText;
        }

        /// <summary>
        /// No range check is made. A negative value set here is written as position 1.
        /// </summary>
        public int Position
        {
            get 
			{ 
				return position; 
			}
            set 
			{ 
				position = value;
			}
        }

        public string Text
        {
            get 
			{ 
				return text; 
			}
            set 
			{ 
				text = value;
			}
        }        
    }
}
