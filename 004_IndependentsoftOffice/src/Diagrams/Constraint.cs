/*
 * Holds one diagram layout constraint element (dgm:constr) in memory. The internal constructor
 * reads its attributes from a reader positioned on the element. It converts enum-valued attributes
 * through DiagramsEnumUtil and numbers with the invariant culture, then advances the reader to the
 * element's end. ToString writes the same data back as a self-closing dgm:constr tag, leaving out
 * any attribute whose field still holds its unset marker: None for enums, null for names and
 * double.MinValue for numbers. Clone copies every field into a new instance.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	public class Constraint
	{
		public Constraint()
		{
		}

		/// <summary>
		/// The reader must be positioned on the constr start tag, because attributes are read from
		/// the current node. On return it sits on that element's end tag, or still on the start tag
		/// if the element is empty.
		/// </summary>
		internal Constraint(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endTagName = "constr";

			// GetAttribute returns null for an absent attribute, which leaves the name unset. An
			// attribute present but empty gives an empty string instead, and ToString writes that
			// back as an empty attribute.
			forName = reader.XmlReader.GetAttribute("forName");
			referenceForName = reader.XmlReader.GetAttribute("refForName");

			string factorString = reader.XmlReader.GetAttribute("fact");
			string forConstraintString = reader.XmlReader.GetAttribute("for");
			string bo = reader.XmlReader.GetAttribute("op");
			string pointTypeString = reader.XmlReader.GetAttribute("ptType");
			string referenceForString = reader.XmlReader.GetAttribute("refFor");
			string referencePointTypeString = reader.XmlReader.GetAttribute("refPtType");
			string referenceTypeString = reader.XmlReader.GetAttribute("refType");
			string typeString = reader.XmlReader.GetAttribute("type");
			string v = reader.XmlReader.GetAttribute("val");

			// Absent or empty attributes leave each field at its unset default, so a partial
			// element is written back without gaining extra attributes.
			if(factorString!=null && factorString.Length>0)
			{
				// "NaN" becomes NaN and "INF" becomes positive infinity, which is written back as
				// "INF".
				if(factorString == "NaN" || factorString == "INF")
				{
					factor = factorString == "INF" ? double.PositiveInfinity : double.NaN;
				}
				else
				{
					// Any other text must be a number in invariant format, for example "0.5" gives
					// 0.5. double.Parse throws FormatException on anything else, which aborts
					// construction.
					factor = double.Parse(factorString, CultureInfo.InvariantCulture);
				}
			}

			if(forConstraintString!=null && forConstraintString.Length>0)
			{
				forConstraint = DiagramsEnumUtil.ParseConstraintRelationship(forConstraintString);
			}

			if(bo!=null && bo.Length>0)
			{
				booleanOperator = DiagramsEnumUtil.ParseBooleanOperator(bo);
			}

			if(pointTypeString!=null && pointTypeString.Length>0)
			{
				pointType = DiagramsEnumUtil.ParseElementType(pointTypeString);
			}

			if(referenceForString!=null && referenceForString.Length>0)
			{
				referenceFor = DiagramsEnumUtil.ParseConstraintRelationship(referenceForString);
			}

			if(referencePointTypeString!=null && referencePointTypeString.Length>0)
			{
				referencePointType = DiagramsEnumUtil.ParseElementType(referencePointTypeString);
			}

			if(referenceTypeString!=null && referenceTypeString.Length>0)
			{
				referenceType = DiagramsEnumUtil.ParseConstraintType(referenceTypeString);
			}

			if(typeString!=null && typeString.Length>0)
			{
				type = DiagramsEnumUtil.ParseConstraintType(typeString);
			}

			if(v!=null && v.Length>0)
			{
				// val gets the same NaN and INF handling as fact.
				if(v == "NaN" || v == "INF")
				{
					val = v == "INF" ? double.PositiveInfinity : double.NaN;
				}
				else
				{
					val = double.Parse(v, CultureInfo.InvariantCulture);
				}
			}

			// Skips any child content by reading one node at a time until the reader reaches a
			// constr end tag in the diagram namespace. An empty element exits on the first check,
			// because IsEmptyElement is true on its start tag.
			while(true)
			{
				if(reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}

		public Constraint Clone()
		{
			// Strings are immutable and every other field is a value type, so copying each field
			// gives a copy that shares no mutable state with this one.
			Constraint constraint = new Constraint();
			constraint.factor = factor;
			constraint.forConstraint = forConstraint;
			constraint.forName = forName;
			constraint.pointType = pointType;
			constraint.booleanOperator = booleanOperator;
			constraint.referenceFor = referenceFor;
			constraint.referenceForName = referenceForName;
			constraint.referencePointType = referencePointType;
			constraint.referenceType = referenceType;
			constraint.type = type;
			constraint.val = val;

			return constraint;
		}

		public override string ToString()
		{
			// Attributes are emitted in a fixed order (type, for, forName, ptType, refType,
			// refFor, refForName, refPtType, op, val, fact), not in the order they were read.
			string xml = "";

			if(type != ConstraintType.None)
			{
				xml += " type=\"" + DiagramsEnumUtil.ParseConstraintType(type)+"\"";
			}

			if(forConstraint != ConstraintRelationship.None)
			{
				xml += " for=\"" + DiagramsEnumUtil.ParseConstraintRelationship(forConstraint)+"\"";
			}

			if(forName!=null)
			{
				xml += " forName=\"" + Util.EncodeEscapeCharacters(forName)+"\"";
			}

			if(pointType != ElementType.None)
			{
				xml += " ptType=\"" + DiagramsEnumUtil.ParseElementType(pointType)+"\"";
			}

			if(referenceType != ConstraintType.None)
			{
				xml += " refType=\"" + DiagramsEnumUtil.ParseConstraintType(referenceType)+"\"";
			}

			if(referenceFor != ConstraintRelationship.None)
			{
				xml += " refFor=\"" + DiagramsEnumUtil.ParseConstraintRelationship(referenceFor)+"\"";
			}

			if(referenceForName!=null)
			{
				xml += " refForName=\"" + Util.EncodeEscapeCharacters(referenceForName)+"\"";
			}

			if(referencePointType != ElementType.None)
			{
				xml += " refPtType=\"" + DiagramsEnumUtil.ParseElementType(referencePointType)+"\"";
			}

			if(booleanOperator != BooleanOperator.None)
			{
				xml += " op=\"" + DiagramsEnumUtil.ParseBooleanOperator(booleanOperator)+"\"";
			}

			// double.MinValue means the value was never set and suppresses the attribute. A NaN
			// value also fails this comparison, so a parsed "NaN" is dropped on output.
			if(val > double.MinValue)
			{
				xml += " val=\"" + (double.IsPositiveInfinity(val) ? "INF" : val.ToString(CultureInfo.InvariantCulture))+"\"";
			}

			// fact follows the same rule as val: unset, NaN or a value of exactly double.MinValue
			// suppress it, and positive infinity is written as "INF". So a parsed "INF"
			// round-trips, while a parsed "NaN" is lost.
			if(factor > double.MinValue)
			{
				xml += " fact=\"" + (double.IsPositiveInfinity(factor) ? "INF" : factor.ToString(CultureInfo.InvariantCulture))+"\"";
			}

			return "<dgm:constr"+xml+"/>";
		}

		/// <summary>
		/// Assigning double.MinValue removes fact from ToString output, and assigning NaN has the
		/// same effect.
		/// </summary>
		public double Factor
		{
			get{ return factor;}
			set{factor = value;}
		}
		public ConstraintRelationship ForConstraint
		{
			get{return forConstraint;}
			set{forConstraint= value;}
		}
		public string ForName
		{
			get{return forName;}
			set{forName = value;}
		}
		public BooleanOperator BooleanOperator
		{
			get{return booleanOperator;}
			set{booleanOperator = value;}
		}
		public ElementType PointType
		{
			get{return pointType;}
			set{pointType = value;}
		}
		public ConstraintRelationship ReferenceFor
		{
			get{return referenceFor;}
			set{referenceFor = value;}
		}
		public string ReferenceForName
		{
			get{return referenceForName;}
			set{referenceForName = value;}
		}
		public ElementType ReferencePointType
		{
			get{return referencePointType;}
			set{referencePointType = value;}
		}
		public ConstraintType ReferenceType
		{
			get{return referenceType;}
			set{referenceType = value;}
		}
		public ConstraintType Type
		{
			get{return type;}
			set{type = value;}
		}
		/// <summary>
		/// The same unset and NaN rules as Factor apply when val is serialized.
		/// </summary>
		public double Value
		{
			get{return val;}
			set{val = value;}
		}

		private string forName;
		private string referenceForName;

		/// <summary>
		/// double.MinValue is the not-set marker checked by ToString, so a constraint made with the
		/// public constructor writes neither fact nor val until these are assigned.
		/// </summary>
		private double factor = double.MinValue;
		private ConstraintRelationship forConstraint = ConstraintRelationship.None;
		private BooleanOperator booleanOperator = BooleanOperator.None;
		private ElementType pointType = ElementType.None;
		private ConstraintRelationship referenceFor = ConstraintRelationship.None;
		private ElementType referencePointType = ElementType.None;
		private ConstraintType referenceType = ConstraintType.None;
		private ConstraintType type = ConstraintType.None;
		private double val = double.MinValue;
	}
}
