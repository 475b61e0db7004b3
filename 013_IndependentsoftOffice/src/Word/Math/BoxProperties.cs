/*
 * Holds the settings of a math box (alignment, differential, no-break and operator-emulator flags,
 * a break number and a ControlProperties child) and converts them between m:boxPr XML and objects.
 * Parse uses the same node-by-node loop as BorderBoxProperties and ends on the closing or empty
 * m:boxPr. ToString writes only flags that are not ExtendedBoolean.False and a break number only
 * within range, so IsEmpty can spot a box with nothing set.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Math;

public class BoxProperties
{
    /// <summary>
    /// 0 is the default; ToString writes m:brk only for values 1 through 255, so 0, negative
    /// numbers and anything from 256 upward are left out of the output.
    /// </summary>
    private int       breakValue = 0;                                              // m:brk    
    /// <summary>
    /// Flags follow the same three states: False is absent, True is a bare element, and Off is an
    /// element with m:val="off".
    /// </summary>
    private ExtendedBoolean align = ExtendedBoolean.False;                         // m:aln
    private ExtendedBoolean differential = ExtendedBoolean.False;                  // m:diff
    private ExtendedBoolean noBreak = ExtendedBoolean.False;                       // m:noBreak
    private ExtendedBoolean opEmu = ExtendedBoolean.False;                         // m:opEmu
    private ControlProperties controlProperties = new ControlProperties();        // m:ctrlPr

    public BoxProperties()
    {

    }

    internal BoxProperties(InternalXmlReader reader)
    {
        Parse(reader);
    }

    /// <summary>
    /// Starts on the reader's current node and stops on the m:boxPr end tag, or on an empty
    /// m:boxPr, without reading past it. Unrecognised elements are skipped, and a repeated element
    /// overwrites the earlier value.
    /// </summary>
    private void Parse(InternalXmlReader reader)
    {
        while (true)
        {
            if (reader.XmlReader.LocalName == "aln" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                       align = ExtendedBoolean.True;
                    }
                    else
                    {
                        align = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    align = ExtendedBoolean.True;
                }
            }            
            else if (reader.XmlReader.LocalName == "brk" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);

                // Unlike the flags, an m:brk with no val or an empty val changes nothing, so
                // breakValue keeps its previous value, which is 0 on a fresh object.
                if (stringValue != null && stringValue.Length > 0)
                {
                    this.breakValue = Util.ParseInt(stringValue);
                }
            }                       
            else if (reader.XmlReader.LocalName == "diff" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                       differential = ExtendedBoolean.True;
                    }
                    else
                    {
                        differential = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    differential = ExtendedBoolean.True;
                }
            }                      
            else if (reader.XmlReader.LocalName == "noBreak" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                       noBreak = ExtendedBoolean.True;
                    }
                    else
                    {
                        noBreak = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    noBreak = ExtendedBoolean.True;
                }
            }           
            else if (reader.XmlReader.LocalName == "opEmu" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
                
                if (stringValue != null)
                {
                    if (Util.ParseBoolean(stringValue))
                    {                   
                       opEmu = ExtendedBoolean.True;
                    }
                    else
                    {
                        opEmu = ExtendedBoolean.Off;
                    }
                }
                else
                {
                    opEmu = ExtendedBoolean.True;
                }
            }      
            else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                // Replaces the default child with one read from the same reader; this loop's Read
                // continues from wherever that constructor stopped.
                controlProperties = new ControlProperties(reader);
            }      

            if (reader.XmlReader.LocalName == "boxPr" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
            {
                break;
            }

            reader.XmlReader.Read();
        }
    }

    /// <summary>
    /// Copies the current object.
    /// </summary>
    /// <returns>Copied BoxProperties object.</returns>
    public BoxProperties Clone()
    {
        // Every field is copied one by one, with controlProperties going through
        // ControlProperties.Clone instead of copying the reference. A new field must be added here
        // too, or the copy keeps its default.
        BoxProperties copy = new BoxProperties();
        
        copy.align                   = align;
        copy.breakValue              = breakValue;
        copy.controlProperties       = controlProperties.Clone();
        copy.differential            = differential;
        copy.noBreak                 = noBreak;
        copy.opEmu                   = opEmu;

        return copy;
    }

    public override string ToString()
    {
        // Order is opEmu, noBreak, diff, brk, aln, then ctrlPr. Example: OperatorEmulator True,
        // Break 3, Alignment Off and the rest at defaults gives <m:boxPr><m:opEmu/><m:brk
        // m:val="3"/><m:aln m:val="off"/></m:boxPr>; with Break 300 the brk element is dropped.
        string xml = "<m:boxPr>";

        if (opEmu != ExtendedBoolean.False)
        {
            if (opEmu == ExtendedBoolean.True)
            {
                xml += "<m:opEmu/>";
            }
            else
            {
                xml += "<m:opEmu m:val=\"off\"/>";
            }
        }

        if (noBreak != ExtendedBoolean.False)
        {
            if (noBreak == ExtendedBoolean.True)
            {
                xml += "<m:noBreak/>";
            }
            else
            {
                xml += "<m:noBreak m:val=\"off\"/>";
            }
        }

        if (differential != ExtendedBoolean.False)
        {
            if (differential == ExtendedBoolean.True)
            {
                xml += "<m:diff/>";
            }
            else
            {
                xml += "<m:diff m:val=\"off\"/>";
            }
        }

        // The range is checked only when writing. The Break setter and Parse store any int, so a
        // value such as 300 stays in the object but never reaches the XML.
        if(breakValue > 0 && breakValue < 256)
        {
            xml += "<m:brk m:val=\"" + breakValue.ToString() + "\"/>";
        }

        if (align != ExtendedBoolean.False)
        {
            if (align == ExtendedBoolean.True)
            {
                xml += "<m:aln/>";
            }
            else
            {
                xml += "<m:aln m:val=\"off\"/>";
            }
        }
        
        string controlPropertiesText = controlProperties.ToString();
        
        if (!ControlProperties.IsEmpty(controlPropertiesText))
        {
            xml += controlPropertiesText;
        }

        xml += "</m:boxPr>";
        
        return xml;
    }

    /// <summary>
    /// Matches only the exact text ToString gives when all flags are False, the break is outside 1
    /// to 255 and the control properties are empty.
    /// </summary>
    internal static bool IsEmpty(string text)
    {
        if("<m:boxPr></m:boxPr>" == text)
        {
            return true;
        }
        
        return false;
    }

    public ExtendedBoolean Alignment
    {
        get { return align; }
        set { align = value; }
    }

    public ExtendedBoolean Differential
    {
        get { return differential; }
        set { differential = value; }
    }

    public ExtendedBoolean NoBreak
    {
        get { return noBreak; }
        set { noBreak = value; }
    }
    
    public int Break
    {
        get { return breakValue; }
        set { breakValue = value; }
    }

    public ExtendedBoolean OperatorEmulator
    {
        get { return opEmu; }
        set { opEmu = value; }
    }

    public ControlProperties ControlProperties
    {
        // No setter, so the returned object is edited in place; it is never null because the field
        // starts as a new instance.
        get { return controlProperties; }
    }
}
