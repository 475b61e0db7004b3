using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the tail end properties of a line.
    /// </summary>
	public class TailEnd
	{
        private LineEndLength length = LineEndLength.None;
        private LineEndType type = LineEndType.None;
        private LineEndWidth width = LineEndWidth.None;

        /// <summary>
		/// Initializes a new instance of the TailEnd class
		///</summary> 
        public TailEnd()
		{
		}

        /// <summary>
        /// Reads len, type and w from the current tailEnd element, then moves the reader to that
        /// element's end.
        /// </summary>
        internal TailEnd(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string x =  "tailEnd";

            // Each attribute is optional. A missing or empty value leaves the matching field at
            // None.
            if (reader.GetAttribute("len") != null && reader.GetAttribute("len").Length > 0)
            {
                length = DrawingHelper.ParseLineEndLength(reader.GetAttribute("len"));
            }

            if (reader.GetAttribute("type") != null && reader.GetAttribute("type").Length > 0)
            {
                type = DrawingHelper.ParseLineEndType(reader.GetAttribute("type"));
            }

            if (reader.GetAttribute("w") != null && reader.GetAttribute("w").Length > 0)
            {
                width = DrawingHelper.ParseLineEndWidth(reader.GetAttribute("w"));
            }

            // Any child nodes of tailEnd are read past and not kept. An empty element stops the
            // loop without advancing the reader.
            do
            {
                if (reader.LocalName == x && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == x && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsEmptyElement == true)
                {
                    break;
                }

                reader.Read();
            }
            while (reader != null);
        }

        /// <summary>
        /// Creates a duplicate of this TailEnd instance.
        ///</summary>
        ///<returns>A duplicate of this TailEnd.</returns> 
        public TailEnd Clone()
		{
            // All three fields are enums, so a member-wise copy is a full, independent duplicate.
            return new TailEnd()
            {
                length = this.length,
                type = this.type,
                width = this.width,
            };
		}

		/// <summary>
		/// Returns a string that represents this tail end.
		/// </summary>
		/// <returns>A string that represents this tail end.</returns>
		public override string ToString()
		{
            string xmlString = "";

            // Attributes are written in the order type, w, len, whatever order they were read in.
            // Any field left at None is omitted.
            if (type != LineEndType.None)
            {
                xmlString += " type=\"" + DrawingHelper.GetLineEndType(type) + "\"";
            }

            if (width != LineEndWidth.None)
            {
                xmlString += " w=\"" + DrawingHelper.GetLineEndWidth(width) + "\"";
            }

            if (length != LineEndLength.None)
            {
                xmlString += " len=\"" + DrawingHelper.GetLineEndLength(length) + "\"";
            }

            // Always self-closing. With every field at None the output is just the bare tailEnd
            // element.
            return "<a:tailEnd" + xmlString + "/>";
		}

        /// <summary>
        /// Represents the arrowhead or “finlike” shape length.
        /// </summary>
        public LineEndLength Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        /// <summary>
        /// Represents the shape used for the arrowhead or “finlike” shape type of the line.
        /// </summary>
        public LineEndType Type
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

        /// <summary>
        /// Represents the width of the arrowhead or “finlike” shape width.
        /// </summary>
        public LineEndWidth Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
	}
}
