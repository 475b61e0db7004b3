/*
 * Holds one refiner entry parsed from the Exchange types namespace: a name, a value, a count and a
 * token. The internal constructor runs Read over an XmlTextReader. Because the properties have no
 * setters, only instances built that way carry data; the public constructor leaves the strings
 * null and the count at zero.
 */
namespace Independentsoft.Exchange
{
    using System;
    using System.Xml;

    public class RefinerItem
    {
        string name;
        string value;
        int count;
        string token;

        public RefinerItem()
        {
        }

        /// <summary>
        /// Reading stops at the closing RefinerEntry tag and leaves the reader there, so the caller
        /// can continue from that point.
        /// </summary>
        internal RefinerItem(XmlTextReader reader)
        {
            Read(reader);
            
        }

        private void Read(XmlTextReader reader)
        {
            while(true)
            {
                // Each element read here fills the property of the same name.
                if(reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    name = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    value = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "Count" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string count = reader.ReadString(); 
                    if(count != null && count.Length > 0)
                    {
                        // Parsed with the current culture. A missing or empty Count element leaves
                        // the count at 0, and non-integer text throws.
                        this.count = int.Parse(count);
                    }                  
                }
                else if(reader.IsStartElement() && reader.LocalName == "Token" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    token = reader.ReadString();               
                }

                if(reader.LocalName == "RefinerEntry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"  && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // Reading also stops whenever the reader rests on a self-closing element at this
                // check, whatever that element's name.
                if (reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }        
        }

        public override string ToString()
        {
            // Returns the name when one was parsed; otherwise falls back to object.ToString, which
            // gives the full type name.
            if(name != null)
            {
                return name; 
            }
            return base.ToString();
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
        }

        /// <summary>
        /// Stays 0 when no Count element with text was read.
        /// </summary>
        public int Count
        {
            get
            {
                return count;
            }
        }

        public string Token
        {
            get
            {
                return token;
            }
        }
    }
}
