/*
 * Identifies an Exchange item by an id and optional change key kept in the Id base class, read
 * from the reader's current element or written as a self-closing XML tag.
 */
using System;

namespace Independentsoft.Exchange
{
	public class ItemId : Id
	{
        public ItemId()
        {
        }

        public ItemId(String id)
        {
            this.id = id;
        }

        public ItemId(String id, String changeKey)
        {
            this.id = id;
            this.changeKey = changeKey;
        }

		internal ItemId(System.Xml.XmlTextReader r, String startTag)
        {
            Parse(r, startTag);
        }

		/// <summary>
		/// Takes both attributes from the current element, then advances until the matching end tag
		/// or an empty start tag in the types namespace, leaving the reader on it.
		/// </summary>
		private void Parse(System.Xml.XmlTextReader r, String startTag)
        {
			this.id = r.GetAttribute("Id");
			this.changeKey = r.GetAttribute("ChangeKey");

            while (true)
            {
                if (r.LocalName == startTag && r.NamespaceURI == Constants.TypeNamespace)
                {
                    if (r.NodeType == System.Xml.XmlNodeType.EndElement || r.IsEmptyElement)
                    {
                        return;
                    }
                }

                r.Read();
            }
		}

		internal virtual string ToXml()
		{
		    return ToString("ItemId");
		}

		/// <summary>
		/// Omits null attributes: with tag ItemId, id A and change key B give &lt;t:ItemId Id="A"
		/// ChangeKey="B" /&gt;, and neither gives &lt;t:ItemId /&gt;.
		/// </summary>
		internal string ToString(String tag)
		{
		    String stringValue = "";
			
			if(id != null)
			{
				stringValue += " Id=\"" + id + "\"";
			}

            if (changeKey != null)
			{
                stringValue += " ChangeKey=\"" + changeKey + "\"";
			}

		    return "<t:" + tag + stringValue + " />";
		}

		public override string ToString() 
		{
		    if(id != null)
			{
				return Id;
			}

            return base.ToString();
		}

        public string Id
        {
            get { return id; }
            set { this.id = value; }
        }
	}
}
