using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	/// <summary>
	/// Specifies a graphic frame that can be located within a chart. Graphic frames are similar to pictures but are not necessarily limited to pictures.
	/// </summary>
	public class GraphicFrame : IGroupElement, IAnchorElement
	{
		private Independentsoft.Office.Drawing.GraphicObject graphicObject;
		private Transform2D transform2D;
		private GraphicFrameNonVisual nonVisualGraphicFrameProperties = new GraphicFrameNonVisual();
		private bool publish;
		private string macro;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public GraphicFrame()
		{
		}

		/// <summary>
		/// Represents actual drawing instructions. e.g. Picture, ChartDrawing, Shape, etc.
		/// </summary>
		public GraphicFrame(Independentsoft.Office.Drawing.GraphicObject graphicObject)
		{
			this.graphicObject = graphicObject;
		}

		internal GraphicFrame(OpenXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
			// Parsing starts with the reader on the opening graphicFrame element, so its
			// attributes are read before the loop moves the reader.
			string endTagName = "graphicFrame";

			macro = reader.XmlReader.GetAttribute("macro");

			string id = reader.XmlReader.GetAttribute("fPublished");

			// An absent or empty fPublished attribute leaves publish at its default of false.
			if (id != null && id.Length > 0)
			{
				publish = ValueConverter.ToBoolean(id);
			}

			// Each pass reads one node until the matching graphicFrame end tag in the Cdr
			// namespace, or an empty graphicFrame element, is reached.
			while (true)
			{
				// Of the contents of a:graphic only an inline picture is read. A chart or diagram
				// is referenced through relationships that a chart drawing is read without, and a
				// locked canvas is not read either, so these leave graphicObject null.
				if (reader.XmlReader.LocalName == "graphic" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						while (true)
						{
							if (reader.XmlReader.LocalName == "graphicData" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
							{
								// This advances past all of graphicData's children until its end
								// tag or a self-closing graphicData is reached.
								while (!(reader.XmlReader.LocalName == "graphicData" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
								{
									if (reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == Namespace.Picture && reader.XmlReader.IsStartElement())
									{
										graphicObject = new Independentsoft.Office.Drawing.Picture(reader);
									}

									reader.XmlReader.Read();
								}
							}

							// The inner loop stops only on the graphic end tag or a self-closing
							// graphic element, leaving the reader there for the outer loop's Read.
							if (reader.XmlReader.LocalName == "graphic" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}

							reader.XmlReader.Read();
						}
					}
				}
				else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
				{
					if (reader.XmlReader.IsStartElement())
					{
						transform2D = new Transform2D(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "nvGraphicFramePr" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
				{
					if (reader.XmlReader.IsStartElement())
					{
						nonVisualGraphicFrameProperties = new GraphicFrameNonVisual(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// <extLst> element
						reader.XmlReader.ReadInnerXml();
					}
				}

				// The end test also accepts IsEmptyElement, so a self-closing graphicFrame with no
				// children ends the loop on its first pass.
				if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == Namespace.Cdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		/// <returns>The copy of this object.</returns>
		public GraphicFrame Clone()
		{
			// The copy is deep: the graphic object and transform are cloned when present, and the
			// non-visual properties are always cloned, since that field starts non-null.
			GraphicFrame clone = new GraphicFrame();

			if (graphicObject != null)
			{
				clone.graphicObject = graphicObject.Clone();
			}

			if (transform2D != null)
			{
				clone.transform2D = transform2D.Clone();
			}

			clone.nonVisualGraphicFrameProperties = nonVisualGraphicFrameProperties.Clone();
			clone.publish = publish;
			clone.macro = macro;

			return clone;
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IAnchorElement IAnchorElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Converts XmlObject to its XML string representation.
		/// </summary>
		/// <returns>The XmlObject XML string.</returns>
		public override string ToString()
		{
			string attributes = "";

			if (macro != null)
			{
				attributes += " macro=\"" + Util.EncodeXml(macro) + "\"";
			}

			if (publish)
			{
				attributes += " fPublished=\"true\"";
			}

			// When attributes are present each one starts with its own space, so the tag is
			// written with two spaces before the first attribute; when none are present it is
			// written as "<xdr:graphicFrame >".
			string xml = "<xdr:graphicFrame " + attributes + ">";

			string xml2 = nonVisualGraphicFrameProperties.ToString();

			// The non-visual block is left out only when its text exactly matches the empty
			// wrapper. Because the locking element is always written inside it, that block is in
			// practice always written.
			if (GraphicFrameNonVisual.IsNullOrEmpty(xml2) == false)
			{
				xml += xml2;
			}

			if (transform2D != null)
			{
				xml += transform2D.ToString();
			}

			if (graphicObject != null)
			{
				// Any graphic object that is not a chart, diagram or locked canvas is tagged with
				// the picture URI.
				string uri = "\"http://schemas.openxmlformats.org/drawingml/2006/picture\"";

				if (this.graphicObject is ChartSpace)
				{
					uri = "\"http://schemas.openxmlformats.org/drawingml/2006/chart\"";
				}
				else if (this.graphicObject is Independentsoft.Office.Diagrams.Diagram)
				{
					uri = "\"http://schemas.openxmlformats.org/drawingml/2006/diagram\"";
				}
				else if (this.graphicObject is Independentsoft.Office.Drawing.LockedCanvas)
				{
					uri = "\"http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas\"";
				}

				xml += "<a:graphic>";
				xml += "<a:graphicData uri=" + uri + ">";

				// Charts are not written inline. A relationship is registered with the drawing
				// manager, and only its id is written, as a c:chart reference.
				if (this.graphicObject is ChartSpace)
				{
					DrawingManager manager = DrawingManager.GetInstance();

					// The part path and the relationship id both come from the object's hash code,
					// so the same chart object always maps to the same id and path. For example, a
					// hash code of 42 gives "../charts/chart42.xml" and "rId42".
					Relationship relationship = new Relationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart", "../charts/chart" + this.graphicObject.GetHashCode().ToString() + ".xml");
					relationship.Id = "rId" + this.graphicObject.GetHashCode().ToString();

					manager.Relationships.Add(relationship, this.graphicObject);

					xml += "<c:chart r:id=\"" + relationship.Id + "\"/>";
				}
				else if (this.graphicObject is Independentsoft.Office.Diagrams.Diagram)
				{
					DrawingManager manager = DrawingManager.GetInstance();
					Independentsoft.Office.Diagrams.Diagram diagram = (Independentsoft.Office.Diagrams.Diagram)this.graphicObject;

					// Diagrams register only the data part here. The layout, style and colour ids
					// come from the hash codes of the diagram's own sub-objects, so they must
					// match the ids that AddDiagram records.
					Relationship relationship = new Relationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/diagramData", "../diagrams/data" + this.graphicObject.GetHashCode().ToString() + ".xml");
					relationship.Id = "rId" + diagram.GetHashCode().ToString();

					manager.AddDiagram(relationship, diagram);

					// DataModel, Layout, Style and ColorTransform are dereferenced directly, so
					// each must be non-null when a diagram is written.
					string dataModelId = "rId" + diagram.DataModel.GetHashCode().ToString();
					string layoutId = "rId" + diagram.Layout.GetHashCode().ToString();
					string styleId = "rId" + diagram.Style.GetHashCode().ToString();
					string colorTransformId = "rId" + diagram.ColorTransform.GetHashCode().ToString();

					xml += "<dgm:relIds r:dm=\"" + dataModelId + "\" r:lo=\"" + layoutId + "\" r:qs=\"" + styleId + "\" r:cs=\"" + colorTransformId + "\"/>";
				}
				else
				{
					// For other objects, such as a locked canvas or a picture, the object's own
					// XML is written inline inside graphicData.
					xml += this.graphicObject.ToString();
				}

				xml += "</a:graphicData>";
				xml += "</a:graphic>";
			}

			xml += "</xdr:graphicFrame>";
			return xml;
		}

		/// <summary>
		/// The actual drawing instructions.
		///A graphic frame is an area in a graphic in which the content is determined not by the graphic, but instead by the
		///object enclosed within. The fact that the content is enclosed within a frame gives permission for editing applications to change the referenced object(s) independently of the graphic itself.
		///Because the graphic is not changed by alterations to the content, editing applications will still be able to display
		///a preview of the chart data that was saved out - allowing for the fast display of information without the need
		///to process and run through potentially lengthy transforms.
		///Examples of content that would be stored in a graphic frame included charts (defined in this specification)
		///and diagrams (defined in this specification).
		///A graphic frame specifies actual drawing instructions.
		/// </summary>
		public Independentsoft.Office.Drawing.GraphicObject GraphicObject
		{
			get { return graphicObject; }
			set { graphicObject = value; }
		}

		/// <summary>
		/// 2D transform for the graphic frame
		/// </summary>
		public Transform2D Transform2D
		{
			get { return transform2D; }
			set { transform2D = value; }
		}

		/// <summary>
		/// Specifies the macro name of the macro associated with the parent chart, if one is present.
		/// </summary>
		public string Macro
		{
			get { return macro; }
			set { macro = value; }
		}

		/// <summary>
		/// Specifies whether or not a certain relationship is published.
		/// </summary>
		public bool Publish
		{
			get { return publish; }
			set { publish = value; }
		}

		/// <summary>
		/// Locking properties of the graphic frame.
		/// </summary>
		public Independentsoft.Office.Drawing.GraphicFrameLocking Locking
		{
			// This reaches through the non-visual and locking wrappers, which are never null, so
			// it returns null only when no locking element was read or set.
			get { return nonVisualGraphicFrameProperties.NonVisualGraphicFramePropertiesLocking.Locking; }
			set { nonVisualGraphicFrameProperties.NonVisualGraphicFramePropertiesLocking.Locking = value; }
		}

		/// <summary>
		/// Unique identifier for the graphic frame with respect to the current drawing canvas.
		/// </summary>
		public string ID
		{
			get { return nonVisualGraphicFrameProperties.NonVisualProperties.ID; }
			set { nonVisualGraphicFrameProperties.NonVisualProperties.ID = value; }
		}

		/// <summary>
		/// Name of the graphic frame.
		/// </summary>
		public string Name
		{
			get { return nonVisualGraphicFrameProperties.NonVisualProperties.Name; }
			set { nonVisualGraphicFrameProperties.NonVisualProperties.Name = value; }
		}

		/// <summary>
		/// Alternative text for the graphic frame.
		/// </summary>
		public string Description
		{
			get { return nonVisualGraphicFrameProperties.NonVisualProperties.Description; }
			set { nonVisualGraphicFrameProperties.NonVisualProperties.Description = value; }
		}

		/// <summary>
		/// Specifies that the parent graphic frame shall be hidden from the user when rendered.
		/// </summary>
		public bool IsHidden
		{
			get { return nonVisualGraphicFrameProperties.NonVisualProperties.IsHidden; }
			set { nonVisualGraphicFrameProperties.NonVisualProperties.IsHidden = value; }
		}
	}
}
