using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// The complete set of adjustments that can be stored as adjustment handles of a shape.
    /// </summary>
    public class HandleSet : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        private IList<Handle> handles = new List<Handle>();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HandleSet()
        {

        }
        internal HandleSet(AttributeParser xmlParser)
        {
            Parse(xmlParser);
        }

        /// <summary>
        /// The Handle constructor leaves the reader on that handle's end tag or empty tag, which
        /// never matches "handles". The following Read therefore moves on to the next sibling. An
        /// empty &lt;v:handles/&gt; breaks on the first pass with no handles.
        /// </summary>
        private void Parse(AttributeParser xmlParser)
        {
            string elementName = "handles";

            while (true)
            {
                // IsStartElement moves past whitespace and comments to the next content node
                // before testing.
                if (xmlParser.Reader.IsStartElement() && xmlParser.Reader.LocalName == "h" && xmlParser.Reader.NamespaceURI == Namespace.Vml)
                {
                    Handle handle = new Handle(xmlParser);
                    handles.Add(handle);
                }

                if (xmlParser.Reader.LocalName == elementName && xmlParser.Reader.NamespaceURI == Namespace.Vml)
                {
                    if (xmlParser.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (xmlParser.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                xmlParser.Reader.Read();
            }
        }

        /// <summary>
        /// Returns all the content elements of the current element.
        /// </summary>
        /// <returns>Content elements.</returns>   
        public IList<IContentElement> GetContentElements()
        {
            // Handles are not reported as content elements. A new empty list is returned on each
            // call.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Clones this object.
        /// </summary>        
        public HandleSet Clone()
        {
            HandleSet newHandleSet = new HandleSet();
            // Each handle is cloned, so editing the copy never touches the original's handles.
            foreach (Handle item in handles)
            {
                newHandleSet.handles.Add(item.Clone());
            }

            return newHandleSet;
        }

        /// <summary>
        /// The interface clones return the same deep copy as the public Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the markup of the current element.
        /// </summary>
        public override string ToString()
        {
            // The wrapper is written even when there are no handles, giving
            // "<v:handles></v:handles>".
            string markup = "<v:handles>";

            for (int i = 0; i < handles.Count; i++)
            {
                markup += handles[i].ToString();
            }

            markup += "</v:handles>";

            return markup;
        }

        /// <summary>
        /// Returns all handles for the current element.
        /// </summary>   
        public IList<Handle> Handles
        {
            // This is the live list, not a copy. Adding or removing items changes what ToString
            // writes.
            get { return handles; }
        }

    }
}
