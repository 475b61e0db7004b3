using System.Xml;

namespace Independentsoft.Office.Presentation.Drawing
{
	/// <summary>
	/// A connector shape, written as p:cxnSp. Most of its public properties pass through to parts
	/// of nonVisualProperties, so that object must never be null.
	/// </summary>
	public class ConnectionShape : IGroupElement
	{
		private ShapeProperties properties = new ShapeProperties();
		private ShapeStyle style;
		/// <summary>
		/// This value comes from the XML "hidden" attribute and is written back as hidden="1" when
		/// true.
		/// </summary>
		private bool publish = false;
		private string macro = null;
		/// <summary>
		/// Starts as an empty instance, so the pass-through properties work on a shape built in
		/// code before any XML has been read.
		/// </summary>
		NonVisualProperties nonVisualProperties = new NonVisualProperties();

		public ConnectionShape()
		{
		}

        /// <summary>
        /// The reader must be on the cxnSp start element. Its attributes are read before the loop
        /// moves the reader.
        /// </summary>
        internal ConnectionShape(XmlReader reader)
        {
			macro = reader.GetAttribute("macro");

			string publishAttribute = reader.GetAttribute("hidden");

			if (publishAttribute != null && publishAttribute.Length > 0)
			{
				publish = ValueConverter.ParseBool(publishAttribute);
			}

			// Reads one node at a time until the cxnSp end tag. On a self-closing element the loop
			// never runs, and the defaults set in the field initializers are kept.
			while (!(reader.LocalName == "cxnSp" && reader.NamespaceURI == Namespace.P && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
			{
				reader.Read();

				if (reader.IsStartElement())
				{
					// Child constructors are given the reader on their own start tag. The loop
					// condition depends on each of them stopping inside the child, short of the
					// cxnSp end tag.
					if (reader.LocalName == "nvCxnSpPr" && reader.NamespaceURI == Namespace.P)
					{
						nonVisualProperties = new NonVisualProperties(reader);
					}
					else if (reader.IsStartElement())
					{
						if (reader.LocalName == "spPr" && reader.NamespaceURI == Namespace.P)
						{
							properties = new ShapeProperties(reader);
						}
						else if (reader.LocalName == "style" && reader.NamespaceURI == Namespace.A)
						{
							style = new ShapeStyle(reader);
						}
						else if (reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.A)
						{
							if (reader.IsStartElement())
							{
								// The extension list is read as raw text and thrown away, so
								// extensions are not kept on a round trip.
								reader.ReadInnerXml();
							}
						}
					}					
				}
            }
        }

		/// <summary>
		/// Style can be null and is copied only when present. ShapeProperties and
		/// nonVisualProperties always exist, so they are cloned without a null check.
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

		/// <summary>
		/// The children are written in a fixed order: non-visual properties, then shape properties,
		/// then style. Blocks that render empty are left out.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (macro != null)
			{
				attributes += " macro=\"" + Utils.CheckXmlString(macro) + "\"";
			}

			if (publish == true)
			{
				attributes += " hidden=\"1\"";
			}

			string xml = "<p:cxnSp" + attributes + ">";

			string nonVisualPropertiesString = nonVisualProperties.ToString();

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
		/// The following properties read and write nonVisualProperties directly, so a clone gets
		/// its own copy of these values.
		/// </summary>
		public Office.Drawing.ConnectionShapeLocking Locking
		{
			get
			{
				return nonVisualProperties.drawingProperties.locking;
			}
			set
			{
				nonVisualProperties.drawingProperties.locking = value;
			}
		}

		public Office.Drawing.ConnectionStart Start
		{
			get
			{
				return nonVisualProperties.drawingProperties.start;
			}
			set
			{
				nonVisualProperties.drawingProperties.start = value;
			}
		}

		public Office.Drawing.ConnectionEnd End
		{
			get
			{
				return nonVisualProperties.drawingProperties.end;
			}
			set
			{
				nonVisualProperties.drawingProperties.end = value;
			}
		}

		public string ID
		{
			get
			{
				return nonVisualProperties.commonProperties.id;
			}
			set
			{
				nonVisualProperties.commonProperties.id = value;
			}
		}

		public string Name
		{
			get
			{
				return nonVisualProperties.commonProperties.name;
			}
			set
			{
				nonVisualProperties.commonProperties.name = value;
			}
		}

		public string Description
		{
			get
			{
				return nonVisualProperties.commonProperties.description;
			}
			set
			{
				nonVisualProperties.commonProperties.description = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return nonVisualProperties.commonProperties.isHidden;
			}
			set
			{
				nonVisualProperties.commonProperties.isHidden = value;
			}
		}

		public Office.Drawing.ClickHyperlink ClickHyperlink
		{
			get
			{
				return nonVisualProperties.commonProperties.click;
			}
			set
			{
				nonVisualProperties.commonProperties.click = value;
			}
		}

		public bool IsPhoto
		{
			get
			{
				return nonVisualProperties.applicationProperties.isPhoto;
			}
			set
			{
				nonVisualProperties.applicationProperties.isPhoto = value;
			}
		}

		public bool IsUserDrawn
		{
			get
			{
				return nonVisualProperties.applicationProperties.isUserDrawn;
			}
			set
			{
				nonVisualProperties.applicationProperties.isUserDrawn = value;
			}
		}

		public Placeholder Placeholder
		{
			get
			{
				return nonVisualProperties.applicationProperties.placeholder;
			}
			set
			{
				nonVisualProperties.applicationProperties.placeholder = value;
			}
		}

		public Office.Drawing.WavAudioFile WavAudioFile
		{
			get
			{
				return nonVisualProperties.applicationProperties.wavAudioFile;
			}
			set
			{
				nonVisualProperties.applicationProperties.wavAudioFile = value;
			}
		}
    }
}
