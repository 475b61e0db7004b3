/*
 * Holds the three tailEnd line-end attributes (length, type and width), each as an enum whose None
 * value means absent. Parse converts each present attribute with DrawingEnumUtil and skips to the
 * element's end. Clone copies the three values, and ToString writes a self-closing a:tailEnd with
 * only the attributes that are not None.
 */
using System;

namespace Independentsoft.Office.Drawing
{
	public class TailEnd 
	{
		private LineEndLength length = LineEndLength.None;
		private LineEndType type = LineEndType.None;
		private LineEndWidth width = LineEndWidth.None;

		public TailEnd()
		{
		}

        internal TailEnd(InternalXmlReader reader)
        {
            Parse(reader);
        }

        void Parse(InternalXmlReader reader)
        {
            string endElementName = "tailEnd";
            
            string lenValue = reader.XmlReader.GetAttribute("len");
            string typeValue = reader.XmlReader.GetAttribute("type");
            string wValue = reader.XmlReader.GetAttribute("w");

            // Each attribute is checked on its own, so any subset may be present. Empty strings
            // are treated like missing ones and keep None.
            if (lenValue != null && lenValue.Length > 0)
            {
                length = DrawingEnumUtil.ParseLineEndLength(lenValue);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = DrawingEnumUtil.ParseLineEndType(typeValue);
            }

            if (wValue != null && wValue.Length > 0)
            {
                width = DrawingEnumUtil.ParseLineEndWidth(wValue);
            }

            // The element holds no children that are stored; the loop just advances to the closing
            // tailEnd tag, and breaks at once when the element is empty.
            while (true)
            {
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }            
        }

        public TailEnd Clone()
        {
            TailEnd clone = new TailEnd();
            clone.length = length;
            clone.type = type;
            clone.width = width;
            return clone;
        }

		public override string ToString()
		{
			string xml = "";
            
			// Attributes come out as type, w, len, which differs from the read order but does not
			// matter in XML. Setting a property back to None removes that attribute.
			if (type != LineEndType.None)
            {
                xml += " type=\"" + DrawingEnumUtil.ParseLineEndType(type) + "\"";
            }
            
			if (width != LineEndWidth.None)
            {
                xml += " w=\"" + DrawingEnumUtil.ParseLineEndWidth(width) + "\"";
            }
            
			if (length != LineEndLength.None)
            {
                xml += " len=\"" + DrawingEnumUtil.ParseLineEndLength(length) + "\"";
            }
            
			return "<a:tailEnd" + xml + "/>";
		}

		public LineEndLength Length
		{
			get{return length;}
			set{length = value;}
		}

		public LineEndType Type
		{
			get{return type;}
			set{type = value;}
		}

		public LineEndWidth Width
		{
			get{return width;}
			set{width = value;}
		}
	}
}
