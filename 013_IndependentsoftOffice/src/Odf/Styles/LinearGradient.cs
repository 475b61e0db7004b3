/*
 * Holds an SVG-style linear gradient: its name and display name, the x1/y1/x2/y2 end points as
 * Size values, units, transform, spread method and an ordered list of stops. Parsing reads all
 * attributes from the current element first. It then advances the reader through the children and
 * turns each svg:stop into an SvgStop, appended in document order. ToString writes the element
 * back with only the attributes that are set, and Clone builds a copy with its own Size instances
 * and its own list of cloned stops.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System;

namespace Independentsoft.Office.Odf.Styles
{
	public class LinearGradient 
	{
		private string name;
		private string displayName;
		private Size x1;
		private Size x2;
		private Size y1;
		private Size y2;
		private string gradientUnits;
		private string gradientTransform;
		/// <summary>
		/// None marks the spread method as unset, and ToString omits svg:spreadMethod for it.
		/// </summary>
		private SpreadMethod spreadMethod = Styles.SpreadMethod.None;
		/// <summary>
		/// Created here and returned as-is by Stops, so callers add or remove stops on this same
		/// list.
		/// </summary>
		private IList<SvgStop> stops = new List<SvgStop>();
 				
		public LinearGradient()
		{
		}
		
		internal LinearGradient(Independentsoft.Office.Odf.StyleParser parser)
		{
			Parse(parser);
		}
		
		private void Parse(Independentsoft.Office.Odf.StyleParser parser)
		{
			name = parser.StreamReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			displayName = parser.StreamReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			gradientUnits = parser.StreamReader.GetAttribute("gradientUnits", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			gradientTransform = parser.StreamReader.GetAttribute("gradientTransform", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			String x1Value = parser.StreamReader.GetAttribute("x1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			String x2Value = parser.StreamReader.GetAttribute("x2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			String y1Value = parser.StreamReader.GetAttribute("y1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			String y2Value = parser.StreamReader.GetAttribute("y2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			String spreadMethodValue = parser.StreamReader.GetAttribute("spreadMethod", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			// A missing or empty attribute leaves its Size field null, which ToString and Clone
			// treat as not set.
			if (x1Value != null && x1Value.Length > 0)
			{
				x1 = new Size(x1Value);
			}
			if (x2Value != null && x2Value.Length > 0)
			{
				x2 = new Size(x2Value);
			}
			if (y1Value != null && y1Value.Length > 0)
			{
				y1 = new Size(y1Value);
			}
			if (y2Value != null && y2Value.Length > 0)
			{
				y2 = new Size(y2Value);
			}
			if (spreadMethodValue != null && spreadMethodValue.Length > 0)
			{
				// Only a non-empty value is converted; otherwise spreadMethod keeps None.
				spreadMethod = EnumConverter.GetSpreadMethod(spreadMethodValue);
			}
			do
			{
				// Each stop parser gets the shared StyleParser and leaves the reader on the stop's
				// end tag or empty tag. The following Read then moves on to the next node.
				if (parser.StreamReader.IsStartElement() && parser.StreamReader.LocalName == "stop" && parser.StreamReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
				{
					SvgStop stop = new SvgStop(parser);
					stops.Add(stop);
				}
				// Ends on the gradient's own end tag, or immediately when the element was
				// self-closing and so has no stops.
				if ((parser.StreamReader.LocalName == "linearGradient") && (parser.StreamReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0") && (parser.StreamReader.NodeType == XmlNodeType.EndElement || parser.StreamReader.IsEmptyElement == true))
				{
					return;
				}
				parser.StreamReader.Read();
			}
			while (true);
		}
		
		public LinearGradient Clone()
		{
			LinearGradient r = new LinearGradient();
			r.name = this.name;
			r.displayName = this.displayName;
			// A null Size stays null in the copy, so an unset point is still omitted when the copy
			// is written.
			if (this.x1 != null)
			{
				r.x1 = this.x1.Clone();
			}
			if (this.x2 != null)
			{
				r.x2 = this.x2.Clone();
			}
			if (this.y1 != null)
			{
				r.y1 = this.y1.Clone();
			}
			if (this.y2 != null)
			{
				r.y2 = this.y2.Clone();
			}
			r.gradientUnits = this.gradientUnits;
			r.gradientTransform = this.gradientTransform;
			r.spreadMethod = this.spreadMethod;
			// Stops are copied one by one through SvgStop.Clone into the copy's own list, so
			// adding or removing stops on one gradient does not change the other.
			foreach (SvgStop stop in this.stops)
			{
				r.stops.Add(stop.Clone());
			}
			return r;
		}
		
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<svg:linearGradient");
			if (name != null)
			{
				builder.Append(" draw:name=\"" + Independentsoft.Office.Odf.ParserHelper.XmlEncode(name) + "\"");
			}
			if (displayName != null)
			{
				builder.Append(" draw:display-name=\"" + Independentsoft.Office.Odf.ParserHelper.XmlEncode(displayName) + "\"");
			}
			// Points are written in x1, y1, x2, y2 order, which differs from the parse order;
			// attribute order does not matter in XML.
			if (x1 != null)
			{
				builder.Append(" svg:x1=\"" + x1.ToString() + "\"");
			}
			if (y1 != null)
			{
				builder.Append(" svg:y1=\"" + y1.ToString() + "\"");
			}
			if (x2 != null)
			{
				builder.Append(" svg:x2=\"" + x2.ToString() + "\"");
			}
			if (y2 != null)
			{
				builder.Append(" svg:y2=\"" + y2.ToString() + "\"");
			}
			if (gradientUnits != null)
			{
				builder.Append(" svg:gradientUnits=\"" + Independentsoft.Office.Odf.ParserHelper.XmlEncode(gradientUnits) + "\"");
			}
			if (gradientTransform != null)
			{
				builder.Append(" svg:gradientTransform=\"" + Independentsoft.Office.Odf.ParserHelper.XmlEncode(gradientTransform) + "\"");
			}
			if(spreadMethod != SpreadMethod.None)
			{
				builder.Append(" svg:spreadMethod=\"" + Independentsoft.Office.Odf.Styles.EnumConverter.ToString(spreadMethod) + "\"");	
			}
			builder.Append(">");
			// Stops are written in list order inside the element. A gradient with nothing set
			// still yields an open and close pair, <svg:linearGradient></svg:linearGradient>.
			for (int i = 0;i < stops.Count; i++)
			{
				builder.Append(stops[i].ToString());
			}
			builder.Append("</svg:linearGradient>");
			return builder.ToString();
		}
		
		public String Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		
		public String DisplayName
		{
			get
			{
				return displayName;
			}
			set
			{
				displayName = value;
			}
		}
		
		public Size X1
		{
			get
			{
				return x1;
			}
			set
			{
				x1 = value;
			}
		}
		
		public Size X2
		{
			get
			{
				return x2;
			}
			set
			{
				x2 = value;
			}
		}
		
		public Size Y1
		{
			get
			{
				return y1;
			}
			set
			{
				y1 = value;
			}
		}
		
		public Size Y2
		{
			get
			{
				return y2;
			}
			set
			{
				y2 = value;
			}
		}
		
		public IList<SvgStop> Stops
		{
			get
			{
				return stops;
			}
		}			

		public String GradientUnits
		{
			get
			{
				return gradientUnits;
			}
			set
			{
				gradientUnits = value;
			}
		}
		
		public string GradientTransform
		{
			get
			{
				return gradientTransform;
			}
			set
			{
				gradientTransform = value;
			}
		}

		public SpreadMethod SpreadMethod
		{
			get
			{
				return spreadMethod;
			}
			set
			{
				spreadMethod = value;
			}
		}
	}
}
