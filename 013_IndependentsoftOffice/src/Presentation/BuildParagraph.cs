/*
 * Holds the build settings of one paragraph animation element (bldP): shape and group ids, build
 * type and level, background and reverse flags, an auto-advance time and a list of template
 * effects. The internal constructor reads the attributes from an XML reader on the start tag. It
 * then walks the child nodes, creating a TemplateEffects from the reader for each tmpl found
 * inside a tmplLst, until it reaches the end of bldP. ToString rebuilds the element text from the
 * fields, leaving out values still at their sentinels. Clone produces a copy with its own list of
 * cloned template effects.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class BuildParagraph : BuildElement
    {
        /// <summary>
        /// Exposed directly through the TemplateEffects property, so callers edit this live list;
        /// ToString writes one entry per item, in list order.
        /// </summary>
        private IList<TemplateEffects> templateEffects = new List<TemplateEffects>();
        /// <summary>
        /// Three states: -2 (the default) means no advAuto attribute, -1 stands for the text
        /// "indefinite", and 0 or more is a numeric time. For example, advAuto="indefinite" parses
        /// to -1 and ToString writes it back as indefinite, while -2 writes nothing.
        /// </summary>
        private long      autoAdvanceTime = -2;
        private bool      animateBackground;
        private bool      autoUpdateAnimationBackground;
        /// <summary>
        /// -1 means unset; ToString writes bldLvl only for values of 0 or more.
        /// </summary>
        private long      buildLevel     = -1;
        private ParagraphBuildType buildType  = ParagraphBuildType.None;
        private long  groupID        = -1;
        private bool      reverse;
        private string    shapeID;
        private bool      uiExpand;

        public BuildParagraph()
        {
        }

        internal BuildParagraph(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read before the reader moves, since GetAttribute applies only to the
        /// current node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "bldP";

            string name    = reader.XmlReader.GetAttribute("spid");
            string autoAdvanceTimeString = reader.XmlReader.GetAttribute("advAuto");
            string animateBackgroundString = reader.XmlReader.GetAttribute("animBg");
            string autoUpdateString = reader.XmlReader.GetAttribute("autoUpdateAnimBg");
            string buildLevelString = reader.XmlReader.GetAttribute("bldLvl");
            string buildTypeString = reader.XmlReader.GetAttribute("build");
            string groupIDString = reader.XmlReader.GetAttribute("grpId");
            string reverseString = reader.XmlReader.GetAttribute("rev");
            string uiExpandString  = reader.XmlReader.GetAttribute("uiExpand");

            shapeID = name;

            if(autoAdvanceTimeString != null && autoAdvanceTimeString.Length > 0)
            {
                // The keyword must match exactly, including case; any other text goes to
                // long.Parse, which throws if it is not an integer.
                if(autoAdvanceTimeString == "indefinite")
                {
                    autoAdvanceTime = -1;
                }
                else
                {
                    autoAdvanceTime = long.Parse(autoAdvanceTimeString);
                }
            }

            if(animateBackgroundString != null && animateBackgroundString.Length > 0)
            {
                animateBackground = Util.ParseBoolean(animateBackgroundString);
            }

            if(autoUpdateString != null && autoUpdateString.Length > 0)
            {
                autoUpdateAnimationBackground = Util.ParseBoolean(autoUpdateString);
            }

            if(buildLevelString != null && buildLevelString.Length > 0)
            {
                buildLevel = long.Parse(buildLevelString);
            }

            if(buildTypeString != null && buildTypeString.Length > 0)
            {
                buildType = global::PresentationEnumConverter.ParseParagraphBuildType(buildTypeString);
            }

            if(groupIDString != null && groupIDString.Length > 0)
            {
                groupID = long.Parse(groupIDString);
            }

            if(reverseString != null && reverseString.Length > 0)
            {
                reverse = Util.ParseBoolean(reverseString);
            }

            if(uiExpandString != null && uiExpandString.Length > 0)
            {
                uiExpand = Util.ParseBoolean(uiExpandString);
            }

            // Runs until the reader sits on the closing bldP tag, or on bldP itself when it is
            // self-closing. In that case no Read happens and no children are examined.
            while(true)
            {
                // IsStartElement is also true for a self-closing tmplLst; the inner loop then
                // breaks on its first pass at the IsEmptyElement check.
                if(reader.XmlReader.LocalName == "tmplLst" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        // Scans forward node by node, turning each tmpl start tag into a
                        // TemplateEffects, until the tmplLst end tag or an empty tmplLst. The
                        // outer loop then reads past that tag.
                        while(true)
                        {
                            if(reader.XmlReader.LocalName == "tmpl" && reader.XmlReader.NamespaceURI == Namespace.P)
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    // The TemplateEffects constructor receives this same reader,
                                    // so the position where it leaves the reader decides which
                                    // node the following checks and Read see.
                                    TemplateEffects template = new TemplateEffects(reader);
                                    templateEffects.Add(template);
                                }
                            }

                            if(reader.XmlReader.LocalName == "tmplLst" && reader.XmlReader.NamespaceURI == Namespace.P)
                            {
                                if(reader.XmlReader.NodeType == XmlNodeType.EndElement)
                                {
                                    break;
                                }
                                else if(reader.XmlReader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.XmlReader.Read(); 
                        }
                    }
                }

                // This check runs on every pass, after any template list, so parsing stops at the
                // bldP end even when no tmplLst appears.
                if((reader.XmlReader.LocalName == localName) && (reader.XmlReader.NamespaceURI == Namespace.P) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The copy gets its own list filled with a clone of each effect, so adding or removing
        /// effects on the copy does not change this instance.
        /// </summary>
        public BuildParagraph Clone()
        {
            BuildParagraph build = new BuildParagraph();

            foreach(TemplateEffects templateEffect in templateEffects)
            {
                build.templateEffects.Add(templateEffect.Clone());
            }

            build.autoAdvanceTime = this.autoAdvanceTime;
            build.animateBackground = this.animateBackground;
            build.autoUpdateAnimationBackground = this.autoUpdateAnimationBackground;
            build.buildLevel = this.buildLevel;
            build.buildType = this.buildType;
            build.groupID = this.groupID;
            build.reverse = this.reverse;
            build.shapeID = this.shapeID;
            build.uiExpand = this.uiExpand;

            return build;
        }

        /// <summary>
        /// Clones the build element.
        /// </summary>
        /// <returns>A copy of the current build element.</returns>
        public override BuildElement CloneBuildElement()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the entire content of any object of this class in well-formed XML format.
        /// </summary>
        /// <returns>Any text in well-formed XML format</returns>
        public override string ToString()
        {
            string returnValue = "";

            if(shapeID != null)
            {
                returnValue += "spid=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(shapeID) + "\" ";
            }

            if(this.groupID > -1)
            {
                returnValue += "grpId=\"" + this.groupID.ToString() + "\" ";
            }

            if(uiExpand)
            {
                returnValue += "uiExpand=\"1\" ";
            }

            if(buildType != ParagraphBuildType.None)
            {
                returnValue += "build=\"" + global::PresentationEnumConverter.FormatParagraphBuildType(buildType) + "\" ";
            }

            if(buildLevel > -1)
            {
                returnValue += "bldLvl=\"" + buildLevel.ToString() + "\" ";
            }

            // Flags are written only when true, as "1"; false values produce no attribute, so
            // false and absent read back the same way.
            if(animateBackground)
            {
                returnValue += "animBg=\"1\" ";
            }

            if(autoUpdateAnimationBackground)
            {
                returnValue += "autoUpdateAnimBg=\"1\" ";
            }

            if(reverse)
            {
                returnValue += "rev=\"1\" ";
            }

            // -2 and lower write no attribute, -1 writes the keyword, and for example 500 writes
            // advAuto="500".
            if(autoAdvanceTime == -1)
            {
                returnValue += "advAuto=\"" + "indefinite" + "\" ";
            }
            else if(autoAdvanceTime > -1)
            {
                returnValue += "advAuto=\"" + autoAdvanceTime.ToString() + "\" ";
            }

            // The opening tag is never self-closing; an element with no template effects becomes
            // an opening tag followed directly by </bldP>.
            string elementString = "<bldP " + returnValue + ">";

            // The tmplLst wrapper is written only when at least one effect exists, so an empty
            // list leaves no tmplLst element in the output.
            if(templateEffects.Count > 0)
            {
                elementString += "<tmplLst>";

                for(int i = 0; i < templateEffects.Count; i++)
                {
                    elementString += templateEffects[i].ToString();
                }

                elementString += "</tmplLst>";
            }

            elementString += "</bldP>";

            return elementString;
        }

        /// <summary>
        /// Read-only property that returns the internal list itself, so changes made through it
        /// show up in this object's ToString output and in later clones.
        /// </summary>
        public IList<TemplateEffects> TemplateEffects
        {
            get
            {
                return templateEffects;
            }
        }

        public long AutoAdvanceTime
        {
            get
            {
                return autoAdvanceTime;
            } 
            set
            {
                autoAdvanceTime = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the paragraph background animates.
        /// </summary>
        public bool AnimateBackground
        {
            get
            {
                return animateBackground;
            } 
            set
            {
                animateBackground = value;
            }
        }

        public bool AutoUpdateAnimationBackground
        {
            get
            {
                return autoUpdateAnimationBackground;
            } 
            set
            {
                autoUpdateAnimationBackground = value;
            }
        }

        public long BuildLevel
        {
            get
            {
                return buildLevel;
            } 
            set
            {
                buildLevel = value;
            }
        }

        public ParagraphBuildType BuildType
        {
            get
            {
                return buildType;
            } 
            set
            {
                buildType = value;
            }
        }

        public long GroupID
        {
            get
            {
                return groupID;
            } 
            set
            {
                groupID = value;
            }
        }

        public bool Reverse
        {
            get
            {
                return reverse;
            } 
            set
            {
                reverse = value;
            }
        }

        public string ShapeID
        {
            get
            {
                return shapeID;
            } 
            set
            {
                shapeID = value;
            }
        }

        public bool UIExpand
        {
            get
            {
                return uiExpand;
            } 
            set
            {
                uiExpand = value;
            }
        }
    }
}
