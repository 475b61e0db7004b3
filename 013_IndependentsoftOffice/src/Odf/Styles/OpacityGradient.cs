/*
 * Holds the attributes of a draw:opacity-gradient element in an OpenDocument style and writes them
 * back as XML. The internal constructor reads the attributes from the reader's current element and
 * then moves the reader past that element, while the public constructor starts with every value
 * unset. Numeric fields use sentinel values to mean unset: -1 for the percentage fields and
 * int.MinValue for the angle. ToString leaves out any attribute still at its sentinel, so a parsed
 * element is written back with only the attributes it had. Clone gives an independent copy with
 * the same values.
 */
using Independentsoft.Office.Odf.Enums;
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles;

public class OpacityGradient
{
    private string name;
    private string displayName;
    /// <summary>
    /// None marks the style as unset, and ToString writes draw:style only for other values.
    /// </summary>
    private GradientStyle style = GradientStyle.None;
    /// <summary>
    /// Percentages are held as whole numbers without the percent sign, and ToString appends it
    /// again; -1 means unset.
    /// </summary>
    private int centerX = -1;
    private int centerY = -1;
    /// <summary>
    /// int.MinValue rather than -1 marks an unset angle, so negative angles still count as set and
    /// are written out.
    /// </summary>
    private int angle = int.MinValue;
    private int border = -1;
    private int start = -1;
    private int end = -1;

    public OpacityGradient()
    {
    }

    internal OpacityGradient(IOpenDocumentReader reader)
    {
        Parse(reader);
    }

    /// <summary>
    /// Expects the reader on the opening tag, since GetAttribute reads the current node's
    /// attributes; a missing or empty attribute leaves its field at the default.
    /// </summary>
    private void Parse(IOpenDocumentReader reader)
    {
        name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        displayName = reader.XmlReader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        string styleString = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        string cx = reader.XmlReader.GetAttribute("cx", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        string cy = reader.XmlReader.GetAttribute("cy", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        // These locals shadow the angle and border fields, which is why the assignments below go
        // through this.
        string angle = reader.XmlReader.GetAttribute("angle", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        string border = reader.XmlReader.GetAttribute("border", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        string startString = reader.XmlReader.GetAttribute("start", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        string endString = reader.XmlReader.GetAttribute("end", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");


        if (styleString != null && styleString.Length > 0)
        {
            style = Util.ParseGradientStyle(styleString);
        }

        if (cx != null && cx.Length > 0)
        {
            centerX = Utility.ParsePercentage(cx);
        }

        if (cy != null && cy.Length > 0)
        {
            centerY = Utility.ParsePercentage(cy);
        }

        if (angle != null && angle.Length > 0)
        {
            this.angle = Utility.ParseInt(angle);
        }

        if (border != null && border.Length > 0)
        {
            this.border = Utility.ParsePercentage(border);
        }

        if (startString != null && startString.Length > 0)
        {
            start = Utility.ParsePercentage(startString);
        }

        if (endString != null && endString.Length > 0)
        {
            end = Utility.ParsePercentage(endString);
        }

        // Skips any child content until the reader sits on the closing tag, or stays put if the
        // element is self-closing, so the caller resumes after this element; nothing inside it is
        // kept.
        while (!(reader.XmlReader.LocalName == "opacity-gradient" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
        {
            reader.XmlReader.Read();
        }
    }

    public OpacityGradient Clone()
    {
        // Every field is a value type or an immutable string, so a field-by-field copy leaves the
        // clone independent of the original.
        OpacityGradient clone = new OpacityGradient();
        clone.name = name;
        clone.displayName = displayName;
        clone.style = style;
        clone.centerX = centerX;
        clone.centerY = centerY;
        clone.angle = angle;
        clone.border = border;
        clone.start = start;
        clone.end = end;

        return clone;
    }

    public override string ToString()
    {
        // Attributes are appended in a fixed order; for example name "g1", start 0 and end 100
        // give <draw:opacity-gradient draw:name="g1" draw:start="0%" draw:end="100%"/>.
        string output = "";

        if (name != null)
        {
            output += " draw:name=\"" + Utility.ConvertToXML(name) + "\"";
        }

        if (displayName != null)
        {
            output += " draw:display-name=\"" + Utility.ConvertToXML(displayName) + "\"";
        }

        if (style != GradientStyle.None)
        {
            output += " draw:style=\"" + Util.Convert(style) + "\"";
        }

        // Zero is written as "0%", because only values below zero count as unset.
        if (centerX > -1)
        {
            output += " draw:cx=\"" + centerX.ToString() + "%\"";
        }

        if (centerY > -1)
        {
            output += " draw:cy=\"" + centerY.ToString() + "%\"";
        }

        if (angle > int.MinValue)
        {
            output += " draw:angle=\"" + angle.ToString() + "\"";
        }

        if (border > -1)
        {
            output += " draw:border=\"" + border.ToString() + "%\"";
        }

        // Start and end go out under the draw prefix like the rest, matching the
        // namespaces read in Parse.
        if (start > -1)
        {
            output += " draw:start=\"" + start.ToString() + "%\"";
        }

        if (end > -1)
        {
            output += " draw:end=\"" + end.ToString() + "%\"";
        }



        // The element is always self-closing because the class keeps no child content.
        return "<draw:opacity-gradient" + output + "/>";
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public string DisplayName
    {
        get
        {
            return displayName;
        }
        set
        {
            displayName = value;
        }
    }

    public GradientStyle Style
    {
        get
        {
            return style;
        }
        set
        {
            style = value;
        }
    }

    /// <summary>
    /// The setter accepts any value, and a negative one makes ToString omit draw:cx.
    /// </summary>
    public int CenterX
    {
        get
        {
            return centerX;
        }
        set
        {
            centerX = value;
        }
    }

    public int CenterY
    {
        get
        {
            return centerY;
        }
        set
        {
            centerY = value;
        }
    }

    public int Angle
    {
        get
        {
            return angle;
        }
        set
        {
            angle = value;
        }
    }

    public int Border
    {
        get
        {
            return border;
        }
        set
        {
            border = value;
        }
    }

    public int Start
    {
        get
        {
            return start;
        }
        set
        {
            start = value;
        }
    }

    public int End
    {
        get
        {
            return end;
        }
        set
        {
            end = value;
        }
    }
}
