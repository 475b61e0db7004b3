namespace Independentsoft.Office.Presentation
{
	public class PresenterSlideShowMode : ShowMode
	{
		/// <summary>
		/// Initializes a new instance of the PresenterSlideShowMode class.
		/// </summary>
		public PresenterSlideShowMode()
		{
		}

		internal PresenterSlideShowMode(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Advances past everything up to the closing element in the Namespace.P namespace, or stops at
		/// once when the element is self-closing. Nothing inside is kept. If the document ends
		/// first, Read stops moving and the loop never exits.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			while ( reader.XmlReader.LocalName != jv.vtr(154861) || reader.XmlReader.NamespaceURI != Namespace.P || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement) )
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// The type carries no state, so a fresh instance is a full copy.
		/// </summary>
		public PresenterSlideShowMode Clone()
		{
			return new PresenterSlideShowMode();
		}

		internal override ShowMode CloneShowMode()
		{
			return Clone();
		}

		public override string ToString()
		{
			return jv.vtr(154853);
		}
	}
}
