namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents slide transition from the first slide into the second by panning in the specified direction.
	/// </summary>
	public class PanTransition : Transition
	{
		/// <summary>
		/// None means the dir attribute was absent, and ToString then writes no dir attribute.
		/// </summary>
		private TransitionSideDirection direction = TransitionSideDirection.None;

		/// <summary>
		/// Represents a PanTransition object.
		/// </summary>
		public PanTransition()
		{
		}

		internal PanTransition(InternalXmlReader doc)
		{
			Load(doc);
		}

		/// <summary>
		/// Transition direction.
		/// </summary>
		public TransitionSideDirection Direction
		{
			get{return direction;}
			set{direction=value;}
		}

		private void Load(InternalXmlReader doc)
		{
			string localName = "pan";

			string attribute = doc.XmlReader.GetAttribute("dir");

			if(attribute != null && attribute.Length > 0)
			{
				direction = global::PresentationEnumConverter.ParseTransitionSideDirection(attribute);
			}

			// Skips to the closing pan element in the DrawingML namespace. A self-closing pan
			// breaks out at once because it has no end tag.
			while(doc.XmlReader.LocalName != localName || doc.XmlReader.NamespaceURI != Namespace.A || doc.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if(doc.XmlReader.LocalName == localName && doc.XmlReader.NamespaceURI == Namespace.A && doc.XmlReader.IsEmptyElement)
				{
					break;
				}

				doc.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of current object as a PanTransition object.
		/// </summary>
		/// <returns>A PanTransition object.</returns>
		public PanTransition Clone()
		{
			PanTransition copy = new PanTransition();
			copy.direction = direction;
			return copy;
		}

		/// <summary>
		/// Lets code that holds only the Transition base type get a PanTransition copy.
		/// </summary>
		internal override Transition CloneTransition()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributes = "";

			if(direction != TransitionSideDirection.None)
			{
				attributes = attributes + " dir=\""+global::PresentationEnumConverter.FormatTransitionSideDirection(direction)+"\"";
			}

			return "<a:pan"+attributes+"/>";
		}
	}
}
