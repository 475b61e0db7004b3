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

		internal PresenterSlideShowMode(af reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Advances past everything up to the closing element in the al.akg namespace, or stops at
		/// once when the element is self-closing. Nothing inside is kept. If the document ends
		/// first, Read stops moving and the loop never exits.
		/// </summary>
		private void Parse(af reader)
		{
			while ( reader.wat.LocalName != jv.vtr(154861) || reader.wat.NamespaceURI != al.akg || (reader.wat.NodeType != System.Xml.XmlNodeType.EndElement && !reader.wat.IsEmptyElement) )
			{
				reader.wat.Read();
			}
		}

		/// <summary>
		/// The type carries no state, so a fresh instance is a full copy.
		/// </summary>
		public PresenterSlideShowMode Clone()
		{
			return new PresenterSlideShowMode();
		}

		internal override ShowMode jgw()
		{
			return Clone();
		}

		public override string ToString()
		{
			return jv.vtr(154853);
		}
	}
}
