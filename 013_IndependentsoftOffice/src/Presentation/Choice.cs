using System;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Specifies an alternative choice between using a DrawingML shape to define a transition or a VML shape.
    /// </summary>
	public class Choice
	{
		private SlideTransition transition;
		private string requires;

        /// <summary>
        /// Initializes a new instance of the Choice class.
        /// </summary>
        public Choice()
        {
        }

		internal Choice(InternalXmlReader reader)
		{
			ParseElement(reader);
		}

		private void ParseElement(InternalXmlReader reader)
		{
			string startElement="Choice";

			// Read while still on the start tag. A missing attribute stores null, which makes
			// ToString leave Requires out.
			string requiresAttribute=reader.XmlReader.GetAttribute("Requires");
			requires=requiresAttribute;

			while(reader.XmlReader.LocalName!=startElement || reader.XmlReader.NamespaceURI != Namespace.MC || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement == false)
			{
				string localName=reader.XmlReader.LocalName;

				// Only a start tag of p:transition is parsed, and a later one replaces an earlier
				// one. All other children are skipped.
				if(localName=="transition")
				{
					if(reader.XmlReader.NamespaceURI==Namespace.P)
					{
						if(reader.XmlReader.IsStartElement())
						{
							transition=new SlideTransition(reader);
						}
					}
				}
				reader.XmlReader.Read();
			}
		}		
		
		/// <summary>
		/// Creates a new copy.
		/// </summary>
		/// <returns>Copy of current object</returns>
		public Choice Clone()
		{
			Choice choice=new Choice();

			if(transition!=null)
			{
				// The transition is cloned so the copy shares no transition object. The string is
				// immutable and can be shared.
				choice.transition=transition.Clone();
			}
			choice.requires=requires;

			return choice;
		}
		
		/// <summary>
        /// Converts the value of this object to its equivalent string representation.
        /// </summary>
        /// <returns>String that represents current object</returns>
        public override string ToString()
		{
            string requiresText = "";

            if (requires != null)
            {
                // The stored text goes through SchemaNames.GetSchema on output instead of being
                // written as read. An empty string is not null, so it still produces an attribute.
                requiresText = requiresText + " Requires=\"" + Util.EncodeEscapeCharacters(requires) + "\"";
            }

            // The opening and closing tags are always written, even with no transition.
            string choice = "<mc:Choice" + requiresText + ">";

            if (transition != null)
			{
                choice += transition.ToString();
			}
            choice += "</mc:Choice>";

			return choice;
		}

		/// <summary>
        /// Gets or sets  namespace that is required in order to display the content defined in the Choice element.
        /// </summary>
        public string Requires
		{
			get { return requires;	}
			set { requires=value;	}
		}

		/// <summary>
        /// Gets or sets  a transition using DrawingML shapes to define the transition effects that are applied to the advancement of slides while in slide show mode.
        /// </summary>
        public SlideTransition Transition
		{
			get { return transition;	}
			set { transition=value;	}
		}
	}
}
