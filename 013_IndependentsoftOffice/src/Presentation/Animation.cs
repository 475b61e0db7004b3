/*
 * Represents an animation timing node that round-trips between XML and an in-memory object. The
 * internal constructor reads attributes and child elements from a reader positioned on the
 * element, and ToString writes the element back as markup. Null strings and None enum values mark
 * absent attributes, so only values that were read or set are emitted. Clone makes a deep copy of
 * the behavior and the value list, and CloneTimeNode exposes that copy through the base type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation
{
    public class Animation : TimeNode
    {
        private CommonBehavior commonBehavior;
        /// <summary>
        /// Created empty and never replaced, so TimeAnimationValues hands out the live list for
        /// callers to add to or remove from.
        /// </summary>
        private IList<TimeAnimationValue> values = new List<TimeAnimationValue>();
        private string by;
        /// <summary>
        /// None here and on valueType marks an absent attribute, and ToString omits the attribute
        /// for None, so a document without it is written back without it.
        /// </summary>
        private AnimationCalculationMode calculationMode = AnimationCalculationMode.None;
        private string from;
        private string to;
        private AnimationValueType valueType = AnimationValueType.None; 

	public Animation()
        {
        }

        /// <summary>
        /// Expects the reader on the animation's start element, because the attributes are read
        /// from the current node before any Read call.
        /// </summary>
        internal Animation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            by = reader.XmlReader.GetAttribute("by");
            from = reader.XmlReader.GetAttribute("from");
            to = reader.XmlReader.GetAttribute("to");

            string calcModeString = reader.XmlReader.GetAttribute("calcmode");
            string valueTypeString = reader.XmlReader.GetAttribute("valueType");

            // A missing or empty attribute keeps the default None instead of passing an empty
            // string to the converter.
            if (calcModeString != null && calcModeString.Length > 0)
            {
                calculationMode = global::PresentationEnumConverter.ParseAnimationCalculationMode(calcModeString);
            }

            if (valueTypeString != null && valueTypeString.Length > 0)
            {
                valueType = global::PresentationEnumConverter.ParseAnimationValueType(valueTypeString);
            }

            // Reads the child nodes one Read at a time. For a self-closing element the end test
            // below succeeds on the first pass, so no children are read and the following sibling
            // is not consumed.
            while (true)
            {
                if(reader.XmlReader.LocalName == "cBhvr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    commonBehavior = new CommonBehavior(reader);
                }
                else if(reader.XmlReader.LocalName == "tavLst" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    // Collects each tav start element in document order, stopping at the list's
                    // end tag or at once for an empty list element.
                    while (true)
                    {
                        if(reader.XmlReader.LocalName == "tav" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                        {
                            TimeAnimationValue tmp = new TimeAnimationValue(reader);
                            values.Add(tmp);
                        }

                        if (reader.XmlReader.LocalName == "tavLst" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                if (reader.XmlReader.LocalName == "anim" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The nested behavior and each value are cloned through their own Clone methods, so edits
        /// to the copy do not reach this instance; strings are immutable and can be shared.
        /// </summary>
        public Animation Clone()
        {
            Animation copy = new Animation();

            if (commonBehavior != null)
            {
                copy.commonBehavior = commonBehavior.Clone();
            }                

            foreach (TimeAnimationValue item in values)
            {
                copy.values.Add(item.Clone());
            }

            copy.by = by;
            copy.calculationMode = calculationMode;
            copy.from = from;
            copy.to = to;
            copy.valueType = valueType;
 
            return copy;
        }

        /// <summary>
        /// Lets code that holds a TimeNode reference get a typed copy without knowing the concrete
        /// class.
        /// </summary>
        public override TimeNode CloneTimeNode()
        {
            return Clone();
        }

        /// <summary>
        /// String attributes are escaped with Util.EncodeEscapeCharacters, while enum attributes go
        /// through the converter's Format methods. Example: with from "0", to "1" and nothing else
        /// set, the output begins &lt;a:anim from="0" to="1"&gt;.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            string byString = "";
            string fromString = "";
            string toString = "";
            string calculationModeString = "";
            string valueTypeString = "";

            if (by != null)
            {
                byString = @" by=""" + Util.EncodeEscapeCharacters(by) + @"""";
            }

            if (from != null)
            {
                fromString = @" from=""" + Util.EncodeEscapeCharacters(from) + @"""";
            }

            if (to != null)
            {
                toString = @" to=""" + Util.EncodeEscapeCharacters(to) + @"""";
            }

            if (calculationMode != AnimationCalculationMode.None)
            {
                calculationModeString = @" calcmode=""" + global::PresentationEnumConverter.FormatAnimationCalculationMode(calculationMode) + @"""";
            }

            if (valueType != AnimationValueType.None)
            {
                valueTypeString = @" valueType=""" + global::PresentationEnumConverter.FormatAnimationValueType(valueType) + @"""";
            }


            // The start tag is never self-closing, so an animation with no behavior and no values
            // is still written as an open and close pair.
            str = "<a:anim" + byString + fromString + toString + calculationModeString + valueTypeString + ">";

            if(commonBehavior != null)
            {
                str += commonBehavior.ToString();
            }

            // The wrapper is written only when at least one value exists, so an empty list
            // produces no tavLst element.
            if (values.Count > 0)
            {
                str += "<a:tavLst>";

                for (int i = 0; i < values.Count; i++)
                {
                    str += values[i].ToString();
                }

                str += "</a:tavLst>";
            }

            str += "</a:anim>";

            return str;
        }

        public CommonBehavior CommonBehavior
        {
            get { return commonBehavior; }
            set { commonBehavior = value; }
        }

        public IList<TimeAnimationValue> TimeAnimationValues
        {
            get { return values; }
        }

        public string By
        {
            get { return by; }
            set { by = value; }
        }

        public AnimationCalculationMode CalculationMode
        {
            get { return calculationMode; }
            set { calculationMode = value; }
        }

        public string From
        {
            get { return from; }
            set { from = value; }
        }

        public string To
        {
            get { return to; }
            set { to = value; }
        }

        public AnimationValueType ValueType
        {
            get { return valueType; }
            set { valueType = value; }
        }
    }
}
