/*
 * Represents an svg:radialGradient element: name, centre, focal point, radius, units, transform,
 * spread method and an ordered list of stops. Parse reads the attributes, converting coordinates
 * and radius into Size values and the spread method into an enum, then collects each svg:stop
 * child. ToString writes the element back, and Clone deep-copies the sizes and the stops.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
	public class RadialGradient
	{
		private string name;
		private string displayName;
		/// <summary>
		/// The five Size fields stay null when their attribute is missing or empty. A null field
		/// means the attribute is left out on output.
		/// </summary>
		private Size centerX;
		private Size centerY;
		private Size focalX;
		private Size focalY;
		private Size radius;
		private string gradientUnits;
		private string gradientTransform;
		private SpreadMethod spreadMethod;
		/// <summary>
		/// Starts as an empty list so Clone and ToString can iterate it without null checks. The
		/// Stops property exposes this same list, so callers add stops to it directly.
		/// </summary>
		private IList<SvgStop> stops = new List<SvgStop>();

		public RadialGradient()
		{
		}
	    
		/// <summary>
		/// The reader must be positioned on the svg:radialGradient start element.
		/// </summary>
		internal RadialGradient(InternalXmlReader reader) 
		{
			Parse(reader);
		}
	    
		private void Parse(InternalXmlReader reader)
		{
			string localName = "radialGradient";
			string localNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";

			// Name and display name come from the drawing namespace; the geometry attributes come
			// from the svg-compatible namespace.
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			gradientUnits = reader.XmlReader.GetAttribute("gradientUnits", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			gradientTransform = reader.XmlReader.GetAttribute("gradientTransform", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

			string centerXValue = reader.XmlReader.GetAttribute("cx", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string centerYValue = reader.XmlReader.GetAttribute("cy", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string focalXValue = reader.XmlReader.GetAttribute("fx", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string focalYValue = reader.XmlReader.GetAttribute("fy", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string radiusValue = reader.XmlReader.GetAttribute("r", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string spreadMethodValue = reader.XmlReader.GetAttribute("spreadMethod", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			
			if (centerXValue != null && centerXValue.Length > 0)
			{
				centerX = new Size(centerXValue);
			}

			if (centerYValue != null && centerYValue.Length > 0)
			{
				centerY = new Size(centerYValue);
			}
	        
			if (focalXValue != null && focalXValue.Length > 0)
			{
				focalX = new Size(focalXValue);
			}

			if (focalYValue != null && focalYValue.Length > 0)
			{
				focalY = new Size(focalYValue);
			}

			if (radiusValue != null && radiusValue.Length > 0)
			{
				radius = new Size(radiusValue);
			}

			if (spreadMethodValue != null && spreadMethodValue.Length > 0)
			{
				spreadMethod = EnumUtil.ParseSpreadMethod(spreadMethodValue);
			}

			// Each svg:stop child is parsed by SvgStop from the same reader and appended, so the
			// stops keep their document order.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "stop" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
				{
					SvgStop stop = new SvgStop(reader);
				   	stops.Add(stop);
				}
	       
				// Ends at the closing radialGradient tag. It also ends on the first pass when the
				// element is self-closing and has no stops.
				if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == localNamespaceURI && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public RadialGradient Clone()
		{
			RadialGradient radialGradient = new RadialGradient();
	        
			radialGradient.name = this.name;
			radialGradient.displayName = this.displayName;
			
			// Each Size is cloned only when set, so a missing coordinate stays null in the copy
			// rather than becoming a new Size.
			if (this.centerX != null)
			{
				radialGradient.centerX = this.centerX.Clone();
			}
	        
			if (this.centerY != null)
			{
				radialGradient.centerY = this.centerY.Clone();
			}

			if (this.focalX != null)
			{
				radialGradient.focalX = this.focalX.Clone();
			}

			if (this.focalY != null)
			{
				radialGradient.focalY = this.focalY.Clone();
			}

			if (this.radius != null)
			{
				radialGradient.radius = this.radius.Clone();
			}

			radialGradient.gradientUnits = this.gradientUnits;
			radialGradient.gradientTransform = this.gradientTransform;
			radialGradient.spreadMethod = this.spreadMethod;

			// Each stop gets its own copy, so changing a stop in the clone leaves the original
			// untouched.
			foreach (SvgStop stop in this.stops)
			{
				radialGradient.stops.Add(stop.Clone());
			}
			
			return radialGradient;
		}

		public override string ToString()
		{
			// A gradient with no name produces an empty string, so it is dropped from the output.
			if (name == null || name.Length == 0)
			{
				return "";
			}
			
			string value = "";
			
			if (name != null)
			{
                value += " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (displayName != null)
			{
                value += " draw:display-name=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
			}

			// Size values are written through their own ToString without escaping, while free-text
			// attributes such as the name are escaped.
			if (centerX != null)
			{
				value += " svg:cx=\"" + centerX.ToString() + "\"";
			}

			if (centerY != null)
			{
				value += " svg:cy=\"" + centerY.ToString() + "\"";
			}

			if (focalX != null)
			{
				value += " svg:fx=\"" + focalX.ToString() + "\"";
			}

			if (focalY != null)
			{
				value += " svg:fy=\"" + focalY.ToString() + "\"";
			}

			if (radius != null)
			{
				value += " svg:r=\"" + radius.ToString() + "\"";
			}

			if (gradientUnits != null)
			{
                value += " svg:gradientUnits=\"" + Util.EncodeEscapeCharacters(gradientUnits) + "\"";
			}

			if (gradientTransform != null)
			{
                value += " svg:gradientTransform=\"" + Util.EncodeEscapeCharacters(gradientTransform) + "\"";
			}

			// A Pad value is left out, so a gradient set to Pad writes no spreadMethod attribute.
			if (spreadMethod != SpreadMethod.Pad)
			{
				value += " svg:spreadMethod=\"" + EnumUtil.ParseSpreadMethod(spreadMethod) + "\"";
			}

			string returnValue = "<svg:radialGradient" + value + ">";

			// Stops are written inside the element in list order.
			for (int i = 0; i < stops.Count; i++)
			{
				returnValue += stops[i].ToString();
			}

			returnValue += "</svg:radialGradient>";
			
			return returnValue;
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

		public Size CenterX
		{
			get { return centerX; }
			set { centerX = value; }
		}

		public Size CenterY
		{
			get { return centerY; }
			set { centerY = value; }
		}

		public Size FocalX
		{
			get { return focalX; }
			set { focalX = value; }
		}

		public Size FocalY
		{
			get { return focalY; }
			set { focalY = value; }
		}

		public Size Radius
		{
			get { return radius; }
			set { radius = value; }
		}

		public IList<SvgStop> Stops
		{
			get { return stops; }
		}

		public string GradientUnits
		{
			get { return gradientUnits; }
			set { gradientUnits = value; }
		}

		public string GradientTransform
		{
			get { return gradientTransform; }
			set { gradientTransform = value; }
		}

		public SpreadMethod SpreadMethod
		{
			get { return spreadMethod; }
			set { spreadMethod = value; }
		}
	}
}
