/*
 * Holds one diagram layout rule element: it reads the rule's attributes from the current XML
 * element, keeps them as typed fields, and writes them back out as a self-closing dgm:rule tag.
 * Each field starts at a sentinel that means "not set": null for the name, None for the enums, and
 * double.MinValue for the three numbers. ToString writes out only the fields that differ from
 * their sentinel. So a rule that was read, cloned or edited is written back with just the
 * attributes it actually has.
 */
using System;
using System.Globalization;

namespace Independentsoft.Office.Diagrams
{
	public class Rule
	{
		/// <summary>
		/// Null means the forName attribute was absent. An empty string still counts as set and is
		/// written back as forName="".
		/// </summary>
		private string forName;
		/// <summary>
		/// double.MinValue marks this number as unset. ToString writes it only when it is NaN or
		/// greater than double.MinValue, so assigning double.MinValue through Factor removes the
		/// attribute from the output.
		/// </summary>
		private double factor = double.MinValue;
		/// <summary>
		/// None means the attribute is absent, and ToString skips it. Missing or empty text in
		/// Parse leaves this value unchanged.
		/// </summary>
		private ConstraintRelationship forConstraint = ConstraintRelationship.None;
		private double maxValue = double.MinValue;
		private ElementType pointType = ElementType.None;
		private ConstraintType type = ConstraintType.None;
		private double val = double.MinValue;

		public Rule()
		{
		}

		/// <summary>
		/// The reader must sit on the rule's start element, because Parse reads the attributes from
		/// the current node before it moves the reader.
		/// </summary>
		internal Rule(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Used by the loop below to recognise the node that ends this rule element.
			string startTag = "rule";			

			forName = reader.XmlReader.GetAttribute("forName");
			string factAttribute = reader.XmlReader.GetAttribute("fact");
			string forAttribute = reader.XmlReader.GetAttribute("for");
			string maxAttribute = reader.XmlReader.GetAttribute("max");
			string refForAttribute = reader.XmlReader.GetAttribute("ptType");
			string typeAttribute = reader.XmlReader.GetAttribute("type");
			string valAttribute = reader.XmlReader.GetAttribute("val");
			
			// "NaN" is stored as double.NaN and "INF" as positive infinity. Any other text is parsed
			// with the invariant culture, so "1.5" parses the same way on every machine. Text that
			// cannot be parsed throws a FormatException.
			if (factAttribute != null && factAttribute.Length > 0)
			{
                if (factAttribute == "NaN" || factAttribute == "INF")
                {
                    factor = factAttribute == "INF" ? double.PositiveInfinity : double.NaN;
                }
                else
                {
                    factor = double.Parse(factAttribute, CultureInfo.InvariantCulture);
                }
			}

			// Missing or empty text leaves forConstraint as None. Any other text is converted by
			// DiagramsEnumUtil.
			if (forAttribute != null && forAttribute.Length > 0)
			{
				forConstraint = DiagramsEnumUtil.ParseConstraintRelationship(forAttribute);
			}

			if (maxAttribute != null && maxAttribute.Length > 0)
			{
                if (maxAttribute == "NaN" || maxAttribute == "INF")
                {
                    maxValue = maxAttribute == "INF" ? double.PositiveInfinity : double.NaN;
                }
                else
                {
                    maxValue = double.Parse(maxAttribute, CultureInfo.InvariantCulture);
                }
			}

			if (refForAttribute != null && refForAttribute.Length > 0)
			{
				pointType = DiagramsEnumUtil.ParseElementType(refForAttribute);
			}

			if (typeAttribute != null && typeAttribute.Length > 0)
			{
				type = DiagramsEnumUtil.ParseConstraintType(typeAttribute);
			}

			if (valAttribute != null && valAttribute.Length > 0)
			{
                if (valAttribute == "NaN" || valAttribute == "INF")
                {
                    val = valAttribute == "INF" ? double.PositiveInfinity : double.NaN;
                }
                else
                {
                    val = double.Parse(valAttribute, CultureInfo.InvariantCulture);
                }
			}

			// Moves the reader forward until it reaches the end of this rule element. The reader
			// stays on that node, so the caller carries on reading after the rule.
			while (true)
			{
				// IsEmptyElement handles the self-closing form <dgm:rule .../>, which has no end
				// tag. In that case the loop stops on its first pass without reading any further.
				if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Copies all seven fields. They are value types or an immutable string, so later changes
		/// to either rule do not affect the other.
		/// </summary>
		public Rule Clone()
		{
			Rule rule = new Rule();
			rule.factor = factor;
			rule.forConstraint = forConstraint;
			rule.forName = forName;
			rule.maxValue = maxValue;
			rule.pointType = pointType;
			rule.type = type;
			rule.val = val;
			return rule;
		}

		/// <summary>
		/// Attributes are written in a fixed order: type, for, forName, ptType, val, fact, max. For
		/// example, a rule with only Value = 0.5 set gives &lt;dgm:rule val="0.5"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string body = "";
		
			if (type != ConstraintType.None)
			{
				body += " type=\"" + DiagramsEnumUtil.ParseConstraintType(type) + "\"";
			}
			if (forConstraint != ConstraintRelationship.None)
			{
				body += " for=\"" + DiagramsEnumUtil.ParseConstraintRelationship(forConstraint) + "\"";
			}
			if (forName != null)
			{
				// The name is escaped so that quotes or angle brackets in it do not break the tag.
				body += " forName=\"" + Util.EncodeEscapeCharacters(forName) + "\"";
			}
			if (pointType != ElementType.None)
			{
				body += " ptType=\"" + DiagramsEnumUtil.ParseElementType(pointType) + "\"";
			}
			// NaN has to be tested first, because every comparison with NaN is false, including
			// val > double.MinValue. Without this test the value would be silently dropped. A
			// value stored from "INF" is written back as "INF".
			if (double.IsNaN(val))
			{
				body += " val=\"NaN\"";
			}
            else if (val > double.MinValue)
            {
                // The invariant culture keeps the decimal point as ".", so 0.5 is written as "0.5"
                // even on machines that use a comma. Parse reads the text back the same way.
                body += " val=\"" + (double.IsPositiveInfinity(val) ? "INF" : val.ToString(CultureInfo.InvariantCulture)) + "\"";
            }
            if (double.IsNaN(factor))
			{
				body += " fact=\"NaN\"";
			}
            else if (factor > double.MinValue)
            {
                body += " fact=\"" + (double.IsPositiveInfinity(factor) ? "INF" : factor.ToString(CultureInfo.InvariantCulture)) + "\"";
            }
            if (double.IsNaN(maxValue))
			{
				body += " max=\"NaN\"";
			}
            else if (maxValue > double.MinValue)
            {
                body += " max=\"" + (double.IsPositiveInfinity(maxValue) ? "INF" : maxValue.ToString(CultureInfo.InvariantCulture)) + "\"";
            }
            return "<dgm:rule" + body + "/>";
		}

		
		/// <summary>
		/// Returns double.MinValue when fact was not set, so callers must check for it before using
		/// the number.
		/// </summary>
		public double Factor
		{
			get{return factor;}
			set{factor = value;}
		}

		public ConstraintRelationship ForConstraint
		{
			get{return forConstraint;}
			set{forConstraint = value;}
		}

		public string ForName
		{
			get{return forName;}
			set{forName = value;}
		}

		public double MaxValue
		{
			get{return maxValue;}
			set{maxValue = value;}
		}

		public ElementType PointType
		{
			get{return pointType;}
			set{pointType = value;}
		}

		public ConstraintType Type
		{
			get{return type;}
			set{type = value;}
		}

		public double Value
		{
			get{return val;}
			set{val = value;}
		}
	}

}
