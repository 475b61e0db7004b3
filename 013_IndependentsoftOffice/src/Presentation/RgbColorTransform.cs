/*
 * Models an RGB colour transform of an animation as three doubles. The b, g and r attributes of an
 * rgbClr element hold integer thousandths. Parse divides them by 1000 and ToString multiplies
 * back, skipping each channel that still holds the unset marker.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class RgbColorTransform : AnimationColorTransform
	{
		/// <summary>
		/// -2147483648.0, equal to int.MinValue, marks a channel as unset. ToString writes a
		/// channel only when its value is above it.
		/// </summary>
		private double blueField = -2147483648.0;
		private double greenField = -2147483648.0;
		private double redField = -2147483648.0;

		public RgbColorTransform()
		{

		}

		internal RgbColorTransform(InternalXmlReader b)
		{
			Parse(b);
		}

		private void Parse(InternalXmlReader reader)
		{
			string str3 = reader.XmlReader.GetAttribute("b");
			string str2 = reader.XmlReader.GetAttribute("g");
			string str4 = reader.XmlReader.GetAttribute("r");
			if ((str3 != null) && (str3.Length > 0))
			{
				// int.Parse accepts only whole numbers, so "50000" becomes 50.0 while a string
				// with a decimal point throws a FormatException.
				double num3 = int.Parse(str3);
				this.blueField = num3 / 1000.0;
			}
			if ((str2 != null) && (str2.Length > 0))
			{
				double num2 = int.Parse(str2);
				this.greenField = num2 / 1000.0;
			}
			if ((str4 != null) && (str4.Length > 0))
			{
				double num = int.Parse(str4);
				this.redField = num / 1000.0;
			}
			// Leaves the reader on the rgbClr end tag or empty rgbClr element in the Drawing
			// namespace.
			while(!(reader.XmlReader.LocalName == "rgbClr" && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				reader.XmlReader.Read();
			}
		}

		public RgbColorTransform Clone()
		{
			return new RgbColorTransform
			{
				blueField = this.blueField,
				greenField = this.greenField,
				redField = this.redField
			};
		}

		internal override AnimationColorTransform CloneTransform()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			string str = "";
			if (this.blueField > -2147483648.0)
			{
				// The cast truncates toward zero: 12.3456 times 1000 is 12345.6, written as 12345.
				int num3 = (int)(this.blueField * 1000.0);
				str = str + " b=\"" + num3.ToString() + "\"";
			}
			if (this.greenField > -2147483648.0)
			{
				int num2 = (int)(this.greenField * 1000.0);
				str = str + " g=\"" + num2.ToString() + "\"";
			}
			if (this.redField > -2147483648.0)
			{
				int num = (int)(this.redField * 1000.0);
				str = str + " r=\"" + num.ToString() + "\"";
			}
			return ("<RgbColorTransform" + str + " />");
		}

		public double Blue
		{
			get
			{
				return this.blueField;
			}
			set
			{
				this.blueField = value;
			}
		}

		public double Green
		{
			get
			{
				return this.greenField;
			}
			set
			{
				this.greenField = value;
			}
		}

		public double Red
		{
			get
			{
				return this.redField;
			}
			set
			{
				this.redField = value;
			}
		}
	}
}
