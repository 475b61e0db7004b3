namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Specifies a place that will receive the current page number when this field is
	/// evaluated.
	/// </summary>
	public class PageNumberBlock:IRunContent
	{
		public PageNumberBlock()
		{
		}

		/// <summary> 
		/// Returns the child content elements. 
		/// </summary>
		/// <returns>Empty list of content elements</returns>
		public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			// A new list is returned on each call, so a caller that adds to it changes nothing in
			// this element.
			return new System.Collections.Generic.List<IContentElement>();
		}

		/// <summary>
		/// Returns copy of the element.
		/// </summary>
		/// <returns>Copy of the element</returns>
		public PageNumberBlock Clone()
		{
			return new PageNumberBlock();
		}

		/// <summary>
		/// The interface copy forwards to the typed Clone, so both paths give the same result.
		/// </summary>
		IRunContent IRunContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Returns element XML.
		/// </summary>
		/// <returns>Element XML</returns>
		public override string ToString()
		{
			// This text is the markup written into the run; it carries no state, so every instance
			// writes the same tag.
			return "<w:pgNum/>";
		}
	}
}
