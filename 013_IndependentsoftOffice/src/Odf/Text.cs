/*
 * Wraps a run of paragraph text as a leaf content element. It has no children, keeps a parent link
 * set through the interface, and renders as its escaped string.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class Text : IParagraphContent, IContentElement
	{
		string text;
		IContentElement parent;

		public Text()
		{

		}

		public Text(string text)
		{
			this.text = text;
		}

		/// <summary>
		/// Each call returns a new empty list, so changing it never affects this element.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Only the text is copied; the copy's parent stays null until it is attached somewhere.
		/// </summary>
		public Text Clone()
		{
			return new Text
			{
				text = this.text
			};
		}

		IParagraphContent IParagraphContent.Clone()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			return text.ToEscapedString();
		}

		public string Value
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}
	}
}
