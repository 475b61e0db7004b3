using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies the set of non-visual properties for a group shape.
	/// </summary>
	internal class NonVisualGroupShapeProperties // CT_GroupShapeNonVisual
	{
		/// <summary>
		/// Defaults let the group's ID, Name and similar properties work before any parsing, and
		/// when the input lacks cNvPr or cNvGrpSpPr.
		/// </summary>
		private NonVisualProperties nonVisualProperties = new NonVisualProperties();
		private NonVisualGroupDrawingShapeProperties nonVisualGroupDrawingShapeProperties = new NonVisualGroupDrawingShapeProperties();

		/// <summary>
		/// Initializes a new instance of the NonVisualGroupShapeProperties class.
		/// </summary>
		internal NonVisualGroupShapeProperties()
		{
		}

		internal NonVisualGroupShapeProperties(XmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on nvGrpSpPr. Each child constructor stops on its own end tag, and
		/// the Read below then moves on.
		/// </summary>
		private void Parse(XmlReader reader) 
		{
			// Ends on this element's end tag, or on the element itself when it is self-closing.
			while (!(reader.LocalName == "nvGrpSpPr" && reader.NamespaceURI == Namespace.drawingml && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
			{
				if (reader.LocalName == "cNvGrpSpPr" && reader.NamespaceURI == Namespace.drawingml && reader.IsStartElement())
				{
					nonVisualGroupDrawingShapeProperties = new NonVisualGroupDrawingShapeProperties(reader);
				}
				else if (reader.LocalName == "cNvPr" && reader.NamespaceURI == Namespace.drawingml && reader.IsStartElement())
				{
					nonVisualProperties = new NonVisualProperties(reader);
				}

				reader.Read();
			}
		}
		
		/// <summary>
		/// Creates an exact copy of this NonVisualGroupShapeProperties and all its properties.
		/// </summary>
		/// <returns>A NonVisualGroupShapeProperties object that is a copy of this instance</returns>
		public NonVisualGroupShapeProperties Clone()
		{
			// Both parts are cloned, so the copy shares no mutable objects with this instance.
			NonVisualGroupShapeProperties nonVisualGroupShapeProperties = new NonVisualGroupShapeProperties();

			nonVisualGroupShapeProperties.nonVisualGroupDrawingShapeProperties = nonVisualGroupDrawingShapeProperties.Clone();
			nonVisualGroupShapeProperties.nonVisualProperties = nonVisualProperties.Clone();

			return nonVisualGroupShapeProperties;
		}

		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>A string that represents this instance.</returns>
		public override string ToString()
		{
			string xml = "<a:nvGrpSpPr>";
			
			string nonVisualPropertiesString = nonVisualProperties.ToString();
			// The cNvPr part is left out when its text is the empty form its own IsEmpty
			// recognises.
			if (!NonVisualProperties.IsEmpty(nonVisualPropertiesString))
			{
				xml += nonVisualPropertiesString;
			}
			
			// cNvGrpSpPr is always written, even when it is empty.
			xml += nonVisualGroupDrawingShapeProperties.ToString();
			
			xml += "</a:nvGrpSpPr>";
			
			return xml;
		}

		internal static bool IsEmpty(string xml)
		{
			// Matches only this exact text: both parts empty. Any change to the way ToString
			// builds its string must keep this literal in step.
			if (xml == "<a:nvGrpSpPr><a:cNvGrpSpPr></a:cNvGrpSpPr></a:nvGrpSpPr>")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets the non-visual drawing shape properties for the group shape.
		/// </summary>
		internal NonVisualGroupDrawingShapeProperties NonVisualGroupDrawingShapeProperties
		{
			get
			{
				return nonVisualGroupDrawingShapeProperties;
			}
		}
			
		/// <summary>
		/// Gets the non-visual drawing properties for a group shape.
		/// </summary>
		internal NonVisualProperties NonVisualProperties
		{
			get
			{
				return nonVisualProperties;
			}
		}
	}
}
