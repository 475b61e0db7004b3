/*
 * Models an xdr:sp shape in a spreadsheet drawing. The reader constructor first takes the macro,
 * textlink, fLocksText and fPublished attributes, then parses the shape properties, non-visual
 * properties, text body and style children in any order. ToString writes the attributes and
 * children back in one fixed order, leaving out parts that are null or false. Clone makes a deep
 * copy of every present part, and the explicit interface methods return that same copy so the
 * shape can be cloned as a group or anchor element. ID, Name, Locking and the other identity
 * properties read and write straight through to the non-visual properties object.
 */
using System.Xml;
using System.Xml.Schema;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Represents a shape in a drawing.
	/// </summary>
	public class Shape : IGroupElement, IAnchorElement
	{
        /// <summary>
        /// These two start as empty instances, so Clone, ToString and the delegating properties can
        /// use them without null checks. Parsing replaces them only when the matching child exists.
        /// </summary>
        private ShapeProperties shapeProperties = new ShapeProperties();
        private ShapeNonVisualProperties nonVisualProperties = new ShapeNonVisualProperties();
        /// <summary>
        /// The text body and style stay null unless parsed or set, and ToString leaves them out
        /// while null.
        /// </summary>
        private ShapeTextBody textBody;
        private ShapeStyle style;
        private bool lockText;
        private bool publish;
        private string macro;
        private string textLink;

        /// <summary>
        /// Initializes a new instance of the <see cref="Shape" /> class.
        /// </summary>
        public Shape()
		{

		}

        internal Shape(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be on the sp start element. Attributes are read before the loop, because
        /// the first Read leaves that element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "sp";

            // GetAttribute returns null for a missing attribute, so ToString leaves it out. A
            // present but empty value stays "" and is written back as macro="" or textlink="".
            macro = reader.XmlReader.GetAttribute("macro");
            textLink = reader.XmlReader.GetAttribute("textlink");

            string fLocksTextValue = reader.XmlReader.GetAttribute("fLocksText");
            string fPublishedValue = reader.XmlReader.GetAttribute("fPublished");

            // An empty or missing flag keeps the value false. Only a non-empty value is parsed.
            if (fLocksTextValue != null && fLocksTextValue.Length > 0)
            {
                lockText = SpreadsheetEnumUtil.ParseBoolean(fLocksTextValue);
            }

            if (fPublishedValue != null && fPublishedValue.Length > 0)
            {
                publish = SpreadsheetEnumUtil.ParseBoolean(fPublishedValue);
            }
           

            while (true)
            {
                // A repeated child replaces the earlier one. Unrecognised nodes are stepped over
                // one Read at a time.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    shapeProperties = new ShapeProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    nonVisualProperties = new ShapeNonVisualProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txBody" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    textBody = new ShapeTextBody(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    style = new ShapeStyle(reader);
                }

                // An empty <xdr:sp/> ends the loop on the first pass, leaving only the attributes
                // set.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates identical copy of the Shape object.
        /// </summary>
        /// <returns>New Shape object</returns>
        public Shape Clone()
		{
			// The properties and non-visual parts are always cloned, while text body and style are
			// cloned only when present. The strings and flags are copied by value.
			Shape shape = new Shape();

            shape.shapeProperties = shapeProperties.Clone();
            shape.nonVisualProperties = nonVisualProperties.Clone();

            if(textBody != null)
            {
                shape.textBody = textBody.Clone();
            }

            if(style != null)
            {
                shape.style = style.Clone();
            }

            shape.lockText = lockText;
            shape.publish = publish;
            shape.macro = macro;
            shape.textLink = textLink;
            
            return shape;
		}

        /// <summary>
        /// Both interface methods return the same deep copy as the public Clone, so a copy made
        /// through either interface is a full Shape.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IAnchorElement IAnchorElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns shape element as string.
        /// </summary>
        /// <returns>Shape element as string</returns>
        public override string ToString()
		{
			// The attributes come out in this order: macro, textlink, fLocksText, fPublished. For
			// example, with no macro or link and both flags true, the opening tag is <xdr:sp
			// fLocksText="1" fPublished="1">.
			string shap = "";

			if (macro != null)
			{
				shap += " macro=\"" + Util.EncodeEscapeCharacters(macro) + "\"";
			}

			if (textLink != null)
			{
				shap += " textlink=\"" + Util.EncodeEscapeCharacters(textLink) + "\"";
			}
		
			// False flags are left out instead of being written as "0".
			if (lockText)
			{
				shap += " fLocksText=\"1\"";
			}

			if (publish)
			{
				shap += " fPublished=\"1\"";
			}

			string xlsx = "<xdr:sp" + shap + ">";

            // The child order is: non-visual properties, shape properties, style, text body. This
            // holds whatever order they were parsed in.
            string nv = nonVisualProperties.ToString();
            xlsx += nv;

            string spPr = shapeProperties.ToString();
            xlsx += spPr;

            if(style != null)
            {
                xlsx += style.ToString();
            }

            if(textBody != null)
            {
                xlsx += textBody.ToString();
            }


            xlsx += "</xdr:sp>";

			return xlsx;
		}

		/// <summary>
		/// Gets shape properties.
		/// </summary>
		public ShapeProperties ShapeProperties
		{
            get { return shapeProperties; }
        }

		/// <summary>
		/// Gets or sets text body.
		/// </summary>
		public ShapeTextBody TextBody
		{
            get { return textBody; }
            set { textBody = value; }
        }

		/// <summary>
		/// Gets or sets shape style.
		/// </summary>
		public ShapeStyle Style
		{
            get { return style; }
            set { style = value; }
        }

		/// <summary>
		/// Gets or sets lockText.
		/// </summary>
		public bool LockText
		{
            // Setting this to false removes fLocksText from the output rather than writing a zero.
            get { return lockText; }
            set { lockText = value; }
        }

		/// <summary>
		/// Gets or sets published.
		/// </summary>
		public bool Publish
		{
            get { return publish; }
            set { publish = value; }
        }

		/// <summary>
		/// Gets or sets macro.
		/// </summary>
		public string Macro
		{
            get { return macro; }
            set { macro = value; }
        }

		/// <summary>
		/// Gets or sets link.
		/// </summary>
		public string TextLink
		{
            get { return textLink; }
            set { textLink = value; }
        }
  
        /// <summary>
        /// Gets or sets locking.
        /// </summary>
        public ShapeLocking Locking
        {
            // Locking, IsTextBox, ID, Name, Description and IsHidden keep no state of their own.
            // They read and write the nested non-visual objects, so replacing nonVisualProperties
            // during parsing changes what they return.
            get { return nonVisualProperties.NonVisualDrawingProperties.Locking; }
            set { nonVisualProperties.NonVisualDrawingProperties.Locking = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this is a text box shape.
        /// </summary>
        public bool IsTextBox
        {
            get { return nonVisualProperties.NonVisualDrawingProperties.IsTextBox; }
            set { nonVisualProperties.NonVisualDrawingProperties.IsTextBox = value; }
        }

        /// <summary>
        /// Gets or sets shape ID.
        /// </summary>
        public string ID
        {
            get { return nonVisualProperties.NonVisualProperties.ID; }
            set { nonVisualProperties.NonVisualProperties.ID = value; }
        }

        /// <summary>
        /// Gets or sets shape name.
        /// </summary>
        public string Name
        {
            get { return nonVisualProperties.NonVisualProperties.Name; }
            set { nonVisualProperties.NonVisualProperties.Name = value; }
        }

        /// <summary>
        /// Gets or sets shape description.
        /// </summary>
        public string Description
        {
            get { return nonVisualProperties.NonVisualProperties.Description; }
            set { nonVisualProperties.NonVisualProperties.Description = value; }
        }

        /// <summary>
        /// Gets or sets is hidden.
        /// </summary>
        public bool IsHidden
        {
            get { return nonVisualProperties.NonVisualProperties.IsHidden; }
            set { nonVisualProperties.NonVisualProperties.IsHidden = value; }
        }
    }
}
