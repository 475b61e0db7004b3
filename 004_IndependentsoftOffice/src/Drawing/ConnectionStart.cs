/*
 * Models the stCxn element that records where a connector starts, holding an id and an idx value
 * parsed from attributes and written back as a self-closing element.
 */
using System;
using System.Xml; 

namespace Independentsoft.Office.Drawing
{
	public class ConnectionStart
	{
		/// <summary>
		/// -1 marks an attribute as absent: ToString writes only values above -1, so setting a
		/// property to -1 drops that attribute from the output.
		/// </summary>
		private int id = -1;
		private int index = -1;
		
		public ConnectionStart()
		{
		}

        internal ConnectionStart(InternalXmlReader reader)
		{
			Parse( reader );
		}

        /// <summary>
        /// Attributes are read first, while the reader is still on the start element, and int.Parse
        /// throws on non-numeric or out-of-range text. For id="3" with no idx, ToString later gives
        /// an stCxn element carrying only id="3".
        /// </summary>
        void Parse(InternalXmlReader reader)
		{
			string endElementName = "stCxn";

			string idString = reader.XmlReader.GetAttribute("id");
			string indexString = reader.XmlReader.GetAttribute("idx");
			
			if(idString != null && idString.Length > 0)
			{
				id = int.Parse(idString);
			}
			
			if(indexString != null && indexString.Length > 0)
			{
				index = int.Parse(indexString);
			}

			while(true)
			{
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public ConnectionStart Clone()
		{				
			ConnectionStart clone = new ConnectionStart();
			clone.id = id;
			clone.index = index;
			return clone;
		}

		public override string ToString()
		{
			string attributesString = "";

			if(id > -1)
			{
				attributesString += (" id=\"" + id.ToString() + "\"");
			}

			if(index > -1)
			{
				attributesString += (" idx=\"" + index.ToString() + "\"");
			}

			return "<a:stCxn" + attributesString + "/>";
		}

		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}
	}
}
