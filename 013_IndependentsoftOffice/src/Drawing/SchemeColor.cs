/*
 * Reads and writes a DrawingML schemeClr element, which is a theme color value plus an ordered
 * list of color transforms. The reader constructor takes the val attribute first. It then walks
 * the element's nodes, builds one transform object for each recognised child, and appends it to
 * the inherited colorTransforms list. It stops at the schemeClr end tag or when the element is
 * empty. ToString writes the value and then the transforms in list order, and Clone goes through
 * each transform's virtual Clone_, so the order read from the document carries into copies and
 * output.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
  public class SchemeColor : ColorChoice
  {
    /// <summary>
    /// None marks a missing val; ToString leaves the attribute out while the field holds this
    /// value.
    /// </summary>
    private SchemeColorValue schemeColor = SchemeColorValue.None;

    public SchemeColor()
    {
    }

    public SchemeColor(SchemeColorValue value)
    {
      schemeColor = value;
    }

    internal SchemeColor(XmlReaderManager reader)
    {
      // The attribute has to be read here, while the reader still sits on the schemeClr start tag;
      // once the loop calls Read, the reader has moved to other nodes.
      string attributeValue = reader.XmlReader.GetAttribute("val");

      // A missing or empty val leaves the value at None instead of passing an empty string to the
      // parser.
      if (attributeValue != null && attributeValue.Length > 0)
      {
        schemeColor = StringEnum.ParseSchemeColor(attributeValue);
      }

      // Each pass tests the current node against every transform name, then against the end
      // condition, and then advances one node; elements not named here are stepped through without
      // being stored.
      while (true)
      {
        // Transforms are appended in document order, and ToString writes them back in that order;
        // for example, a schemeClr holding <a:shade val="50000"/> followed by a tint element gives
        // a Shade with Value 50000 at index 0 and a Tint at index 1.
        if (reader.XmlReader.LocalName == "alpha" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Alpha alpha = new Alpha(reader);
          colorTransforms.Add(alpha);
        }
        else if (reader.XmlReader.LocalName == "alphaMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          AlphaModulation alphaModulation = new AlphaModulation(reader);
          colorTransforms.Add(alphaModulation);
        }
        else if (reader.XmlReader.LocalName == "alphaOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          AlphaOffset alphaOffset = new AlphaOffset(reader);
          colorTransforms.Add(alphaOffset);
        }
        else if (reader.XmlReader.LocalName == "blue" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Blue blue = new Blue(reader);
          colorTransforms.Add(blue);
        }
        else if (reader.XmlReader.LocalName == "blueMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          BlueModulation blueModulation = new BlueModulation(reader);
          colorTransforms.Add(blueModulation);
        }
        else if (reader.XmlReader.LocalName == "blueOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          BlueOffset blueOffset = new BlueOffset(reader);
          colorTransforms.Add(blueOffset);
        }
        else if (reader.XmlReader.LocalName == "comp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          // comp, gamma, gray, inv and invGamma are built with parameterless constructors, so
          // nothing is read from these elements, and the reader stays on them until the Read at
          // the bottom of the loop.
          Complement complement = new Complement();
          colorTransforms.Add(complement);
        }
        else if (reader.XmlReader.LocalName == "gamma" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Gamma gamma = new Gamma();
          colorTransforms.Add(gamma);
        }
        else if (reader.XmlReader.LocalName == "gray" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Gray gray = new Gray();
          colorTransforms.Add(gray);
        }
        else if (reader.XmlReader.LocalName == "green" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Green green = new Green(reader);
          colorTransforms.Add(green);
        }
        else if (reader.XmlReader.LocalName == "greenMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          GreenModulation greenModulation = new GreenModulation(reader);
          colorTransforms.Add(greenModulation);
        }
        else if (reader.XmlReader.LocalName == "greenOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          GreenOffset greenOffset = new GreenOffset(reader);
          colorTransforms.Add(greenOffset);
        }
        else if (reader.XmlReader.LocalName == "hue" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Hue hue = new Hue(reader);
          colorTransforms.Add(hue);
        }
        else if (reader.XmlReader.LocalName == "hueMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          HueModulation hueModulation = new HueModulation(reader);
          colorTransforms.Add(hueModulation);
        }
        else if (reader.XmlReader.LocalName == "hueOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          HueOffset hueOffset = new HueOffset(reader);
          colorTransforms.Add(hueOffset);
        }
        else if (reader.XmlReader.LocalName == "inv" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Inverse inverse = new Inverse();
          colorTransforms.Add(inverse);
        }
        else if (reader.XmlReader.LocalName == "invGamma" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          InverseGamma inverseGamma = new InverseGamma();
          colorTransforms.Add(inverseGamma);
        }
        else if (reader.XmlReader.LocalName == "lum" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Luminance luminance = new Luminance(reader);
          colorTransforms.Add(luminance);
        }
        else if (reader.XmlReader.LocalName == "lumMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          LuminanceModulation luminanceModulation = new LuminanceModulation(reader);
          colorTransforms.Add(luminanceModulation);
        }
        else if (reader.XmlReader.LocalName == "lumOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          LuminanceOffset luminanceOffset = new LuminanceOffset(reader);
          colorTransforms.Add(luminanceOffset);
        }
        else if (reader.XmlReader.LocalName == "red" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Red red = new Red(reader);
          colorTransforms.Add(red);
        }
        else if (reader.XmlReader.LocalName == "redMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          RedModulation redModulation = new RedModulation(reader);
          colorTransforms.Add(redModulation);
        }
        else if (reader.XmlReader.LocalName == "redOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          RedOffset redOffset = new RedOffset(reader);
          colorTransforms.Add(redOffset);
        }
        else if (reader.XmlReader.LocalName == "sat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Saturation saturation = new Saturation(reader);
          colorTransforms.Add(saturation);
        }
        else if (reader.XmlReader.LocalName == "satMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          SaturationModulation saturationModulation = new SaturationModulation(reader);
          colorTransforms.Add(saturationModulation);
        }
        else if (reader.XmlReader.LocalName == "satOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          SaturationOffset saturationOffset = new SaturationOffset(reader);
          colorTransforms.Add(saturationOffset);
        }
        else if (reader.XmlReader.LocalName == "shade" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          // Shade's reader constructor leaves the reader on the shade end tag or on the empty
          // shade element itself, so the end test below sees a node other than schemeClr and the
          // Read moves on.
          Shade shade = new Shade(reader);
          colorTransforms.Add(shade);
        }
        else if (reader.XmlReader.LocalName == "tint" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
        {
          Tint tint = new Tint(reader);
          colorTransforms.Add(tint);
        }

        // Matching either an end tag or an empty element covers both a childless <a:schemeClr
        // .../> and the closing tag of a populated one; the loop stops with the reader still on
        // that node.
        if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
        {
          break;
        }

        reader.XmlReader.Read();
      }
    }

    /// <summary>
    /// Builds a fresh instance, fills its list with what each transform's Clone_ returns in the
    /// same order, and then copies the enum value.
    /// </summary>
    public SchemeColor Clone()
    {
      SchemeColor clone = new SchemeColor();

      foreach (ColorTransform colorTransform in colorTransforms)
      {
        clone.colorTransforms.Add(colorTransform.Clone_());
      }

      clone.schemeColor = schemeColor;

      return clone;
    }

    /// <summary>
    /// Overrides the base class's internal clone hook, so code holding a ColorChoice gets a
    /// SchemeColor through the public Clone.
    /// </summary>
    internal override ColorChoice Clone_()
    {
      return Clone();
    }

    /// <summary>
    /// The output always has separate open and close tags, even with no transforms: a default
    /// instance gives "&lt;a:schemeClr&gt;&lt;/a:schemeClr&gt;", and one with a single Shade of
    /// 50000 gives "&lt;a:schemeClr&gt;&lt;a:shade val=\"50000\"/&gt;&lt;/a:schemeClr&gt;".
    /// </summary>
    public override string ToString()
    {
      string value = "<a:schemeClr";

      if (schemeColor != SchemeColorValue.None)
      {
        value += " val=\"" + StringEnum.ToString(schemeColor) + "\"";
      }

      value +=">";

      for (int i = 0; i < colorTransforms.Count; i++)
      {
        value += colorTransforms[i].ToString();
      }

      value += "</a:schemeClr>";
      return value;
    }

    /// <summary>
    /// Setting None removes the val attribute from the output of ToString.
    /// </summary>
    public SchemeColorValue Value
    {
      get
      {
        return schemeColor;
      }
      set
      {
        schemeColor = value;
      }
    }
  }
}
