#pragma warning disable 1591

using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents an inner shadow.
	/// </summary>
	public class InnerShadowEffect
	{
		private ColorChoice color = null;
		private Unit blurRadius = null;
		/// <summary>
		/// -1 marks "no dir attribute"; ToString writes dir only when the value is zero or more.
		/// </summary>
		private int direction = -1;
		private Unit distance = null;

		/// <summary>
		/// Initializes InnerShadowEffect class.
		/// </summary>
		public InnerShadowEffect()
		{

		}

		internal InnerShadowEffect(XmlPart b)
		{
			String blurRadiusAttribute = b.GetValue("blurRad");
			// All attributes are read first, while the reader is still on the innerShdw start
			// element and before the loop moves it.
			String directionAttribute = b.GetValue("dir");
			String distanceAttribute = b.GetValue("dist");

			if (blurRadiusAttribute != null && blurRadiusAttribute.Length > 0)
			{
				blurRadius = new Unit(blurRadiusAttribute);
			}

			if (directionAttribute != null && directionAttribute.Length > 0)
			{
				// A non-numeric dir makes Int32.Parse throw and aborts reading of the shadow.
				direction = Int32.Parse(directionAttribute);
			}

			if (distanceAttribute != null && distanceAttribute.Length > 0)
			{
				distance = new Unit(distanceAttribute);
			}

			// Same scan as in the hyperlink colour: the last colour child wins, and the loop stops
			// on the innerShdw end tag or on a self-closing innerShdw.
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

				if (b.IsProperty("innerShdw") && b.IsNamespace(Namespace.Drawing))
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
		/// Creates a copy of this InnerShadowEffect object.
		/// </summary>
		/// <returns>A copy of this InnerShadowEffect object.</returns>
		public InnerShadowEffect Clone()
		{
			InnerShadowEffect clone = new InnerShadowEffect();

			if (this.color != null)
			{
				// Colour and both units are copied through their own clone methods, so the copy
				// shares no objects with this instance.
				clone.color = this.color.ModelClone();
			}

			if (this.blurRadius != null)
			{
				clone.blurRadius = blurRadius.Clone();
			}

			clone.direction = direction;

			if (this.distance != null)
			{
				clone.distance = distance.Clone();
			}

			return clone;
		}

		/// <summary>
		/// Returns the representation of this object in a string format.
		/// </summary>
		/// <returns>The representation of this object in a string format.</returns>
		public override string ToString()
		{
			String attributesBuilder = "";

			if (blurRadius != null)
			{
				// Units are always written in EMU form, whatever form they were set in.
				attributesBuilder += " blurRad=\"" + blurRadius.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (distance != null)
			{
				attributesBuilder += " dist=\"" + distance.ToEnglishMetricUnit().ToString() + "\"";
			}

			// Zero is a valid direction and is written; only negative values are dropped.
			if (direction > -1)
			{
				attributesBuilder += " dir=\"" + direction.ToString() + "\"";
			}

			// Unlike the other attributes, a null colour still produces an open and close pair.
			String value = "<a:innerShdw" + attributesBuilder + ">";

			if (color != null)
			{
				value += color.ToString();
			}

			value += "</a:innerShdw>";

			return value;
		}

		/// <summary>
		/// Gets or sets a ColorChoice object that defines the color for the inner shadow.
		/// </summary>
		/// <value>The ColorChoice object that defines the color for the inner shadow.</value>
		public ColorChoice ColorChoice
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		/// <summary>
		/// Gets or sets an Unit object that defines the amount by which to blur the inner shadow. A larger value yields more blur.
		/// </summary>
		/// <value>The Unit object that defines the amount by which to blur the inner shadow. A larger value yields more blur.</value>
		public Unit BlurRadius
		{
			get
			{
				return blurRadius;
			}
			set
			{
				blurRadius = value;
			}
		}

		/// <summary>
		/// Gets or sets  an Int32 value that defines the direction in which to offset the inner shadow.
		/// </summary>
		/// <value>The Int32 value that defines the direction in which to offset the inner shadow.</value>
		public int Direction
		{
			get
			{
				return direction;
			}
			set
			{
				direction = value;
			}
		}

		/// <summary>
		/// Gets or sets an Unit object that defines the distance to offset the inner shadow. 
		/// </summary>
		/// <value>The Unit object that defines the distance to offset the inner shadow.</value>
		public Unit Distance
		{
			get
			{
				return distance;
			}
			set
			{
				distance = value;
			}
		}
	}
}
