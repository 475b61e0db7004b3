/*
 * Represents the childless w:cr run element: it has no content elements, clones to a fresh
 * instance, and always serialises as the same self-closing tag.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	public class CarriageReturn : IRunContent, IContentElement
	{
		public CarriageReturn()
		{
		}

		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public CarriageReturn Clone()
		{
			return new CarriageReturn();
		}

		IRunContent IRunContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			return "<w:cr/>";
		}
	}
}
