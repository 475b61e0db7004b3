using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Specifies VML left border.
	/// </summary>
    public class LeftBorder : Border, IShapeElement, IGroupElement, IContentElement
    {
		/// <summary>
		/// Initializes a new instance of the LeftBorder class.
		/// </summary>
        public LeftBorder():base()
        {
             
        }

		internal LeftBorder(InternalXmlReader reader) 
		{
			Parse(reader);
		}  

		private void Parse(InternalXmlReader reader)
		{
            string localName = "borderleft";

            string shadow = reader.XmlReader.GetAttribute("shadow");
            string type = reader.XmlReader.GetAttribute("type");
            string width = reader.XmlReader.GetAttribute("width");
			
            // An absent shadow attribute leaves HasShadow at its inherited default.
            if (shadow != null)
            {
                HasShadow = VmlEnumUtil.ParseTrueFalse(shadow);
            }

            if (type != null && type.Length > 0)
            {
                Type = VmlEnumUtil.ParseBorderType(type);
            }

            if (width != null && width.Length > 0)
            {
                // int.Parse throws on a non-integer width such as "1.5".
                Width = int.Parse(width);
            }

            // There is no end-of-input check, so malformed input without the closing tag keeps
            // reading.
            while (true)
            {
                // Stops only on the closing borderleft tag in the Word namespace, or on a
                // self-closing one, so the reader ends on this element and the caller resumes
                // after it.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }  
        }

		/// <summary>
		/// Gets a list of content elements. 
		/// </summary>
		/// <returns>A list of content elements</returns>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Creates a new LeftBorder as a copy of this LeftBorder.
		/// </summary>
		/// <returns>A LeftBorder as a copy of this LeftBorder</returns>
		public LeftBorder Clone()
		{
			// Copies only the three parsed attributes.
			return new LeftBorder() { HasShadow = this.HasShadow, Type = this.Type, Width = this.Width  };
		}
		
        IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return Clone();
		}
         
		/// <summary>
		/// Returns a String that represents this LeftBorder.
		/// </summary>
		/// <returns>A String that represents this LeftBorder</returns>
        public override string ToString()
        {
            string attributes = "";

            // BorderType.None writes no type attribute, so it reads back through the default
            // rather than a parsed value.
            if (Type != BorderType.None)
            {
                attributes += " type=\"" + VmlEnumUtil.ParseBorderType(Type) + "\"";
            }

            // A width of -1 or less is never written, so Width of 0 writes width="0".
            if (Width > -1)
            {
                attributes += " width=\"" + Width.ToString() + "\"";
            }

            if (HasShadow)
            {
                // Shadow is written only when true; false is left out.
                attributes += " shadow=\"t\"";
            }

            return "<w10:borderleft" + attributes + "/>";      
        }
	}
}
