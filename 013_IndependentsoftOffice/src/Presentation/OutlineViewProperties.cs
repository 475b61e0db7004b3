namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Specifies the last known settings of the outline view for the presentation.
	/// </summary>
	public class OutlineViewProperties
	{
		private CommonViewProperties commonViewProperties = new CommonViewProperties();

		/// <summary>
		/// Represents an OutlineViewProperties object.
		/// </summary>
		public OutlineViewProperties()
		{

		}
		internal OutlineViewProperties(InternalXmlReader doc)
		{
			Load(doc);
		}

		/// <summary>
		/// Contains common slide view properties for the view.
		/// </summary>
		public CommonViewProperties CommonViewProperties
		{
			get{return commonViewProperties;}
		}

		private void Load(InternalXmlReader doc)
		{
			string localName = "outlineViewPr";

			// The loop ends on the outlineViewPr end tag; it and the cViewPr child are matched in
			// the Presentation namespace.
			while(doc.XmlReader.LocalName != localName || doc.XmlReader.NamespaceURI != Namespace.P || doc.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if(doc.XmlReader.LocalName == "cViewPr" && doc.XmlReader.NamespaceURI == Namespace.P && doc.XmlReader.IsStartElement() == true)
				{
					commonViewProperties = new CommonViewProperties(doc);
				}

				// Checking for a self-closing tag as well as an end tag stops the loop at an empty
				// element.
				if(doc.XmlReader.LocalName == localName && doc.XmlReader.NamespaceURI == Namespace.P && (doc.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || doc.XmlReader.IsEmptyElement))
				{
					break;
				}

				doc.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of current object as an OutlineViewProperties object.
		/// </summary>
		/// <returns>An OutlineViewProperties object.</returns>
		public OutlineViewProperties Clone()
		{
			OutlineViewProperties copy = new OutlineViewProperties();
			copy.commonViewProperties = commonViewProperties.Clone();
			return copy;
		}

		public override string ToString()
		{
			string attributes = "<p:outlineViewPr>";

			string s = commonViewProperties.ToString();

			// The child markup is added only when it is not empty.
			if(!CommonViewProperties.IsEmpty(s))
			{
				attributes = attributes + s;
			}

			attributes = attributes + "</p:outlineViewPr>";
			return attributes;
		}

		/// <summary>
		/// True only for an exact match with the bare opening tag that carries the three namespace
		/// declarations; any other string, including an empty one, gives false.
		/// </summary>
		internal static bool HasValue(string value)
		{
			if(value == "<p:outlineViewPr xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\">")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Outline view properties that serialise to a bare p:outlineViewPr pair carry nothing.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			return xml == null || xml.Length == 0 || xml == "<p:outlineViewPr></p:outlineViewPr>";
		}
	}
}
