namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Specifies a span of text that an operation should be applied to.
	/// </summary>
	public class ParagraphTextRange
	{
		/// <summary>
		/// The value -1 marks an unset position, and ToString leaves out any value of -1 or below.
		/// </summary>
		private long start = -1;
		private long end = -1;

		/// <summary>
		/// Represents a ParagraphTextRange object.
		/// </summary>
		public ParagraphTextRange()
		{

		}

		/// <summary>
		/// Represents a ParagraphTextRange object.
		/// </summary>
		/// <param name="start">Text position of the first character.</param>
		/// <param name="end">One past the text position of the last character.</param>
		public ParagraphTextRange(long start, long end)
		{
			this.start = start;
			this.end = end;
		}

		internal ParagraphTextRange(InternalXmlReader doc)
		{
			Load(doc);
		}

		/// <summary>
		/// Text position of the first character.
		/// </summary>
		public long Start
		{
			get{return start;}
			set{start=value;}
		}

		/// <summary>
		/// One past the text position of the last character.
		/// </summary>
		public long End
		{
			get{return end;}
			set{end=value;}
		}

		/// <summary>
		/// The loop looks for the end of the pRg element in the Presentation namespace, which
		/// ToString writes.
		/// </summary>
		private void Load(InternalXmlReader doc)
		{
			string localName = "pRg";

			string attribute = doc.XmlReader.GetAttribute("st");

			if(attribute != null && attribute.Length > 0)
			{
				// long.Parse throws on text that is not a number or does not fit in a long.
				start = long.Parse(attribute);
			}

			attribute = doc.XmlReader.GetAttribute("end");

			if(attribute != null && attribute.Length > 0)
			{
				end = long.Parse(attribute);
			}

			while(doc.XmlReader.LocalName != localName || doc.XmlReader.NamespaceURI != Namespace.P || doc.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if(doc.XmlReader.LocalName == localName && doc.XmlReader.NamespaceURI == Namespace.P && doc.XmlReader.IsEmptyElement)
				{
					break;
				}

				doc.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of current object as a ParagraphTextRange object.
		/// </summary>
		/// <returns>A ParagraphTextRange object.</returns>
		public ParagraphTextRange Clone()
		{
			ParagraphTextRange copy = new ParagraphTextRange();
			copy.start = start;
			copy.end = end;
			return copy;
		}

		public override string ToString()
		{
			string attributes = "";

			// A start of 0 is written; only negative values are left out. For example, start 0 and
			// end 5 give st="0" end="5".
			if(start > -1)
			{
				attributes = attributes + " st=\""+start.ToString()+"\"";
			}

			if(end > -1)
			{
				attributes = attributes + " end=\""+end.ToString()+"\"";
			}

			return "<p:pRg"+attributes+"/>";
		}
	}
}
