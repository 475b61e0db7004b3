using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Allows to draw lines above or below the base
	/// </summary>
	public class Bar : IMathMathElement, IRunTrackChangeContent
	{
		private Base	element;
		private BarProperties	barProperties = new BarProperties();

		/// <summary>
		/// Creates new instance of Bar
		/// </summary>
		public Bar()
		{

		}

		internal Bar(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Loops until the matching bar end tag; a self-closing bar ends the loop at once and
			// leaves the defaults.
			while (!((reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) || (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						if (reader.XmlReader.LocalName == "e")
						{
							// Base and BarProperties read through their own end tags, so their
							// children are not seen again by this loop.
							element = new Base(reader);
						}
						else if (reader.XmlReader.LocalName == "barPr")
						{
							barProperties = new BarProperties(reader);
						}
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a list of content elements
		/// </summary>
		/// <returns>List of elements</returns>
		public IList<IContentElement> GetContentElements()
		{
			// Always returns a new empty list; the base's content is not included.
			return new List<IContentElement>();
		}

		/// <summary>
		/// Creates a copy of the current Bar instance
		/// </summary>
		/// <returns>A copy of the Bar</returns>
		public Bar Clone()
		{
			Bar element = new Bar();

			element.barProperties = barProperties.Clone();

			// Base may be null when no e element was read or set, and the copy then keeps null.
			if (this.element != null)
			{
				element.element = this.element.Clone();
			}

			return element;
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
		/// Returns a math text representation
		/// </summary>
		/// <returns>Math text</returns>
		public override string ToString()
		{
			string text = "<m:bar>";

			// The local name hides the field here, so the field is reached through this.
			string barProperties = this.barProperties.ToString();

			// Empty properties are left out, so a bar with defaults writes no barPr element.
			if (!BarProperties.IsEmpty(barProperties))
			{
				text += barProperties;
			}

			// The base is written after barPr, keeping properties first inside bar.
			if (element != null)
			{
				text += element.ToString();
			}

			text += "</m:bar>";

			return text;
		}

		/// <summary>
		/// Content of the bar element
		/// </summary>
		public Base Base
		{
			get { return element; }
			set { element = value; }
		}

		/// <summary>
		/// Specifies whether the bar should appear on the top or bottom of the base
		/// </summary>
		public TopBottomAlignment Position
		{
			get
			{
				// Position and ControlProperties pass straight through to barProperties, so
				// setting them changes the instance Clone copies.
				return barProperties.Position;
			}
			set
			{
				barProperties.Position = value;
			}
		}

		/// <summary>
		/// Returns properties for a control character
		/// </summary>
		public ControlProperties ControlProperties
		{
			get { return barProperties.ControlProperties; }
		}
	}

}
