/*
 * Models a text:file-name field holding a display type, a fixed flag and the displayed text. Parse
 * reads the display attribute through EnumUtil and the fixed flag only when each is non-empty,
 * takes the element text, and advances the reader to the element's end. ToString writes display
 * only when it is not Full and fixed only when the flag was read or set.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf.Fields
{
	public class FileName : Field
    {			
        public FileName()
        {
        }

        /// <summary>
        /// The reader must be on the file-name start element, since attributes come from the
        /// current node.
        /// </summary>
        internal FileName(InternalXmlReader reader)
        {            
            Parse(reader);        
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "file-name";

			string displayText = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string fixedText = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// A missing or empty display attribute leaves displayType at its field default.
			if (displayText != null && displayText.Length > 0)
			{
				displayType = EnumUtil.ParseFileNameDisplayType(displayText);
			}

			if (fixedText != null && fixedText.Length > 0)
			{
				isFixed = Util.ParseBoolean(fixedText);
			}

			val = reader.ReadString();

			while (true)
			{
				// Halts on the file-name end tag, or on the element itself when it is
				// self-closing.
				if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}
		
		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		private FileNameDisplayType displayType;
		private bool? isFixed;
		private string val;

		/// <summary>
		/// The copy shares the display type, flag and text but has no parent.
		/// </summary>
		public FileName Clone()
        {
			return new FileName
			{
				displayType = displayType,
				isFixed=isFixed,
				val=val
			};
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string areaProperies = "";			

			// Full is treated as the value not to write, so DisplayType Full with Value "a.odt"
			// gives <text:file-name>a.odt</text:file-name>.
			if (displayType!=FileNameDisplayType.Full)
			{
				areaProperies = areaProperies + " text:display=\"" + EnumUtil.ParseFileNameDisplayType(displayType) + "\"";
			}

			if (isFixed != null)
			{
				areaProperies = areaProperies + " text:fixed=\"" + ((bool)isFixed ? "true" : "false") + "\"";
			}

			string
			xml = "<text:file-name" + areaProperies + ">";

			if (val != null)
			{
				xml = xml + Util.EncodeEscapeCharacters(val);
			}

			xml = xml + "</text:file-name>";

			return xml;
		}

		public FileNameDisplayType DisplayType
		{
			get { return displayType; }
			set { displayType = value; }
		}

		public bool IsFixed
		{
			// Reads false when the flag is unset or false; once assigned, text:fixed is always
			// written.
			get { return isFixed != null && (bool)isFixed; }
			set { isFixed = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
