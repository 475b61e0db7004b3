/*
 * Builds a read-only address entry by walking an XML reader through one AddressEntity element in
 * the Ns.NS_T namespace, taking the Address text and the Position value. Position stays
 * Position.Other unless a non-empty Position element is read. An entry made with the public
 * constructor has a null Address, so ToString falls back to the type name.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class AddressEntity
	{
        private string address;
        private Position position = Position.Other;

        internal AddressEntity(XmlTextReader reader)
        {
            Parse(reader);
        }

        public AddressEntity()
        {
        }

        /// <summary>
        /// Reads node by node from wherever the caller left the reader and matches only elements in
        /// Ns.NS_T, so same-named elements from other namespaces are passed over.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Position" && reader.NamespaceURI == Ns.NS_T)
                {
                    string type = reader.ReadString();

                    if (type != null && type.Length > 0)
                    {
                        position = global::EnumStrings.GetPosition(type);
                    }
                }
                else if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Address" && reader.NamespaceURI == Ns.NS_T)
                    {
                        address = reader.ReadString();
                    }
                }
                
                // Stops on the closing AddressEntity tag, or at once if the element is
                // self-closing, leaving the reader on the entity's last node for the caller.
                if (reader.LocalName == "AddressEntity" && reader.NamespaceURI == Ns.NS_T)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public override string ToString()
        {
            if (address != null)
            {
                return address;
            }
            else
            {
                return base.ToString();
            }
        }
        
        public Position Position
        {
            get
            {
                return position;
            }
        }

        public string Address
        {
            get
            {
                return address;
            }
        }
	}
}
