#pragma warning disable 1591

using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies the color of the hyperlink that is to be clicked. 
	/// </summary>
	public class HyperlinkColor : Color
	{
		/// <summary>
		/// Initializes HyperlinkColor class.
		/// </summary>
		public HyperlinkColor()
		{
		}

		internal HyperlinkColor(XmlPart b)
		{

			// Reads child nodes until hlink closes, keeping the last colour element found, so with
			// several colour children the last one wins.
			while (true)
			{
				if (b.IsProperty("hslClr") && b.IsNamespace(Namespace.Drawing))
				{
					if (b.IsStartElement())
					{
						color = new HslColor(b);
					}
				}
				else if (b.IsProperty("prstClr") && b.IsNamespace(Namespace.Drawing))
				{
					if (b.IsStartElement())
					{
						color = new PresetColor(b);
					}
				}
				else if (b.IsProperty("schemeClr") && b.IsNamespace(Namespace.Drawing))
				{
					if (b.IsStartElement())
					{
						color = new SchemeColor(b);
					}
				}
				else if (b.IsProperty("scrgbClr") && b.IsNamespace(Namespace.Drawing))
				{
					if (b.IsStartElement())
					{
						color = new RgbColor(b);
					}
				}
				else if (b.IsProperty("srgbClr") && b.IsNamespace(Namespace.Drawing))
				{
					if (b.IsStartElement())
					{
						color = new RgbHexColor(b);
					}
				}
				else if (b.IsProperty("sysClr") && b.IsNamespace(Namespace.Drawing))
				{
					if (b.IsStartElement())
					{
						color = new SystemColor(b);
					}
				}

				// Tested separately from the colour branches so the end check runs on every node,
				// including those that just built a colour.
				if (b.IsProperty("hlink") && b.IsNamespace(Namespace.Drawing))
				{
					if (b.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (b.IsEmptyElement)
					{
						break;
					}
				}

				b.Read();
			}
		}

		/// <summary>
		/// Creates a copy of this HyperlinkColor object.
		/// </summary>
		/// <returns>A copy of this HyperlinkColor object.</returns>
		public HyperlinkColor Clone()
		{
			HyperlinkColor clone = new HyperlinkColor();

			if (color != null)
			{
				// ModelClone gives a copy, so the clone does not share its colour object with this
				// instance.
				clone.color = color.ModelClone();
			}

			return clone;
		}

		/// <summary>
		/// Returns the representation of this object in a string format.
		/// </summary>
		/// <returns>The representation of this object in a string format.</returns>
		public override string ToString()
		{
			// Always written as an open and close pair; with no colour the element is written
			// empty.
			String value = "<a:hlink>";

			if (color != null)
			{
				value += color.ToString();
			}

			value += "</a:hlink>";

			return value;
		}
	}
}
