/*
 * Holds an item identifier and change key for the RecurringMasterItemId element. It reads them
 * from an XML reader's attributes and writes them back as a self-closing element.
 */
namespace Independentsoft.Exchange
{
    using System.Xml;
    public class RecurringMasterItemId : ItemId
    {
        public RecurringMasterItemId()
        {
        }

        public RecurringMasterItemId(string id)
        {
            this.id = id;
        }

        public RecurringMasterItemId(string id, string changeKey)
        {
            this.id = id;
            this.changeKey = changeKey;
        }

        internal RecurringMasterItemId(XmlTextReader reader)
        {
            Read(reader);
        }

        /// <summary>
        /// The attributes are read first, while the reader still sits on the opening tag. The loop
        /// then advances to the matching end tag, or stops at once when the element is empty.
        /// </summary>
        private void Read(XmlTextReader reader)
        {
            this.id = reader.GetAttribute("Id");  
            this.changeKey = reader.GetAttribute("ChangeKey"); 
              
            while(true)
            {                            
                if(reader.LocalName == "RecurringMasterItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if(reader.NodeType == XmlNodeType.EndElement)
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

        /// <summary>
        /// Each attribute is written only when its value is non-null, so with neither set the
        /// result is just &lt;t:RecurringMasterItemId/&gt;.
        /// </summary>
        internal override string ToXml()
        {
            string val = "";
            if(id != null)
            {
                val = val + " Id=\"" + id + "\"";
            }

            if(changeKey != null)
            {
                val = val + " ChangeKey=\"" + changeKey + "\"";
            }

            return "<t:RecurringMasterItemId" + val +  "/>";
        }

        public override string ToString()
        {
            // Returns the Id property when the field is set, otherwise the base class text.
            if(id != null)
            {
                return Id;  
            }
            return base.ToString();
        }
    }
}
