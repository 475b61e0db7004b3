using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// One layout constraint rule, read from and written as an empty rule element.
	/// </summary>
	public class Rule
	{
		private string forName;
		/// <summary>
		/// double.MinValue marks an unset number. NaN is a separate state that is written back
		/// explicitly.
		/// </summary>
		private double factor = double.MinValue;
		private ConstraintRelationship forConstraint = ConstraintRelationship.None;
		private double maxValue = double.MinValue;
		private ElementType pointType = ElementType.None;
		private ConstraintType type = ConstraintType.None;
		private double val = double.MinValue;

		public Rule()
		{

		}

		internal Rule(NamespaceXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(NamespaceXmlReader reader)
		{
			forName = reader.XmlReader.GetAttribute("forName");

			string f = reader.XmlReader.GetAttribute("fact");
			string fCname = reader.XmlReader.GetAttribute("for");
			string max = reader.XmlReader.GetAttribute("max");
			string ptType = reader.XmlReader.GetAttribute("ptType");
			string t = reader.XmlReader.GetAttribute("type");
			string v = reader.XmlReader.GetAttribute("val");

			if (f != null && f.Length > 0)
			{
				// "INF" is stored as positive infinity and "NaN" as NaN, and both are written back
				// as read. Any other text goes to double.Parse with the invariant culture and throws
				// if it is malformed.
				if (f == "INF")
				{
					factor = double.PositiveInfinity;
				}
				else if (f == "NaN")
				{
					factor = double.NaN;
				}
				else
				{
					factor = double.Parse(f, CultureInfo.InvariantCulture);
				}
			}

			if (fCname != null && fCname.Length > 0)
			{
				forConstraint = Helper.ParseConstraintRelationship(fCname);
			}

			if (max != null && max.Length > 0)
			{
				if (max == "INF")
				{
					maxValue = double.PositiveInfinity;
				}
				else if (max == "NaN")
				{
					maxValue = double.NaN;
				}
				else
				{
					maxValue = double.Parse(max, CultureInfo.InvariantCulture);
				}
			}

			if (ptType != null && ptType.Length > 0)
			{
				pointType = Helper.ParseElementType(ptType);
			}

			if (t != null && t.Length > 0)
			{
				type = Helper.ParseConstraintType(t);
			}

			if (v != null && v.Length > 0)
			{
				if (v == "INF")
				{
					val = double.PositiveInfinity;
				}
				else if (v == "NaN")
				{
					val = double.NaN;
				}
				else
				{
					val = double.Parse(v, CultureInfo.InvariantCulture);
				}
			}

			// Skips ahead to the end of this rule, or stays put if the rule element is empty; any
			// content inside the rule is ignored.
			while (reader.XmlReader.LocalName != "rule" || reader.XmlReader.NamespaceURI != Namespace.DrawingDiagram || (reader.XmlReader.NodeType != XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
			{
				reader.XmlReader.Read();
			}
		}

		public Rule Clone()
		{
			Rule copy = new Rule();
			copy.factor = factor;
			copy.forConstraint = forConstraint;
			copy.forName = forName;
			copy.maxValue = maxValue;
			copy.pointType = pointType;
			copy.type = type;
			copy.val = val;

			return copy;
		}

		public override string ToString()
		{
			string content = "";

			if (type != ConstraintType.None)
			{
				content += " type=\"" + Helper.ConstraintTypeToString(type) + "\"";
			}

			if (forConstraint != ConstraintRelationship.None)
			{
				content += " for=\"" + Helper.ConstraintRelationshipToString(forConstraint) + "\"";
			}

			if (forName != null)
			{
				content += " forName=\"" + InternalDom.EncodeXmlEscapeSequences(forName) + "\"";
			}

			if (pointType != ElementType.None)
			{
				content += " ptType=\"" + Helper.ElementTypeToString(pointType) + "\"";
			}

			// The NaN check has to come first: NaN compares false against double.MinValue, so
			// without it a NaN value would never be written at all.
			if (double.IsNaN(val))
			{
				content += " val=\"NaN\"";
			}
			else if (double.IsPositiveInfinity(val))
			{
				content += " val=\"INF\"";
			}
			else if (val > double.MinValue)
			{
				// Invariant culture keeps the decimal point, so 0.5 is written as "0.5" whatever
				// the system locale.
				content += " val=\"" + val.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (double.IsNaN(factor))
			{
				content += " fact=\"NaN\"";
			}
			else if (double.IsPositiveInfinity(factor))
			{
				content += " fact=\"INF\"";
			}
			else if (factor > double.MinValue)
			{
				content += " fact=\"" + factor.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (double.IsNaN(maxValue))
			{
				content += " max=\"NaN\"";
			}
			else if (double.IsPositiveInfinity(maxValue))
			{
				content += " max=\"INF\"";
			}
			else if (maxValue > double.MinValue)
			{
				content += " max=\"" + maxValue.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			return "<rule" + content + "/>";
		}

		/// <summary>
		/// Gets or sets constraint ratio changes over time.
		/// </summary>
		public double Factor
		{
			get { return factor; }
			set { factor = value; }
		}

		/// <summary>
		/// Gets or sets the relationship of ruls to other constraints.
		/// </summary>
		public ConstraintRelationship ForConstraint
		{
			get { return forConstraint; }
			set { forConstraint = value; }
		}

		/// <summary>
		/// Gets or sets the name of the guide calculation to base the constraint on.
		/// </summary>
		public string ForName
		{
			get { return forName; }
			set { forName = value; }
		}

		/// <summary>
		/// Gets or sets final value constraint.
		/// </summary>
		public double MaxValue
		{
			get { return maxValue; }
			set { maxValue = value; }
		}

		/// <summary>
		/// Gets or sets what elements the constraint effects.
		/// </summary>
		public ElementType PointType
		{
			get { return pointType; }
			set { pointType = value; }
		}

		/// <summary>
		/// Gets or sets the constraint type.
		/// </summary>
		public ConstraintType Type
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// Gets or sets initial constraint value.
		/// </summary>
		public double Value
		{
			get { return val; }
			set { val = value; }
		}

	}
}
