
namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Slide shreds to expose new slide.
	/// </summary>
	public class ShredTransition : Transition
	{
		private TransitionInOutDirection direction = TransitionInOutDirection.None;
		private TransitionShredPattern pattern = TransitionShredPattern.None;

		public ShredTransition()
		{
			
		}

		internal ShredTransition(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads dir and pattern, then advances until the end or self-closing shred element in the
		/// p14 namespace, leaving the reader on that node.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string aDirection = "";
			string aPattern = "";

			if(reader.XmlReader.HasAttributes)
			{
				aDirection = reader.XmlReader.GetAttribute("dir");
				aPattern = reader.XmlReader.GetAttribute("pattern");
			}

			// A missing or empty attribute keeps the value at None.
			if(aDirection != null && aDirection.Length > 0)
			{
				direction = Independentsoft.Office.EnumConverter.ParseTransitionInOutDirection(aDirection);
			}

			if(aPattern != null && aPattern.Length > 0)
			{
				pattern = Independentsoft.Office.EnumConverter.ParseTransitionShredPattern(aPattern);
			}

			while (true) 
			{
				if(reader.XmlReader.LocalName == "shred" && reader.XmlReader.NamespaceURI == Namespace.P14)
				{
					if ((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new copy of ShredTransition.
		/// </summary>
		/// <returns>A copy of the current value.</returns>
		public new ShredTransition Clone()
		{
			ShredTransition shredTransition = new ShredTransition();
			
			shredTransition.direction = direction;
			shredTransition.pattern = pattern;
			
			return shredTransition;
		}


		/// <summary>
		/// Lets code that only holds the base Transition type get a typed copy through Clone.
		/// </summary>
		internal override Transition CloneTransition()
		{
			return Clone();
		}

		public override string ToString()
		{
			string attributes = "";

			// None acts as "not set", so it is never written and the attribute is left out.
			if(direction != TransitionInOutDirection.None)
			{
				attributes += " " + "dir" + "=" + "\"" + Independentsoft.Office.EnumConverter.FormatTransitionInOutDirection(direction) + "\"";
			}

			if(pattern != TransitionShredPattern.None)
			{
				attributes += " " + "pattern" + "=" + "\"" + Independentsoft.Office.EnumConverter.FormatTransitionShredPattern(pattern) + "\"";
			}

			// Always written as a self-closing element, since this transition carries no child
			// content.
			return " <p14:shred" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets a value that represents whether the slide shreds in or out.
		/// </summary>
		public TransitionInOutDirection Direction
		{
			get{ return direction;}
			set{ direction = value;}
		}

		/// <summary>
		/// Gets or sets a value that represents whether the pattern used.
		/// </summary>
		public TransitionShredPattern Pattern
		{
			get{ return pattern;}
			set{ pattern = value;}
		}
	}
}
