/*
 * Represents a soft page break, an element with no content that can sit in text, index, cell and
 * paragraph content; each interface's Clone returns a fresh instance and ToString writes the fixed
 * self-closing tag.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf;

public class SoftPageBreak : ITextContent, IIndexContent, IContentElement, ICellContent, IParagraphContent
{
    private IContentElement parent;

    public SoftPageBreak()
    {
    }

    /// <summary>
    /// Returns a new empty list on each call, since the element has no children.
    /// </summary>
    public IList<IContentElement> GetContentElements()
    {
        return new List<IContentElement>(0);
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
    /// The copy has no parent until a container sets one.
    /// </summary>
    public SoftPageBreak Clone()
    {
        return new SoftPageBreak();
    }

    ITextContent ITextContent.Clone()
    {
        return Clone();
    }

    ICellContent ICellContent.Clone()
    {
        return Clone();
    }

    IParagraphContent IParagraphContent.Clone()
    {
        return Clone();
    }

    IIndexContent IIndexContent.Clone()
    {
        return Clone();
    }

    public override string ToString()
    {
        return "<text:soft-page-break/>";
    }
}
