/*
 * Holds the background properties of an element: a shade-to-title flag plus optional fill and
 * effect children. The reader-taking constructor reads the flag attribute, then walks the XML
 * reader forward and builds each recognised child from the reader while it sits on that child's
 * start tag. The walk stops at the end tag, or self-closing tag, named elementName in Namespace.P.
 * Clone copies the flag and each non-null child through the child's own Clone. ToString turns the
 * fields back into markup, writing the children in a fixed order of its own, and the properties
 * store whatever they are given with no checks.
 */
#pragma warning disable                                                              // Disable all warnings

using System;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

internal class BackgroundPropertiesElement
{
    private PictureFill pictureFill;
    private EffectDag effectDag;
    private EffectList effectList;
    private GradientFill gradientFill;
    private GroupFill groupFill;
    private NoFill noFill;
    private PatternFill patternFill;
    private SolidFill solidFill;
    /// <summary>
    /// False unless the attribute is present and non-empty, and ToString writes the attribute only
    /// when this is true.
    /// </summary>
    private bool shadeToTitle;

    internal BackgroundPropertiesElement()
    {
    }

    internal BackgroundPropertiesElement(InternalXmlReader reader)
    {
        Parse(reader);
    }

    /// <summary>
    /// Expects the reader on this element's start tag, since GetAttribute reads attributes of the
    /// current node only; the attribute must therefore be read before the loop moves the reader.
    /// </summary>
    private void Parse(InternalXmlReader reader)
    {
        // Local name whose end tag, or self-closing tag, ends the loop below.
        String elementName = jv.vtr(101460);

        String value = reader.XmlReader.GetAttribute(jv.vtr(101423));

        // A missing or empty attribute leaves shadeToTitle at its default of false.
        if (value != null && value.Length > 0)
        {
            shadeToTitle = Independentsoft.Office.Util.ParseBoolean(value);
        }

        // Each pass tests the current node against the recognised children, then checks for this
        // element's end, then advances one node, so unrecognised nodes are passed over one Read at
        // a time. If the same child appears twice, the later one replaces the earlier.
        while (true)
        {
            // The child names are matched in one fixed namespace, while the end check below uses
            // Independentsoft.Office.Namespace.P; the two need not be the same.
            if (reader.XmlReader.LocalName == jv.vtr(114009) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
            {
                pictureFill = new PictureFill(reader);
            }
            else if (reader.XmlReader.LocalName == jv.vtr(114000) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
            {
                effectDag = new EffectDag(reader);
            }
            else if (reader.XmlReader.LocalName == jv.vtr(113966) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
            {
                effectList = new EffectList(reader);
            }
            else if (reader.XmlReader.LocalName == jv.vtr(113956) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
            {
                gradientFill = new GradientFill(reader);
            }
            else if (reader.XmlReader.LocalName == jv.vtr(113971) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
            {
                // GroupFill and NoFill are built without the reader, so none of their content is
                // read; the Read at the bottom of the loop simply moves past their start tag.
                groupFill = new GroupFill();
            }
            else if (reader.XmlReader.LocalName == jv.vtr(113931) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
            {
                noFill = new NoFill();
            }
            else if (reader.XmlReader.LocalName == jv.vtr(113932) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
            {
                patternFill = new PatternFill(reader);
            }
            else if (reader.XmlReader.LocalName == jv.vtr(113939) && reader.XmlReader.NamespaceURI == jv.vtr(83999) && reader.XmlReader.IsStartElement())
            {
                solidFill = new SolidFill(reader);
            }

            // For a self-closing element, IsEmptyElement is true on the first pass, so the loop
            // ends before any Read and no children are looked for.
            if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
            {
                break;
            }

            reader.XmlReader.Read();
        }
    }

    /// <summary>
    /// Null children stay null in the copy; each non-null child is copied through its own Clone
    /// rather than assigned directly.
    /// </summary>
    internal BackgroundPropertiesElement Clone()
    {
        BackgroundPropertiesElement copy = new BackgroundPropertiesElement();

        copy.shadeToTitle = shadeToTitle;

        if (pictureFill != null)
        {
            copy.pictureFill = pictureFill.Clone();
        }

        if (effectDag != null)
        {
            copy.effectDag = effectDag.Clone();
        }

        if (effectList != null)
        {
            copy.effectList = effectList.Clone();
        }

        if (gradientFill != null)
        {
            copy.gradientFill = gradientFill.Clone();
        }

        if (groupFill != null)
        {
            copy.groupFill = groupFill.Clone();
        }

        if (noFill != null)
        {
            copy.noFill = noFill.Clone();
        }

        if (patternFill != null)
        {
            copy.patternFill = patternFill.Clone();
        }

        if (solidFill != null)
        {
            copy.solidFill = solidFill.Clone();
        }

        return copy;
    }

    /// <summary>
    /// ToString writes every non-null fill, so if several fills were set through the properties,
    /// all of them appear. The children come out in the order noFill, solidFill, gradientFill,
    /// pictureFill, patternFill, groupFill, effectDag, effectList, which differs from the order of
    /// the checks in Parse.
    /// </summary>
    public override string ToString()
    {
        String attributes = "";

        // A false flag adds nothing, so an element with the flag false and one with no flag give
        // the same text.
        if (shadeToTitle)
        {
            attributes = attributes + jv.vtr(101434);
        }

        String result = jv.vtr(101384) + attributes + jv.vtr(32431);

        if (noFill != null)
        {
            result = result + noFill.ToString();
        }

        if (solidFill != null)
        {
            result = result + solidFill.ToString();
        }

        if (gradientFill != null)
        {
            result = result + gradientFill.ToString();
        }

        if (pictureFill != null)
        {
            result = result + pictureFill.ToString();
        }

        if (patternFill != null)
        {
            result = result + patternFill.ToString();
        }

        if (groupFill != null)
        {
            result = result + groupFill.ToString();
        }

        if (effectDag != null)
        {
            result = result + effectDag.ToString();
        }

        if (effectList != null)
        {
            result = result + effectList.ToString();
        }

        // The closing text is appended after all children, so the children always sit between the
        // opening and closing text.
        result = result + jv.vtr(101376);

        return result;
    }

    /// <summary>
    /// True only for an exact, case-sensitive match on one fixed string, since string == compares
    /// ordinally; null and any other value give false.
    /// </summary>
    internal static bool IsKeyword(String value)
    {
        if (value == jv.vtr(101406))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Each setter replaces only its own field, so setting one fill never clears another.
    /// </summary>
    internal bool ShadeToTitle
    {
        get
        {
            return shadeToTitle;
        }
        set
        {
            shadeToTitle = value;
        }
    }

    internal PictureFill PictureFill
    {
        get
        {
            return pictureFill;
        }
        set
        {
            pictureFill = value;
        }
    }

    internal EffectDag EffectDag
    {
        get
        {
            return effectDag;
        }
        set
        {
            effectDag = value;
        }
    }

    internal EffectList EffectList
    {
        get
        {
            return effectList;
        }
        set
        {
            effectList = value;
        }
    }

    internal GradientFill GradientFill
    {
        get
        {
            return gradientFill;
        }
        set
        {
            gradientFill = value;
        }
    }
    internal GroupFill GroupFill
    {
        get
        {
            return groupFill;
        }
        set
        {
            groupFill = value;
        }
    }

    internal NoFill NoFill
    {
        get
        {
            return noFill;
        }
        set
        {
            noFill = value;
        }
    }

    internal PatternFill PatternFill
    {
        get
        {
            return patternFill;
        }
        set
        {
            patternFill = value;
        }
    }

    internal SolidFill SolidFill
    {
        get
        {
            return solidFill;
        }
        set
        {
            solidFill = value;
        }
    }
}
