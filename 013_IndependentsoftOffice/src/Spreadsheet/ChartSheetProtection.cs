/*
 * Holds the content-lock, object-lock and password settings of a chart sheet's sheetProtection
 * element. The internal constructor reads them from XML, and ToString writes them back. Parse
 * reads the attributes of the reader's current element and then moves the reader past that
 * element. ToString emits a self-closing tag holding only the settings that are set, and Clone
 * copies all three fields into a new instance.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class ChartSheetProtection
	{
		private bool contentLocked;
		private bool objectsLocked;
		private string password;
			
		public ChartSheetProtection()
		{
		}
		
		/// <summary>
		/// Expects the reader to be positioned on a sheetProtection start tag, since Parse reads
		/// attributes before it moves the reader.
		/// </summary>
		internal ChartSheetProtection(XmlStreamReader reader)
		{	
			Parse(reader);
		}

		private void Parse(XmlStreamReader reader)
		{
			string contentLockedAttributeValue =  reader.XmlTextReader.GetAttribute("contentLocked");
			string objectsLockedAttributeValue =  reader.XmlTextReader.GetAttribute("objectsLocked");
			string passwordAttributeValue =  reader.XmlTextReader.GetAttribute("password");
					
			if(contentLockedAttributeValue != null && contentLockedAttributeValue.Length > 0)
			{
				contentLocked = Utils.ParseBoolean(contentLockedAttributeValue);
			}
			if(objectsLockedAttributeValue != null && objectsLockedAttributeValue.Length > 0)
			{
				objectsLocked = Utils.ParseBoolean(objectsLockedAttributeValue);
			}
			// Unlike the two flags, an empty password attribute is kept, so password="" is read as
			// an empty string and written back as password="" rather than dropped.
			if(passwordAttributeValue != null)
			{
				password = passwordAttributeValue;
			}

			// Consumes the reader up to the closing or self-closing sheetProtection tag so the caller
			// resumes after this element. If that tag never appears this loop never ends.
			while(true)
			{
				if(reader.XmlTextReader.LocalName == "sheetProtection" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
				{
					if(reader.XmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement)
					{
						break;
					}

					// A self-closing tag has no separate end element, so the loop must stop on the
					// start tag itself.
					if(reader.XmlTextReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlTextReader.Read();
			}
		}

		public ChartSheetProtection Clone()
		{
			return new ChartSheetProtection(){contentLocked = contentLocked, objectsLocked = objectsLocked, password = password};
		}

		/// <summary>
		/// Flags are written only when true and the password only when non-null; for example,
		/// ContentLocked true with no password gives &lt;sheetProtection contentLocked="1"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";
			
			if(contentLocked)
			{
				attributes += " contentLocked=\"1\"";
			}

			if(objectsLocked)
			{
				attributes += " objectsLocked=\"1\"";
			}
				
			if(password != null)
			{
				attributes = attributes + " password=\"" + Utils.Escape(password) + "\""; 
			}
				
			return "<sheetProtection" + attributes + "/>";
		}
	
		public bool ContentLocked
		{
			get
			{
				return contentLocked;
			}
			set
			{
				contentLocked = value;
			}
		}

		public bool ObjectsLocked
		{
			get
			{
				return objectsLocked;
			}
			set
			{
				objectsLocked = value;
			}
		}

		public string Password
		{
			get
			{
				return password; 
			}
			set
			{
				password = value; 
			}
		}
	}
}
