/*
 * Models one p:cond animation condition made of a trigger event, a time offset, a delay, a runtime
 * node and an optional target element. The internal constructor reads the evt and time attributes,
 * then walks the child elements up to the closing cond, picking up rtn, the target inside tgtEl
 * and delay. ToString writes the same shape back, emitting each part only when it differs from its
 * unset value. Parse, Clone and ToString share sentinels: time -2 means unset and -1 indefinite,
 * delay -1 means none, and None marks an absent enum. The property accessors are private, so
 * outside code only reaches the state through parsing and cloning.
 */
using System;

namespace Independentsoft.Office.Presentation
{
    public class TimeCondition
    {
        private Target target;
        private TriggerRuntimeNode runtimeNode = TriggerRuntimeNode.None;
        /// <summary>
        /// -1 means there is no p:delay child; ToString writes delay only when it is 0 or above.
        /// </summary>
        private long delay = -1;
        /// <summary>
        /// -2 means no time attribute and -1 stands for indefinite; other values are kept exactly
        /// as parsed, with no division by 1000 as in TimeAnimationValue.
        /// </summary>
        private long time = -2;
        private TriggerEvent triggerEvent = TriggerEvent.None;

        public TimeCondition()
        {

        }

        /// <summary>
        /// Expects the reader on the p:cond start element; it returns with the reader on the
        /// matching end element, or still on cond if that element was empty.
        /// </summary>
        internal TimeCondition(InternalXmlReader b)
        {
            Parse(b);
        }

        private void Parse(InternalXmlReader b)
        {
            String timeValue = b.XmlReader.GetAttribute("time");
            String eventValue = b.XmlReader.GetAttribute("evt");

            if (timeValue != null && timeValue.Length > 0)
            {
                if (timeValue == "indefinite")
                {
                    time = -1;
                }
                else
                {
                    // Text that is not a valid integer makes long.Parse throw, which stops the
                    // whole parse.
                    time = long.Parse(timeValue);
                }
            }

            if (eventValue != null && eventValue.Length > 0)
            {
                triggerEvent = global::PresentationEnumConverter.ParseTriggerEvent(eventValue);
            }

            // A self-closing p:cond ends the loop immediately; otherwise every child node is
            // visited until the cond end tag.
            while (!(b.XmlReader.LocalName == "cond" && b.XmlReader.NamespaceURI == Namespace.P && (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement == true)))
            {
                // rtn and delay carry their data in a val attribute, and an empty or missing val
                // leaves the field at its default.
                if (b.XmlReader.LocalName == "rtn" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                {
                    String trigger = b.XmlReader.GetAttribute("val");

                    if (trigger != null && trigger.Length > 0)
                    {
                        runtimeNode = global::PresentationEnumConverter.ParseTriggerRuntimeNode(trigger);
                    }
                }
                else if (b.XmlReader.LocalName == "tgtEl" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                {
                    // Scans the children of tgtEl up to its end tag; each target type parses
                    // itself from the reader, and a later target replaces an earlier one.
                    while (!(b.XmlReader.LocalName == "tgtEl" && b.XmlReader.NamespaceURI == Namespace.P && (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement == true)))
                    {
                        if (b.XmlReader.LocalName == "inkTgt" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                        {
                            target = new InkTarget(b);
                        }
                        else if (b.XmlReader.LocalName == "sldTgt" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                        {
                            target = new SlideTarget(b);
                        }
                        else if (b.XmlReader.LocalName == "spTgt" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                        {
                            target = new ShapeTarget(b);
                        }
                        else if (b.XmlReader.LocalName == "sndTgt" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                        {
                            target = new SoundTarget(b);
                        }

                        b.XmlReader.Read();
                    }
                }
                else if (b.XmlReader.LocalName == "delay" && b.XmlReader.NamespaceURI == Namespace.P && b.XmlReader.IsStartElement() == true)
                {
                    String value = b.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        delay = long.Parse(value);
                    }
                }

                b.XmlReader.Read();
            }

        }

        public TimeCondition Clone()
        {
            TimeCondition timeCondition = new TimeCondition();

            timeCondition.runtimeNode = runtimeNode;

            if (target != null)
            {
                // The clone receives the same Target instance rather than a copy of it.
                timeCondition.target = target;
            }

            timeCondition.delay = delay;
            timeCondition.time = time;
            timeCondition.triggerEvent = triggerEvent;

            return timeCondition;
        }

        public override String ToString()
        {
            String option = "";

            // Attributes come out in the order evt, then time, with the converter supplying the
            // XML text for the event.
            if (triggerEvent != TriggerEvent.None)
            {
                option = option + " evt=\"" + global::PresentationEnumConverter.FormatTriggerEvent(triggerEvent) + "\"";
            }

            // -2 writes nothing, -1 writes indefinite, and 0 or above is written as the stored
            // number, e.g. 500 gives time="500".
            if (time != -2)
            {
                if (time == -1)
                {
                    option += " time=\"indefinite\"";
                }
                else if (time > -1)
                {
                    option = option + " time=\"" + time.ToString() + "\"";
                }
            }

            String value = "<p:cond" + option + ">";

            // Children are emitted in the order tgtEl, delay, rtn, each only when it is set.
            if (target != null)
            {
                value += "<p:tgtEl>";
                value += target.ToString();
                value += "</p:tgtEl>";
            }

            if (delay > -1)
            {
                value = value + "<p:delay val=\"" + delay.ToString() + "\"/>";
            }

            if (runtimeNode != TriggerRuntimeNode.None)
            {
                value = value + "<p:rtn val=\"" + global::PresentationEnumConverter.FormatTriggerRuntimeNode(runtimeNode) + "\"/>";
            }

            value += "</p:cond>";

            return value;
        }

        private TriggerRuntimeNode RuntimeNode
        {
            get { return runtimeNode; }
            set { runtimeNode = value; }
        }

        private Target TargetElement
        {
            get { return target; }
            set { target = value; }
        }

        private long Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        private long Time
        {
            get { return time; }
            set { time = value; }
        }

        private TriggerEvent Event
        {
            get { return triggerEvent; }
            set { triggerEvent = value; }
        }
    }
}
