using System.Xml;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Specifies the ID map of a VML shape
	/// </summary>
	public class IDMap
	{
		private string data;
		private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;

        /// <summary>
        /// Initializes a new instance of the IDMap class.
        /// </summary>
		public IDMap()
		{

		}

		internal IDMap(InternalXmlReader reader)
		{
            Parse(reader);
		}

		/// <summary>
		/// The loop looks for "idmap" in the Office namespace, not the VML namespace. The ext
		/// attribute, however, is read from the VML namespace.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string element = "idmap";

            data = reader.XmlReader.GetAttribute("data");
            string extension = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
				
			// A missing or empty ext attribute keeps None, and None is never written back out.
			if(extension != null && extension.Length > 0)
			{
				extensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(extension);
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == element &&
					reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}			
		}

		/// <summary>
		/// Creates a new IDMap that is a copy of the current instance.
		/// </summary>
		/// <returns>A new IDMap that is a copy of this instance. </returns>
		public IDMap Clone()
		{
			IDMap idMap = new IDMap();
			idMap.data = data;
			idMap.extensionHandlingBehavior = extensionHandlingBehavior;	
			
			return idMap;        	
		}

		/// <summary>
		/// Returns the XML representation of the current IDMap instance.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
            string xml = "";

            // The ext attribute is written before data, so the output order is fixed regardless of
            // the input order.
            if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                xml += " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehavior) + "\"";
            }
            
			// A null data value omits the attribute entirely, while an empty string writes
			// data="".
			if (data != null)
            {
                xml += " data=\"" + Util.EncodeEscapeCharacters(data) + "\"";
            }

			return "<o:idmap" + xml + "/>";
		}

		/// <summary>
		/// Specifies the data of the ID map.
		/// </summary>		
		public string Data
		{
			get
			{
				return data;
			}

			set
			{
				data = value;
			}
		}

		/// <summary>
		/// Specifies the extension handling of the element.
		/// </summary>
		public ExtensionHandlingBehavior ExtensionHandlingBehavior
		{
			get
			{
				return extensionHandlingBehavior;
			}

			set
			{
				extensionHandlingBehavior = value;
			}
		}
	}
}
