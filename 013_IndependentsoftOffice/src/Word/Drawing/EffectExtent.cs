using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
	/// <summary>
	/// Specifies additional extents required for this preset geometry to fully contain a DrawingML object's visible area.
	/// </summary>
	public class EffectExtent
	{
		private Unit bottom;
		private Unit top;
		private Unit left;
		private Unit right;

		/// <summary>
		/// Constructs a new EffectExtent.
		/// </summary>
		public EffectExtent()
		{
		}

		/// <summary>
		/// Constructs a new EffectExtent.
		/// </summary>
		/// <param name="top">Specifies the top extent before and after a preset geometric shape is applied.</param>
		/// <param name="bottom">Specifies the bottom extent before and after a preset geometric shape is applied.</param>
		/// <param name="left">Specifies the left extent before and after a preset geometric shape is applied.</param>
		/// <param name="right">Specifies the right extent before and after a preset geometric shape is applied.</param>
		public EffectExtent(long top, long bottom, long left, long right)
		{
			// Long arguments are read as English Metric Units; for example 19050 becomes a Unit of
			// 19050 English Metric Units and is written back unchanged.
			this.top = new Unit(top, UnitType.EnglishMetricUnit);
			this.bottom = new Unit(bottom, UnitType.EnglishMetricUnit);
			this.left = new Unit(left, UnitType.EnglishMetricUnit);
			this.right = new Unit(right, UnitType.EnglishMetricUnit);
		}

		/// <summary>
		/// Constructs a new EffectExtent.
		/// </summary>
		/// <param name="top">Specifies the top extent before and after a preset geometric shape is applied.</param>
		/// <param name="bottom">Specifies the bottom extent before and after a preset geometric shape is applied.</param>
		/// <param name="left">Specifies the left extent before and after a preset geometric shape is applied.</param>
		/// <param name="right">Specifies the right extent before and after a preset geometric shape is applied.</param>
		public EffectExtent(Unit top, Unit bottom, Unit left, Unit right)
		{
			this.top = top;
			this.bottom = bottom;
			this.left = left;
			this.right = right;
		}

		internal EffectExtent(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string l = reader.XmlReader.GetAttribute("l");
			string r = reader.XmlReader.GetAttribute("r");
			string t = reader.XmlReader.GetAttribute("t");
			string b = reader.XmlReader.GetAttribute("b");

			// Each side is set only when its attribute has text; otherwise it stays null, which
			// ToString writes as zero.
			if (b != null && b.Length > 0)
			{
				bottom = new Unit(b);
			}

			if (t != null && t.Length > 0)
			{
				top = new Unit(t);
			}

			if (l != null && l.Length > 0)
			{
				left = new Unit(l);
			}

			if (r != null && r.Length > 0)
			{
				right = new Unit(r);
			}

			// Consumes the reader up to the closing effectExtent tag, or stays on a self-closing
			// one, leaving the caller positioned just past this element. The loop has no other
			// exit.
			while (!((reader.XmlReader.NamespaceURI == Namespace.WP) && (reader.XmlReader.LocalName == "effectExtent") && (reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.LocalName == "effectExtent") && (reader.XmlReader.NamespaceURI == Namespace.WP) && reader.XmlReader.IsEmptyElement))
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a copy of EffectExtent.
		/// </summary>
		/// <returns>A copy of EffectExtent.</returns>
		public EffectExtent Clone()
		{
			EffectExtent effectExtent = new EffectExtent();

			// Null sides stay null in the copy so its output matches this instance's; set sides
			// are cloned so later edits to either object do not affect the other.
			if (bottom != null)
			{
				effectExtent.bottom = bottom.Clone();
			}

			if (top != null)
			{
				effectExtent.top = top.Clone();
			}

			if (left != null)
			{
				effectExtent.left = left.Clone();
			}

			if (right != null)
			{
				effectExtent.right = right.Clone();
			}           

			return effectExtent;
		}

		/// <summary>
		/// Returns the XML representation of the current EffectExtent.
		/// </summary>
		/// <returns>XML representation of the current EffectExtent.</returns>
		public override string ToString()
		{
			string outerXml = "";

			if (left != null)
			{
				outerXml += " l=\"" + left.ToEnglishMetricUnit().ToString() + "\"";
			}
			else
			{
				// Unlike DrawingObjectSize, every side is always written: a null side becomes "0",
				// so all four attributes are present in the output even when never set or parsed.
				outerXml += " l=\"0\"";
			}
			if (top != null)
			{
				outerXml += " t=\"" + top.ToEnglishMetricUnit().ToString() + "\"";
			}
			else
			{
				outerXml += " t=\"0\"";
			}
			if (right != null)
			{
				outerXml += " r=\"" + right.ToEnglishMetricUnit().ToString() + "\"";
			}
			else
			{
				outerXml += " r=\"0\"";
			}
			if (bottom != null)
			{
				outerXml += " b=\"" + bottom.ToEnglishMetricUnit().ToString() + "\"";
			}
			else
			{
				outerXml += " b=\"0\"";
			}

			return "<wp:effectExtent" + outerXml + " />";
		}

		///<summary>
		/// Gets or sets the bottom extent before and after a preset geometric shape is applied.
		///</summary>
		public Unit Bottom
		{
			get
			{
				return bottom;
			}
			set
			{
				bottom = value;
			}
		}

		///<summary>
		/// Gets or sets the top extent before and after a preset geometric shape is applied.
		///</summary>
		public Unit Top
		{
			get
			{
				return top;
			}
			set
			{
				top = value;
			}
		}

		/// <summary>
		/// Gets or sets the left extent before and after a preset geometric shape is applied.
		/// </summary>
		public Unit Left
		{
			get
			{
				return left;
			}
			set
			{
				left = value;
			}
		}

		///<summary>
		/// Gets or sets the right extent before and after a preset geometric shape is applied.
		///</summary>
		public Unit Right
		{
			get
			{
				return right;
			}
			set
			{
				right = value;
			}
		}
	}
}
