/*
 * Represents a stateless VML AnchorLock element that always writes itself as <x:AnchorLock/> and
 * reports no children.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
    public class AnchorLock : IShapeElement, IGroupElement, IContentElement, IVmlElement
    {
        public AnchorLock()
        {
        }
        
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public AnchorLock Clone()
        {
            return new AnchorLock();
        }
        
        /// <summary>
        /// All three explicit interface Clone methods forward to the public Clone, so each one
        /// returns a new AnchorLock.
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

        public override string ToString()
        {
            return "<x:AnchorLock/>";
        }
    }
}
