/*
 * Field is the shared base for these text fields, exposing them both as paragraph content and as
 * content elements. Paragraph-content cloning goes through each subclass's CloneField, and the
 * parent link is set only through the explicit SetParent.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public abstract class Field : IParagraphContent, IContentElement
    {
        /// <summary>
        /// Stays null until SetParent is called; the subclasses' Clone methods leave it null.
        /// </summary>
        internal IContentElement parent;

        internal abstract Field CloneField();

        public abstract IList<IContentElement> GetContentElements();

        IParagraphContent IParagraphContent.Clone()
        {
            return CloneField();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

       void IContentElement.SetParent(IContentElement parent)
       {
           this.parent = parent;
       }
    }
}
