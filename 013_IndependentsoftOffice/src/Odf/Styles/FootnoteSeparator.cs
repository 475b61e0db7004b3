/*
 * Holds the attributes of an ODF style:footnote-sep element, the separator line between body text
 * and footnotes. The internal constructor reads the attributes from an XML reader placed on that
 * element, Clone copies them, and ToString writes them back as one self-closing element. A null
 * Size or color, or a None enum, counts as unset, and unset values are left out of the output.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class FootnoteSeparator
	{
		private Size width;
		private Size relativeWidth;
		private string color;
		/// <summary>
		/// None marks the line style as unset, so ToString leaves out style:line-style; Adjustment
		/// uses None the same way.
		/// </summary>
		private LineStyle lineStyle = LineStyle.None;
		private Adjustment adjustment = Adjustment.None;
		private Size distanceBeforeSeparator;
		private Size distanceAfterSeparator;

		/// <summary>
		/// Constructs a new FootnoteSeparator.
		/// </summary>
		public FootnoteSeparator()
		{
		}

		/// <summary>
		/// The reader must sit on the start of style:footnote-sep so that Parse reads that
		/// element's attributes.
		/// </summary>
		internal FootnoteSeparator(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			const string cStyleTag = "style:footnote-sep";
			const string cNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
			const string cAttrWidth = "style:width";
			const string cAttrRelWidth = "style:rel-width";
			const string cAttrColor = "style:color";
			const string cAttrLineStyle = "style:line-style";
			const string cAttrAdjustment = "style:adjustment";
			const string cAttrDistBefore = "style:distance-before-sep";
			const string cAttrDistAfter = "style:distance-after-sep";

			string styleTag = cStyleTag;
			string ns = cNamespace;

			// All attributes are read before the skip loop below, because each Read moves the
			// reader off the element and its attributes.
			string attrW = reader.XmlReader.GetAttribute(cAttrWidth, cNamespace);
			string attrRW = reader.XmlReader.GetAttribute(cAttrRelWidth, cNamespace);
			string attrColor = reader.XmlReader.GetAttribute(cAttrColor, cNamespace);
			string attrLs = reader.XmlReader.GetAttribute(cAttrLineStyle, cNamespace);
			string attrAdj = reader.XmlReader.GetAttribute(cAttrAdjustment, cNamespace);
			string attrDb = reader.XmlReader.GetAttribute(cAttrDistBefore, cNamespace);
			string attrDa = reader.XmlReader.GetAttribute(cAttrDistAfter, cNamespace);

			// A missing or empty attribute leaves its field at the default, so style:color=""
			// reads as no color at all.
			if (attrColor != null && attrColor.Length > 0) color = attrColor;
			if (attrW != null && attrW.Length > 0) width = new Size(attrW);
			if (attrRW != null && attrRW.Length > 0) relativeWidth = new Size(attrRW);
			if (attrLs != null && attrLs.Length > 0) lineStyle = Enums.ParseLineStyle(attrLs);
			if (attrAdj != null && attrAdj.Length > 0) adjustment = Enums.ParseAdjustment(attrAdj);
			if (attrDb != null && attrDb.Length > 0) distanceBeforeSeparator = new Size(attrDb);
			if (attrDa != null && attrDa.Length > 0) distanceAfterSeparator = new Size(attrDa);

			// Skips any child content up to the closing tag. For an empty element the check
			// matches at once without a Read, so the reader stays on the element itself for the
			// caller.
			while (true)
			{
				if (reader.XmlReader.LocalName == styleTag && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new copy of FootnoteSeparator.
		/// </summary>
		public FootnoteSeparator Clone()
		{
			FootnoteSeparator clone = new FootnoteSeparator();

			clone.adjustment = adjustment;
			clone.color = color;
			// Size values go through Size.Clone so the copy does not hold the same Size
			// references. A null Size stays null and remains unset in the copy.
			if (distanceAfterSeparator != null)
				clone.distanceAfterSeparator = distanceAfterSeparator.Clone();
			if (distanceBeforeSeparator != null)
				clone.distanceBeforeSeparator = distanceBeforeSeparator.Clone();
			clone.lineStyle = lineStyle;
			if (relativeWidth != null)
				clone.relativeWidth = relativeWidth.Clone();
			if (width != null)
				clone.width = width.Clone();

			return clone;
		}

		public override string ToString()
		{
			// Each attribute is added with a trailing space. When nothing is set, the result is
			// "<style:footnote-sep />".
			string attrs = "";

			if (width != null) attrs = attrs + "style:width=\"" + width.ToString() + "\" ";
			if (relativeWidth != null) attrs = attrs + "style:rel-width=\"" + relativeWidth.ToString() + "\" ";
			// Only color passes through Common.EncodeToString; Size and enum text is written as
			// returned.
			if (color != null) attrs = attrs + "style:color=\"" + Common.EncodeToString(color) + "\" ";
			if (lineStyle != LineStyle.None) attrs = attrs + "style:line-style=\"" + Enums.ToString(lineStyle) + "\" ";
			if (adjustment != Adjustment.None) attrs = attrs + "style:adjustment=\"" + Enums.ToString(adjustment) + "\" ";
			if (distanceBeforeSeparator != null) attrs = attrs + "style:distance-before-sep=\"" + distanceBeforeSeparator.ToString() + "\" ";
			if (distanceAfterSeparator != null) attrs = attrs + "style:distance-after-sep=\"" + distanceAfterSeparator.ToString() + "\" ";

			return "<style:footnote-sep " + attrs + "/>";
		}

		/// <summary>
		/// Gets or sets the width of the footnote separator line.
		/// </summary>
		public Size Width
		{
			get { return width; }
			// Setting null unsets the width, so ToString no longer writes style:width.
			set { width = value; }
		}

		/// <summary>
		/// Gets or sets the relative width of the footnote separator line.
		/// </summary>
		public Size RelativeWidth
		{
			get { return relativeWidth; }
			set { relativeWidth = value; }
		}

		/// <summary>
		/// Gets or sets the color of the separator line.
		/// </summary>
		public string Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// Gets or sets the line style of the separator line.
		/// </summary>
		public LineStyle LineStyle
		{
			get { return lineStyle; }
			// Setting LineStyle.None removes style:line-style from ToString output.
			set { lineStyle = value; }
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the separator line.
		/// </summary>
		public Adjustment Adjustment
		{
			get { return adjustment; }
			// Setting Adjustment.None removes style:adjustment from ToString output.
			set { adjustment = value; }
		}

		/// <summary>
		/// Gets or sets the distance before the footnote separator.
		/// </summary>
		public Size DistanceBeforeSeparator
		{
			get { return distanceBeforeSeparator; }
			set { distanceBeforeSeparator = value; }
		}

		/// <summary>
		/// Gets or sets the distance after the footnote separator.
		/// </summary>
		public Size DistanceAfterSeparator
		{
			get { return distanceAfterSeparator; }
			// Setting null unsets the distance, so ToString drops style:distance-after-sep.
			set { distanceAfterSeparator = value; }
		}
	}
}
