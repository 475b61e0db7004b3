using System;
using System.Xml;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Gradient definition that keeps unrecognised child elements as raw XML so they survive a read
	/// and write.
	/// </summary>
	public class Gradient
	{
		private string name;
		private string displayName;
		private GradientStyle style = GradientStyle.None;
		/// <summary>
		/// For the int fields, -1 means "unset". Those fields are written only when they are 0 or
		/// greater, so a negative value set through a property is dropped on output.
		/// </summary>
		private int centerX = -1;
		private int centerY = -1;
		private string startColor;
		private string endColor;
		private int startIntensity = -1;
		private int endIntensity = -1;
		/// <summary>
		/// int.MinValue marks "unset" because -1 is itself a valid angle. Any other value, negative
		/// ones included, is written out.
		/// </summary>
		private int angle = int.MinValue;
		private string anyXml;
		private int border = -1;
		private List<string> gradientStops = new List<string>();

		/// <summary>
		/// Constructs a new Gradient.
		/// </summary>
		public Gradient()
		{
		}

		internal Gradient(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			const string cTag = "gradient";
			const string cNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
			const string cAttrName = "draw:name";
			const string cAttrDisplayName = "draw:display-name";
			const string cAttrStyle = "draw:style";
			const string cAttrCenterX = "draw:cx";
			const string cAttrCenterY = "draw:cy";
			const string cAttrStartColor = "draw:start-color";
			const string cAttrEndColor = "draw:end-color";
			const string cAttrStartIntensity = "draw:start-intensity";
			const string cAttrEndIntensity = "draw:end-intensity";
			const string cAttrAngle = "draw:angle";
			const string cAttrBorder = "draw:border";

			string tag = cTag;
			string ns = cNamespace;

			// Name and display name are taken as they are, so an empty attribute stays an empty
			// string and is written back as an empty attribute. Other string fields ignore empty
			// values.
			string attrName = reader.XmlReader.GetAttribute(cAttrName, cNamespace);
			name = attrName;
			string attrDN = reader.XmlReader.GetAttribute(cAttrDisplayName, cNamespace);
			displayName = attrDN;
			string attrStyle = reader.XmlReader.GetAttribute(cAttrStyle, cNamespace);
			string attrCx = reader.XmlReader.GetAttribute(cAttrCenterX, cNamespace);
			string attrCy = reader.XmlReader.GetAttribute(cAttrCenterY, cNamespace);
			string attrSC = reader.XmlReader.GetAttribute(cAttrStartColor, cNamespace);
			string attrEC = reader.XmlReader.GetAttribute(cAttrEndColor, cNamespace);
			string attrSI = reader.XmlReader.GetAttribute(cAttrStartIntensity, cNamespace);
			string attrEI = reader.XmlReader.GetAttribute(cAttrEndIntensity, cNamespace);
			string attrAngle = reader.XmlReader.GetAttribute(cAttrAngle, cNamespace);
			string attrBorder = reader.XmlReader.GetAttribute(cAttrBorder, cNamespace);

			if (attrStyle != null && attrStyle.Length > 0) style = Enums.ParseGradientStyle(attrStyle);
			// Percentage attributes, for example "50%", are stored as whole numbers, and ToString
			// adds the "%" back.
			if (attrCx != null && attrCx.Length > 0) centerX = Common.ParsePercentage(attrCx);
			if (attrCy != null && attrCy.Length > 0) centerY = Common.ParsePercentage(attrCy);
			if (attrSC != null && attrSC.Length > 0) startColor = attrSC;
			if (attrEC != null && attrEC.Length > 0) endColor = attrEC;
			if (attrSI != null && attrSI.Length > 0) startIntensity = Common.ParsePercentage(attrSI);
			if (attrEI != null && attrEI.Length > 0) endIntensity = Common.ParsePercentage(attrEI);
			// The raw attribute text is kept next to the parsed value so that ToString writes the
			// angle back exactly as it was read. Int32.Parse throws FormatException on text that
			// is not a plain integer, and then nothing is stored.
			if (attrAngle != null && attrAngle.Length > 0)
			{
				angle = Int32.Parse(attrAngle);
				anyXml = attrAngle;
			}
			if (attrBorder != null && attrBorder.Length > 0) border = Common.ParsePercentage(attrBorder);

			while (true)
			{
				// Stops on the closing tag, or on the start tag itself when it is self-closing,
				// leaving the reader on that node. A document that ends before that point keeps
				// this loop spinning, because Read then returns false without moving.
				if (reader.XmlReader.LocalName == tag && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				if (reader.XmlReader.IsStartElement())
				{
					if (reader.XmlReader.LocalName != tag || reader.XmlReader.NamespaceURI != ns)
					{
						// ReadOuterXml already moves the reader past the child, so continue skips
						// the Read below. Calling Read as well would skip the next sibling.
						// Children are kept as raw text in document order and written back
						// unchanged.
						gradientStops.Add(reader.XmlReader.ReadOuterXml());
						continue;
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new copy of Gradient.
		/// </summary>
		public Gradient Clone()
		{
			Gradient clone = new Gradient();

			clone.name = name;
			clone.displayName = displayName;
			clone.style = style;
			clone.centerX = centerX;
			clone.centerY = centerY;
			clone.startColor = startColor;
			clone.endColor = endColor;
			clone.startIntensity = startIntensity;
			clone.endIntensity = endIntensity;
			clone.angle = angle;
			clone.anyXml = anyXml;
			clone.border = border;

			// The strings are immutable, so copying the list entries is enough to give the clone a
			// list of its own.
			foreach (string xml in gradientStops)
			{
				clone.gradientStops.Add(xml);
			}

			return clone;
		}

		public override string ToString()
		{
			string attrs = "";

			if (name != null) attrs = attrs + "draw:name=\"" + Common.EncodeToString(name) + "\" ";
			if (displayName != null) attrs = attrs + "draw:display-name=\"" + Common.EncodeToString(displayName) + "\" ";
			if (style != GradientStyle.None) attrs = attrs + "draw:style=\"" + Enums.ToString(style) + "\" ";
			if (centerX > -1) attrs = attrs + "draw:cx=\"" + centerX.ToString() + "%\" ";
			if (centerY > -1) attrs = attrs + "draw:cy=\"" + centerY.ToString() + "%\" ";
			if (startColor != null) attrs = attrs + "draw:start-color=\"" + Common.EncodeToString(startColor) + "\" ";
			if (endColor != null) attrs = attrs + "draw:end-color=\"" + Common.EncodeToString(endColor) + "\" ";
			if (startIntensity > -1) attrs = attrs + "draw:start-intensity=\"" + startIntensity.ToString() + "%\" ";
			if (endIntensity > -1) attrs = attrs + "draw:end-intensity=\"" + endIntensity.ToString() + "%\" ";
			// Raw angle text wins over the integer. The integer is written only after the Angle
			// setter has been used or when nothing was parsed.
			if (anyXml != null)
				attrs = attrs + "draw:angle=\"" + Common.EncodeToString(anyXml) + "\" ";
			else if (angle > int.MinValue)
				attrs = attrs + "draw:angle=\"" + angle.ToString() + "\" ";
			if (border > -1) attrs = attrs + "draw:border=\"" + border.ToString() + "%\" ";

			StringBuilder returnValue;
			// With no stored children the element is written self-closing. Otherwise the children
			// are put between an open and a close tag.
			if (gradientStops.Count > 0)
			{
				returnValue = new StringBuilder("<draw:gradient " + attrs + ">");

				for (int i = 0; i < gradientStops.Count; i++)
				{
					returnValue.Append(gradientStops[i]);
				}

				returnValue.Append("</draw:gradient>");
			}
			else
			{
				returnValue = new StringBuilder("<draw:gradient " + attrs + "/>");
			}

			return returnValue.ToString();
		}

		/// <summary>
		/// Gets or sets the name of the gradient.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the display name of the gradient.
		/// </summary>
		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		/// <summary>
		/// Gets or sets the gradient style.
		/// </summary>
		public GradientStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		/// <summary>
		/// Gets or sets the X coordinate of the gradient center as a percentage.
		/// </summary>
		public int CenterX
		{
			get { return centerX; }
			set { centerX = value; }
		}

		/// <summary>
		/// Gets or sets the Y coordinate of the gradient center as a percentage.
		/// </summary>
		public int CenterY
		{
			get { return centerY; }
			set { centerY = value; }
		}

		/// <summary>
		/// Gets or sets the start color of the gradient.
		/// </summary>
		public string StartColor
		{
			get { return startColor; }
			set { startColor = value; }
		}

		/// <summary>
		/// Gets or sets the end color of the gradient.
		/// </summary>
		public string EndColor
		{
			get { return endColor; }
			set { endColor = value; }
		}

		/// <summary>
		/// Gets or sets the start intensity of the gradient as a percentage.
		/// </summary>
		public int StartIntensity
		{
			get { return startIntensity; }
			set { startIntensity = value; }
		}

		/// <summary>
		/// Gets or sets the end intensity of the gradient as a percentage.
		/// </summary>
		public int EndIntensity
		{
			get { return endIntensity; }
			set { endIntensity = value; }
		}

		/// <summary>
		/// Gets or sets the angle of the gradient.
		/// </summary>
		public int Angle
		{
			get { return angle; }
			// Clearing the raw text makes ToString write the new integer instead of the text that
			// was read.
			set { angle = value; anyXml = null; }
		}

		/// <summary>
		/// Gets or sets the border size of the gradient as a percentage.
		/// </summary>
		public int Border
		{
			get { return border; }
			set { border = value; }
		}
	}
}
