/*
 * Models a template of timing nodes with an optional level, parsed from a tmpl element and written
 * back as a p:tmpl element. Parsing walks the tmpl subtree, and inside each childTnLst hands every
 * recognized start element in the P namespace to the matching TimeNode subclass constructor,
 * appending results in document order. Clone fills a new list through each node's CloneTimeNode,
 * and ToString writes each node's own markup inside a childTnLst wrapper.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Presentation
{
    public  class TemplateEffects
    {
        /// <summary>
        /// The list is created once and never replaced; TimeNodes hands out this same instance, so
        /// callers add or remove nodes through it.
        /// </summary>
        private IList<TimeNode> timeNodes = new List<TimeNode>();
        /// <summary>
        /// -1 marks an unset level, which ToString omits.
        /// </summary>
        private long lvl = -1;

        public TemplateEffects()
        { 
            
        }

        internal TemplateEffects(InternalXmlReader reader)
        {
            ParseTmpl(reader);
        }

        private void ParseTmpl(InternalXmlReader reader)
        {
            string[] names = { "tmpl" };

            // Read before any Read call, while the reader still sits on the tmpl start element;
            // long.Parse throws on non-numeric text, and absent or empty text keeps -1.
            string lvlString = reader.XmlReader.GetAttribute("lvl");

            if (lvlString != null && lvlString.Length > 0)
            {
                lvl = long.Parse(lvlString);
            }

            // The outer loop visits nodes until the end of tmpl, or stops at once if tmpl is
            // self-closing; nodes other than childTnLst start tags are just stepped over.
            while (!(reader.XmlReader.LocalName == names[0] && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)))
            {
                if (reader.XmlReader.LocalName == "childTnLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    // Each pass first dispatches the current node if it is a recognized start
                    // element, then checks for the end of childTnLst, then advances; the check
                    // runs after dispatch so it sees wherever a constructor left the reader.
                    while (true)
                    {
                        // The first pass lands here on the childTnLst start tag itself, which
                        // matches none of the names below and falls through to the end check.
                        if (reader.XmlReader.IsStartElement())
                        {
                            if ((reader.XmlReader.LocalName == "anim" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                Animation animation = new Animation(reader);
                                timeNodes.Add(animation);                                               
                            }
                            else if ((reader.XmlReader.LocalName == "animClr" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                AnimationColorBehavior animationColorBehavior = new AnimationColorBehavior(reader);
                                timeNodes.Add(animationColorBehavior);
                            }
                            else if ((reader.XmlReader.LocalName == "animEffect" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                AnimationEffect animationEffect = new AnimationEffect(reader);
                                timeNodes.Add(animationEffect);
                            }
                            else if ((reader.XmlReader.LocalName == "animMotion" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                AnimationMotion animationMotion = new AnimationMotion(reader);
                                timeNodes.Add(animationMotion);
                            }
                            else if ((reader.XmlReader.LocalName == "animRot" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                AnimationRotation animationRotation = new AnimationRotation(reader);
                                timeNodes.Add(animationRotation);
                            }
                            else if ((reader.XmlReader.LocalName == "animScale" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                AnimationScale animationScale = new AnimationScale(reader);
                                timeNodes.Add(animationScale);
                            }
                            else if ((reader.XmlReader.LocalName == "audio" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                Audio audio = new Audio(reader);
                                timeNodes.Add(audio);
                            }
                            else if ((reader.XmlReader.LocalName == "cmd" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                Command command = new Command(reader);
                                timeNodes.Add(command);
                            }
                            else if ((reader.XmlReader.LocalName == "excl" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                Exclusive exclusive = new Exclusive(reader);
                                timeNodes.Add(exclusive);
                            }
                            else if ((reader.XmlReader.LocalName == "par" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                ParallelTimeNode parallelTimeNode = new ParallelTimeNode(reader);
                                timeNodes.Add(parallelTimeNode);
                            }
                            else if ((reader.XmlReader.LocalName == "seq" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                SequenceTimeNode sequenceTimeNode = new SequenceTimeNode(reader);
                                timeNodes.Add(sequenceTimeNode);
                            }
                            else if ((reader.XmlReader.LocalName == "set" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                SetTimeNodeBehavior setTimeNodeBehavior = new SetTimeNodeBehavior(reader);
                                timeNodes.Add(setTimeNodeBehavior);
                            }
                            else if ((reader.XmlReader.LocalName == "video" && reader.XmlReader.NamespaceURI == Namespace.P))
                            {
                                Video video = new Video(reader);
                                timeNodes.Add(video);
                            }
                        }

                        // Matching childTnLst as an end tag, or as a self-closing start tag on the
                        // first pass, ends the inner loop; for an empty childTnLst no child is
                        // read.
                        if (reader.XmlReader.LocalName == "childTnLst" && reader.XmlReader.NamespaceURI == Namespace.P )
                        {
                            if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                            {
                                break;
                            }

                            if (reader.XmlReader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        // Start elements with unrecognized names, text and end tags of children
                        // all reach this Read without being stored.
                        reader.XmlReader.Read(); 
                    }
                }

                // Runs after the inner loop too, stepping past the childTnLst end tag before the
                // outer condition is tested again.
                reader.XmlReader.Read();
            }
        }

        public  TemplateEffects Clone()
        {
            TemplateEffects clone = new TemplateEffects();

            // Each node is added via its own CloneTimeNode in the same order, into the clone's
            // separate list.
            foreach (TimeNode timeNode in timeNodes)
            {
                clone.timeNodes.Add(timeNode.CloneTimeNode());
            }

            clone.lvl = lvl;

            return clone;
        }

        public override string ToString()
        {
            string lvlString = "";

            // Level 0 is written; only values of -1 or below are omitted.
            if (lvl > -1)
            {
                lvlString = " lvl=\"" + lvl + "\"";
            }

            // The open and close tags are always written, so an empty template with no level
            // yields <p:tmpl></p:tmpl> rather than a self-closing tag.
            string content = "<p:tmpl" + lvlString + ">";


            // The childTnLst wrapper appears only when at least one node exists; output
            // concatenates each node's ToString in list order.
            if (timeNodes.Count > 0)
            {
                content += "<p:childTnLst>";

                for (int i = 0; i < timeNodes.Count; i++)
                {
                    content += timeNodes[i].ToString();
                }

                content += "</p:childTnLst>";
            }

            content += "</p:tmpl>";

            return content;
        }

        public IList<TimeNode> TimeNodes
        {
            get { return timeNodes; }
        }

        public long Level
        {
            get { return lvl; }
            set { lvl = value; }
        }
    }
}
