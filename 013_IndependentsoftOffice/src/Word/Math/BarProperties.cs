using System;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Represents properties for math bar element
	/// </summary>
	public class BarProperties
	{
		private TopBottomAlignment position = TopBottomAlignment.None;
		private ControlProperties controlProperties = new ControlProperties();

		/// <summary>
		/// Creates properties for math bar element
		/// </summary>
		public BarProperties()
		{

		}

		internal BarProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Reads until the matching barPr end tag; a self-closing barPr leaves the defaults as
			// they are.
			while (!((reader.XmlReader.LocalName == "barPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) || (reader.XmlReader.LocalName == "barPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						if (reader.XmlReader.LocalName == "pos")
						{
							string val = reader.XmlReader.GetAttribute("val", Namespace.M);

							// An empty or missing val keeps the current position rather than
							// calling the converter.
							if (val != null && val.Length > 0)
							{
								position = global::WordEnumConverter.ParseTopBottomAlignment(val);
							}
						}
					}
				}

				if (reader.XmlReader.LocalName == "ctrlPr")
				{
					if (reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							// ControlProperties reads the whole ctrlPr subtree before the Read
							// below.
							controlProperties = new ControlProperties(reader);
						}
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of the current BarProperties instance
		/// </summary>
		/// <returns>A copy of the BarProperties</returns>
		public BarProperties Clone()
		{
			// Position is a value copied directly; the control properties are cloned so the copy
			// is independent.
			return new BarProperties() { controlProperties = controlProperties.Clone(), position = position };
		}

		/// <summary>
		/// Returns a math text representation
		/// </summary>
		/// <returns>Math text</returns>
		public override string ToString()
		{
			string text = "<m:barPr>";

			// None means no position was set, so no pos element is written.
			if (position != TopBottomAlignment.None)
			{
				text += "<m:pos m:val=\"" + global::WordEnumConverter.FormatTopBottomAlignment(position) + "\"/>";
			}

			string ctrlPr = controlProperties.ToString();

			if (!ControlProperties.IsEmpty(ctrlPr))
			{
				text += ctrlPr;
			}

			text += "</m:barPr>";

			return text;
		}

		/// <summary>
		/// Matches only the exact text ToString gives with no position and empty control
		/// properties, so Bar can omit the element.
		/// </summary>
		internal static bool IsEmpty(string text)
		{
			if (text == "<m:barPr></m:barPr>")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets or sets whether the bar should appear on the top or bottom of the base
		/// </summary>
		public TopBottomAlignment Position
		{
			get { return position; }
			set { position = value; }
		}

		/// <summary>
		/// Returns properties for a control character
		/// </summary>
		public ControlProperties ControlProperties
		{
			get { return controlProperties; }
		}
	}
}
