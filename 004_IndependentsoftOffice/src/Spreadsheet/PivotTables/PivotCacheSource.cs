/*
 * Represents the cacheSource element of a pivot cache definition: a source type, a connection
 * index and an optional WorksheetSource. The internal constructor parses from a reader on the
 * cacheSource start tag and stops on its end tag. ToString writes the element back and leaves out
 * unset values.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotCacheSource
    {	
		private WorksheetSource worksheetSource = null;
		/// <summary>
		/// -1 means no connectionId; ToString writes the attribute only for values above it.
		/// </summary>
		private int connectionIndex = -1;
		private SourceType type = SourceType.None;

		public PivotCacheSource()
		{
		}
        
        internal PivotCacheSource(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read while the reader is still on the cacheSource start tag; a
        /// non-numeric connectionId makes int.Parse throw FormatException.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
			string elementName = "cacheSource";

			string connectionIdValue = reader.XmlReader.GetAttribute("connectionId");
			string typeValue = reader.XmlReader.GetAttribute("type");

			if (connectionIdValue != null && connectionIdValue.Length > 0)
			{
				connectionIndex = int.Parse(connectionIdValue);
			}

			if (typeValue != null && typeValue.Length > 0)
			{
				type = SpreadsheetEnumUtil.ParseSourceType(typeValue);
			}

			// WorksheetSource consumes its own subtree. The loop stops at </cacheSource>, or
			// immediately for an empty cacheSource element, leaving the reader there for
			// PivotCache.
			while(true)
			{
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "worksheetSource" && reader.XmlReader.NamespaceURI == Util.S)
				{
					worksheetSource = new WorksheetSource(reader); 
				}

				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}		
        }

		/// <summary>
		/// The worksheet source is cloned as well, so the copy shares no object with this source.
		/// </summary>
		public PivotCacheSource Clone()
		{
			PivotCacheSource cloned = new PivotCacheSource();
			cloned.connectionIndex = connectionIndex;
			cloned.type = type;

			if(worksheetSource != null)
			{
				cloned.worksheetSource = worksheetSource.Clone();
			}
	
			return cloned;
		}
		
		public WorksheetSource WorksheetSource 
		{
			get
			{
				return worksheetSource;
			}
			set
			{
				worksheetSource = value;
			}
		}

		public int ConnectionIndex 
		{
			get
			{
				return connectionIndex;
			}
			set
			{
				connectionIndex = value;
			}
		}

		public SourceType Type 
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}      

		public override string ToString()
		{     
			string xml = "";

			// type is written before connectionId, and SourceType.None leaves it out.
			if (type != SourceType.None)
			{
				xml = xml + " type=\"" + SpreadsheetEnumUtil.ParseSourceType(type) + "\"";
			}

			if (connectionIndex > -1)
			{
				xml = xml + " connectionId=\"" + connectionIndex.ToString() + "\"";
			}

			string value = "<cacheSource" + xml + ">";

			if(worksheetSource != null)
			{
				value = value + worksheetSource.ToString();
			}
        
			value = value + "</cacheSource>";

			return value;  
		}
    }
}
