/*
 * Represents a draw:stroke-dash definition holding a name, a display name, a dash style and five
 * Size values. It can be filled from an XML reader, copied with Clone, and written back by
 * ToString as a self-closing element. That element carries an attribute only for each value that
 * is set. Strings and sizes count as unset while null, and the style while it is DashStyle.None.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public class StrokeDash
	{
		private string name;
		private string displayName;
		/// <summary>
		/// None acts as the unset marker, and ToString omits draw:style while it holds.
		/// </summary>
		private DashStyle style = DashStyle.None;
		private Size dots1;
		private Size dots1Length;
		private Size dots2;
		private Size dots2Length;
		private Size distance;

		public StrokeDash()
		{
		}

		internal StrokeDash(CustomXmlReader b)
		{
			Parse(b);
		}

		/// <summary>
		/// Reads from the current element. The style and each Size are converted only when their
		/// text is present and non-empty, so absent attributes keep their defaults.
		/// </summary>
		private void Parse(CustomXmlReader b)
		{
			name = b.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			displayName = b.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

			string styleString = b.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string dots1String = b.XmlReader.GetAttribute("dots1", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string dots1LengthString = b.XmlReader.GetAttribute("dots1-length", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string dots2String = b.XmlReader.GetAttribute("dots2", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string dots2LengthString = b.XmlReader.GetAttribute("dots2-length", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			string distanceString = b.XmlReader.GetAttribute("distance", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

			if (styleString != null && styleString.Length > 0)
			{
				style = StyleAttributeConverter.ToDashStyle(styleString);
			}

			if (dots1String != null && dots1String.Length > 0)
			{
				dots1 = new Size(dots1String);
			}

			if (dots1LengthString != null && dots1LengthString.Length > 0)
			{
				dots1Length = new Size(dots1LengthString);
			}

			if (dots2String != null && dots2String.Length > 0)
			{
				dots2 = new Size(dots2String);
			}

			if (dots2LengthString != null && dots2LengthString.Length > 0)
			{
				dots2Length = new Size(dots2LengthString);
			}

			if (distanceString != null && distanceString.Length > 0)
			{
				distance = new Size(distanceString);
			}

			// Skips any child content until the reader sits on the closing draw:stroke-dash tag or
			// on a self-closing one, and leaves the reader there for the caller.
			while (!(b.XmlReader.LocalName == "stroke-dash" && b.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" &&
			         (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement)))
			{
				b.XmlReader.Read();
			}
		}

		/// <summary>
		/// Strings and the enum are copied by value. Dots1, dots1Length, dots2 and dots2Length get
		/// their own Size clones when present and stay null otherwise.
		/// </summary>
		public StrokeDash Clone()
		{
			StrokeDash clone = new StrokeDash();
			clone.name = name;
			clone.displayName = displayName;
			clone.style = style;

			if (dots1 != null)
			{
				clone.dots1 = dots1.Clone();
			}

			if (dots1Length != null)
			{
				clone.dots1Length = dots1Length.Clone(); ;
			}

			if (dots2 != null)
			{
				clone.dots2 = dots2.Clone();
			}

			if (dots2Length != null)
			{
				clone.dots2Length = dots2Length.Clone();
			}

			if (distance != null)
			{
				clone.distance = distance;
			}

			return clone;
		}

		/// <summary>
		/// Builds the element text by appending one attribute per set value in a fixed order. Names
		/// go through Conversion.ToXmlString, and sizes use Size.ToString. For example, a fresh
		/// StrokeDash, with all sizes null and style None, yields &lt;draw:stroke-dash /&gt;.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (name != null)
			{
				attributes += " draw:name=\"" + Conversion.ToXmlString(name) + "\"";
			}

			if (displayName != null)
			{
				attributes += " draw:display-name=\"" + Conversion.ToXmlString(displayName) + "\"";
			}

			if (style != DashStyle.None)
			{
				attributes += " draw:style=\"" + StyleAttributeConverter.GetString(style) + "\"";
			}

			if (dots1 != null)
			{
				attributes += " draw:dots1=\"" + dots1.ToString() + "\"";
			}

			if (dots1Length != null)
			{
				attributes += " draw:dots1-length=\"" + dots1Length.ToString() + "\"";
			}

			if (dots2 != null)
			{
				attributes += " draw:dots2=\"" + dots2.ToString() + "\"";
			}

			if (dots2Length != null)
			{
				attributes += " draw:dots2-length=\"" + dots2Length.ToString() + "\"";
			}

			if (distance != null)
			{
				attributes += " draw:distance=\"" + distance.ToString() + "\"";
			}

			return "<draw:stroke-dash" + attributes + " />";
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		public DashStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		public Size Dots1
		{
			get { return dots1; }
			set { dots1 = value; }
		}

		public Size Dots1Length
		{
			get { return dots1Length; }
			set { dots1Length = value; }
		}

		public Size Dots2
		{
			get { return dots2; }
			set { dots2 = value; }
		}

		public Size Dots2Length
		{
			get { return dots2Length; }
			set { dots2Length = value; }
		}

		public Size Distance
		{
			get { return distance; }
			set { distance = value; }
		}
	}
}
