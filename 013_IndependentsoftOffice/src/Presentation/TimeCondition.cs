using System;

namespace Independentsoft.Office.Presentation
{
    public class TimeCondition
    {
        private Target target;
        /// <summary>
        /// None, -1 delay and -2 time mean unset, and each is then left out of the output.
        /// </summary>
        private TriggerRuntimeNode runtimeNode = TriggerRuntimeNode.None;
        private long delay = -1;
        /// <summary>
        /// -2 is unset, -1 is "indefinite", and zero or more is a literal time.
        /// </summary>
        private long time = -2;
        private TriggerEvent triggerEvent = TriggerEvent.None;

        public TimeCondition()
        {

        }

        internal TimeCondition(Read b)
        {
            Parse(b);
        }

        private void Parse(Read b)
        {
            String timeValue = b.xmlReader.GetAttribute("time");
            String eventValue = b.xmlReader.GetAttribute("evt");

            if (timeValue != null && timeValue.Length > 0)
            {
                if (timeValue == "indefinite")
                {
                    time = -1;
                }
                else
                {
                    time = long.Parse(timeValue);
                }
            }

            if (eventValue != null && eventValue.Length > 0)
            {
                triggerEvent = PresentationEnumConverter.ConvertToTriggerEvent(eventValue);
            }

            while (!(b.xmlReader.LocalName == "cond" && b.xmlReader.NamespaceURI == PresentationAttribute.presentationNamespace && (b.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.xmlReader.IsEmptyElement == true)))
            {
                if (b.xmlReader.LocalName == "rtn" && b.xmlReader.NamespaceURI == PresentationAttribute.presentationNamespace && b.xmlReader.IsStartElement() == true)
                {
                    String trigger = b.xmlReader.GetAttribute("val");

                    if (trigger != null && trigger.Length > 0)
                    {
                        runtimeNode = PresentationEnumConverter.ConvertToTriggerRuntimeNode(trigger);
                    }
                }
                else if (b.xmlReader.LocalName == "tgtEl" && b.xmlReader.NamespaceURI == PresentationAttribute.presentationNamespace && b.xmlReader.IsStartElement() == true)
                {
                    // Only one target is kept; a later inkTgt, sldTgt, spTgt or sndTgt replaces an
                    // earlier one.
                    while (!(b.xmlReader.LocalName == "tgtEl" && b.xmlReader.NamespaceURI == PresentationAttribute.presentationNamespace && (b.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.xmlReader.IsEmptyElement == true)))
                    {
                        if (b.xmlReader.LocalName == "inkTgt" && b.xmlReader.NamespaceURI == PresentationAttribute.presentationNamespace && b.xmlReader.IsStartElement() == true)
                        {
                            target = new InkTarget(b);
                        }
                        else if (b.xmlReader.LocalName == "sldTgt" && b.xmlReader.NamespaceURI == PresentationAttribute.presentationNamespace && b.xmlReader.IsStartElement() == true)
                        {
                            target = new SlideTarget(b);
                        }
                        else if (b.xmlReader.LocalName == "spTgt" && b.xmlReader.NamespaceURI == PresentationAttribute.presentationNamespace && b.xmlReader.IsStartElement() == true)
                        {
                            target = new ShapeTarget(b);
                        }
                        else if (b.xmlReader.LocalName == "sndTgt" && b.xmlReader.NamespaceURI == PresentationAttribute.presentationNamespace && b.xmlReader.IsStartElement() == true)
                        {
                            target = new SoundTarget(b);
                        }

                        b.xmlReader.Read();
                    }
                }
                else if (b.xmlReader.LocalName == "delay" && b.xmlReader.NamespaceURI == PresentationAttribute.presentationNamespace && b.xmlReader.IsStartElement() == true)
                {
                    String value = b.xmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        // long.Parse throws on any delay text that is not an integer.
                        delay = long.Parse(value);
                    }
                }

                b.xmlReader.Read();
            }

        }

        /// <summary>
        /// The target reference is shared, not cloned, so both conditions point to the same Target
        /// object.
        /// </summary>
        public TimeCondition Clone()
        {
            TimeCondition timeCondition = new TimeCondition();

            timeCondition.runtimeNode = runtimeNode;

            if (target != null)
            {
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

            // Attributes go out as evt then time; children go out as tgtEl, delay, rtn in that
            // fixed order.
            if (triggerEvent != TriggerEvent.None)
            {
                option = option + " evt=\"" + PresentationEnumConverter.ConvertFromTriggerEvent(triggerEvent) + "\"";
            }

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

            if (target != null)
            {
                value += "<p:tgtEl>";
                value += target.ToString();
                value += "</p:tgtEl>";
            }

            // A delay of -1 or below is treated as unset and is never written.
            if (delay > -1)
            {
                value = value + "<p:delay val=\"" + delay.ToString() + "\"/>";
            }

            if (runtimeNode != TriggerRuntimeNode.None)
            {
                value = value + "<p:rtn val=\"" + PresentationEnumConverter.ConvertFromTriggerRuntimeNode(runtimeNode) + "\"/>";
            }

            value += "</p:cond>";

            return value;
        }

        /// <summary>
        /// These accessors are private, so the fields can be reached only through parsing and
        /// Clone.
        /// </summary>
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
