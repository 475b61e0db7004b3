/*
 * Names the recurring master item by id and change key, given directly or read from the attributes
 * of a RecurringMasterItemId XML element.
 */
using System.Xml;
using System.Runtime.CompilerServices;

namespace Independentsoft.Exchange
{
	public class RecurringMasterItemId : ItemId 
	{
		public RecurringMasterItemId()
		{

		}

		public RecurringMasterItemId(string id)
		{
			this.id=id;
		}

		public RecurringMasterItemId(string id, string changeKey) 
		{
			this.id=id;
			this.changeKey=changeKey;
		}
		
		internal RecurringMasterItemId(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The attributes are read before the loop, because the loop moves the reader off the start
		/// tag.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			Id=reader.GetAttribute("Id");
			ChangeKey=reader.GetAttribute("ChangeKey");

			while(true)
			{
				if(reader.LocalName=="RecurringMasterItemId" && reader.NamespaceURI=="http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if(reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();				
			}
		}

		/// <summary>
		/// Null values are omitted, so id "A" with a null changeKey gives
		/// &lt;types:RecurringMasterItemId Id="A"/&gt;.
		/// </summary>
		internal override string GetItemString()
		{
			string xml="";

			if(id!=null)
			{
				xml+=" Id=\""+id+"\"";
			}

			if(changeKey!=null)
			{
				xml+=" ChangeKey=\""+changeKey+"\"";
			}

			xml="<types:RecurringMasterItemId"+xml+"/>";

			return xml;
		}

		public override string ToString()
		{
			if(id!=null)
			{
				return Id;
			}
			else
			{
				return base.ToString();
			}
		}
	}
}
