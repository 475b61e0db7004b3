using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents a vortex transition on a presentation slide.
    /// </summary>
    public class VortexTransition : Transition
    {
        private TransitionSideDirection direction = TransitionSideDirection.None;

        /// <summary>
        /// Creates a new VortexTransition class.
        /// </summary>
        public VortexTransition()
        {
        }

        /// <summary>
        /// Reads the direction from p14:vortex and stops on the element's end tag, or on the
        /// element itself when it is empty.
        /// </summary>
        internal VortexTransition(InternalXmlReader b)
        {
            string x = "vortex";

            while (true)
            {
                // A dir attribute on any node read before the closing tag is applied, and the last
                // one seen wins.
                string z = b.XmlReader.GetAttribute("dir");
                
                if (z != null && z.Length > 0)
                {
                    direction = global::PresentationEnumConverter.ParseTransitionSideDirection(z);
                }

                if (b.XmlReader.LocalName == x && b.XmlReader.NamespaceURI == Namespace.P14 && (b.XmlReader.NodeType == XmlNodeType.EndElement || b.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    b.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Creates a new instance of the VortexTransition class as a copy of the existing one.
        /// </summary>
        /// <returns>New VortexTransition object</returns>
        public VortexTransition Clone()
        {
            // The only state is the direction value, so this copy is complete.
            return new VortexTransition { direction = direction };
        }

        internal override Transition CloneTransition() 
        {
            return Clone();
        }

        /// <summary>
        /// Returns the XML representation of the object.
        /// </summary>
        /// <returns>The XML representation</returns>
        public override string ToString()
        {
            string str = "";

            // TransitionSideDirection.None marks an unset direction, so dir is left out and
            // reading the element back gives None again.
            if (direction != TransitionSideDirection.None)
            {
                str += @" dir=""" + global::PresentationEnumConverter.FormatTransitionSideDirection(direction) + @"""";
            }

            return "<p14:vortex" + str + "></p14:vortex>";
        }

        /// <summary>
        /// Gets or sets the direction of the transition to be applied.
        /// </summary>
        public TransitionSideDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }
    }
}
