/*
 * Models a form control placed in an ODF drawing. The reading constructor takes its name, style,
 * layer, transform, size, position, relative size, control id and anchor from the current
 * element's attributes, then gathers glue point children until the control element closes.
 * ToString writes these back as one control element, with the attributes in a fixed order and the
 * glue points as its children. Clone and GetInnerClone give a copy for the Shape base, and
 * GetContentElements always returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
namespace Independentsoft.Office.Odf.Drawing
{
 /// <summary>  
 /// A control.  
 /// </summary>  
 public class Control : Shape
 {
  /// <summary>
  /// Relative sizes stay raw strings from the style namespace and are written back quote-encoded,
  /// never parsed.
  /// </summary>
  private string relativeWidth;
  private string relativeHeight;
  /// <summary>
  /// Control id is read from the draw namespace; null leaves the attribute out of ToString.
  /// </summary>
  private string controlId;
  private IList<GluePoint> gluePoints = new List<GluePoint>();
  /// <summary>
  /// None means no anchor; ToString writes the anchor attribute only for other values.
  /// </summary>
  private Independentsoft.Office.Odf.Styles.AnchorType anchorType = Independentsoft.Office.Odf.Styles.AnchorType.None;

  /// <summary>  
  ///  Initializes a new instance of the Control class.  
  /// </summary>  
  public Control()
  {
  }

  /// <summary>
  /// Reads every attribute before the loop moves the reader off the control's start element,
  /// because GetAttribute only sees the current node.
  /// </summary>
  internal Control(XmlReader reader)
  {
   name = reader.GetAttribute(Enums.GetStringValue(AttributeName.Name), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   styleName = reader.GetAttribute(Enums.GetStringValue(AttributeName.StyleName), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   textStyleName = reader.GetAttribute(Enums.GetStringValue(AttributeName.TextStyleName), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   layer = reader.GetAttribute(Enums.GetStringValue(AttributeName.Layer), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   transform = reader.GetAttribute(Enums.GetStringValue(AttributeName.Transform), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   id = reader.GetAttribute(Enums.GetStringValue(AttributeName.Id), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   // Attribute namespaces differ: relative sizes come from style, sizes and position from
   // svg-compatible, the anchor from text, and the rest from draw.
   relativeWidth = reader.GetAttribute(Enums.GetStringValue(AttributeName.RelativeWidth), "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
   relativeHeight = reader.GetAttribute(Enums.GetStringValue(AttributeName.RelativeHeight), "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
   controlId = reader.GetAttribute(Enums.GetStringValue(AttributeName.ControlId), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   // Numeric and measure attributes are read as strings first, so empty or absent ones leave
   // zIndex and the inherited size fields as they were.
   string zIndexString = reader.GetAttribute(Enums.GetStringValue(AttributeName.ZIndex), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   string widthString = reader.GetAttribute(Enums.GetStringValue(AttributeName.Width), "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
   string heightString = reader.GetAttribute(Enums.GetStringValue(AttributeName.Height), "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
   string anchorTypeString = reader.GetAttribute(Enums.GetStringValue(AttributeName.Anchor), "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
   string xString = reader.GetAttribute(Enums.GetStringValue(AttributeName.X), "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
   string yString = reader.GetAttribute(Enums.GetStringValue(AttributeName.Y), "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

   if (zIndexString != null && zIndexString.Length > 0)
   {
    // Int32.Parse throws on non-integer text such as "1.5", so a malformed z-index stops the read.
    zIndex = Int32.Parse(zIndexString);
   }

   if (widthString != null && widthString.Length > 0)
   {
    // svg_width, svg_height, svg_x and svg_y are inherited Size fields, filled only when their
    // attribute has text.
    svg_width = new Size(widthString);
   }

   if (heightString != null && heightString.Length > 0)
   {
    svg_height = new Size(heightString);
   }

   if (anchorTypeString != null && anchorTypeString.Length > 0)
   {
    anchorType = Helper.GetAnchorType(anchorTypeString);
   }    

   if (xString != null && xString.Length > 0)
   {
    svg_x = new Size(xString);
   }

   if (yString != null && yString.Length > 0)
   {
    svg_y = new Size(yString);
   }

   // Advances one node per pass, collecting glue points. It stops on the control's end tag, or at
   // once if the control element is self-closing, since IsEmptyElement is true on its start tag.
   while (true)
   {
    if (reader.IsStartElement() && reader.LocalName == Enums.GetStringValue(ElementName.GluePoint) && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:draw:1.0")
    {
     GluePoint gluePoint = new GluePoint(reader);
     gluePoints.Add(gluePoint);
    }

    if (reader.LocalName == Enums.GetStringValue(ElementName.Control) && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:draw:1.0" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
    {
     break;
    }

    reader.Read();
   }    
  }

  /// <summary>  
  ///  Gets content elements.  
  /// </summary>  
  /// <returns>A list of content elements</returns>  
  public override IList<IContentElement> GetContentElements()
  {
   // Returns a new empty list on each call, because a control reports no text children.
   IList<IContentElement> contentElements = new List<IContentElement>();
   
   return contentElements;
  }

  /// <summary>  
  ///  Gets a parent object.  
  /// </summary>  
  /// <returns>A parent object</returns>  
  public override IContentElement GetParent()
  {
   return parent;
  }

  /// <summary>  
  ///  Clones this Control instance.  
  /// </summary>  
  /// <returns>A clone of this instance</returns>  
  public Control Clone()
  {
   // Glue points, svg_height, svg_x and svg_y are cloned item by item, while strings, zIndex and
   // the anchor value are copied directly. Parent is not copied, so the copy starts detached.
   Control cloned = new Control();

   cloned.anchorType = anchorType;
   
   foreach (GluePoint gluePoint in gluePoints)
   {
    cloned.gluePoints.Add(gluePoint.Clone());
   }

   cloned.id = id;
   if (svg_height != null)
   {
    cloned.svg_height = svg_height.Clone();
   }    
   if (svg_x != null)
   {
    cloned.svg_x = svg_x.Clone();
   }
   if (svg_y != null)
   {
    cloned.svg_y = svg_y.Clone();
   }
   cloned.controlId = controlId;
   cloned.relativeHeight = relativeHeight;
   cloned.relativeWidth = relativeWidth;
   cloned.zIndex = zIndex;
   if (svg_width != null)
   {
    cloned.svg_width = svg_width;
   }
   cloned.name = name;
   cloned.styleName = styleName;
   cloned.textStyleName = textStyleName;
   cloned.layer = layer;
   cloned.transform = transform;

   return cloned;
  }

  internal override Shape GetInnerClone()
  {
   return Clone();
  }

  /// <summary>  
  ///  Returns a String that represents the current Object.  
  /// </summary>  
  /// <returns>A String that represents the current Object</returns>  
  public override string ToString()
  {
   // Attributes follow a fixed order, each led by a space; strings go through EncodeQuotes, while
   // Size values use their own ToString.
   string value = "";

   if (name != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Name) + "=\"" + Helper.EncodeQuotes(name) + "\"";
   }

   if (id != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Id) + "=\"" + Helper.EncodeQuotes(id) + "\"";
   }

   if (styleName != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.StyleName) + "=\"" + Helper.EncodeQuotes(styleName) + "\"";
   }

   if (textStyleName != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.TextStyleName) + "=\"" + Helper.EncodeQuotes(textStyleName) + "\"";
   }

   if (layer != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Layer) + "=\"" + Helper.EncodeQuotes(layer) + "\"";
   }

   // A zIndex below 0 counts as unset and is not written.
   if (zIndex > -1)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.ZIndex) + "=\"" + zIndex.ToString() + "\"";
   }   

   if (transform != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Transform) + "=\"" + Helper.EncodeQuotes(transform) + "\"";
   }

   if (svg_x != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.X) + "=\"" + svg_x.ToString() + "\"";
   }

   if (svg_y != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Y) + "=\"" + svg_y.ToString() + "\"";
   }

   if (relativeHeight != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.RelativeHeight) + "=\"" + Helper.EncodeQuotes(relativeHeight) + "\"";
   }

   if (relativeWidth != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.RelativeWidth) + "=\"" + Helper.EncodeQuotes(relativeWidth) + "\"";
   }

   if (svg_width != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Width) + "=\"" + svg_width.ToString() + "\"";
   }

   if (svg_height != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Height) + "=\"" + svg_height.ToString() + "\"";
   }

   if (controlId != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.ControlId) + "=\"" + Helper.EncodeQuotes(controlId) + "\"";
   }

   // Example: with anchorType None and controlId null, neither the anchor attribute nor the
   // control id attribute appears.
   if (anchorType != Independentsoft.Office.Odf.Styles.AnchorType.None)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Anchor) + "=\"" + Helper.GetAnchorTypeString(anchorType) + "\"";
   }

   // Written as open and close tags even without glue points; glue points are the only children
   // emitted.
   string xml = "<" + Enums.GetStringValue(ElementName.Control) + value + ">";

   for (int i = 0; i < gluePoints.Count; i++)
   {
    xml += gluePoints[i].ToString();
   }

   xml += "</" + Enums.GetStringValue(ElementName.Control) + ">";

   return xml;
  }

  /// <summary>  
  /// Gets a list of glue points.  
  /// </summary>  
  public IList<GluePoint> GluePoints
  {
   // Returns the live list, so glue points added here are serialized and cloned.
   get
   {
    return gluePoints;
   }
  }

  /// <summary>  
  /// Gets or sets the relative width.  
  /// </summary>  
  public string RelativeWidth
  {
   get
   {
    return relativeWidth;
   }
   set
   {
    relativeWidth = value;
   }
  }

  /// <summary>  
  /// Gets or sets the relative height.  
  /// </summary>  
  public string RelativeHeight
  {
   get
   {
    return relativeHeight;
   }
   set
   {
    relativeHeight = value;
   }
  }

  /// <summary>  
  /// Gets or sets the control ID.  
  /// </summary>  
  public string ControlID
  {
   get
   {
    return controlId;
   }
   set
   {
    controlId = value;
   }
  }
  
  /// <summary>  
  ///  Gets or sets the anchor type.  
  /// </summary>  
  public Independentsoft.Office.Odf.Styles.AnchorType AnchorType
  {
   // Setting None drops the anchor attribute from ToString output.
   get
   {
    return anchorType;
   }
   set
   {
    anchorType = value;
   }
  }
 }
}
