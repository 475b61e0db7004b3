/*
 * Represents a tab inside paragraph content: it has no children, stores only its parent, and
 * always turns into the same fixed text.
 */
namespace Independentsoft.Office.Odf
{
    public class Tab : IParagraphContent, IContentElement
    {
		private object parent;

		public Tab()
		{

		}

		public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}

		public IContentElement GetParent()
		{
			return (IContentElement)parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// A tab holds no state beyond its parent, so a clone is a fresh tab with no parent set.
		/// </summary>
		public Tab Clone()
		{
			return new Tab();
		}

		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			return jv.vtr(223521);
		}
	}
}
