namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// This transition causes a shimmering effect that moves parallel to a side on the specified direction, e.g. to the right.
	/// </summary>
	public class GlitterTransition : Transition
	{
		/// <summary>
		/// Both fields default to None, which means "not set"; each is written only when it has
		/// been changed from None.
		/// </summary>
		private TransitionPattern pattern = TransitionPattern.None;
		private TransitionSideDirection direction = TransitionSideDirection.None;

		/// <summary>
		/// Creates a new GlitterTransition instance.
		/// </summary>
		public GlitterTransition() : base()
		{
		}

		internal GlitterTransition(InternalXmlReader reader)
		{
			Load(reader);
		}

		private void Load(InternalXmlReader reader)
		{
			string dirAttribute = reader.XmlReader.GetAttribute("dir");
			// Both attributes are read before the loop below moves the reader off this element.
			string patternAttribute = reader.XmlReader.GetAttribute("pattern");

			if(dirAttribute != null && dirAttribute.Length > 0)
			{
				direction = global::PresentationEnumConverter.ParseTransitionSideDirection(dirAttribute);
			}

			// The pattern is parsed independently of dir, so either attribute may appear alone.
			if(patternAttribute != null && patternAttribute.Length > 0)
			{
				pattern = Independentsoft.Office.EnumConverter.ParseTransitionPattern(patternAttribute);
			}

			// Skips any content until the reader sits on the empty or closing p14:glitter element.
			while(!(reader.XmlReader.LocalName == "glitter" &&
				(reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
				reader.XmlReader.NamespaceURI == Namespace.P14))
			{			
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of the GlitterTransition instance.
		/// </summary>
		/// <returns>A new GlitterTransition instance.</returns>
		public GlitterTransition Clone()
		{
			GlitterTransition newGlitterTransition = new GlitterTransition();
			newGlitterTransition.direction = direction;
			// Only direction and pattern are copied into the new instance.
			newGlitterTransition.pattern = pattern;

			return newGlitterTransition;	
		}

		internal override Transition CloneTransition()
		{
			return Clone();
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>A string that contains GlitterTransition data in XML format.</returns>
		public override string  ToString()
		{
			string result = "";

			if(direction != TransitionSideDirection.None)
			{
				result += " dir=\"" + global::PresentationEnumConverter.FormatTransitionSideDirection(direction) + "\"";
			}	
			// Attribute order on output is always dir, then pattern, whatever order the source
			// used.
			if(pattern != TransitionPattern.None)
			{
				result += " pattern=\"" + Independentsoft.Office.EnumConverter.FormatTransitionPattern(pattern) + "\"";
			}
			
			return "<p14:glitter" + result + "></p14:glitter>";
		}

		/// <summary>
		/// Specifies the direction of the transition (TransitionSideDirection).
		/// </summary>     
		public TransitionSideDirection Direction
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

		/// <summary>
		/// Specifies the pattern of the transition (TransitionPattern).
		/// </summary>     
		public TransitionPattern Pattern
		{
			get
			{
				return pattern;
			}

			set
			{
				pattern = value;
			}
		}
	}
}
