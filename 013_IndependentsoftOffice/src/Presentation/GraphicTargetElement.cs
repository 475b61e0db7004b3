namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Specifies the effect the time animation.
	/// </summary>
	public class GraphicTargetElement : ShapeTargetElement
	{
		private AnimationElement animationElement = null;

		/// <summary>
		/// Creates a new GraphicTargetElement instance.
		/// </summary>
		public GraphicTargetElement()
		{
		}

		internal GraphicTargetElement(InternalXmlReader reader)
		{
			Load(reader);
		}

		private void Load(InternalXmlReader reader)
		{
			// Reads up to the end of p:graphicEl; a later chart or dgm start element replaces an
			// earlier one, so only the last is kept.
			while (!(reader.XmlReader.LocalName == "graphicEl" &&
					(reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
					reader.XmlReader.NamespaceURI == Namespace.P))
			{
				// Checking IsStartElement stops closing tags from creating a second animation
				// element.
				if (reader.XmlReader.LocalName == "chart" &&
					reader.XmlReader.NamespaceURI == Namespace.P &&
					reader.XmlReader.IsStartElement())
				{
					animationElement = new AnimationChartElement(reader);
				}
				else if (reader.XmlReader.LocalName == "dgm" &&
					reader.XmlReader.NamespaceURI == Namespace.P &&
					reader.XmlReader.IsStartElement())
				{
					animationElement = new AnimationDiagramElement(reader);
				}

				// Advances after each node, including after a child constructor has consumed its
				// own element.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Deep-copies the animation element through its own clone method; an unset element stays
		/// null in the copy.
		/// </summary>
		internal GraphicTargetElement CloneGraphicTargetElement()
		{
			GraphicTargetElement newGraphicTargetElement = new GraphicTargetElement();
			
			if (animationElement != null)
			{
				newGraphicTargetElement.animationElement = animationElement.CloneAnimationElement();
			}

			return newGraphicTargetElement;	
		}

		internal override ShapeTargetElement CloneShapeTargetElement()
		{
			return CloneGraphicTargetElement();
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>A string that contains GraphicTargetElement data in XML format.</returns>
		public override string  ToString()
		{
			// With no animation element set, an empty p:graphicEl is still written even though the
			// property is documented as required.
			string result = "<p:graphicEl>";

			if (animationElement != null)
			{
				result += animationElement.ToString();
			}

			result += "</p:graphicEl>";				
			
			return result;
		}

		/// <summary>
		/// Specifies the effect the time animation (AnimationElement). This property is required.
		/// </summary>       
		public AnimationElement AnimationElement
		{
			get
			{
				return animationElement;
			}

			set
			{
				animationElement = value;
			}
		}
	}
}
