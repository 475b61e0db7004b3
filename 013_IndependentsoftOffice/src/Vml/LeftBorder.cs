/*
 * Reads and writes a W10 borderleft element: the internal constructor copies its shadow, type and
 * width attributes into the inherited Border properties, and ToString writes them back as a
 * self-closing tag.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	public class LeftBorder : Border, IShapeElement, IGroupElement, IContentElement
	{
		public LeftBorder()
		{
		}

		internal LeftBorder(PositionTracking reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Attributes are read first, then the reader advances to the element's end so the caller
		/// continues after it; an empty element stops the loop without a Read.
		/// </summary>
		private void Parse(PositionTracking reader)
		{
			string stroked = reader.Reader.GetAttribute("shadow");
			string strokeColor = reader.Reader.GetAttribute("type");
			string strokeWeight = reader.Reader.GetAttribute("width");

			if (stroked != null)
			{
				HasShadow = Util.ParseBoolean(stroked);
			}

			if (strokeColor != null && strokeColor.Length > 0)
			{
				Type = Util.ParseBorderType(strokeColor);
			}

			if (strokeWeight != null && strokeWeight.Length > 0)
			{
				// Int32.Parse throws on non-integer text such as "2.5".
				Width = Int32.Parse(strokeWeight);
			}

			while (true)
			{
				if (reader.Reader.LocalName == "borderleft" && reader.Reader.NamespaceURI == Namespace.W10)
				{
					if (reader.Reader.NodeType == XmlNodeType.EndElement || (reader.Reader.IsEmptyElement))
					{
						break;
					}
				}

				reader.Reader.Read();
			}
		}

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

		/// <summary>
		/// Copies only the three border properties; both interface Clone methods route here.
		/// </summary>
		public new LeftBorder Clone()
		{
			return new LeftBorder() { HasShadow = HasShadow, Type = Type, Width = Width };
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string value = "";
			if (Type != BorderType.None)
			{
				value = value + "type=\"" + Util.BorderTypeToString(Type) + "\" ";
			}
			if (Width > -1)
			{
				value = value + "width=\"" + Width.ToString() + "\" ";
			}
			// With Type None, Width -1 and HasShadow true nothing is added, giving
			// "<w10:borderleft  />".
			if (HasShadow == false)
			{
				value += "shadow=\"false\" ";
			}

			return "<w10:borderleft " + value + " />";
		}
	}
}
