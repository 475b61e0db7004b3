namespace Independentsoft.Office.Spreadsheet.Extensions
{
	public class RawExtensionContent : IExtensionContent
	{
		/// <summary>  Represents the XML.
		/// </summary>
		public string Xml
		{
			get{return xml;}
			set{xml = value;}
		}
		
		private string xml;

		/// <summary>  Default constructor.
		/// </summary>
		public RawExtensionContent() : base()
		{
		}

		/// <summary>  Creates a new raw extension content and assigns properties with the passed values.
		/// </summary>
		/// <param name="xml">The XML
		/// </param>
		public RawExtensionContent(string xml)
		{
			this.xml = xml;
		}

		internal RawExtensionContent(InternalXmlReader reader)
		{
			// ReadOuterXml returns the whole element, including its children, and moves the reader
			// past it.
			xml = reader.XmlReader.ReadOuterXml();
		}

		/// <summary>  Creates a new raw extension content which is copy of the current raw extension content.
		/// </summary>
		/// <returns>  Returns a new RawExtensionContent.
		/// </returns>
		public RawExtensionContent Clone()
		{
			return new RawExtensionContent() { xml = this.xml };
		}

		IExtensionContent IExtensionContent.CloneContent()
		{
			return Clone();
		}

		public override string ToString()
		{
			if (xml == null)
			{
				// Null content writes nothing at all.
				return "";
			}
		
			return xml;
		}
	}
}
