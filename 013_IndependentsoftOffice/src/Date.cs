/*
 * Holds a date as a plain string inside paragraph content. ToString returns that string unchanged,
 * Clone copies only the string and leaves the parent unset, and GetContentElements always hands
 * back a new empty list because a date has no child elements.
 */
using Independentsoft.Office.Odf;

internal class Date : IParagraphContent, IContentElement
{
	internal string dateValue;

	private IContentElement parent;

	IParagraphContent IParagraphContent.Clone()
	{
		return Clone();
	}

	public IContentElement GetParent()
	{
		return parent;
	}

	void IContentElement.SetParent(IContentElement parent)
	{
		this.parent = parent;
	}

	public Date Clone()
	{
		return new Date() { dateValue = dateValue };
	}

	public System.Collections.Generic.IList<IContentElement> GetContentElements()
	{
		return new System.Collections.Generic.List<IContentElement>();
	}

	public override string ToString()
	{
		return dateValue;
	}
}
