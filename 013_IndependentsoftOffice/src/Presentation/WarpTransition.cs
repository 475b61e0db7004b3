using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents a warp transition on a presentation slide.
    /// </summary>
    public class WarpTransition : Transition
    {
        private TransitionInOutDirection direction = TransitionInOutDirection.None;

        /// <summary>
        /// Creates a new WarpTransition class.
        /// </summary>
        public WarpTransition()
        {
        }

        /// <summary>
        /// Reads the direction from p14:warp and stops on the element's end tag, or on the element
        /// itself when it is empty.
        /// </summary>
        internal WarpTransition(InternalXmlReader b)
        {
            string x = "warp";

            while (true)
            {
                // A dir attribute on any node read before the closing tag is applied, and the last
                // one seen wins.
                string z = b.XmlReader.GetAttribute("dir");
                
                if (z != null && z.Length > 0)
                {
                    direction = Independentsoft.Office.EnumConverter.ParseTransitionInOutDirection(z);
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
        /// Creates a new instance of the WarpTransition class as a copy of the existing one.
        /// </summary>
        /// <returns>New WarpTransition object</returns>
        public WarpTransition Clone()
        {
            // The only state is the direction value, so this copy is complete.
            return new WarpTransition { direction = direction };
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

            // TransitionInOutDirection.None marks an unset direction, so dir is left out and
            // reading the element back gives None again.
            if (direction != TransitionInOutDirection.None)
            {
                str += @" dir=""" + Independentsoft.Office.EnumConverter.FormatTransitionInOutDirection(direction) + @"""";
            }

            return "<p14:warp" + str + "></p14:warp>";
        }

        /// <summary>
        /// Gets or sets the direction of the transition to be applied.
        /// </summary>
        public TransitionInOutDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }
    }
}
