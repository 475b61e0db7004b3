/*
 * Represents a run of spaces in a paragraph as a text:s element whose count is written as the
 * text:c attribute.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf;

public class Space : IParagraphContent, IContentElement
{
    private int count = 0;
    private IContentElement parent;

    public Space()
    {
    }

    public Space(int count)
    {
        this.count = count;
    }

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

    public Space Clone()
    {
        // Only the count is copied; the copy starts without a parent.
        Space copy = new()
        {
            count = count
        };

        return copy;
    }

    IParagraphContent IParagraphContent.Clone()
    {
        return Clone();
    }

    public override string ToString()
    {
        string s = "<text:s";

        // A count of zero or less writes no text:c attribute, e.g. Count 3 gives <text:s
        // text:c="3" /> while Count 0 gives <text:s />.
        if (count > 0)
        {
            s += " text:c=\"" + count.ToString() + "\"";
        }

        s += " />";

        return s;
    }

    public int Count
    {
        get
        {
            return count;
        }
        set
        {
            count = value;
        }
    }
}
