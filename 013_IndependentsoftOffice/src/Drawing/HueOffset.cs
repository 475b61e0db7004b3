#pragma warning disable 1591

using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents hue offset effect.
	/// </summary>
	public class HueOffset : ColorTransform
	{
		/// <summary>
		/// Int32.MinValue marks "no val attribute"; ToString omits val while the field holds it, so
		/// that value itself cannot be written.
		/// </summary>
		private int hue = Int32.MinValue;

		/// <summary>
		/// Initializes HueOffset class.
		/// </summary>
		public HueOffset()
		{
		}

		internal HueOffset(XmlPart b)
		{
			String id = b.GetValue("val");

			// An absent or empty val leaves the unset marker; a non-numeric one makes Int32.Parse
			// throw and aborts reading.
			if (id != null && id.Length > 0)
			{
				hue = Int32.Parse(id);
			}

			// Advances the reader until the closing hueOff tag, or stays on a self-closing one, so
			// the caller resumes after this element.
			while (true)
			{
				if (b.IsProperty("hueOff") && b.IsNamespace(Namespace.Drawing))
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
		/// Creates a copy of this HueOffset object.
		/// </summary>
		/// <returns>A copy of this HueOffset object.</returns>
		public HueOffset Clone()
		{
			HueOffset clone = new HueOffset();
			// Only the integer needs copying; there is no reference state to share.
			clone.hue = this.hue;
			
			return clone;
		}

		internal override ColorTransform ModelClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns the representation of this object in a string format.
		/// </summary>
		/// <returns>The representation of this object in a string format.</returns>
		public override string ToString()
		{
			String attributesBuilder = "";

			// Any set value, including negatives, is written; only the unset marker is skipped.
			if (hue > Int32.MinValue)
			{
				attributesBuilder += " val=\"" + hue.ToString() + "\"";
			}

			return "<a:hueOff" + attributesBuilder + "/>";
		}

		/// <summary>
		/// Gets the value of the hue offset effect.
		/// </summary>
		/// <value>The value of the hue offset effect.</value>
		public int Value
		{
			get
			{
				return hue;
			}
			set
			{
				hue = value;
			}
		}
	}
}
