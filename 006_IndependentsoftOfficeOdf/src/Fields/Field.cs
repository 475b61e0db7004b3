/*
 * Base for every field: the paragraph-content Clone is routed to each subclass's CloneField, and
 * the parent is stored through the explicit IContentElement.SetParent.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public abstract class Field : IParagraphContent, IContentElement
	{
		IParagraphContent IParagraphContent.Clone()
		{
			return CloneField();
		}
		
		internal abstract Field CloneField();		
		public abstract IList<IContentElement> GetContentElements();

		public IContentElement GetParent()
		{			
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		internal IContentElement parent;
	}
}
