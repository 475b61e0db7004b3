/*
 * Models a drawing anchor whose position runs from one cell point to another. It holds the start
 * and end points, an edit mode, one drawing element and client data. Parse fills these from a
 * twoCellAnchor element, Clone copies each part that is present, and CloneAnchor hands that copy
 * out through the Anchor base type. ToString writes the parts back in a fixed order under the xdr
 * prefix.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    /// <summary>
    /// Represents an anchor that spans up to two cells.
    /// </summary>
    public class TwoCellAnchor : Anchor
    {
		/// <summary>
		/// None leaves the editAs attribute out of the output.
		/// </summary>
		private EditAs editAs = Drawing.EditAs.None;

        /// <summary>
        /// The start and end points stay null until they are set or parsed; Clone and ToString skip
        /// them when they are null.
        /// </summary>
        private StartAnchorPoint start;
        private EndAnchorPoint   end;

        /// <summary>
        /// Creates a new TwoCellAnchor instance.
        /// </summary>
        public TwoCellAnchor()
        {
        }

        /// <summary>
        /// Expects the reader on the twoCellAnchor start element, because editAs is read from the
        /// current node.
        /// </summary>
        internal TwoCellAnchor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "twoCellAnchor";

            string tmpEditAs = reader.XmlReader.GetAttribute("editAs");

            if (tmpEditAs != null && tmpEditAs.Length > 0)
            {
                editAs = SpreadsheetEnumUtil.ParseEditAs(tmpEditAs);
            }

            // Each child constructor consumes its own subtree, so the Read at the bottom moves
            // past it. All the content branches assign the single element field, so when several
            // content elements appear only the last one is kept.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    element = new Picture(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "clientData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    clientData = new ClientData(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "from" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    start = new StartAnchorPoint(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "to" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    end = new EndAnchorPoint(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    element = new GraphicFrame(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    element = new Shape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    element = new GroupShape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    element = new ConnectionShape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "AlternateContent" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006")
                {
                    // AlternateContent is kept as raw XML. ReadOuterXml has already advanced to
                    // the next node, so continue skips the bottom Read, which would otherwise pass
                    // over that node and could miss the closing tag.
                    element = new VerbatimDrawingElement(reader.XmlReader.ReadOuterXml());
                    continue;
                }

                // Ends on the twoCellAnchor end tag, or at once when the start tag is
                // self-closing.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this TwoCellAnchor instance.
        /// </summary>
        /// <returns>TwoCellAnchor instance.</returns>
		public TwoCellAnchor Clone()
		{
			// Each reference part is cloned only when present, so absent parts stay null in the
			// copy. editAs is a value and is copied directly.
			TwoCellAnchor twoCellAnchor = new TwoCellAnchor();

            if (element != null)
            {
                twoCellAnchor.element = element.Clone();
            }

            if (clientData != null)
            {
                twoCellAnchor.clientData = clientData.Clone();
            }

			twoCellAnchor.editAs = editAs;

            if (start != null)
            {
                twoCellAnchor.start = start.Clone();
            }

            if (end != null)
            {
                twoCellAnchor.end = end.Clone();
            }
			
			return twoCellAnchor;
        }
		
		/// <summary>
		/// Lets code holding an Anchor reference get the copy from Clone without knowing the
		/// concrete type.
		/// </summary>
		internal override Anchor CloneAnchor()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the string that represents this TwoCellAnchor object.  
        /// </summary>
        /// <returns>String that represents this TwoCellAnchor object.</returns>
        public override string ToString()
        {
            string anchorAttributes = "";

            if (editAs != Drawing.EditAs.None)
            {
                anchorAttributes += " editAs=\"" + SpreadsheetEnumUtil.ParseEditAs(editAs) + "\"";
            }
			
			// The xdr prefix is not declared here, so the text is only well-formed inside markup
			// that binds it. Children are written as from, to, content, then client data, whatever
			// order they were read in.
			string text = "<xdr:twoCellAnchor" + anchorAttributes + ">";
			if (start != null)
            {
                text += start.ToString();
            }

            if (end != null)
            {
                text += end.ToString();
            }

			if (element != null)
			{
				text += element.ToString();
			}

            if (clientData != null)
            {
                text += clientData.ToString();
            }

			text += "</xdr:twoCellAnchor>";

            return text;
        }
		
		/// <summary>
        /// Gets or sets edit as type. One of the Independentsoft.Office.Spreadsheet.Drawing.EditAs enumeration values.
        /// </summary>
		public EditAs EditAs
        {
            get
            {
                return editAs;
            }
            set
            {
				editAs = value;
            }
        }
		
		/// <summary>
        /// Gets or sets start anchor point.
        /// </summary>
		public StartAnchorPoint Start
        {
            get
            {
                return start;
            }
            // Assigning null removes the from point from the output.
            set
            {
                start = value;
            }
        }
		
		/// <summary>
        /// Gets or sets end anchor point.
        /// </summary>
		public EndAnchorPoint End
        {
            get
            {
                return end;
            }
            set
            {
                end = value;
            }
        }
    }
}
