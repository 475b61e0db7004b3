/*
 * Holds the condition, applied style name and base cell address of one style:map element. It is
 * read from XML, copied with Clone, and written back by ToString as a self-closing style:map
 * element. Only the attributes that are set appear in that element.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public class StyleMapping
	{
		private string condition;
		private string appliedStyle;
		private string baseCellAddress;

		public StyleMapping()
		{
		}

		internal StyleMapping(CustomXmlReader b)
		{
			Parse(b);
		}

		/// <summary>
		/// Missing attributes leave the fields null, which ToString treats as unset. The loop then
		/// advances to the closing or self-closing map element.
		/// </summary>
		private void Parse(CustomXmlReader b)
		{
			condition = b.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			appliedStyle = b.XmlReader.GetAttribute("apply-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			baseCellAddress = b.XmlReader.GetAttribute("base-cell-address", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			while (!(b.XmlReader.LocalName == "map" && b.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0"
			         && (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement)))
			{
				b.XmlReader.Read();
			}
		}

		/// <summary>
		/// All three fields are strings, so a field-by-field copy is already independent of this
		/// instance.
		/// </summary>
		public StyleMapping Clone()
		{
			return new StyleMapping { appliedStyle = appliedStyle, baseCellAddress = baseCellAddress, condition = condition };
		}

		/// <summary>
		/// Each non-null field is escaped through Conversion.ToXmlString. With no fields set, this
		/// returns &lt;style:map /&gt;.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (condition != null)
			{
				attributes += " style:condition=\"" + Conversion.ToXmlString(condition) + "\"";
			}

			if (appliedStyle != null)
			{
				attributes += " style:apply-style-name=\"" + Conversion.ToXmlString(appliedStyle) + "\"";
			}

			if (baseCellAddress != null)
			{
				attributes += " style:base-cell-address=\"" + Conversion.ToXmlString(baseCellAddress) + "\"";
			}

			return "<style:map" + attributes + " />";
		}

		public string Condition
		{
			get { return condition; }
			set { condition = value; }
		}

		public string AppliedStyle
		{
			get { return appliedStyle; }
			set { appliedStyle = value; }
		}

		public string BaseCellAddress
		{
			get { return baseCellAddress; }
			set { baseCellAddress = value; }
		}
	}
}
