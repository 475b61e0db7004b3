using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Transition between slides (only applied during the presentation view).
    /// </summary> 
    public class SlideTransition
    {
        /// <summary>
        /// Null means no effect element; the serialized transition is then empty.
        /// </summary>
        private Transition transition;
        private bool advanceOnClick = false;
        /// <summary>
        /// -1 stands for "no timed advance". ToString writes advTm only for values above -1, so 0
        /// is still written.
        /// </summary>
        private long advanceAfterTime = -1;
        /// <summary>
        /// None means the speed attribute is left out of the serialized XML.
        /// </summary>
        private TransitionSpeed speed = TransitionSpeed.None;

        /// <summary>
        /// Initialized a new instance of the SlideTransition class.    
        /// </summary>
        public SlideTransition()
        {
        }

        internal SlideTransition(XmlPart xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(XmlPart xmlReader)
        {
            // The attributes must be read before the loop below calls Read, because after that the
            // reader no longer sits on the transition element.
            string advOnClickAttribute = xmlReader.Reader.GetAttribute("advClick");
            string advanceAfterTimeAttribute = xmlReader.Reader.GetAttribute("advTm");
            string speedAttribute = xmlReader.Reader.GetAttribute("spd");

            // An attribute that is missing or empty leaves the field default in place: no click
            // advance, no timed advance (-1) and no speed.
            if (advOnClickAttribute != null && advOnClickAttribute.Length > 0)
            {
                advanceOnClick = EnumValue.ParseBoolean(advOnClickAttribute);
            }

            if (advanceAfterTimeAttribute != null && advanceAfterTimeAttribute.Length > 0)
            {
                // long.Parse throws on a value that is not an integer or is out of range, so a
                // malformed advTm stops parsing of the whole transition.
                advanceAfterTime = long.Parse(advanceAfterTimeAttribute);
            }

            if (speedAttribute != null && speedAttribute.Length > 0)
            {
                speed = EnumValue.GetTransitionSpeed(speedAttribute);
            }

            // Scans forward from the opening transition element until its matching end. One loop
            // handles both the effect child and the closing tag, so the reader's position on exit
            // is the transition end element or the empty element itself.
            while (true)
            {
                // Only the Presentation namespace is matched for the classic effects. An element
                // with the same local name in another namespace is skipped, and so is any unknown
                // element.
                if (xmlReader.Reader.LocalName == "blinds" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new BlindsSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "checker" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new CheckerSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "circle" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new CircleSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "comb" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new CombSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "cover" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new CoverSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "cut" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new CutSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "diamond" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    // These effects take no reader, so no attributes or children of their elements
                    // are read; only the kind of effect is kept.
                    transition = new DiamondSlideTransition();
                }
                else if (xmlReader.Reader.LocalName == "dissolve" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new DissolveSlideTransition();
                }
                else if (xmlReader.Reader.LocalName == "fade" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new FadeSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "newsflash" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new NewsFlashSlideTransition();
                }
                else if (xmlReader.Reader.LocalName == "plus" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new PlusSlideTransition();
                }
                else if (xmlReader.Reader.LocalName == "pull" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new PullSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "push" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new PushSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "random" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new RandomSlideTransition();
                }
                else if (xmlReader.Reader.LocalName == "randomBar" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new RandomBarSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "split" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new SplitSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "strips" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new StripsSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "wedge" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new WedgeSlideTransition();
                }
                else if (xmlReader.Reader.LocalName == "wheel" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new WheelSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "wipe" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new WipeSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "zoom" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && xmlReader.Reader.IsStartElement())
                {
                    transition = new ZoomSlideTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "conveyor" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new ConveyorTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "doors" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new DoorsTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "ferris" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new FerrisTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "flash" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new FlashTransition();
                }
                else if (xmlReader.Reader.LocalName == "flip" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new FlipTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "flythrough" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new FlyThroughTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "gallery" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new GalleryTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "glitter" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new GlitterTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "honeycomb" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new HoneycombTransition();
                }
                else if (xmlReader.Reader.LocalName == "pan" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new PanTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "prism" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new PrismTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "reveal" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new RevealTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "ripple" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new RippleTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "shred" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new ShredTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "switch" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new SwitchTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "vortex" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new VortexTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "warp" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new WarpTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "wheelReverse" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new WheelReverseTransition(xmlReader);
                }
                else if (xmlReader.Reader.LocalName == "window" && xmlReader.Reader.NamespaceURI == Namespace.Office2010 && xmlReader.Reader.IsStartElement())
                {
                    transition = new WindowTransition(xmlReader);
                }

                // The exit test runs after the child checks on every pass. That way a self-closing
                // transition element, which has no end tag, still ends the loop on the first pass
                // instead of reading past it.
                if (xmlReader.Reader.LocalName == "transition" && xmlReader.Reader.NamespaceURI == Namespace.Presentation && (xmlReader.Reader.NodeType == XmlNodeType.EndElement || xmlReader.Reader.IsEmptyElement))
                {
                    break;
                }

                // Each effect constructor that takes the reader may move it while parsing its own
                // element. The loop then keeps reading from wherever that constructor left it.
                xmlReader.Reader.Read();
            }
        }

        /// <summary>
        /// The effect is cloned too, so the copy and the original share no mutable effect object. A
        /// null effect stays null.
        /// </summary>
        internal SlideTransition Clone()
        {
            SlideTransition slideTransition = new SlideTransition();

            slideTransition.transition = transition?.Clone();
            slideTransition.advanceOnClick = advanceOnClick;
            slideTransition.advanceAfterTime = advanceAfterTime;
            slideTransition.speed = speed;
           
            return slideTransition;
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        /// <returns>A String that represents the current Object.</returns>
        public override string ToString()
        {
            // The attribute text is built with a leading space on each part. If nothing is set,
            // this gives a bare "<p:transition>".
            string value = "";

            if (speed != TransitionSpeed.None)
            {
                value = value + " spd=\"" + EnumValue.GetValue(speed) + "\"";
            }

            if (advanceOnClick)
            {
                value += " advClick=\"0\"";
            }

            // For example, an AdvanceAfterTime of 3000 writes advTm="3000", while -1 or any lower
            // value writes nothing.
            if (advanceAfterTime > -1)
            {
                value = value + " advTm=\"" + advanceAfterTime + "\"";
            }
            
            // An open and a close tag are always written, even with no effect, so the element is
            // never self-closing.
            string transitionXml = "<p:transition" + value + ">";

            if (transition != null)
            {
                // The effect writes its own element, including any namespace prefix it needs.
                transitionXml += transition.ToString();
            }

            transitionXml += "</p:transition>";

            return transitionXml;
        }

        /// <summary>
        /// Transition.
        /// </summary>                 
        public Transition Transition
        {
            get { return transition; }
            set { transition = value; }
        }

        /// <summary>
        /// Should a slide advance after a mouse click during the presentation.
        /// </summary>
        public bool AdvanceOnClick
        {
            get { return advanceOnClick; }
            set { advanceOnClick = value; }
        }
        /// <summary>
        /// Delayed slide advance time in milliseconds.
        /// </summary> 
        public long AdvanceAfterTime
        {
            get { return advanceAfterTime; }
            set { advanceAfterTime = value; }
        }

        /// <summary>
        /// Transition speed.
        /// </summary>
        public TransitionSpeed Speed
        {
            get { return speed; }
            set { speed = value; }
        }

    }
}
