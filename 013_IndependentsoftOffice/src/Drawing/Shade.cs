/*
 * Holds the val integer of a DrawingML shade color transform, reads it from the element's
 * attribute, and writes it back as an empty shade element.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
  public class Shade : ColorTransform
  {
    /// <summary>
    /// int.MinValue means no value; ToString drops the val attribute in that case, so
    /// &lt;a:shade/&gt; round-trips and setting Value to int.MinValue clears it.
    /// </summary>
    private int value = int.MinValue;

    public Shade()
    {
    }

    internal Shade(XmlReaderManager reader)
    {
      string attributeValue = reader.XmlReader.GetAttribute("val");

      if (attributeValue != null && attributeValue.Length > 0)
      {
        // int.Parse throws on text that is not a whole number or lies outside the int range.
        value = int.Parse(attributeValue);
      }

      while (true)
      {
        if (reader.XmlReader.LocalName == "shade" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
        {
          break;
        }

        reader.XmlReader.Read();
      }
    }

    public Shade Clone()
    {
      return new Shade
      {
        value = value,
      };
    }

    internal override ColorTransform Clone_()
    {
      return Clone();
    }

    public override string ToString()
    {
      string strValue = "";

      if (value > int.MinValue)
      {
        strValue = " val=\"" + value.ToString() + "\"";
      }

      return "<a:shade" + strValue + "/>";
    }

    public int Value
    {
      get
      {
        return value;
      }
      set
      {
        this.value = value;
      }
    }
  }
}
