using System;
using System.Collections.Generic;
using System.Collections;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a soft hyphen. 
    /// </summary>
    public class SoftHyphen : IRunContent, IContentElement
    {
        /// <summary>
        /// Initializes a new instance of the SoftHyphen class. 
        /// </summary>
        public SoftHyphen()
        {
        }

        /// <summary>
        /// A soft hyphen holds no child content, so this always returns a new empty list that
        /// callers may change freely.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }
        
        /// <summary>
        /// Returns a deep copy of the SoftHyphen object.
        /// </summary>
        /// <returns></returns>
        public SoftHyphen Clone()
        {
            // The class has no state, so a new instance is an exact copy.
            return new SoftHyphen();
        }

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }
        
        /// <summary>        
        /// Convert to string representation for debugging.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return "<softHyphen/>";
        }
    }
}
