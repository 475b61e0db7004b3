using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Identifies one occurrence of a recurring item by the master item's id and the occurrence
	/// index.
	/// </summary>
	public class OccurrenceItemId : ItemId
	{
		/// <summary>
		/// -1 marks the index as unset; ToXml leaves out the Index attribute until it is zero or
		/// more.
		/// </summary>
		private int instance = -1;

		public OccurrenceItemId()
		{
		}

		/// <summary>
		/// Initializes an instance of the OccurrenceItemId object specified by a base item identifier.
		/// </summary>
		public OccurrenceItemId(string id)
		{
			this.id = id;
		}

		/// <summary>
		/// Initializes an instance of the OccurrenceItemId object specified by a base item identifier and change key of the occurrence.
		/// </summary>
		public OccurrenceItemId(string id, string changeKey)
		{
			this.id = id;
			this.changeKey = changeKey;
		}

		public OccurrenceItemId(string id, int index)
		{
			this.id = id;
			this.instance = index;
		}

		/// <summary>
		/// Initializes an instance of the OccurrenceItemId object specified by a base item identifier, change key of the occurrence and index of the occurrence.
		/// </summary>
		public OccurrenceItemId(string id, string changeKey, int index)
		{
			this.id = id;
			this.changeKey = changeKey;
			this.instance = index;
		}

		internal OccurrenceItemId(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Id and ChangeKey are read from attributes first, because the loop below moves the reader
		/// off the start element.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			id = reader.GetAttribute(Enum.GetName(typeof(PropertyName), PropertyName.Id));
			changeKey = reader.GetAttribute(Enum.GetName(typeof(PropertyName), PropertyName.ChangeKey));

			while(true)
			{
				// The loop ends on the OccurrenceItemId end or self-closing tag.
				if(reader.LocalName == "OccurrenceItemId" && reader.NamespaceURI == Convert.nsTypes && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				} 
				else if(reader.LocalName == "OccurrenceItemId" && reader.NamespaceURI == Convert.nsTypes && reader.IsEmptyElement == true)
				{
					break;
				}  

				reader.Read();
			}
		}

		internal override string ToXml()
		{
			string xml = "";

			if(id != null)
			{
				// Attribute values are concatenated as they stand, with no XML escaping.
				xml = xml + " " + Enum.GetName(typeof(PropertyName), PropertyName.Id) + "=\"" + id + "\"";
			}

			if(changeKey != null)
			{
				xml = xml + " " + Enum.GetName(typeof(PropertyName), PropertyName.ChangeKey) + "=\"" + changeKey + "\"";
			}

			if(instance > -1)
			{
				xml = xml + " " + Enum.GetName(typeof(PropertyName), PropertyName.Index) + "=\"" + instance + "\"";
			}

			return "<t:OccurrenceItemId" + xml + "/>";
		}

		public override string ToString()
		{
			if(id != null)
			{
				return this.Id;
			}
            
            return base.ToString();
		}

		public int Index
		{
			get
			{ 
				return instance;
			}
			set
			{ 
				instance = value;
			}
		}
	}
}
