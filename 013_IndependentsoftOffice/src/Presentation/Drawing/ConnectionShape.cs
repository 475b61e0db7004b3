/*
 * Models a connector shape in a slide's shape tree, read from and written back to a p:cxnSp
 * element. The reading constructor takes the macro and hidden attributes, then walks the child
 * elements, handing nvCxnSpPr, spPr and a:style to their own parsers on the shared reader.
 * ToString rebuilds the element from the stored parts, and Clone copies each part into a new
 * instance. Most public properties keep no state here; they read and write the nested non-visual
 * properties object.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation.Drawing
{
	public class ConnectionShape : IGroupElement
	{
		/// <summary>
		/// Starts as an empty instance so Clone and ToString can call it without a null check; only
		/// the reading constructor replaces it, as the property has no setter.
		/// </summary>
		private ShapeProperties properties = new ShapeProperties();
		private ShapeStyle style;
		/// <summary>
		/// Holds the hidden attribute: set from "hidden" when parsing and written back as
		/// hidden="1"; false is never written.
		/// </summary>
		private bool publish = false;
		/// <summary>
		/// Null leaves the macro attribute out of the output; an empty string still writes
		/// macro="".
		/// </summary>
		private string macro = null;
		NonVisualProperties nonVisualProperties = new NonVisualProperties();

		public ConnectionShape()
		{
		}

        internal ConnectionShape(InternalXmlReader reader)
        {
			macro = reader.XmlReader.GetAttribute("macro");

			string publishAttribute = reader.XmlReader.GetAttribute("hidden");

			// An absent or empty hidden attribute leaves publish at false instead of passing empty
			// text to the parser.
			if (publishAttribute != null && publishAttribute.Length > 0)
			{
				publish = Independentsoft.Office.Util.ParseBoolean(publishAttribute);
			}

			// Runs until the reader is on the closing p:cxnSp tag. When the start tag is
			// self-closing the condition already holds, so the body never runs. Each child parser
			// gets the reader before the next Read.
			while (!(reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();

				if (reader.XmlReader.IsStartElement())
				{
					if (reader.XmlReader.LocalName == "nvCxnSpPr" && reader.XmlReader.NamespaceURI == Namespace.P)
					{
						nonVisualProperties = new NonVisualProperties(reader);
					}
					else if (reader.XmlReader.IsStartElement())
					{
						if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.P)
						{
							properties = new ShapeProperties(reader);
						}
						else if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == Namespace.A)
						{
							style = new ShapeStyle(reader);
						}
						else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A)
						{
							if (reader.XmlReader.IsStartElement())
							{
								// Reads past the extension list so its children are not matched by
								// the checks above; its content is not kept, and ToString does not
								// write it.
								reader.XmlReader.ReadInnerXml();
							}
						}
					}					
				}
            }
        }

		/// <summary>
		/// properties and nonVisualProperties are set at declaration and only ever replaced with
		/// new objects, so only style needs a null check; a null style stays null in the copy.
		/// </summary>
		public ConnectionShape Clone()
		{
			ConnectionShape shape = new ConnectionShape();
			shape.properties = properties.Clone();

			if (style != null)
			{
				shape.style = style.Clone();
			}

			shape.publish = publish;
			shape.macro = macro;
			shape.nonVisualProperties = nonVisualProperties.Clone();

			return shape;
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributes = "";

			if (macro != null)
			{
				attributes += " macro=\"" + Util.EncodeEscapeCharacters(macro) + "\"";
			}

			if (publish == true)
			{
				attributes += " hidden=\"1\"";
			}

			// Children are written as non-visual properties, shape properties, then style,
			// whatever order they were read in. With macro "m" and publish true the start tag is
			// <p:cxnSp macro="m" hidden="1">.
			string xml = "<p:cxnSp" + attributes + ">";

			string nonVisualPropertiesString = nonVisualProperties.ToString();

			// A part is left out when its own IsNullOrEmpty check reports its text as empty.
			if (!NonVisualProperties.IsNullOrEmpty(nonVisualPropertiesString))
			{
				xml += nonVisualPropertiesString;
			}

			string propertiesString = properties.ToString();

			if (!ShapeProperties.IsNullOrEmpty(propertiesString))
			{
				xml += propertiesString;
			}

			if (style != null)
			{
				xml += style.ToString();
			}

			xml += "</p:cxnSp>";

			return xml;
		}

		public ShapeProperties ShapeProperties
		{
			get
			{
				return properties;
			}
		}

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

		public string Macro
		{
			get
			{
				return macro;
			}
			set
			{
				macro = value;
			}
		}

		public bool Publish
		{
			get
			{
				return publish;
			}
			set
			{
				publish = value;
			}
		}

		/// <summary>
		/// This property and the ones below store their values in nonVisualProperties, so a value
		/// set here only reaches the output through NonVisualProperties.ToString.
		/// </summary>
		public Office.Drawing.ConnectionShapeLocking Locking
		{
			get
			{
				return nonVisualProperties.drawingProperties.ConnectionShapeLocking;
			}
			set
			{
				nonVisualProperties.drawingProperties.ConnectionShapeLocking = value;
			}
		}

		public Office.Drawing.ConnectionStart Start
		{
			get
			{
				return nonVisualProperties.drawingProperties.ConnectionStart;
			}
			set
			{
				nonVisualProperties.drawingProperties.ConnectionStart = value;
			}
		}

		public Office.Drawing.ConnectionEnd End
		{
			get
			{
				return nonVisualProperties.drawingProperties.ConnectionEnd;
			}
			set
			{
				nonVisualProperties.drawingProperties.ConnectionEnd = value;
			}
		}

		public string ID
		{
			get
			{
				return nonVisualProperties.commonProperties.ID;
			}
			set
			{
				nonVisualProperties.commonProperties.ID = value;
			}
		}

		public string Name
		{
			get
			{
				return nonVisualProperties.commonProperties.Name;
			}
			set
			{
				nonVisualProperties.commonProperties.Name = value;
			}
		}

		public string Description
		{
			get
			{
				return nonVisualProperties.commonProperties.Description;
			}
			set
			{
				nonVisualProperties.commonProperties.Description = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return nonVisualProperties.commonProperties.IsHidden;
			}
			set
			{
				nonVisualProperties.commonProperties.IsHidden = value;
			}
		}

		public Office.Drawing.ClickHyperlink ClickHyperlink
		{
			get
			{
				return nonVisualProperties.commonProperties.ClickHyperlink;
			}
			set
			{
				nonVisualProperties.commonProperties.ClickHyperlink = value;
			}
		}

		public bool IsPhoto
		{
			get
			{
				return nonVisualProperties.applicationProperties.IsPhoto;
			}
			set
			{
				nonVisualProperties.applicationProperties.IsPhoto = value;
			}
		}

		public bool IsUserDrawn
		{
			get
			{
				return nonVisualProperties.applicationProperties.IsUserDrawn;
			}
			set
			{
				nonVisualProperties.applicationProperties.IsUserDrawn = value;
			}
		}

		public Placeholder Placeholder
		{
			get
			{
				return nonVisualProperties.applicationProperties.Placeholder;
			}
			set
			{
				nonVisualProperties.applicationProperties.Placeholder = value;
			}
		}

		public Office.Drawing.WavAudioFile WavAudioFile
		{
			get
			{
				return nonVisualProperties.applicationProperties.WavAudioFile;
			}
			set
			{
				nonVisualProperties.applicationProperties.WavAudioFile = value;
			}
		}
    }
}
