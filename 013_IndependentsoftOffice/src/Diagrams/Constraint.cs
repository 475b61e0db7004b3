/*
 * Represents one diagram layout constraint element (local name constr) as a set of optional
 * attributes, read from an XmlReader and written back as a self-closing XML tag. The internal
 * constructor hands the reader to Parse, which copies each attribute into a field and then moves
 * the reader to the end of the element. ToString later emits only the fields that differ from
 * their unset sentinels. The fields are the only shared state: Parse and the setters write them,
 * Clone copies them, and ToString reads them, with enum text converted both ways through
 * EnumParser16.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class Constraint
    {
        /// <summary>
        /// Double.MinValue marks the factor as unset; ToString writes fact only when the field is
        /// greater than this sentinel, so a freshly built constraint emits no fact attribute.
        /// </summary>
        private double factor = Double.MinValue;
        /// <summary>
        /// None on each enum field means the attribute was absent or never set, and ToString skips
        /// it.
        /// </summary>
        private ConstraintRelationship forConstraint = ConstraintRelationship.None;
        /// <summary>
        /// Null means absent. An empty attribute read by GetAttribute is kept as an empty string
        /// and is still written back as forName="".
        /// </summary>
        private string forName;
        private BooleanOperator booleanOperator = BooleanOperator.None;
        private ElementType pointType = ElementType.None;
        private ConstraintRelationship referenceFor = ConstraintRelationship.None;
        private string referenceForName;
        private ElementType referencePointType = ElementType.None;
        private ConstraintType referenceType = ConstraintType.None;
        private ConstraintType type = ConstraintType.None;
        /// <summary>
        /// Same sentinel rule as factor, applied to the val attribute.
        /// </summary>
        private double value = Double.MinValue;

        public double Factor
        {
            get
            {
                return factor;
            }
            set
            {
                factor = value;
            }
        }

        public ConstraintRelationship ForConstraint
        {
            get
            {
                return forConstraint;
            }
            set
            {
                forConstraint = value;
            }
        }

        public string ForName
        {
            get
            {
                return forName;
            }
            set
            {
                forName = value;
            }
        }

        public BooleanOperator BooleanOperator
        {
            get
            {
                return booleanOperator;
            }
            set
            {
                booleanOperator = value;
            }
        }

        public ElementType PointType
        {
            get
            {
                return pointType;
            }
            set
            {
                pointType = value;
            }
        }

        public ConstraintRelationship ReferenceFor
        {
            get
            {
                return referenceFor;
            }
            set
            {
                referenceFor = value;
            }
        }

        public string ReferenceForName
        {
            get
            {
                return referenceForName;
            }
            set
            {
                referenceForName = value;
            }
        }

        public ElementType ReferencePointType
        {
            get
            {
                return referencePointType;
            }
            set
            {
                referencePointType = value;
            }
        }

        public ConstraintType ReferenceType
        {
            get
            {
                return referenceType;
            }
            set
            {
                referenceType = value;
            }
        }

        public ConstraintType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                // The setter parameter named value hides the field, hence this.value.
                this.value = value;
            }
        }

        /// <summary>
        /// Leaves every field at its sentinel, so ToString on a new instance yields &lt;dgm:constr
        /// /&gt;.
        /// </summary>
        public Constraint()
        {

        }

        internal Constraint(XmlReader reader)
        {
            // The reader is expected to sit on the constr start tag, because Parse reads
            // attributes from the current node before it moves on.
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string element = "constr";

            // The forName attribute goes into forName, while the for attribute is parsed into
            // forConstraint further down. ToString writes each back under the same name, so a
            // round trip keeps them apart.
            forName = reader.GetAttribute("forName");
            referenceForName = reader.GetAttribute("refForName");

            // All attributes are fetched before the loop below calls Read, because GetAttribute
            // only sees the node the reader is currently on.
            string tempFactor = reader.GetAttribute("fact");
            string tempForConstraint = reader.GetAttribute("for");
            string tempBooleanOperator = reader.GetAttribute("op");
            string tempPointType = reader.GetAttribute("ptType");
            string tempReferenceFor = reader.GetAttribute("refFor");
            string tempReferencePointType = reader.GetAttribute("refPtType");
            string tempReferenceType = reader.GetAttribute("refType");
            string tempType = reader.GetAttribute("type");
            string tempValue = reader.GetAttribute("val");

            // Null (missing) and empty attributes both leave the sentinel in place. The literal
            // text none or NaN becomes Double.NaN. Anything else goes through Double.Parse with
            // the invariant culture, so "0.5" yields 0.5 whatever the machine's locale, and
            // unparseable text throws.
            if (tempFactor != null && tempFactor.Length > 0)
            {
                if (tempFactor != "none" && tempFactor != "NaN")
                {
                    factor = Double.Parse(tempFactor, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    factor = Double.NaN;
                }
            }

            // Each enum attribute is converted only when it is present and nonempty; otherwise the
            // field keeps None.
            if (tempForConstraint != null && tempForConstraint.Length > 0)
            {
                forConstraint = EnumParser16.ParseConstraintType(tempForConstraint);
            }
            
            if (tempBooleanOperator != null && tempBooleanOperator.Length > 0)
            {
                booleanOperator = EnumParser16.ParseBooleanOperator(tempBooleanOperator);
            }

            if (tempPointType != null && tempPointType.Length > 0)
            {
                pointType = EnumParser16.ParseElementType(tempPointType);
            }

            if (tempReferenceFor != null && tempReferenceFor.Length > 0)
            {
                referenceFor = EnumParser16.ParseConstraintType(tempReferenceFor);
            }

            if (tempReferencePointType != null && tempReferencePointType.Length > 0)
            {
                referencePointType = EnumParser16.ParseElementType(tempReferencePointType);
            }

            if (tempReferenceType != null && tempReferenceType.Length > 0)
            {
                referenceType = EnumParser16.ParseLayoutConstraintType(tempReferenceType);
            }

            if (tempType != null && tempType.Length > 0)
            {
                type = EnumParser16.ParseLayoutConstraintType(tempType);
            }
            
            // Same rules as fact: a val of none ends as NaN, which ToString then leaves out
            // because NaN > Double.MinValue is false.
            if (tempValue != null && tempValue.Length > 0)
            {
                if (tempValue != "none" && tempValue != "NaN")
                {
                    value = Double.Parse(tempValue, System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    value = Double.NaN;
                }
            }

            // Advances until the matching constr end tag in the DiagramMain2010 namespace, or
            // until the reader runs out of nodes. For a self-closing tag, the IsEmptyElement check
            // stops on the first pass without any Read, so the reader stays on the element itself.
            while (reader.NodeType != XmlNodeType.None)
            {
                // Elements with other names or namespaces, including any children, are stepped
                // over without being parsed.
                if (reader.LocalName == element && reader.NamespaceURI == OfficeNamespaces.DiagramMain2010)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public Constraint Clone()
        {
            // Copies field by field. The two string fields end up shared between original and
            // copy, which string immutability allows.
            return new Constraint()
            {
                factor = factor,
                forConstraint = forConstraint,
                forName = forName,
                pointType = pointType,
                booleanOperator = booleanOperator,
                referenceFor = referenceFor,
                referenceForName = referenceForName,
                referencePointType = referencePointType,
                referenceType = referenceType,
                type = type,
                value = value
            };
        }

        public override string ToString()
        {
            // The local named value hides the field, so the numeric field is reached as this.value
            // below. Attributes are appended in a fixed order, each with a leading space,
            // regardless of the order they had in the source.
            string value = "";

            if (type != ConstraintType.None)
            {
                value += " type=\"" + EnumParser16.ToString(type) + "\"";
            }

            if (forConstraint != ConstraintRelationship.None)
            {
                value += " for=\"" + EnumParser16.ToString(forConstraint) + "\"";
            }

            // Name strings pass through StringHelper.EncodeToXml before being placed inside the
            // quoted attribute.
            if (forName != null)
            {
                value += " forName=\"" + StringHelper.EncodeToXml(forName) + "\"";
            }

            if (pointType != ElementType.None)
            {
                value += " ptType=\"" + EnumParser16.ToString(pointType) + "\"";
            }

            if (referenceType != ConstraintType.None)
            {
                value += " refType=\"" + EnumParser16.ToString(referenceType) + "\"";
            }

            if (referenceFor != ConstraintRelationship.None)
            {
                value += " refFor=\"" + EnumParser16.ToString(referenceFor) + "\"";
            }

            if (referenceForName != null)
            {
                value += " refForName=\"" + StringHelper.EncodeToXml(referenceForName) + "\"";
            }

            if (referencePointType != ElementType.None)
            {
                value += " refPtType=\"" + EnumParser16.ToString(referencePointType) + "\"";
            }

            if (booleanOperator != BooleanOperator.None)
            {
                value += " op=\"" + EnumParser16.ToString(booleanOperator) + "\"";
            }

            // Only values above Double.MinValue are written. This excludes the unset sentinel and
            // also NaN, since every comparison with NaN is false. Invariant formatting keeps a dot
            // as the decimal separator, so 2.5 is written as "2.5".
            if (this.value > Double.MinValue)
            {
                value += " val=\"" + this.value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (factor > Double.MinValue)
            {
                value += " fact=\"" + factor.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // The dgm prefix is written without any namespace declaration, so the surrounding
            // markup must bind it for the output to parse as namespaced XML.
            return "<dgm:constr" + value + " />";
        }
    }
}
