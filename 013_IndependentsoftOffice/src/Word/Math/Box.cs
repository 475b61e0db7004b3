/*
 * Represents an m:box math element made of an optional base element (m:e) and box properties
 * (m:boxPr). Parse walks the reader through the box and hands each m:e and m:boxPr subtree to the
 * Base or BoxProperties constructor. ToString writes the properties first, skipping them when
 * BoxProperties.IsEmpty matches their text, then the base. The remaining settings are pass-through
 * properties on the single BoxProperties instance.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math;

public class Box : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
{
    /// <summary>
    /// This stays null until an m:e child is parsed or Base is set. While it is null, ToString
    /// writes no m:e and Clone leaves the copy's base null.
    /// </summary>
    private Base        baseElement;                    // m:e
    /// <summary>
    /// Never null: it starts as a default instance and is only replaced by Parse, so the forwarding
    /// properties can always dereference it.
    /// </summary>
    private BoxProperties boxProperties = new BoxProperties();    // m:boxPr

    public Box()
    {

    }

    internal Box(InternalXmlReader reader)
    {
        Parse(reader);
    }

    /// <summary>
    /// Stops on the m:box end tag, or at once on &lt;m:box/&gt;, which leaves Base null and the
    /// properties at their defaults. A later m:e or m:boxPr replaces an earlier one.
    /// </summary>
    private void Parse(InternalXmlReader reader)
    {
        while (true)
        {
            if (reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                baseElement = new Base(reader);
            }
            else if (reader.XmlReader.LocalName == "boxPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
            {
                boxProperties = new BoxProperties(reader);
            }      

            if (reader.XmlReader.LocalName == "box" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
            {
                break;
            }
                       
            reader.XmlReader.Read();
        }
    }

    /// <summary>
    /// Gets the list of all content elements inside of the current object.  
    /// </summary>
    /// <returns>All content elements inside of the current object.</returns>
    public IList<IContentElement> GetContentElements()
    {
        // Always returns a new empty list, whatever Base holds.
        return new List<IContentElement>();
    }

    /// <summary>
    /// Copies the current object.
    /// </summary>
    /// <returns>Copied Box object.</returns>
    public Box Clone()
    {
        Box copy = new Box();
        
        if(baseElement != null)
        {
            copy.baseElement = baseElement.Clone();
        }  
        
        // Cloned unconditionally, since the field is never null.
        copy.boxProperties   = boxProperties.Clone();
        
        return copy;
    }

    /// <summary>
    /// Both explicit interface versions return the typed Clone, so callers going through either
    /// interface get a full Box copy.
    /// </summary>
    IMathElement IMathElement.Clone()
    {
        return Clone();
    }

    IRunTrackChangeContent IRunTrackChangeContent.Clone()
    {
        return Clone();
    }

    public override string ToString()
    {       
        string xml = "<m:box>";

        string boxPropertiesText = boxProperties.ToString();
        
        if (!BoxProperties.IsEmpty(boxPropertiesText))
        {
            xml += boxPropertiesText;
        }

        if (baseElement != null)
        {
            xml += baseElement.ToString();
        }
        
        xml += "</m:box>";
        return xml;
    }

    public Base Base
    {
        get { return baseElement; }
        set { baseElement = value; }
    }
    
    public ExtendedBoolean Alignment
    {
        // This property and the ones below read and write straight through to the BoxProperties
        // instance, so changes show up in its ToString output.
        get { return boxProperties.Alignment; }
        set { boxProperties.Alignment = value; }
    }

    public ExtendedBoolean Differential
    {
        get { return boxProperties.Differential; }
        set { boxProperties.Differential = value; }
    }

    public ExtendedBoolean NoBreak
    {
        get { return boxProperties.NoBreak; }
        set { boxProperties.NoBreak = value; }
    }
    
    public int Break
    {
        // BoxProperties.ToString writes only values from 1 to 255; any other value is stored but
        // produces no m:brk.
        get { return boxProperties.Break; }
        set { boxProperties.Break = value; }
    }

    public ExtendedBoolean OperatorEmulator
    {
        get { return boxProperties.OperatorEmulator; }
        set { boxProperties.OperatorEmulator = value; }
    }

    public ControlProperties ControlProperties
    {
        // Returns the same instance the box serializes, so edits made through it affect this box's
        // output.
        get { return boxProperties.ControlProperties; }
    }
}
