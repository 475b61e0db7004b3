using System.Collections.Generic;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Template of time nodes for one level, written as a tmpl element with an optional childTnLst.
    /// </summary>
    public  class TemplateEffects
    {
        private IList<TimeNode> timeNodes = new List<TimeNode>();
        /// <summary>
        /// -1 marks "no lvl attribute"; only values of 0 or more are written.
        /// </summary>
        private long lvl = -1;

        public TemplateEffects()
        { 
            
        }

        internal TemplateEffects(FragmentReader reader)
        {
            ParseTmpl(reader);
        }

        /// <summary>
        /// The level is read first, because the loop below moves the reader away from the tmpl
        /// start tag.
        /// </summary>
        private void ParseTmpl(FragmentReader reader)
        {
            string[] names = { "tmpl" };

            string lvlString = reader.reader.GetAttribute("lvl");

            if (lvlString != null && lvlString.Length > 0)
            {
                // Throws on non-numeric text; empty or missing text keeps -1.
                lvl = long.Parse(lvlString);
            }

            // Runs until the closing tmpl tag or a self-closing tmpl element is reached.
            while (!(reader.reader.LocalName == names[0] && reader.reader.NamespaceURI == Namespace.Presentation && (reader.reader.IsEmptyElement || reader.reader.NodeType == System.Xml.XmlNodeType.EndElement)))
            {
                // Only a childTnLst start tag starts the inner scan; other children are stepped
                // over by the outer Read.
                if (reader.reader.LocalName == "childTnLst" && reader.reader.NamespaceURI == Namespace.Presentation && reader.reader.IsStartElement())
                {
                    while (true)
                    {
                        // Each recognised child parser is expected to leave the reader on that
                        // child's end, so the Read below moves to the next sibling. Unknown
                        // elements are passed over without being stored.
                        if (reader.reader.IsStartElement())
                        {
                            if ((reader.reader.LocalName == "anim" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                Animation animation = new Animation(reader);
                                timeNodes.Add(animation);                                               
                            }
                            else if ((reader.reader.LocalName == "animClr" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                AnimationColorBehavior animationColorBehavior = new AnimationColorBehavior(reader);
                                timeNodes.Add(animationColorBehavior);
                            }
                            else if ((reader.reader.LocalName == "animEffect" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                AnimationEffect animationEffect = new AnimationEffect(reader);
                                timeNodes.Add(animationEffect);
                            }
                            else if ((reader.reader.LocalName == "animMotion" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                AnimationMotion animationMotion = new AnimationMotion(reader);
                                timeNodes.Add(animationMotion);
                            }
                            else if ((reader.reader.LocalName == "animRot" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                AnimationRotation animationRotation = new AnimationRotation(reader);
                                timeNodes.Add(animationRotation);
                            }
                            else if ((reader.reader.LocalName == "animScale" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                AnimationScale animationScale = new AnimationScale(reader);
                                timeNodes.Add(animationScale);
                            }
                            else if ((reader.reader.LocalName == "audio" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                Audio audio = new Audio(reader);
                                timeNodes.Add(audio);
                            }
                            else if ((reader.reader.LocalName == "cmd" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                Command command = new Command(reader);
                                timeNodes.Add(command);
                            }
                            else if ((reader.reader.LocalName == "excl" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                Exclusive exclusive = new Exclusive(reader);
                                timeNodes.Add(exclusive);
                            }
                            else if ((reader.reader.LocalName == "par" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                ParallelTimeNode parallelTimeNode = new ParallelTimeNode(reader);
                                timeNodes.Add(parallelTimeNode);
                            }
                            else if ((reader.reader.LocalName == "seq" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                SequenceTimeNode sequenceTimeNode = new SequenceTimeNode(reader);
                                timeNodes.Add(sequenceTimeNode);
                            }
                            else if ((reader.reader.LocalName == "set" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                SetTimeNodeBehavior setTimeNodeBehavior = new SetTimeNodeBehavior(reader);
                                timeNodes.Add(setTimeNodeBehavior);
                            }
                            else if ((reader.reader.LocalName == "video" && reader.reader.NamespaceURI == Namespace.Presentation))
                            {
                                Video video = new Video(reader);
                                timeNodes.Add(video);
                            }
                        }

                        // Leaves the inner loop at the end of the list, or at once for an empty
                        // list, so the outer Read continues past it.
                        if (reader.reader.LocalName == "childTnLst" && reader.reader.NamespaceURI == Namespace.Presentation )
                        {
                            if (reader.reader.NodeType == System.Xml.XmlNodeType.EndElement)
                            {
                                break;
                            }

                            if (reader.reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.reader.Read(); 
                    }
                }

                reader.reader.Read();
            }
        }

        public  TemplateEffects Clone()
        {
            TemplateEffects clone = new TemplateEffects();

            // Deep copy: each node is cloned, so changes to the copy do not reach the original's
            // nodes.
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

            if (lvl > -1)
            {
                lvlString = " lvl=\"" + lvl + "\"";
            }

            string content = "<p:tmpl" + lvlString + ">";


            // An empty list writes no childTnLst wrapper, only "<p:tmpl></p:tmpl>" or the lvl
            // form.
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

        /// <summary>
        /// Returns the live list, so callers add or remove nodes directly; there is no setter.
        /// </summary>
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
