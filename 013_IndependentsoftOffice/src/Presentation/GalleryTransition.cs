namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This transition splits the text into three horizontal panes and moves them each in the opposite direction for a 2D 'Rows' effect.
	/// </summary>
	public class GalleryTransition : Transition
	{
		/// <summary>
		/// None means no direction was given; ToString then omits the dir attribute.
		/// </summary>
		private TransitionLeftRightDirection direction = TransitionLeftRightDirection.None;

		/// <summary>
		/// Creates a new GalleryTransition instance.
		/// </summary>
		public GalleryTransition() : base()
		{
		}

		internal GalleryTransition(InternalXmlReader reader)
		{
			Load(reader);
		}

		private void Load(InternalXmlReader reader)
		{
			// An absent or empty dir keeps the None default instead of reaching the enum parser.
			string dirAttribute = reader.XmlReader.GetAttribute("dir");
			if(dirAttribute != null && dirAttribute.Length > 0)
			{
				direction = Independentsoft.Office.EnumConverter.ParseTransitionLeftRightDirection(dirAttribute);
			}

			// Consumes the element's content until the empty or closing p14:gallery node, leaving
			// the reader there for the caller.
			while(!(reader.XmlReader.LocalName == "gallery" &&
				(reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
				reader.XmlReader.NamespaceURI == Namespace.P14))
			{			
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of the GalleryTransition instance.
		/// </summary>
		/// <returns>A new GalleryTransition instance.</returns>
		public GalleryTransition Clone()
		{
			GalleryTransition newGalleryTransition = new GalleryTransition();
			newGalleryTransition.direction = direction;

			// Only the direction is copied; nothing else from the Transition base is carried into
			// the copy.
			return newGalleryTransition;	
		}

		internal override Transition CloneTransition()
		{
			return Clone();
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>A string that contains GalleryTransition data in XML format.</returns>
		public override string  ToString()
		{
			string result = "";

			if(direction != TransitionLeftRightDirection.None)
			{
				result += " dir=\"" + Independentsoft.Office.EnumConverter.FormatTransitionLeftRightDirection(direction) + "\"";
			}	

			// An unset direction still writes the paired tags, as "<p14:gallery></p14:gallery>".
			return "<p14:gallery" + result + "></p14:gallery>";
		}

		/// <summary>
		/// Specifies the direction of the transition (TransitionLeftRightDirection).
		/// </summary>     
		public TransitionLeftRightDirection Direction
		{
			get
			{
				return direction;
			}

			set
			{
				direction = value;
			}
		}
	}
}
