using System;
using System.Xml;

using Independentsoft.Office.Charts;
using Independentsoft.Office.Charts.Drawing;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
    /// <summary>
	/// Specifies the anchoring position of the anchored drawing object and its extents including the start point and end point. Both the start and end points are defined using relative x and y coordinates and are anchored in the upper left hand corner using these relative coordinates.
	/// </summary>
    public class RelativeSizeAnchor : Anchor
    {
		private EndAnchorPoint end;

        /// <summary>
        /// Constructs a new RelativeSizeAnchor.
        /// </summary>
		public RelativeSizeAnchor()
		{
			
		}

		internal RelativeSizeAnchor(XmlPartReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlPartReader reader)
		{
			// Reads until the closing relSizeAnchor tag; the reader is expected to be positioned
			// on the opening relSizeAnchor element when this is called.
			while(!(reader.Reader.LocalName == "relSizeAnchor" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.Reader.NodeType == XmlNodeType.EndElement))
			{
				// Each child constructor consumes its own element, so only the last pic,
				// graphicFrame, sp, grpSp or cxnSp seen is kept in shape.
				if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "pic" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					shape = new Picture(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "graphicFrame" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					shape = new GraphicFrame(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "sp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					shape = new Shape(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "grpSp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					shape = new GroupShape(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "cxnSp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					shape = new ConnectionShape(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "from" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					start = new StartAnchorPoint(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "to" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
				{
					end = new EndAnchorPoint(reader);
				}

                // An empty relSizeAnchor element has no end tag, so the loop would otherwise read
                // past it into sibling content.
                if (reader.Reader.LocalName == "relSizeAnchor" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

				// Advances one node; child constructors leave the reader on their own end tag,
				// which this read then steps past.
				reader.Reader.Read();
			}
		}

        /// <summary>
        /// Copies current object.
        /// </summary>
        /// <returns>A new copy of current object.</returns>
        public RelativeSizeAnchor Clone()
        {
            RelativeSizeAnchor clone = new RelativeSizeAnchor();

            // Each member is deep copied only when set, so a clone of a partially built anchor
            // keeps the same null members.
            if (shape != null)
            {
                clone.shape = shape.Clone();
            }

            if (start != null)
            {
                clone.start = start.Clone();
            }

            if (end != null)
            {
                clone.end = end.Clone();
            }

            return clone;
        }

        internal override Anchor CloneAnchor()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String that represents the current object.
        /// </summary>
        /// <returns>A String that represents the current object.</returns>
        public override string ToString()
        {
            // Written in the order start, end, then shape, whatever order they were read in; a
            // missing member is simply omitted.
            string val = "<xdr:relSizeAnchor>";

            if (start != null)
            {
                val = val + start.ToString();
            }

            if (end != null)
            {
                val = val + end.ToString();
            }

            if (shape != null)
            {
                val = val + shape.ToString();
            }

            val = val + "</xdr:relSizeAnchor>";

            return val;
        }

        /// <summary>
        /// Represents the end of the two-cell anchor and specifies the end cell as well as an x and y offset within the ending cell.
        /// </summary>
        public EndAnchorPoint End
        {
            get { return end; }
            set { end = value; }
        }
    }
}
