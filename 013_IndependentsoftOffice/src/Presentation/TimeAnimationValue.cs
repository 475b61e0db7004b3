/*
 * Holds one animation time point from a p:tav element: an optional time, a formula string and one
 * typed value, read from an XML reader and written back as markup by ToString. The internal
 * constructor reads the attributes first, then walks the children up to the closing tav, keeping
 * the value element found inside p:val. Time uses sentinels, -2 for unset and -1 for indefinite,
 * and Parse, Clone and ToString all rely on them.
 */
using System;
using System.Net;

namespace Independentsoft.Office.Presentation
{
    public class TimeAnimationValue
    {
        private ITimeAnimationValue interfaceValue;
        private String formula;
        /// <summary>
        /// -2 marks a missing tm attribute so ToString leaves it out, -1 marks indefinite, and any
        /// other value is the attribute divided by 1000.
        /// </summary>
        private double time = -2;

        public TimeAnimationValue()
        {

        }

        /// <summary>
        /// Expects the reader on the p:tav start element; it returns with the reader on the
        /// matching end element, or still on the tav element if that was empty.
        /// </summary>
        internal TimeAnimationValue(InternalXmlReader b)
        {
            Parse(b);
        }

        private void Parse(InternalXmlReader b)
        {
            String formulaValue = b.XmlReader.GetAttribute("fmla");

            formula = formulaValue;

            String timeValue = b.XmlReader.GetAttribute("tm");

            if (timeValue != null && timeValue.Length > 0)
            {
                if (timeValue == "indefinite")
                {
                    time = -1;
                }
                else
                {
                    // tm is parsed as an integer and scaled down, e.g. tm="2500" gives 2.5, and
                    // ToString multiplies it back to 2500.
                    time = int.Parse(timeValue) / 1000d;
                }
            }

            // A self-closing p:tav ends this loop at once, since the reader still sits on it;
            // otherwise each Read moves forward until the p:tav end tag.
            while (!(b.XmlReader.LocalName == "tav" && b.XmlReader.NamespaceURI == Namespace.P && (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement == true)))
            {
                if (b.XmlReader.LocalName == "val" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                {
                    while (!(b.XmlReader.LocalName == "val" && b.XmlReader.NamespaceURI == Namespace.P && (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement == true)))
                    {
                        // Each typed value constructor takes the reader and parses itself; if
                        // several value children appear, the last one replaces interfaceValue.
                        if (b.XmlReader.LocalName == "boolVal" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                        {
                            interfaceValue = new BooleanValue(b);
                        }
                        else if (b.XmlReader.LocalName == "clrVal" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                        {
                            interfaceValue = new ColorValue(b);
                        }
                        else if (b.XmlReader.LocalName == "fltVal" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                        {
                            interfaceValue = new FloatValue(b);
                        }
                        else if (b.XmlReader.LocalName == "intVal" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                        {
                            interfaceValue = new IntegerValue(b);
                        }
                        else if (b.XmlReader.LocalName == "strVal" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                        {
                            interfaceValue = new StringValue(b);
                        }

                        b.XmlReader.Read();
                    }
                }

                b.XmlReader.Read();
            }

        }

        public TimeAnimationValue Clone()
        {
            TimeAnimationValue timeAnimationValue = new TimeAnimationValue();

            if (interfaceValue != null)
            {
                // The value is copied through its own clone method so the two objects do not share
                // it; formula and time are copied directly.
                timeAnimationValue.interfaceValue = interfaceValue.CloneITimeAnimationValue();
            }

            timeAnimationValue.formula = formula;
            timeAnimationValue.time = time;

            return timeAnimationValue;
        }

        public override String ToString()
        {
            String option = "";

            // An unset time of -2 fails both tests, so no tm attribute is written.
            if (time == -1)
            {
                option += " tm=\"indefinite\"";
            }
            else if (time > -1)
            {
                option = option + " tm=\"" + ((int)(time * 1000)).ToString() + "\"";
            }

            if (formula != null)
            {
                // The formula is HTML-encoded so quotes or angle brackets in it cannot break the
                // attribute.
                option = option + " fmla=\"" + WebUtility.HtmlEncode(formula) + "\"";
            }

            String value = "<p:tav" + option + ">";

            // p:val is written only when a value is set; otherwise the result is an empty p:tav
            // pair.
            if (interfaceValue != null)
            {
                value += "<p:val>";
                value += interfaceValue.ToString();
                value += "</p:val>";
            }

            value += "</p:tav>";

            return value;
        }

        public ITimeAnimationValue Value
        {
            get { return interfaceValue; }
            set { interfaceValue = value; }
        }

        public String Formula
        {
            get { return formula; }
            set { formula = value; }
        }

        public double Time
        {
            get { return time; }
            set { time = value; }
        }
    }
}
