using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	/// <summary>
	/// Specifies a group shape that gets rendered on the chart.
	/// </summary>
	public class GroupShape : IGroupElement, IAnchorElement
	{
		private GroupShapeNonVisual nonVisualGroupShape = new GroupShapeNonVisual();
		private GroupShapeProperties shapeProperties = new GroupShapeProperties();
		private IList<IGroupElement> children = new List<IGroupElement>();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public GroupShape()
		{
		}

		internal GroupShape(OpenXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The starting depth is taken so that nested grpSp elements, which share the same end tag
		/// name, do not end this parse early.
		/// </summary>
		private void Parse(OpenXmlReader reader)
		{
			string endTagName = "grpSp";

			int depth = reader.XmlReader.Depth;

			while (true)
			{
				// Only descendants are examined here. Each child parser consumes its own subtree
				// and leaves the reader on that child's end tag.
				if (reader.XmlReader.Depth > depth)
				{
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvGrpSpPr" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
					{
						nonVisualGroupShape = new GroupShapeNonVisual(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSpPr" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
					{
						shapeProperties = new GroupShapeProperties(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
					{
						ConnectionShape connectionShape = new ConnectionShape(reader);
						children.Add(connectionShape);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
					{
						GraphicFrame graphicFrame = new GraphicFrame(reader);
						children.Add(graphicFrame);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
					{
						GroupShape groupShape = new GroupShape(reader);
						children.Add(groupShape);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
					{
						Independentsoft.Office.Charts.Drawing.Picture picture = new Independentsoft.Office.Charts.Drawing.Picture(reader);
						children.Add(picture);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == Namespace.Cdr)
					{
						Independentsoft.Office.Charts.Drawing.Shape shape = new Independentsoft.Office.Charts.Drawing.Shape(reader);
						children.Add(shape);
					}
				}

				// The loop ends only on the grpSp end tag at the starting depth, or on a
				// self-closing grpSp.
				if (depth == reader.XmlReader.Depth && reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == Namespace.Cdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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
		public GroupShape Clone()
		{
			// Children are cloned through IGroupElement.Clone, so each nested element is copied
			// deeply by its own type.
			GroupShape clone = new GroupShape()
			{
				nonVisualGroupShape = nonVisualGroupShape.Clone()
			};

			clone.shapeProperties = shapeProperties.Clone();

			foreach (IGroupElement item in children)
			{
				clone.children.Add(item.Clone());
			}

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
		/// <returns>The XmlObject XML string</returns>
		public override string ToString()
		{
			string xml = "<xdr:grpSp>";

			string xml2 = nonVisualGroupShape.ToString();

			if (GroupShapeNonVisual.IsNullOrEmpty(xml2) == false)
			{
				xml += xml2;
			}

			xml2 = shapeProperties.ToString();

			if (GroupShapeProperties.IsNullOrEmpty(xml2) == false)
			{
				xml += xml2;
			}

			// Children are written in the order they were parsed or added, after the non-visual
			// block and the group properties.
			for (int i = 0; i < children.Count; i++)
			{
				xml += children[i].ToString();
			}

			xml += "</xdr:grpSp>";
			return xml;
		}

		/// <summary>
		/// The visual shape properties that get applied to the group shape and its children.
		/// </summary>
		public GroupShapeProperties ShapeProperties
		{
			get { return shapeProperties; }
		}

		/// <summary>
		/// Represents child shapes.
		/// </summary>
		public IList<IGroupElement> Elements
		{
			get { return children; }
		}

		/// <summary>
		/// Gets/sets whether this group shape was grouped or the number of times that this shape has been grouped.
		/// </summary>
		public Independentsoft.Office.Drawing.GroupShapeLocking Locking
		{
			// Locking is null until a grpSpLocks element is parsed or a value is assigned.
			get { return nonVisualGroupShape.NonVisualGroupShapeLocking.Locking; }
			set { nonVisualGroupShape.NonVisualGroupShapeLocking.Locking = value; }
		}

		/// <summary>
		/// Gets/sets unique identifier of this group shape with respect to the other shapes in a chart.
		/// </summary>
		public string ID
		{
			get { return nonVisualGroupShape.NonVisualGroupShapeProperties.ID; }
			set { nonVisualGroupShape.NonVisualGroupShapeProperties.ID = value; }
		}

		/// <summary>
		/// Gets/sets name of the group shape.
		/// </summary>
		public string Name
		{
			get { return nonVisualGroupShape.NonVisualGroupShapeProperties.Name; }
			set { nonVisualGroupShape.NonVisualGroupShapeProperties.Name = value; }
		}

		/// <summary>
		/// Gets/sets alternative text for this particular group of shapes.
		/// </summary>
		public string Description
		{
			get { return nonVisualGroupShape.NonVisualGroupShapeProperties.Description; }
			set { nonVisualGroupShape.NonVisualGroupShapeProperties.Description = value; }
		}

		/// <summary>
		/// Gets/sets whether or not this group shape shall be displayed.
		/// </summary>
		public bool IsHidden
		{
			get { return nonVisualGroupShape.NonVisualGroupShapeProperties.IsHidden; }
			set { nonVisualGroupShape.NonVisualGroupShapeProperties.IsHidden = value; }
		}
	}
}
