/*
 * Reads and writes a slide's p:transition element. Parsing reads the advClick, advTm and spd
 * attributes from the current element, then walks the reader forward node by node until the
 * closing transition element. Each recognized effect child it meets becomes the stored Transition,
 * so the last one seen wins. ToString rebuilds the element as XML text, omitting any attribute
 * whose field still holds its default. Clone makes an independent copy, with the effect duplicated
 * through CloneTransition.
 */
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
        /// The effect child of the transition element, or null when there is none; with null,
        /// ToString writes an empty pair of p:transition tags.
        /// </summary>
        private Transition transition;
        /// <summary>
        /// Defaults to false; ToString writes advClick only when this is true and always as "1", so
        /// a false value is never serialized.
        /// </summary>
        private bool advanceOnClick = false;
        /// <summary>
        /// -1 marks "not set"; ToString writes advTm only for values above -1, so 0 is still
        /// written, and 3000 gives advTm="3000".
        /// </summary>
        private long advanceAfterTime = -1;
        /// <summary>
        /// None marks "not set" and keeps spd out of the output.
        /// </summary>
        private TransitionSpeed speed = TransitionSpeed.None;

        /// <summary>
        /// Initialized a new instance of the SlideTransition class.    
        /// </summary>
        public SlideTransition()
        {
        }

        /// <summary>
        /// The reader must sit on the transition start element, because Parse reads attributes from
        /// the current node; on return the reader has been advanced to that element's end tag, or
        /// left on the element itself if it was empty.
        /// </summary>
        internal SlideTransition(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            // GetAttribute returns null for a missing attribute; the null-or-empty checks below
            // then leave the field defaults untouched.
            string advOnClickAttribute = xmlReader.XmlReader.GetAttribute("advClick");
            string advanceAfterTimeAttribute = xmlReader.XmlReader.GetAttribute("advTm");
            string speedAttribute = xmlReader.XmlReader.GetAttribute("spd");

            if (advOnClickAttribute != null && advOnClickAttribute.Length > 0)
            {
                advanceOnClick = Independentsoft.Office.Util.ParseBoolean(advOnClickAttribute);
            }

            if (advanceAfterTimeAttribute != null && advanceAfterTimeAttribute.Length > 0)
            {
                // long.Parse throws FormatException for non-numeric text and OverflowException for
                // values outside the long range; neither is caught here.
                advanceAfterTime = long.Parse(advanceAfterTimeAttribute);
            }

            if (speedAttribute != null && speedAttribute.Length > 0)
            {
                speed = global::PresentationEnumConverter.ParseTransitionSpeed(speedAttribute);
            }

            // The first pass examines the transition element itself, then each pass checks the
            // current node and reads one node further. Child constructors that take the reader may
            // consume nodes themselves, and the loop carries on from wherever they leave it.
            while (true)
            {
                // Every branch requires the local name, the namespace and a start element, so end
                // tags with the same name never create another object. Because && short-circuits,
                // IsStartElement (which calls MoveToContent and can move past whitespace or
                // comments) runs only after the name and namespace match.
                if (xmlReader.XmlReader.LocalName == "blinds" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new BlindsSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "checker" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new CheckerSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "circle" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new CircleSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "comb" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new CombSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "cover" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new CoverSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "cut" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new CutSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "diamond" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    // This effect is built with its parameterless constructor, so the reader is
                    // not passed and attributes on its element are not read. The loop steps past
                    // the element on its own.
                    transition = new DiamondSlideTransition();
                }
                else if (xmlReader.XmlReader.LocalName == "dissolve" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new DissolveSlideTransition();
                }
                else if (xmlReader.XmlReader.LocalName == "fade" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new FadeSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "newsflash" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new NewsFlashSlideTransition();
                }
                else if (xmlReader.XmlReader.LocalName == "plus" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new PlusSlideTransition();
                }
                else if (xmlReader.XmlReader.LocalName == "pull" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new PullSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "push" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new PushSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "random" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new RandomSlideTransition();
                }
                else if (xmlReader.XmlReader.LocalName == "randomBar" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new RandomBarSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "split" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new SplitSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "strips" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new StripsSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "wedge" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new WedgeSlideTransition();
                }
                else if (xmlReader.XmlReader.LocalName == "wheel" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new WheelSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "wipe" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new WipeSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "zoom" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new ZoomSlideTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "conveyor" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new ConveyorTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "doors" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new DoorsTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "ferris" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new FerrisTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "flash" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new FlashTransition();
                }
                else if (xmlReader.XmlReader.LocalName == "flip" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new FlipTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "flythrough" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new FlyThroughTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "gallery" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new GalleryTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "glitter" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new GlitterTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "honeycomb" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new HoneycombTransition();
                }
                else if (xmlReader.XmlReader.LocalName == "pan" && xmlReader.XmlReader.NamespaceURI == Namespace.A && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new PanTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "prism" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new PrismTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "reveal" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new RevealTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "ripple" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new RippleTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "shred" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new ShredTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "switch" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new SwitchTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "vortex" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new VortexTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "warp" && xmlReader.XmlReader.NamespaceURI == Namespace.P14 && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new WarpTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "wheelReverse" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new WheelReverseTransition(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "window" && xmlReader.XmlReader.NamespaceURI == Namespace.P && xmlReader.XmlReader.IsStartElement())
                {
                    transition = new WindowTransition(xmlReader);
                }

                // The loop stops on the transition end tag or on an empty transition element; for
                // <p:transition/> this happens on the first pass, right after the attributes are
                // read. The reader is left on that node, not moved past it.
                if (xmlReader.XmlReader.LocalName == "transition" && xmlReader.XmlReader.NamespaceURI == Namespace.P && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances exactly one node. This runs only when the exit test above fails, so the
                // node that ends the element is never skipped.
                xmlReader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The copy shares no effect object with the source: the effect is duplicated through
        /// CloneTransition, and the null-conditional keeps a missing effect null. The scalar fields
        /// are value types and are copied directly.
        /// </summary>
        internal SlideTransition Clone()
        {
            SlideTransition slideTransition = new SlideTransition();

            slideTransition.transition = transition?.CloneTransition();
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
            // Attributes are collected in this string, each with a leading space, and appear in
            // the order spd, advClick, advTm.
            string value = "";

            if (speed != TransitionSpeed.None)
            {
                // The enum is converted back to its attribute text by the same converter class
                // used when parsing.
                value = value + " spd=\"" + global::PresentationEnumConverter.FormatTransitionSpeed(speed) + "\"";
            }

            if (advanceOnClick)
            {
                value += " advClick=\"1\"";
            }

            // A stored value of 500 appends advTm="500"; -1, or any lower value set through the
            // property, appends nothing.
            if (advanceAfterTime > -1)
            {
                value = value + " advTm=\"" + advanceAfterTime + "\"";
            }
            
            // The element is always written with the p: prefix as an explicit start and end tag,
            // never self-closed; with all defaults and no effect the result is
            // "<p:transition></p:transition>".
            string transitionXml = "<p:transition" + value + ">";

            if (transition != null)
            {
                // The effect contributes its own XML text through its ToString override, placed
                // between the tags.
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
            // Returns the effect found while parsing, the one assigned through this property, or
            // null.
            get { return transition; }
            // Accepts null, which removes the effect; ToString then writes no child element.
            set { transition = value; }
        }

        /// <summary>
        /// Should a slide advance after a mouse click during the presentation.
        /// </summary>
        public bool AdvanceOnClick
        {
            // Only true changes the output, as advClick="1".
            get { return advanceOnClick; }
            set { advanceOnClick = value; }
        }
        /// <summary>
        /// Delayed slide advance time in milliseconds.
        /// </summary> 
        public long AdvanceAfterTime
        {
            // Any value of -1 or lower is treated as unset and is left out of ToString's output.
            get { return advanceAfterTime; }
            set { advanceAfterTime = value; }
        }

        /// <summary>
        /// Transition speed.
        /// </summary>
        public TransitionSpeed Speed
        {
            // Setting None removes spd from the output; any other value is written through the
            // converter.
            get { return speed; }
            set { speed = value; }
        }

    }
}
