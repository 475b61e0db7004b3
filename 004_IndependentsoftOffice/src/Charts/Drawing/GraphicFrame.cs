/*
 * Reads and writes a graphic frame inside a chart drawing: a graphic object, a 2D transform,
 * non-visual properties, a macro name and a published flag. Parse moves the shared reader forward
 * and hands each known child element to that type's own reader constructor. ToString builds the
 * XML by string concatenation. For a ChartSpace or Diagram it registers a relationship in the
 * SharedObjects singleton and writes only a reference id, so every such call adds an entry and the
 * numbering depends on how many were added before. Clone deep-copies each part for the group and
 * anchor interfaces.
 */
using Independentsoft.Office.Diagrams;
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	public class GraphicFrame : IGroupElement, IAnchorElement
	{
		private GraphicObject graphicObject;
		private Transform2D transform2D;
		private bool publish;
		private string macro;
		private ExtensionList extensionList;
		/// <summary>
		/// Created up front so that the forwarding properties, ToString and Clone can dereference
		/// it on a frame built by either public constructor; Parse replaces it only when
		/// nvGraphicFramePr is present.
		/// </summary>
		private GraphicFrameNonVisualProperties nonVisualProperties = new GraphicFrameNonVisualProperties();
		
		public GraphicFrame()
		{

		}
		
		public GraphicFrame(GraphicObject graphicObject)
		{
			this.graphicObject = graphicObject;
		}

		/// <summary>
		/// The reader must be positioned on the graphicFrame start element, because Parse reads its
		/// attributes from the current node before moving.
		/// </summary>
		internal GraphicFrame(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{	
			string endElementName = "graphicFrame";
			
			// GetAttribute gives null when the attribute is absent, which leaves macro null so
			// that ToString omits it.
			macro = reader.XmlReader.GetAttribute("macro");
			string publishString = reader.XmlReader.GetAttribute("fPublished");
			
            // A missing or empty fPublished leaves publish at its default of false.
            if(publishString != null && publishString.Length > 0)
			{
				publish = ChartsEnumUtil.ParseBoolean(publishString);
			}

			// Each pass advances one node. After a child constructor returns, the current node is
			// tested again against the end condition below. The loop stops on the closing tag of
			// cdr:graphicFrame, or at once if that element is self-closing.
			while(true)
			{
				// Of the graphic subtree only an inline picture is read. A chart or diagram is
				// referenced through relationships that a chart drawing is read without, and a
				// locked canvas is not read either, so such a frame writes no graphic element.
				if(reader.XmlReader.LocalName == "graphic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					while(true)
					{
						// The nested loops consume every node up to the close of graphicData and
						// then of graphic, so content other than pic is skipped without being
						// kept.
						if(reader.XmlReader.LocalName == "graphicData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
						{
							while(true)
							{
								if(reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && reader.XmlReader.IsStartElement())
								{
									graphicObject = new Independentsoft.Office.Drawing.Picture(reader);
								}

								// An empty graphicData element ends this loop immediately and
								// leaves graphicObject unchanged.
								if(reader.XmlReader.LocalName == "graphicData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement ||reader.XmlReader.IsEmptyElement))
								{
									break;
								}
								reader.XmlReader.Read();
							}
						}

						if(reader.XmlReader.LocalName == "graphic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement ||reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						reader.XmlReader.Read();
					}
				}
				else if(reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
				{
					this.transform2D = new Transform2D(reader);
				}
                else if (reader.XmlReader.LocalName == "nvGraphicFramePr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
				{
					this.nonVisualProperties = new GraphicFrameNonVisualProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					this.extensionList = new ExtensionList(reader);
				}

				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == XmlNodeType.EndElement ||reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}//end of while
		}//end of Parse

		/// <summary>
		/// The graphic object, transform and extension list are copied only when set. The
		/// non-visual properties are always copied, since the field is assigned at construction and
		/// has no setter.
		/// </summary>
		public GraphicFrame Clone()
		{
			GraphicFrame clone = new GraphicFrame();

			if (this.graphicObject != null)
			{
				clone.graphicObject = this.graphicObject.CloneGraphicObject();
			}

			if(this.transform2D != null)
			{
				clone.transform2D = this.transform2D.Clone();
			}

			clone.nonVisualProperties	= this.nonVisualProperties.Clone();
			clone.publish				= this.publish;
			clone.macro	= this.macro;

			if (this.extensionList != null)
			{
				clone.extensionList = this.extensionList.Clone();
			}

			return clone;
		}

		/// <summary>
		/// Both explicit interface methods return the same typed copy, so group and anchor
		/// collections can duplicate a frame without knowing its concrete type.
		/// </summary>
		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IAnchorElement IAnchorElement.Clone()
		{
			return Clone();
		}

		public override string ToString() 
		{	
			string attributes = "";

			if (macro != null)
			{
				// The macro is escaped before being quoted. An empty string still writes macro=""
				// because only null is skipped.
				attributes += " macro=\"" + Util.EncodeEscapeCharacters(macro) + "\"";
			}

			// Only a true value is written, as "1"; false is the schema default and is left out.
			if(publish)
			{
				attributes += " fPublished=\"1\"";
			}
			
			string valueString = "<cdr:graphicFrame" + attributes + ">";

			// Children are written in the order nvGraphicFramePr, xfrm, graphic, extLst, whatever
			// order Parse met them in.
			string nonVisualPropertiesString = nonVisualProperties.ToString();
			
			valueString += nonVisualPropertiesString;

			if(transform2D != null)
			{
				valueString += transform2D.ToString();
			}
	
			if(graphicObject != null)
			{
				// The picture URI is the fallback, so any graphic object type not tested below is
				// labelled as a picture.
				string uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"";

				if (this.graphicObject is ChartSpace)
				{
					uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/chart\"";
				}
				else if (this.graphicObject is Diagram)
				{
					uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\"";
				}
				else if (this.graphicObject is LockedCanvas)
				{
					uri = "uri=\"http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas\"";
				}

				valueString += "<a:graphic>";
				valueString += "<a:graphicData " + uri + ">";

				if (this.graphicObject is ChartSpace)
				{
					SharedObjects externalObjects = SharedObjects.GetInstance();
					// The count is one more than the charts already registered. For example, with
					// two registered this frame targets charts/chart3.xml.
					int count = externalObjects.Charts.Count + 1;

					RelationshipItem relationshipItem = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart",  "charts/chart" + count + ".xml");
					// The id is "rId" followed by the MD5 of the target path, so the same path
					// always yields the same id string.
					relationshipItem.ID = "rId" + Util.MD5("charts/chart" + count + ".xml");
					
					// The chart object is stored with its relationship so that it can be written
					// as its own part; the frame itself contains only the r:id.
					externalObjects.Charts.Add(relationshipItem, graphicObject);
					valueString += "<c:chart xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:id=\"" + relationshipItem.ID + "\"/>";
				}
				else if (this.graphicObject is Diagram)
				{
					SharedObjects externalObjects = SharedObjects.GetInstance();
					Diagram tempDiagram = (Diagram)this.graphicObject;
					int count = externalObjects.Diagrams.Count + 1;

					RelationshipItem relationshipItem = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/diagramLayout",  "diagrams/layout" + count + ".xml");
					// This hashes "layout" plus the count without the folder, unlike the chart
					// case. For example, count 1 hashes "layout1.xml".
					relationshipItem.ID = "rId" + Util.MD5("layout" + count + ".xml");

					externalObjects.AddDiagram(relationshipItem, tempDiagram);
					// The data, quick-style and colors ids follow the same pattern with their own
					// prefixes and the same count. The layout id is computed again here and
					// matches the one above.
					string dataRelationId = "rId" + Util.MD5("data" + count + ".xml");

					string layoutRelationId = "rId" + Util.MD5("layout" + count + ".xml");
					string quickStyleRelationId = "rId" + Util.MD5("quickStyle" + count + ".xml");
					string colorsRelationId = "rId" + Util.MD5("colors" + count + ".xml");

					valueString += "<dgm:relIds xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:dm=\"" + dataRelationId + "\" r:lo=\"" + layoutRelationId + "\" r:qs=\"" + quickStyleRelationId + "\" r:cs=\"" + colorsRelationId + "\" /> ";
				}
				else
				{
					// Pictures and other objects serialize their own markup inside graphicData.
					valueString += this.graphicObject.ToString();
				}
				
				
				valueString += "</a:graphicData>";
				valueString += "</a:graphic>";
			}

			if (this.ExtensionList != null)
			{
				// This is written under the drawingml main prefix, the namespace Parse accepts for
				// extLst.
				valueString += this.ExtensionList.ToXml("a:extLst");
			}

			valueString += "</cdr:graphicFrame>";

			return valueString;
		}//end of ToString

		public ExtensionList ExtensionList
		{
			get
			{ 
				return this.extensionList;
			} 
			set
			{
				this.extensionList = value;
			}
		}

		public GraphicObject GraphicObject
		{
			get
			{ 
				return this.graphicObject;
			} 
			set
			{
				this.graphicObject = value;
			}
		}

		public Transform2D Transform2D
		{
			get
			{ 
				return this.transform2D;
			} 
			set
			{
				this.transform2D = value;
			}
		}

		public string Macro
		{
			get
			{ 
				return this.macro;
			} 
			set
			{
				this.macro = value;
			}
		}

		public bool Publish
		{
			get
			{ 
				return this.publish;
			} 
			set
			{
				this.publish = value;
			}
		}

		/// <summary>
		/// This property and the ones below it have no backing field. They read and write through
		/// the non-visual properties, so after parsing they show the values from nvGraphicFramePr,
		/// and ToString writes them there.
		/// </summary>
		public GraphicFrameLocking Locking
		{
			get
			{
				return this.nonVisualProperties.NonVisualDrawingProperties.Locking;
			}
			set
			{
				this.nonVisualProperties.NonVisualDrawingProperties.Locking = value; 
			}
		}

		public string ID
		{
			get
			{
				return this.nonVisualProperties.NonVisualProperties.ID;
			}
			set
			{
				this.nonVisualProperties.NonVisualProperties.ID = value;
			}
		}
	
		public string Name
		{
			get
			{
				return this.nonVisualProperties.NonVisualProperties.Name;
			}
			set
			{
				this.nonVisualProperties.NonVisualProperties.Name = value;
			}
		}

		public string Description
		{
			get
			{
				return this.nonVisualProperties.NonVisualProperties.Description;
			}
			set
			{
				this.nonVisualProperties.NonVisualProperties.Description = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return this.nonVisualProperties.NonVisualProperties.IsHidden;
			}
			set
			{
				this.nonVisualProperties.NonVisualProperties.IsHidden = value;
			}
		}
	}//end of GraphicFrame
}//end of namespace Independentsoft.Office.Charts.Drawing
