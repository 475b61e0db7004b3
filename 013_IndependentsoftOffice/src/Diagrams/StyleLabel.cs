/*
 * Represents one styleLbl entry: a name, optional 3-D scene, 3-D shape and shape style parts, and
 * a text properties part. The internal constructor parses it from an XmlPartReader placed on the
 * styleLbl start tag. ToString rebuilds it as XML, and Clone rebuilds it as a separate object.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
	public class StyleLabel
	{
		public StyleLabel()
		{
		}

        internal StyleLabel(XmlPartReader b)
		{
			Parse(b);
		}

        /// <summary>
        /// Reads the name from the current start tag, then takes each recognised child until the
        /// closing styleLbl tag. A self-closing styleLbl ends on the first pass. A repeated child replaces
        /// the one read before it.
        /// </summary>
        private void Parse(XmlPartReader b)
        {
            // The name is read before the loop steps off the start tag. If the attribute is absent
            // the name stays null, and ToString then leaves the name attribute out.
            name = b.Reader.GetAttribute("name");

            do
            {
                // Only children in the diagram namespace are matched. Anything else is passed over
                // by the Read at the bottom of the loop.
                if (b.Reader.IsStartElement() && b.Reader.LocalName == "scene3d" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram)
                {
                    scene3D = new Scene3D(b);
                }
                else if (b.Reader.IsStartElement() && b.Reader.LocalName == "sp3d" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram)
                {
                    shape3D = new Shape3D(b);
                }
                else if (b.Reader.IsStartElement() && b.Reader.LocalName == "style" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram)
                {
                    style = new ShapeStyle(b);
                }
                else if (b.Reader.IsStartElement() && b.Reader.LocalName == "txPr" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram)
                {
                    textProperties = new TextProperties(b);
                }

                if (b.Reader.LocalName == "styleLbl" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram && (b.Reader.NodeType == System.Xml.XmlNodeType.EndElement || b.Reader.IsEmptyElement))
                {
                    break;
                }

                b.Reader.Read();

            } while (true);
        }

		private Scene3D scene3D;

		public Scene3D Scene3D
		{
			get 
			{ 
                return scene3D;
			} 
			set
            {
                scene3D = value;
            }
		}

		private Shape3D shape3D;

		public Shape3D Shape3D
		{
			get 
			{ 
                return shape3D;
			} 
			set
            {
               shape3D = value;
            }
		}

		private ShapeStyle style;

		public ShapeStyle Style
		{
			get 
			{ 
                return style;
			} 
			set
            {
                style = value;
            }
		}

		/// <summary>
		/// The field starts as an empty instance, so it is not null even for a label built with the
		/// public constructor. Parse replaces it only when a txPr child is present.
		/// </summary>
		private TextProperties textProperties = new TextProperties();

		/// <summary>
		/// The property is read-only, so callers change text properties through the object it
		/// returns.
		/// </summary>
		public TextProperties TextProperties
		{
			get 
			{ 
                return textProperties;
			}
		}

        private string name;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Optional parts are cloned only when set; otherwise the copy's fields stay null.
        /// textProperties is always cloned because no shown code leaves it null.
        /// </summary>
        public StyleLabel Clone()
        {
            StyleLabel styleLabel = new StyleLabel();
            
            if (scene3D != null)
            {
                styleLabel.scene3D = scene3D.Clone();
            }

            if (shape3D != null)
            {
                styleLabel.shape3D = shape3D.Clone();
            }

            if (style != null)
            {
                styleLabel.style = style.Clone();
            }
            
            styleLabel.textProperties = textProperties.Clone();
            styleLabel.name = name;
            
            return styleLabel;
        }

        /// <summary>
        /// Children are written in the order scene3d, sp3d, txPr, style, which differs from the
        /// order Parse checks them. Unset optional parts are skipped.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " name=\"" + SchemaNames.EncodeXml(name) + "\"";
            }

            xml = "<dgm:styleLbl" + attributes + ">";

            if (scene3D != null)
            {
                xml += scene3D.ToString();
            }

            if (shape3D != null)
            {
                xml += shape3D.ToString();
            }

            // Text properties are appended on every call, even for a label that never had a txPr
            // child. In that case the output is whatever the default instance writes.
            string txPrXml = textProperties.ToString();
            xml += txPrXml;

            if (style != null)
            {
                xml += style.ToString();
            }

            xml += "</dgm:styleLbl>";

            return xml;
        }
	}
}
