using System;
using Independentsoft.Office;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Charts
{	
	/// <summary>
	/// Represents trendline.
	/// </summary>
	public class Trendline
	{
		private string name;
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		private TrendlineType type = TrendlineType.None;
		private bool displayEquation = false;
		private bool displayRSquaredValue = false;
		private double backward = double.MinValue;
		private double forward = double.MinValue;
		private double intercept = double.MinValue;
		private int order = -1;
		private int period = -1;
		private TrendlineLabel label;

		public Trendline()
		{
		}

        internal Trendline(XmlTextReader reader)
		{
			ProcessNode(reader);		
		}

		private void ProcessNode(XmlTextReader reader)
		{						
			// Reads until the closing or self-closing trendline element. Unknown children are
			// ignored.
			while ( !(reader.LocalName == "trendline" && reader.NamespaceURI == Namespace.C && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) )
			{						
				if(reader.LocalName == "forward" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					string doubleValue = reader.GetAttribute("val");

					if(doubleValue != null && doubleValue.Length > 0)
					{
						// Uses the invariant culture so that "1.5" parses the same way on every
						// locale. An empty val leaves the sentinel value double.MinValue in place.
						forward = double.Parse(doubleValue, CultureInfo.InvariantCulture);
					}
				}
				else if(reader.LocalName == "backward" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					string doubleValue = reader.GetAttribute("val");

					if(doubleValue != null && doubleValue.Length > 0)
					{
						backward = double.Parse(doubleValue, CultureInfo.InvariantCulture);
					}
				}
				else if(reader.LocalName == "dispEq" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					string booleanValue = reader.GetAttribute("val");

					if(booleanValue != null && booleanValue.Length > 0)
					{
						displayEquation = Convertor.ToBoolean(booleanValue);
					}
				}
                else if(reader.LocalName == "dispRSqr" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					string booleanValue = reader.GetAttribute("val");

					if(booleanValue != null && booleanValue.Length > 0)
					{
						displayRSquaredValue = Convertor.ToBoolean(booleanValue);
					}
				}
                else if(reader.LocalName == "intercept" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					string doubleValue = reader.GetAttribute("val");

					if(doubleValue != null && doubleValue.Length > 0)
					{
						intercept = double.Parse(doubleValue, CultureInfo.InvariantCulture);
					}
				}
                else if(reader.LocalName == "name" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
                    // ReadString moves the reader past the text node of the name element.
                    name =  reader.ReadString();
				}
                else if(reader.LocalName == "order" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					string intValue = reader.GetAttribute("val");

					if(intValue != null && intValue.Length > 0)
					{
						// Order and period are parsed with the current culture. Text that is not a
						// valid integer makes int.Parse throw.
						order = int.Parse(intValue);
					}
				}
                else if(reader.LocalName == "period" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					string intValue = reader.GetAttribute("val");

					if(intValue != null && intValue.Length > 0)
					{
						period = int.Parse(intValue);
					}
				}
                else if(reader.LocalName == "spPr" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					chartShapeProperties = new ChartShapeProperties(reader); 
				}
                else if(reader.LocalName == "trendlineLbl" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					label = new TrendlineLabel( reader );
				}
                else if(reader.LocalName == "trendlineType" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.Element)
				{
					string typeValue = reader.GetAttribute("val");

					if(typeValue != null && typeValue.Length > 0)
					{
						type = Convertor.ToTrendlineType(typeValue);
					}
				}
				
				reader.Read();
			}
		}
		
		public Trendline Clone()
		{
			Trendline copy = new Trendline();
			// Everything except the shape properties and the label is a value or an immutable
			// string, so a plain field copy is enough.
			copy.backward = backward;
			copy.displayEquation = displayEquation;
			copy.displayRSquaredValue = displayRSquaredValue;
			copy.forward = forward;
			copy.intercept = intercept;
			copy.name = name;
			copy.order = order;
			copy.period = period;			
			copy.chartShapeProperties = chartShapeProperties.Clone();

            if(label != null)
			{
				copy.label = label.Clone();
			}
			
			copy.type = type;			
			
			return copy;
		}

		public override string ToString()
		{
			// Children are written in a fixed sequence: name, spPr, trendlineType, order, period,
			// forward, backward, intercept, dispRSqr, dispEq, trendlineLbl.
			string outString = "<c:trendline>";

			if(name != null)
			{
                outString = outString + "<c:name>" + Escape.Text(name) + "</c:name>";
			}

			string protertiesXml = chartShapeProperties.ToString();
			
			if(!ChartShapeProperties.CheckNamespace(protertiesXml))
			{
				outString += protertiesXml;
			}		

			// A type of None means the type was never set, and no trendlineType element is
			// written.
			if(type != TrendlineType.None)
			{
                outString = outString + "<c:trendlineType val=\"" + Convertor.ToString(type) + "\"/>";
			}

            // Only orders from 2 to 6 inclusive are written. The default of -1, and any value
            // outside that range, is silently dropped. For example, 6 is written but 7 is not.
            if(order > 1 && order < 7)
			{
				outString = outString + "<c:order val=\"" + order.ToString() + "\"/>";
			}

			// Only periods from 2 to 255 inclusive are written, so the default of -1 leaves the
			// element out.
			if(period > 1 && period < 256)
			{
                outString = outString + "<c:period val=\"" + period.ToString() + "\"/>";
			}

			// The default double.MinValue fails this test, so the element is omitted. Note that
			// negative values between -1 and 0, such as -0.5, still pass and are written.
			if(forward > -1)
			{
                outString = outString + "<c:forward val=\"" + forward.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}
			
			if(backward > -1)
			{
                outString = outString + "<c:backward val=\"" + backward.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}
			
			// The intercept may be any value, so only the default double.MinValue leaves the
			// element out.
			if(intercept != double.MinValue)
			{
                outString = outString + "<c:intercept val=\"" + intercept.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			// Both display flags are always written, with val 0 or 1.
			if(displayRSquaredValue)
			{
                outString = outString + "<c:dispRSqr val=\"1\"/>";
			}
			else
			{
                outString = outString + "<c:dispRSqr val=\"0\"/>";
			}

			if(displayEquation)
			{
                outString = outString + "<c:dispEq val=\"1\"/>";
			}
			else
			{
                outString = outString + "<c:dispEq val=\"0\"/>";
			}

            if(label != null)
			{
				outString += label.ToString();
			}

            outString = outString + "</c:trendline>";
			return outString;	
		}

		/// <summary>
		/// A getter and setter property for backward value.
		/// </summary>
		public double Backward
		{
			// The value is double.MinValue until it is set or parsed. ToString writes it only when
			// it is greater than -1.
			get { return backward;	}
			set { backward = value; }
		}

		/// <summary>
		/// A getter and setter property for equation boolean value.
		/// </summary>
		public bool DisplayEquation
		{
			get { return displayEquation;	}
			set { displayEquation = value; }
		}
			
		/// <summary>
		/// A getter and setter property for r squared value boolean value.
		/// </summary>
		public bool DisplayRSquaredValue
		{
			get { return displayRSquaredValue;	}
			set { displayRSquaredValue = value; }
		}
		
		/// <summary>
		/// A getter and setter property for forward value.
		/// </summary>
		public double Forward
		{
			get { return forward;	}
			set { forward = value; }
		}
		
		/// <summary>
		/// A getter and setter property for intercept value.
		/// </summary>
		public double Intercept
		{
			get { return intercept;	}
			set { intercept = value; }
		}

		/// <summary>
		/// A getter and setter property for trendline name.
		/// </summary>
		public string Name
		{
			get { return name;}
			set { name = value;}
		}

		/// <summary>
		/// A getter and setter property for trendline order.
		/// <para/>
		/// Note: Relevant only when @trendlineType is Polynomail. 
		/// There are maximum and minimum values for this numerical field:
		/// - The minimum value is 2 and the maximum value is 6.
		/// Any numerical value at the minimum or maximum limits is still valid.
		/// </summary>
		public int Order
		{
			// The default is -1, meaning not set. Values outside 2 to 6 are kept here but are not
			// written by ToString.
			get { return order;	}
			set { order = value; }
		}

		/// <summary>
		/// A getter and setter property for trendline period.
		/// <para/>
		/// Note: Relevant only when @trendlineType is MovingAverage. 
		/// There are maximum and minimum values for this numerical field:
		/// - The minimum value is 2 and the maximum value is 255.
		/// Any numerical value at the minimum or maximum limits is still valid.
		/// </summary>
		public int Period
		{
			// The default is -1, meaning not set. Values outside 2 to 255 are kept here but are
			// not written by ToString.
			get { return period;	}
			set { period = value; }
		}
		
		/// <summary>
		/// A getter property for ChartShapeProperties object.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get{return chartShapeProperties;}
		}

		/// <summary>
		/// A getter and setter property for label representing trendline.
		/// </summary>
		public TrendlineLabel Label
		{
			get{return label;}
			set{label = value;}
		}

		/// <summary>
		/// A getter and setter property for trendline type.
		/// </summary>
		public TrendlineType Type
		{
			get { return type;	}
			set { type = value; }
		}
	}
}
