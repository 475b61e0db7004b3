/*
 * Models one userInfo element. Parse reads guid, name, dateTime and id from the reader's current
 * element, Clone copies the four fields, and ToString writes a self-closing userInfo element
 * containing only the values that are set.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class SharedUser
	{
		/// <summary>
		/// Stays at its default, which equals DateTime.MinValue, when the attribute is absent, and
		/// ToString treats that value as unset.
		/// </summary>
		private DateTime dateTime;
		private string   guid;
		/// <summary>
		/// int.MinValue marks an unset id. Unlike the -1 markers in the sibling classes, this means
		/// zero and negative ids such as -1 are kept and written.
		/// </summary>
		private int      id             = int.MinValue;
		private string   name;

		public SharedUser()
		{
		}
	
		internal SharedUser(InternalXmlReader reader)
		{
			Parse(reader);
		}
	
		private void Parse(InternalXmlReader reader)
		{
			string endElementName            = "userInfo";
			
			guid                 = reader.XmlReader.GetAttribute("guid");
			name                 = reader.XmlReader.GetAttribute("name");
			string dateTimeString = reader.XmlReader.GetAttribute("dateTime");
			string idString       = reader.XmlReader.GetAttribute("id");
			
			if(dateTimeString != null && dateTimeString.Length > 0)
			{
				dateTime = Util.ParseDateTime(dateTimeString);
			}
			
			if(idString != null && idString.Length > 0)
			{
				id = int.Parse(idString);
			}
			
			while(true)
			{
				// Stops on the userInfo end tag, or at once if the element is self-closing, so the
				// caller's next Read moves past this entry.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))break;
			
				reader.XmlReader.Read();
			}
		}

		public SharedUser Clone()
		{
			return new SharedUser {dateTime = dateTime, guid = guid, id = id, name = name};
		}

		public override string ToString()
		{
			string attributes = "";

			if(guid != null)
			{
			    attributes += " guid=\"" + Util.EncodeEscapeCharacters(guid) + "\""; 
			}
			
			if(name != null)
			{
				attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\""; 
			}
			
			if(id > int.MinValue)
			{
				attributes += " id=\"" + id.ToString() + "\"";
			}
			
			if(dateTime.CompareTo(DateTime.MinValue) > 0)
			{
				// Uses the invariant culture, whole seconds and no zone suffix, so fractional
				// seconds and any offset or Kind are not written.
				attributes += " dateTime=\"" + dateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "\"";
			}

			return "<userInfo" + attributes + "/>";
		}

		public DateTime DateTime
		{
			get{ return dateTime;}
			set{ this.dateTime = value;}
		}

		public string Guid
		{
			get{ return guid;}
			set{ this.guid = value;}
		}

		public int ID
		{
			get{ return id;}
			set{ this.id = value;}
		}
		
		public string Name
		{
			get{ return name;}
			set{ this.name = value;}
		}
	}
}
