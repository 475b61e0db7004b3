/*
 * Holds a section's document grid settings: character pitch, line pitch and grid type. It reads
 * them from the attributes of a w:docGrid element and writes them back as one self-closing
 * element. The value -1 for the pitches and None for the type mean unset, and unset values are
 * left out of the output.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Sections
{
	public class DocumentGrid
	{
		private long characterPitch = -1;
		private long linePitch = -1;
		private DocumentGridType type = DocumentGridType.None;

		public DocumentGrid() 
		{			
		}

		public DocumentGrid(int linePitch)
		{
			this.linePitch = linePitch;
		}

		public DocumentGrid(int linePitch, int characterPitch) 
		{			
			this.linePitch = linePitch;
			this.characterPitch = characterPitch;
		}

		/// <summary>
		/// Expects the reader to be positioned on the w:docGrid start tag, because the attributes
		/// are read there before the loop moves the reader forward.
		/// </summary>
		internal DocumentGrid(InternalXmlReader r)
		{
			Load(r);
		}

		private void Load(InternalXmlReader r)
		{
			string elementName = "docGrid";

			string charSpaceValue = r.XmlReader.GetAttribute("charSpace", Namespace.W);
			string linePitchValue = r.XmlReader.GetAttribute("linePitch", Namespace.W);
			string typeValue = r.XmlReader.GetAttribute("type", Namespace.W);

			if (charSpaceValue != null && charSpaceValue.Length > 0) 
			{
				characterPitch = long.Parse(charSpaceValue);
			}			

			if (linePitchValue != null && linePitchValue.Length > 0) 
			{
				linePitch = long.Parse(linePitchValue);
			}

			if (typeValue != null && typeValue.Length > 0) 
			{
				type = global::WordEnumConverter.ParseDocumentGridType(typeValue);
			}

			// Advances to this element's end tag, or stops at once on a self-closing tag, so the
			// caller resumes after w:docGrid; any child nodes are passed over.
			for( ; ; r.XmlReader.Read() ) 
			{
				if (r.XmlReader.LocalName == elementName && r.XmlReader.NamespaceURI == Namespace.W)
				{
					if (r.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if (r.XmlReader.IsEmptyElement == true)
					{
						break;
					}
				}
			}

		}

		/// <summary>
		/// Every field is a value type, so copying them gives a clone that shares nothing with this
		/// instance.
		/// </summary>
		public DocumentGrid Clone()
		{
			DocumentGrid documentGrid = new DocumentGrid();
			documentGrid.characterPitch = characterPitch;
			documentGrid.linePitch = linePitch;
			documentGrid.type = type;

			return documentGrid;
		}

		public override string ToString()
		{
			string value = "";		

			// Zero and negative values are valid written values; only -1 is left out.
			if (characterPitch != -1)
			{
				value = value + " w:charSpace=\"" + characterPitch.ToString() + "\"";
			}

			// Unlike charSpace, any negative line pitch is left out here; for example, -5 writes
			// no linePitch attribute.
			if (linePitch > -1)
			{
				value = value + " w:linePitch=\"" + linePitch.ToString() + "\"";
			}

			if (type != DocumentGridType.None)
			{
				value = value + " w:type=\"" + global::WordEnumConverter.DocumentGridTypeToString(type) + "\"";
			}

			return "<w:docGrid" + value + "/>";
		}

		public long CharacterPitch
		{
			get
			{
				return characterPitch;
			}
			set
			{
				characterPitch = value;
			}
		}


		public long LinePitch
		{
			get 
			{
				return linePitch;
			}
			set 
			{
				linePitch = value;
			}
		}

		public DocumentGridType Type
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
	}
}
