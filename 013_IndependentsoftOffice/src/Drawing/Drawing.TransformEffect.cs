/*
 * Holds the scale, skew and shift attributes of an a:xfrm effect element. It parses them from a
 * DocumentReader positioned on that element and writes them back as a self-closing a:xfrm tag.
 * Unset values are kept as sentinels (-1 for the ratios, Int32.MinValue for the skews, null for
 * the shifts) so that ToString can leave those attributes out.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{	
	public class TransformEffect 
	{
		/// <summary>
		/// Int32.MinValue marks a skew as absent; ToString writes kx or ky only for values above
		/// it.
		/// </summary>
		private int hSkew = Int32.MinValue;
		private int vSkew = Int32.MinValue;
		/// <summary>
		/// -1 marks a ratio as absent; ToString writes sx or sy only when the value is zero or
		/// more.
		/// </summary>
		private int hRatio = -1;
		private int vRatio = -1;
		/// <summary>
		/// Null means no tx or ty attribute was read or set.
		/// </summary>
		private Unit hShift;
		private Unit vShift;

		public TransformEffect()
		{
		}

		internal TransformEffect(DocumentReader reader)
		{
			Read(reader);
		}

		private void Read(DocumentReader reader)
		{
			string start = "xfrm";

			// All six attributes are read first, while the reader still sits on the xfrm start
			// element, before the loop below moves it forward.
			string obj0 = reader.XmlReader.GetAttribute("sx");

			string obj1 = reader.XmlReader.GetAttribute("sy");

			string obj2 = reader.XmlReader.GetAttribute("kx");

			string obj3 = reader.XmlReader.GetAttribute("ky");

			string obj4 = reader.XmlReader.GetAttribute("tx");

			string obj5 = reader.XmlReader.GetAttribute("ty");

			// A missing or empty attribute leaves the sentinel in place; a non-numeric value makes
			// Int32.Parse throw FormatException.
			if (obj0 != null && obj0.Length > 0)
			{
				hRatio = Int32.Parse(obj0);
			}

			if (obj1 != null && obj1.Length > 0)
			{
				vRatio = Int32.Parse(obj1);
			}

			if (obj2 != null && obj2.Length > 0)
			{
				hSkew = Int32.Parse(obj2);
			}

			if (obj3 != null && obj3.Length > 0)
			{
				vSkew = Int32.Parse(obj3);
			}

			if (obj4 != null && obj4.Length > 0)
			{
				hShift = new Unit(obj4);
			}

			if (obj5 != null && obj5.Length > 0)
			{
				vShift = new Unit(obj5);
			}

			// Skips forward to the xfrm end tag in Namespace.Default and ignores any child
			// content. If the element is self-closing, IsEmptyElement is already true and the loop
			// does not run.
			while (!(reader.XmlReader.LocalName == start && reader.XmlReader.NamespaceURI == Namespace.Default && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)))
			{
				reader.XmlReader.Read(); 
			}

		}

		public TransformEffect Clone()
		{
			TransformEffect copy = new TransformEffect();
			copy.hSkew = this.hSkew;
			copy.vSkew = this.vSkew;
			copy.hRatio = this.hRatio;
			copy.vRatio = this.vRatio;

			// The shifts go through Unit.Clone rather than being assigned, so the copy does not
			// hold this instance's Unit references.
			if (this.hShift != null)
			{
				copy.hShift = this.hShift.Clone();
			}

			if (this.vShift != null)
			{
				copy.vShift = this.vShift.Clone();
			}

			return copy;
		}

		public override string ToString()
		{
			// Example: hRatio 50000 and hSkew 0 with nothing else set give <a:xfrm sx="50000"
			// kx="0"/>; with everything unset the result is <a:xfrm/>.
			string returnValue = "";

			if (hRatio > -1)
			{
				returnValue = returnValue + " " + "sx=\"" + hRatio.ToString() + "\"";
			}

			if (vRatio > -1)
			{
				returnValue = returnValue + " " + "sy=\"" + vRatio.ToString() + "\"";
			}

			if (hSkew > Int32.MinValue)
			{
				returnValue = returnValue + " " + "kx=\"" + hSkew.ToString() + "\"";
			}

			if (vSkew > Int32.MinValue)
			{
				returnValue = returnValue + " " + "ky=\"" + vSkew.ToString() + "\"";
			}

			if (hShift != null)
			{
				// The shift is written as the value returned by ToEnglishMetricUnit.
				returnValue = returnValue + " " + "tx=\"" + hShift.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (vShift != null)
			{
				returnValue = returnValue + " " + "ty=\"" + vShift.ToEnglishMetricUnit().ToString() + "\"";
			}

			return "<a:xfrm" + returnValue + "/>";
		}

		public int HorizontalSkew
		{
			get
			{
				return hSkew;
			}
			set
			{
				hSkew = value;
			}
		}

		public int VerticalSkew
		{
			get
			{
				return vSkew;
			}
			set
			{
				vSkew = value;
			}
		}

		public int HorizontalRatio
		{
			get
			{
				return hRatio;
			}
			set
			{
				hRatio = value;
			}
		}

		public int VerticalRatio
		{
			get
			{
				return vRatio;
			}
			set
			{
				vRatio = value;
			}
		}

		public Unit HorizontalShift
		{
			get
			{
				return hShift;
			}
			set
			{
				hShift = value;
			}
		}

		public Unit VerticalShift
		{
			get
			{
				return vShift;
			}
			set
			{
				vShift = value;
			}
		}
	}
}
