/*
 * Holds a color as red, green and blue integer components plus an ordered list of color
 * transforms, which it reads from and writes back to an a:scrgbClr element. The reader constructor
 * hands the positioned reader to Load, which takes the three components from attributes and then
 * builds one transform object for each recognized child element. A component of -1 means absent,
 * and ToString skips any negative component before appending each transform's own markup in list
 * order. Clone and CloneChoice build a new instance with the same components and the result of
 * each transform's Clone.
 */
using System;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a color using "(red, green, blue) " coordinates.
	/// </summary>
	public class RgbColor : ColorChoice
	{
		public RgbColor()
		{
		}

		/// <summary>
		/// Expects the reader to sit on the color's start element, because Load reads the r, g and
		/// b attributes from the current node before it moves on.
		/// </summary>
		internal RgbColor(XmlStreamReader reader)
		{
			Load(reader);
		}
		#region Properties

		
		/// <summary>
		/// -1 marks the component as unset. ToString omits the b attribute for it and for any other
		/// negative value, so a negative blue is never written.
		/// </summary>
		private int blueValue = -1;
		/// <summary>
		/// Specifies the blue component of the RGB color.
		/// </summary>
		public int BlueValue
		{
			get { return blueValue; }
			set { blueValue = value; }
		}

		
		/// <summary>
		/// Same -1 convention as blueValue. A negative green is left out of the output.
		/// </summary>
		private int greenValue = -1;
		/// <summary>
		/// Specifies the green component of the RGB color.
		/// </summary>
		public int GreenValue
		{
			get { return greenValue; }
			set { greenValue = value; }
		}

		
		/// <summary>
		/// Same -1 convention as blueValue. A negative red is left out of the output.
		/// </summary>
		private int redValue = -1;
		/// <summary>
		/// Specifies the red component of the RGB color.
		/// </summary>
		public int RedValue
		{
			get { return redValue; }
			set { redValue = value; }
		}

		
		#endregion

		#region Methods

		/// <summary>
		/// Reads the attributes first, then walks the child elements. It adds one transform per
		/// recognized start element, in document order, until it reaches the closing or empty
		/// scrgbClr element or the input ends.
		/// </summary>
		private void Load(XmlStreamReader reader)
		{
			// The end check below compares against this fixed name in the A namespace, not against
			// the name of the element the reader started on.
			string localName = "scrgbClr";

			// An absent or empty attribute keeps the -1 default. A value that is not a valid
			// integer makes int.Parse throw a FormatException, which ends the load.
			string sredValue = reader.GetAttribute("r");
			if (sredValue != null && sredValue.Length > 0)
			{
				redValue = int.Parse(sredValue);
			}

			string sgreenValue = reader.GetAttribute("g");
			if (sgreenValue != null && sgreenValue.Length > 0)
			{
				greenValue = int.Parse(sgreenValue);
			}

			string sblueValue = reader.GetAttribute("b");
			if (sblueValue != null && sblueValue.Length > 0)
			{
				blueValue = int.Parse(sblueValue);
			}

			// The first pass sees the scrgbClr start element itself, which matches no transform
			// name. If that element is empty, the condition ends the loop before any child is
			// read.
			do
			{
				if (reader.LocalName == "alpha" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Alpha alpha = new Alpha(reader);
					colorTransformList.Add(alpha);
					// Inside a do-while, continue jumps to the loop condition. So after each
					// transform the end check runs, and Read moves past the node the transform
					// left the reader on.
					continue;
				}
				if (reader.LocalName == "alphaMod" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					AlphaModulation alphaMod = new AlphaModulation(reader);
					colorTransformList.Add(alphaMod);
					continue;
				}
				if (reader.LocalName == "alphaOff" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					AlphaOffset alphaOff = new AlphaOffset(reader);
					colorTransformList.Add(alphaOff);
					continue;
				}
				if (reader.LocalName == "blue" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Blue blue = new Blue(reader);
					colorTransformList.Add(blue);
					continue;
				}
				if (reader.LocalName == "blueMod" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					BlueModulation blueMod = new BlueModulation(reader);
					colorTransformList.Add(blueMod);
					continue;
				}
				if (reader.LocalName == "blueOff" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					BlueOffset blueOff = new BlueOffset(reader);
					colorTransformList.Add(blueOff);
					continue;
				}
				if (reader.LocalName == "comp" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					// comp, gamma, gray, inv and invGamma are built without the reader, so none of
					// their attributes are read. The loop's Read steps over their nodes.
					Complement complement = new Complement();
					colorTransformList.Add(complement);
					continue;
				}
				if (reader.LocalName == "gamma" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Gamma gamma = new Gamma();
					colorTransformList.Add(gamma);
					continue;
				}
				if (reader.LocalName == "gray" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Gray gray = new Gray();
					colorTransformList.Add(gray);
					continue;
				}
				if (reader.LocalName == "green" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Green green = new Green(reader);
					colorTransformList.Add(green);
					continue;
				}
				if (reader.LocalName == "greenMod" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					GreenModulation greenMod = new GreenModulation(reader);
					colorTransformList.Add(greenMod);
					continue;
				}
				if (reader.LocalName == "greenOff" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					GreenOffset greenOff = new GreenOffset(reader);
					colorTransformList.Add(greenOff);
					continue;
				}
				if (reader.LocalName == "hue" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Hue hue = new Hue(reader);
					colorTransformList.Add(hue);
					continue;
				}
				if (reader.LocalName == "hueMod" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					HueModulation hueMod = new HueModulation(reader);
					colorTransformList.Add(hueMod);
					continue;
				}
				if (reader.LocalName == "hueOff" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					HueOffset hueOff = new HueOffset(reader);
					colorTransformList.Add(hueOff);
					continue;
				}
				if (reader.LocalName == "inv" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Inverse inv = new Inverse();
					colorTransformList.Add(inv);
					continue;
				}
				if (reader.LocalName == "invGamma" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					InverseGamma invGamma = new InverseGamma();
					colorTransformList.Add(invGamma);
					continue;
				}
				if (reader.LocalName == "lum" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Luminance lum = new Luminance(reader);
					colorTransformList.Add(lum);
					continue;
				}
				if (reader.LocalName == "lumMod" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					LuminanceModulation lumMod = new LuminanceModulation(reader);
					colorTransformList.Add(lumMod);
					continue;
				}
				if (reader.LocalName == "lumOff" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					LuminanceOffset lumOff = new LuminanceOffset(reader);
					colorTransformList.Add(lumOff);
					continue;
				}
				if (reader.LocalName == "red" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Red red = new Red(reader);
					colorTransformList.Add(red);
					continue;
				}
				if (reader.LocalName == "redMod" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					RedModulation redMod = new RedModulation(reader);
					colorTransformList.Add(redMod);
					continue;
				}
				if (reader.LocalName == "redOff" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					RedOffset redOff = new RedOffset(reader);
					colorTransformList.Add(redOff);
					continue;
				}
				if (reader.LocalName == "sat" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Saturation sat = new Saturation(reader);
					colorTransformList.Add(sat);
					continue;
				}
				if (reader.LocalName == "satMod" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					SaturationModulation satMod = new SaturationModulation(reader);
					colorTransformList.Add(satMod);
					continue;
				}
				if (reader.LocalName == "satOff" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					SaturationOffset satOff = new SaturationOffset(reader);
					colorTransformList.Add(satOff);
					continue;
				}
				if (reader.LocalName == "shade" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Shade shade = new Shade(reader);
					colorTransformList.Add(shade);
					continue;
				}
				// An element not named above falls through to the condition and Read skips it. The
				// walk still goes into its children, so a recognized name nested inside it is
				// added to this color's list.
				if (reader.LocalName == "tint" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
				{
					Tint tint = new Tint(reader);
					colorTransformList.Add(tint);
					continue;
				}
			}
			while (!((reader.LocalName == localName && reader.NamespaceURI == Namespace.A) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)) && reader.Read());
		}

		/// <summary>
		/// Returns a copy of an RgbColor instance.
		/// </summary>
		/// <returns>a copy of an RgbColor instance</returns>
		public RgbColor Clone()
		{
			RgbColor rgbColor = new RgbColor();
			foreach (ColorTransform colorTransform in colorTransformList)
			{ 
				// Adds each transform's Clone result to the copy's list in the same order, not the
				// original reference.
				rgbColor.colorTransformList.Add(colorTransform.Clone()); 
			}
			rgbColor.blueValue = this.blueValue;
			rgbColor.greenValue = this.greenValue;
			rgbColor.redValue = this.redValue;

			return rgbColor;
		}

		/// <summary>
		/// Lets code that holds only a ColorChoice copy this color without knowing its concrete
		/// type. It returns the same result as Clone.
		/// </summary>
		internal override ColorChoice CloneChoice()
		{
			return Clone();
		}

		/// <summary>
		/// Returns a String that represents the current RgbColor.
		/// </summary>
		/// <returns>a String that represents the current RgbColor</returns>
		public override string ToString()
		{
			String value = "";
			
			// Each attribute appears only for a value of 0 or more, in r, g, b order, each
			// followed by a space. For example, red 128, green -1 and blue 64 give r="128" b="64"
			// with a trailing space.
			if (redValue > -1)
			{
				value = value + "r=\"" + redValue.ToString() + "\" ";
			}

			if (greenValue > -1)
			{
				value = value + "g=\"" + greenValue.ToString() + "\" ";
			}

			if (blueValue > -1)
			{
				value = value + "b=\"" + blueValue.ToString() + "\" ";
			}
			
			// The transforms follow the attributes inside the element, in list order. With no
			// transforms the result is an empty start and end tag pair. For example, red 255,
			// green 0 and blue unset give <a:scrgbClr r="255" g="0" ></a:scrgbClr>.
			string end = "<a:scrgbClr " + value + ">";

			// Each transform writes its own markup, and the list order is kept, so transforms come
			// out in the order they were read or added.
			for (int i = 0; i < colorTransformList.Count; i++)
			{
				end += colorTransformList[i].ToString();
			}

			end += "</a:scrgbClr>";
			return end;
		}
		#endregion
	}
}
