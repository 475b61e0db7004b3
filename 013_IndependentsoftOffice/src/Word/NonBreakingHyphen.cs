namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Holds no state, so any two instances are interchangeable.
	/// </summary>
	public class NonBreakingHyphen:IRunContent
	{
		public NonBreakingHyphen()
		{
		}

		/// <summary> 
		/// Returns the child content elements. 
		/// </summary>
		/// <returns>Empty list of content elements</returns>
		public System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}

		/// <summary>
		/// Returns copy of the element.
		/// </summary>
		/// <returns>Copy of the element</returns>
		public NonBreakingHyphen Clone()
		{
			// A fresh instance is a full copy because there is no state to carry over.
			return new NonBreakingHyphen();
		}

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
			// The element has no fields, so this fixed tag is all the markup it writes.
			return "<w:noBreakHyphen/>";
		}
	}
}
