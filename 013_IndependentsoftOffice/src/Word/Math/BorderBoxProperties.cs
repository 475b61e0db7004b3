/*
 * Holds the on/off settings of a math border box (four hidden edges and four strike lines) plus a
 * ControlProperties child, and converts them between m:borderBoxPr XML and objects. The internal
 * constructor hands an InternalXmlReader to Parse, which walks forward node by node, setting one
 * field for each recognised m: element, until it reaches the closing or empty m:borderBoxPr.
 * ToString writes the same fields in a fixed order. It leaves out every flag still at
 * ExtendedBoolean.False and an empty ControlProperties, so IsEmpty can detect a box with nothing
 * set by comparing against the bare open/close tag pair. Clone and the properties work directly on
 * the same private fields.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Math;

public class BorderBoxProperties
{
    /// <summary>
    /// Each flag uses three states here. False means the element was absent and is not written;
    /// True is written as a bare element; Off is written with m:val="off". Every field starts at
    /// False, so a new instance writes no child elements.
    /// </summary>
    private ExtendedBoolean    hideBottomEdge = ExtendedBoolean.False;                       // m:hideBot
    private ExtendedBoolean    hideLeftEdge = ExtendedBoolean.False;                         // m:hideLeft
    private ExtendedBoolean    hideRightEdge = ExtendedBoolean.False;                        // m:hideRight
    private ExtendedBoolean    hideTopEdge = ExtendedBoolean.False;                          // m:hideTop
    private ExtendedBoolean    strikethroughBottomLeftToTopRight = ExtendedBoolean.False;    // m:strikeBLTR
    private ExtendedBoolean    strikethroughHorizontal = ExtendedBoolean.False;              // m:strikeH
    private ExtendedBoolean    strikethroughTopLeftToBottomRight = ExtendedBoolean.False;    // m:strikeTLBR
    private ExtendedBoolean    strikethroughVertical = ExtendedBoolean.False;                // m:strikeV
    /// <summary>
    /// Starts as a new instance and Parse only ever replaces it with another new instance, so it is
    /// never null and ToString and Clone call it without a check.
    /// </summary>
    private ControlProperties  controlProperties = new ControlProperties();                  // m:ctrlPr

    public BorderBoxProperties()
    {
    }

    /// <summary>
    /// Used while reading a document. Parsing begins at the reader's current node, and on return
    /// the reader is left on the m:borderBoxPr end tag, or on the element itself when it was empty,
    /// not past it.
    /// </summary>
    internal BorderBoxProperties(InternalXmlReader reader)
    { 
        Parse(reader); 
    }

    /// <summary>
    /// Each pass tests the current node against the known child names, then checks for the end of
    /// m:borderBoxPr before advancing. Because of that order, if the reader starts on an empty
    /// &lt;m:borderBoxPr/&gt; the first pass stops without any Read. Elements with other names are
    /// passed over. When the same element appears twice, the later one overwrites the earlier
    /// value.
    /// </summary>
    private void Parse(InternalXmlReader reader)
    {
        while (true)
        {
            if (reader.XmlReader.LocalName == "hideTop" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                // The val attribute is looked up only in the m namespace; an unprefixed val has no
                // namespace, is not found, and is treated as missing.
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    // Worked cases: <m:hideTop/> has no val and gives True; a val that
                    // Util.ParseBoolean accepts as true gives True; any other val gives Off, never
                    // False, so an explicit false is written back as m:val="off" rather than
                    // dropped.
                    if (Util.ParseBoolean(stringValue))
                    {                   
                        hideTopEdge = ExtendedBoolean.True;
                    }
                    else
                    {
                        hideTopEdge = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    hideTopEdge = ExtendedBoolean.True;
                }
            }            
            else if (reader.XmlReader.LocalName == "hideLeft" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                        hideLeftEdge = ExtendedBoolean.True;
                    }
                    else
                    {
                        hideLeftEdge = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    hideLeftEdge = ExtendedBoolean.True;
                }
            }                       
            else if (reader.XmlReader.LocalName == "hideBot" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                        hideBottomEdge = ExtendedBoolean.True;
                    }
                    else
                    {
                        hideBottomEdge = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    hideBottomEdge = ExtendedBoolean.True;
                }
            }                      
            else if (reader.XmlReader.LocalName == "hideRight" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                        hideRightEdge = ExtendedBoolean.True;
                    }
                    else
                    {
                        hideRightEdge = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    hideRightEdge = ExtendedBoolean.True;
                }
            }           
            else if (reader.XmlReader.LocalName == "strikeH" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                        strikethroughHorizontal = ExtendedBoolean.True;
                    }
                    else
                    {
                        strikethroughHorizontal = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    strikethroughHorizontal = ExtendedBoolean.True;
                }
            }           
            else if (reader.XmlReader.LocalName == "strikeV" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                        strikethroughVertical = ExtendedBoolean.True;
                    }
                    else
                    {
                        strikethroughVertical = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    strikethroughVertical = ExtendedBoolean.True;
                }
            }           
            else if (reader.XmlReader.LocalName == "strikeTLBR" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                        strikethroughTopLeftToBottomRight = ExtendedBoolean.True;
                    }
                    else
                    {
                        strikethroughTopLeftToBottomRight = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    strikethroughTopLeftToBottomRight = ExtendedBoolean.True;
                }
            }       
            else if (reader.XmlReader.LocalName == "strikeBLTR" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                        strikethroughBottomLeftToTopRight = ExtendedBoolean.True;
                    }
                    else
                    {
                        strikethroughBottomLeftToTopRight = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    strikethroughBottomLeftToTopRight = ExtendedBoolean.True;
                }
            }      
            else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                // The nested constructor reads the m:ctrlPr content from the same shared reader;
                // the Read at the bottom of this loop then continues from wherever that
                // constructor left it.
                controlProperties = new ControlProperties(reader);
            }      

            // EndElement catches </m:borderBoxPr>; IsEmptyElement catches the self-closing form,
            // which produces no separate end node. Testing before Read leaves the caller
            // positioned on this element's last node.
            if (reader.XmlReader.LocalName == "borderBoxPr" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
            {
                break;
            }

            // Advances one node at a time, including whitespace and the end tags of children,
            // which match none of the tests above and are skipped.
            reader.XmlReader.Read();
        }
    }

    /// <summary>
    /// Copies the current object.
    /// </summary>
    /// <returns>Copied BorderBoxProperties object.</returns>
    public BorderBoxProperties Clone()
    {
        // Fields are assigned one by one, and controlProperties goes through
        // ControlProperties.Clone rather than copying the reference held here. A field added to
        // the class must also be listed here, or the copy keeps its default of False.
        BorderBoxProperties copy = new BorderBoxProperties();

        copy.controlProperties              = controlProperties.Clone();
        copy.hideBottomEdge                 = hideBottomEdge;
        copy.hideTopEdge                    = hideTopEdge;
        copy.hideLeftEdge                   = hideLeftEdge;
        copy.hideRightEdge                  = hideRightEdge;
        copy.strikethroughBottomLeftToTopRight = strikethroughBottomLeftToTopRight;
        copy.strikethroughHorizontal = strikethroughHorizontal;
        copy.strikethroughTopLeftToBottomRight = strikethroughTopLeftToBottomRight;
        copy.strikethroughVertical = strikethroughVertical;
        
        return copy;
    }

    public override string ToString()
    {
        // Output order is fixed (hideTop, hideBot, hideLeft, hideRight, strikeH, strikeV,
        // strikeBLTR, strikeTLBR, then ctrlPr) and differs from the field order. Example:
        // HideTopEdge True, StrikethroughVertical Off, everything else False, with empty control
        // properties, gives <m:borderBoxPr><m:hideTop/><m:strikeV m:val="off"/></m:borderBoxPr>.
        string xml = "<m:borderBoxPr>";

        // Only True gives the bare element; any other value that is not False falls into the
        // m:val="off" form.
        if (hideTopEdge != ExtendedBoolean.False)
        {
            if (hideTopEdge == ExtendedBoolean.True)
            {
                xml += "<m:hideTop/>";
            }
            else
            {
                xml += "<m:hideTop m:val=\"off\"/>";
            }
        }

        if (hideBottomEdge != ExtendedBoolean.False)
        {
            if (hideBottomEdge == ExtendedBoolean.True)
            {
                xml += "<m:hideBot/>";
            }
            else
            {
                xml += "<m:hideBot m:val=\"off\"/>";
            }
        }

        if (hideLeftEdge != ExtendedBoolean.False)
        {
            if (hideLeftEdge == ExtendedBoolean.True)
            {
                xml += "<m:hideLeft/>";
            }
            else
            {
                xml += "<m:hideLeft m:val=\"off\"/>";
            }
        }

        if (hideRightEdge != ExtendedBoolean.False)
        {
            if (hideRightEdge == ExtendedBoolean.True)
            {
                xml += "<m:hideRight/>";
            }
            else
            {
                xml += "<m:hideRight m:val=\"off\"/>";
            }
        }

        if (strikethroughHorizontal != ExtendedBoolean.False)
        {
            if (strikethroughHorizontal == ExtendedBoolean.True)
            {
                xml += "<m:strikeH/>";
            }
            else
            {
                xml += "<m:strikeH m:val=\"off\"/>";
            }
        }

        if (strikethroughVertical != ExtendedBoolean.False)
        {
            if (strikethroughVertical == ExtendedBoolean.True)
            {
                xml += "<m:strikeV/>";
            }
            else
            {
                xml += "<m:strikeV m:val=\"off\"/>";
            }
        }

        if (strikethroughBottomLeftToTopRight != ExtendedBoolean.False)
        {
            if (strikethroughBottomLeftToTopRight == ExtendedBoolean.True)
            {
                xml += "<m:strikeBLTR/>";
            }
            else
            {
                xml += "<m:strikeBLTR m:val=\"off\"/>";
            }
        }

        if (strikethroughTopLeftToBottomRight != ExtendedBoolean.False)
        {
            if (strikethroughTopLeftToBottomRight == ExtendedBoolean.True)
            {
                xml += "<m:strikeTLBR/>";
            }
            else
            {
                xml += "<m:strikeTLBR m:val=\"off\"/>";
            }
        }

        // ControlProperties.IsEmpty judges the serialised child text, and only non-empty text is
        // appended, so a default child adds no m:ctrlPr markup.
        string controlPropertiesText = controlProperties.ToString();
        
        if (!ControlProperties.IsEmpty(controlPropertiesText))
        {
            xml += controlPropertiesText;
        }
        
        xml += "</m:borderBoxPr>";
       
        return xml;
    }

    /// <summary>
    /// True only for the exact string ToString returns when every flag is False and the control
    /// properties are empty. Because it compares text, added whitespace or a self-closing
    /// &lt;m:borderBoxPr/&gt; counts as not empty.
    /// </summary>
    internal static bool IsEmpty(string text)
    {
        if("<m:borderBoxPr></m:borderBoxPr>" == text)
        {
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Specifies whether it is desired to hide the bottom edge of this border-box.
    /// </summary>
    public ExtendedBoolean HideBottomEdge
    {
        get
        { 
            return hideBottomEdge; 
        }
        // Every property setter here stores any ExtendedBoolean without checks; ToString alone
        // decides how each value appears in the XML.
        set
        { 
            hideBottomEdge = value; 
        }
    }

    /// <summary>
    /// Specifies whether it is desired to hide the left edge of this border-box. 
    /// </summary>
    public ExtendedBoolean HideLeftEdge
    {
        get 
        { 
            return hideLeftEdge; 
        }
        set
        { 
            hideLeftEdge = value; 
        }
    }

    /// <summary>
    /// Specifies whether it is desired to hide the right edge of this border-box. 
    /// </summary>
    public ExtendedBoolean HideRightEdge
    {
        get 
        { 
            return hideRightEdge; 
        }
        set
        { 
            hideRightEdge = value; 
        }
    }

    /// <summary>
    /// Specifies whether it is desired to hide the top edge of this border-box. 
    /// </summary>
    public ExtendedBoolean HideTopEdge
    {
        get
        { 
            return hideTopEdge; 
        }
        set
        { 
            hideTopEdge = value; 
        }
    }

    /// <summary>
    /// Specifies whether it is desired to strikethrough the bottom-left to top-right diagonal of this border-box.
    /// </summary>
    public ExtendedBoolean StrikethroughBottomLeftToTopRight
    {
        get
        { 
            return strikethroughBottomLeftToTopRight; 
        }
        set
        { 
            strikethroughBottomLeftToTopRight = value; 
        }
    }

    /// <summary>
    /// Specifies whether it is desired to strikethrough horizontally this border-box. 
    /// </summary>
    public ExtendedBoolean StrikethroughHorizontal 
    {
        get 
        { 
            return strikethroughHorizontal; 
        }
        set
        { 
            strikethroughHorizontal = value; 
        }
    }

    /// <summary>
    /// Specifies whether it is desired to strikethrough the top-left to bottom-right diagonal of this border-box. 
    /// </summary>
    public ExtendedBoolean StrikethroughTopLeftToBottomRight
    {
        get
        { 
            return strikethroughTopLeftToBottomRight; 
        }
        set
        { 
            strikethroughTopLeftToBottomRight = value; 
        }
    }

    /// <summary>
    /// Specifies whether it is desired to strikethrough the vertically this border-box. 
    /// </summary>
    public ExtendedBoolean StrikethroughVertical 
    {
        get 
        { 
            return strikethroughVertical; 
        }
        set
        { 
            strikethroughVertical = value; 
        }
    }

    /// <summary>
    /// Read-only, so callers change the returned object in place; only Parse replaces the
    /// reference.
    /// </summary>
    public ControlProperties ControlProperties
    {
        get 
        { 
            return controlProperties; 
        }
    }
}
