using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Represents a vertical mathematical zone that shall be interpreted as a grouping mark. When applied, the specific type of the group character is specified within the groupChrPr element.
	/// </summary>
	public class GroupCharacter : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
	{
		Base math;
		GroupCharacterProperties controlProperties = new GroupCharacterProperties();

		/// <summary>
		/// Initializes a new instance of the GroupCharacter class.
		/// </summary>
		public GroupCharacter()
		{
		}

		internal GroupCharacter(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
        {
            // Reads up to the groupChr end tag, or stops at once if groupChr is self-closing,
            // which leaves math null.
            while (!(reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsEmptyElement))
            {

                if (reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					// If several e elements occur, the last one wins.
					math = new Base(reader);
                }
                else if (reader.XmlReader.LocalName == "groupChrPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
					controlProperties = new GroupCharacterProperties(reader);
                }
                
                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Returns the list of wordprocessingml content elements.
		/// </summary>
		/// <returns>List of wordprocessingml content elements.</returns>
		public IList<IContentElement> GetContentElements()
		{
			// Always returns a new empty list, even when a base is set, so callers get no content
			// elements from here.
			return new List<IContentElement>();
		}
		
		/// <summary>
		/// Creates a new GroupCharacter that is a copy of the current instance.
		/// </summary>
		/// <returns>A new GroupCharacter that is a copy of this instance.</returns>
		public GroupCharacter Clone()
		{
			GroupCharacter clone = new GroupCharacter();

			// Base may be null after a self-closing groupChr or a default construction; the clone
			// then keeps it null too.
			if (math != null)
			{
				clone.math = math.Clone();
			}

			clone.controlProperties = controlProperties.Clone();

			return clone;
		}

		IMathElement IMathElement.Clone()
		{
			return Clone();
		}

		IRunTrackChangeContent IRunTrackChangeContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			string str = "<m:groupChr>";

			string controlPropertiesString = controlProperties.ToString();

			// Properties are written before the base, matching the order groupChr uses in the
			// markup; they are left out when HasValue is true for their string.
			if (!GroupCharacterProperties.IsEmpty(controlPropertiesString))
			{
				str += controlPropertiesString;
			}

			if (math != null)
			{
				str += math.ToString();
			}

			str += "</m:groupChr>";

			return str;
		}

		/// <summary>
		/// Specifies the base of the group character mathematical expression.
		/// </summary>
		public Base Base
		{
			get
			{
				return math;
			}
			set
			{
				math = value;
			}
		}

		/// <summary>
		/// Gets the control properties.
		/// </summary>
		public ControlProperties ControlProperties
		{
			get
			{
				// Returns the ControlProperties held inside the group character properties, so it
				// reflects whichever groupChrPr was last parsed or cloned.
				return controlProperties.ControlProperties;
			}
		}
	}
}
