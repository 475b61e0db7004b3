/*
 * Models an ODF drawing connector: it reads one from an XmlReader, keeps its attributes and
 * children in memory, and writes it back as XML text. The internal constructor reads the
 * attributes first. It then walks the child nodes and passes paragraphs, lists, glue points and
 * script event listeners to their own constructors, which move the same reader forward. Callers
 * edit the content through the Add methods and the live list properties. Clone copies the child
 * lists item by item, and ToString writes attributes first, then events, glue points and content
 * in that fixed order. A value of -1 or ConnectorType.None marks an unset value, and ToString
 * skips it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
namespace Independentsoft.Office.Odf.Drawing
{
 /// <summary>  
 /// A drawing connector.  
 /// </summary>  
 public class Connector : Shape
 {
  /// <summary>
  /// Coordinates are kept as the raw attribute text and never parsed; null means the attribute is
  /// absent, and ToString then leaves it out.
  /// </summary>
  private string x1;
  private string y1;
  private string x2;
  private string y2;
  /// <summary>
  /// Names of the attached shapes as read from start-shape and end-shape; they are stored and
  /// written back as plain strings, not resolved to shape objects.
  /// </summary>
  private string startShape;
  private string endShape;
  /// <summary>
  /// Stays null unless it is set or read from a non-empty line-skew attribute; ToString leaves it
  /// out while it is null.
  /// </summary>
  private Size lineSkew;
  /// <summary>
  /// Text children (paragraphs, lists or other IDrawText) in the order they were read or added;
  /// ToString writes them in this order, after events and glue points.
  /// </summary>
  private IList<IDrawText> content=new List<IDrawText>();
  private IList<IEventListener> eventListeners=new List<IEventListener>();
  private IList<GluePoint> gluePoints=new List<GluePoint>();
  /// <summary>
  /// None marks an unset type, so ToString writes no type attribute.
  /// </summary>
  private ConnectorType type=ConnectorType.None;
  /// <summary>
  /// A value of -1 marks an absent glue point index; ToString writes the index only when it is 0 or
  /// greater.
  /// </summary>
  private int startGluePoint=-1;
  private int endGluePoint=-1;

  /// <summary>  
  ///  Initializes a new instance of the Connector class.  
  /// </summary>  
  public Connector()
  {
  }

  /// <summary>
  /// Expects the reader on the connector start element; attributes are read first because reading
  /// child nodes moves the reader off that element.
  /// </summary>
  internal Connector(XmlReader reader)   
  {   
   name = reader.GetAttribute(Enums.GetStringValue(AttributeName.Name), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   styleName = reader.GetAttribute(Enums.GetStringValue(AttributeName.StyleName), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   textStyleName = reader.GetAttribute(Enums.GetStringValue(AttributeName.TextStyleName), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   layer = reader.GetAttribute(Enums.GetStringValue(AttributeName.Layer), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   transform = reader.GetAttribute(Enums.GetStringValue(AttributeName.Transform), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
   id = reader.GetAttribute(Enums.GetStringValue(AttributeName.Id), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
    
   // The coordinates come from the svg-compatible namespace; the other attributes here use the
   // draw namespace.
   x1 = reader.GetAttribute("x1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
   y1 = reader.GetAttribute("y1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0"); 
 
   x2 = reader.GetAttribute("x2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
 
   y2 = reader.GetAttribute("y2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0"); 
 
   startShape = reader.GetAttribute("start-shape", "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
 
   endShape = reader.GetAttribute("end-shape", "urn:oasis:names:tc:opendocument:xmlns:draw:1.0"); 

   string zIndexString = reader.GetAttribute(Enums.GetStringValue(AttributeName.ZIndex), "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");

   string typeString = reader.GetAttribute("type", "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
 
   string startGluePointString = reader.GetAttribute("start-glue-point", "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");
 
   string endGluePointString = reader.GetAttribute("end-glue-point", "urn:oasis:names:tc:opendocument:xmlns:draw:1.0"); 
 
   string lineSkewString = reader.GetAttribute("line-skew", "urn:oasis:names:tc:opendocument:xmlns:draw:1.0");   

   // Numeric and enum attributes are parsed only when present and non-empty, so missing ones keep
   // their defaults; a non-numeric value makes Int32.Parse throw FormatException, which aborts the
   // whole read.
   if(zIndexString != null && zIndexString.Length > 0)
   {   
    zIndex = Int32.Parse(zIndexString);   
   }   

   if(typeString != null && typeString.Length > 0)
   {   
    type = Helper.GetConnectorType(typeString);   
   }   
  
   if(startGluePointString != null && startGluePointString.Length > 0)
   {   
    startGluePoint = Int32.Parse(startGluePointString);   
   }   
  
   if(endGluePointString != null && endGluePointString.Length > 0)
   {   
    endGluePoint = Int32.Parse(endGluePointString);   
   }   
  
   if(lineSkewString != null && lineSkewString.Length > 0)
   {   
    lineSkew = new Size(lineSkewString);   
   }          
    
   // Walks the child nodes one at a time. Each recognized child is built by its own constructor
   // from the same reader, which leaves the reader further on; the Read at the bottom steps over
   // any node that is not recognized.
   while(true)
   {   
    if(reader.IsStartElement() && reader.LocalName == Enums.GetStringValue(ElementName.Paragraph) && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
    {
     Paragraph paragraph = new Paragraph(reader);
     content.Add(paragraph);
    }
    else if(reader.IsStartElement() && reader.LocalName == Enums.GetStringValue(ElementName.List) && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
    {
     List list = new List(reader);
     content.Add(list);
    } 
    else if(reader.IsStartElement() && reader.LocalName == Enums.GetStringValue(ElementName.Event) && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
    {
     // Collects script event listeners inside the event element until its end tag, or stops at
     // once if the event element is empty; other nodes inside it are stepped over.
     while(true)
     {
      if(reader.IsStartElement() && reader.LocalName == Enums.GetStringValue(ElementName.ScriptEventListener) && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
      {
       ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
       eventListeners.Add(scriptEventListener);
      }   
  
      if(reader.LocalName == Enums.GetStringValue(ElementName.Event) && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
      {
       break;           
      }           
    
      reader.Read();
     }
    }
    else if(reader.IsStartElement() && reader.LocalName == Enums.GetStringValue(ElementName.GluePoint) && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:draw:1.0")
    {
     GluePoint gluePoint = new GluePoint(reader);
     gluePoints.Add(gluePoint);
    }                 

    // The exit test runs after each step and needs the local name, the namespace and either an end
    // tag or an empty element to match together; until then the Read below consumes every node.
    if(reader.LocalName == Enums.GetStringValue(ElementName.Connector) && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
    {
     break;
    }

    reader.Read();
   } 
  }

  /// <summary>
  /// All three Add overloads append to the same content list, so mixed calls keep their call order
  /// in the output.
  /// </summary>
  public void Add(List list)
  {
   content.Add(list);
  }

  public void Add(Paragraph paragraph)
  {
   content.Add(paragraph);
  }

  public void Add(IDrawText drawText)
  {
   content.Add(drawText);
  }

  /// <summary>  
  ///  Gets content elements.  
  /// </summary>  
  /// <returns>A list of content elements</returns>  
  public override IList<IContentElement> GetContentElements()
  {
   // Builds a flat list of each direct child followed by whatever that child's own
   // GetContentElements returns; a paragraph whose call returns items A and B yields paragraph, A,
   // B. Only the direct children get this connector set as their parent here. Each item in content
   // must also implement IContentElement, because the foreach converts it to that type.
   IList<IContentElement> contentElements=new List<IContentElement>();
 
   foreach(IContentElement contentElement in content)
   {
    contentElement.SetParent(this);
    contentElements.Add(contentElement);
 
    foreach(IContentElement nestedContentElement in contentElement.GetContentElements())
    {
     contentElements.Add(nestedContentElement);
    }   
   }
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
  ///  Clones this Connector instance.  
  /// </summary>  
  /// <returns>A clone of this instance</returns>  
  public Connector Clone()
  {
   // Child lists and the line skew are copied by calling Clone on each item, so edits to the
   // copy's children do not touch the original. String attributes are assigned directly, since
   // strings cannot change.
   Connector cloned=new Connector();
 
   foreach (IDrawText drawText in content)
   {
    cloned.content.Add(drawText.Clone());
   }   
   cloned.endGluePoint = this.endGluePoint;
   // Skips the copy when the skew is null, because calling Clone on null would throw.
   if(lineSkew != null)
   {
    cloned.lineSkew=lineSkew.Clone();
   }
 
   foreach(IEventListener listener in eventListeners)
   {
    cloned.eventListeners.Add(listener.Clone());
   }   
   
   foreach(GluePoint gluePoint in gluePoints)
   {
    cloned.gluePoints.Add(gluePoint.Clone());
   }
 
   cloned.id=id;
   cloned.name=name;
   cloned.textStyleName=textStyleName;
   cloned.layer=layer;
   cloned.transform=transform;
   cloned.zIndex=zIndex;
   cloned.startGluePoint = this.startGluePoint;
   cloned.endShape=endShape;
   cloned.startShape=startShape;
   cloned.type=type;
   cloned.x1=x1;
   cloned.y1=y1;
   cloned.x2=x2;
   cloned.y2=y2;
   cloned.styleName=styleName;
   return cloned;
  }  

  internal override Shape GetInnerClone()
  {
   // Lets code that clones through the Shape base type get a full Connector copy.
   return Clone();
  } 

  /// <summary>  
  ///  Returns a String that represents the current Object.  
  /// </summary>  
  /// <returns>A String that represents the current Object</returns>  
  public override string ToString()
  {
   // Each attribute is appended with a leading space, so the result reads as name="value" pairs
   // after the element name. String values pass through Helper.EncodeQuotes; numbers and the skew
   // do not.
   string value="";
     
   if(name != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Name) + "=\"" + Helper.EncodeQuotes(name) + "\"";
   }
 
   if(id != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Id) + "=\"" + Helper.EncodeQuotes(id) + "\"";
   }
 
   if(styleName != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.StyleName) + "=\"" + Helper.EncodeQuotes(styleName) + "\"";
   }
 
   if(textStyleName != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.TextStyleName) + "=\"" + Helper.EncodeQuotes(textStyleName) + "\"";
   }

   if(layer != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Layer) + "=\"" + Helper.EncodeQuotes(layer) + "\"";
   }

   // Numbers are written only when they are 0 or more, which matches the -1 default of the glue
   // points. For example, a startGluePoint of 2 is written and -1 is dropped.
   if(zIndex > -1)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.ZIndex) + "=\"" + zIndex.ToString() + "\"";
   }   

   if(transform != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Transform) + "=\"" + Helper.EncodeQuotes(transform) + "\"";
   }

   // The enum is turned back into its attribute text through the helper, the reverse of the
   // GetConnectorType call used when reading.
   if(type != ConnectorType.None)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Type) + "=\"" + Helper.GetConnectorTypeString(type) + "\"";
   }

   if(x1 != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.X1) + "=\"" + Helper.EncodeQuotes(x1) + "\"";
   }

   if(y1 != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Y1) + "=\"" + Helper.EncodeQuotes(y1) + "\"";
   }

   if(x2 != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.X2) + "=\"" + Helper.EncodeQuotes(x2) + "\"";
   }

   if(y2 != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.Y2) + "=\"" + Helper.EncodeQuotes(y2) + "\"";
   }
 
   if(startShape != null)
   { 
    value = value + " " + Enums.GetStringValue(AttributeName.StartShape) + "=\"" + Helper.EncodeQuotes(startShape) + "\"";
   }
 
   if(endShape != null)
   { 
    value = value + " " + Enums.GetStringValue(AttributeName.EndShape) + "=\"" + Helper.EncodeQuotes(endShape) + "\"";
   }
 
   if(startGluePoint > -1)
   { 
    value = value + " " + Enums.GetStringValue(AttributeName.StartGluePoint) + "=\"" + startGluePoint.ToString() + "\"";
   }

   if(endGluePoint > -1)
   { 
    value = value + " " + Enums.GetStringValue(AttributeName.EndGluePoint) + "=\"" + endGluePoint.ToString() + "\"";
   }

   if(lineSkew != null)
   {
    value = value + " " + Enums.GetStringValue(AttributeName.LineSkew) + "=\"" + lineSkew.ToString() + "\"";
   }  

   // The opening tag is always followed by an explicit closing tag, even with no children. A
   // connector with only a name set becomes the start tag with that one attribute and the end tag
   // right after it.
   string xml="<" + Enums.GetStringValue(ElementName.Connector) + value + ">";
 
   // The event wrapper is written only when there is at least one listener, so no empty event
   // element appears.
   if(eventListeners.Count > 0)
   {
    xml += "<" + Enums.GetStringValue(ElementName.Event) + ">";
    
    for (int i=0; i <eventListeners.Count; i++)
    {
     xml += eventListeners[i].ToString();
    }
    xml += "</" + Enums.GetStringValue(ElementName.Event) + ">";
   }
 
   // Child order is fixed as events, then glue points, then text content, whatever order they had
   // in the source.
   for (int i = 0; i < gluePoints.Count; i++)
   {
    xml += gluePoints[i].ToString();
   }
 
   for (int i=0; i < content.Count; i++)
   {
    xml += content[i].ToString();
   }
 
   xml += "</" + Enums.GetStringValue(ElementName.Connector) + ">";
   
   return xml;
  }

  /// <summary>  
  /// Gets connector content.  
  /// </summary>  
  public IList<IDrawText> Content
  {   
   // Returns the live list, not a copy, so changes made through it show up in ToString and Clone.
   get
   {     
    return content;     
   }   
  }

  /// <summary>  
  /// Gets a list of event listeners.  
  /// </summary>  
  public IList<IEventListener> EventListeners
  {   
   // Returns the live list; listeners added to it are written inside the event wrapper.
   get
   {     
    return eventListeners;     
   }   
  }

  /// <summary>  
  /// Gets a list of glue points.  
  /// </summary>  
  public IList<GluePoint> GluePoints
  {   
   // Returns the live list; glue points added to it are written after the event block and before
   // the text content.
   get
   {     
    return gluePoints;     
   }   
  }

  /// <summary>  
  /// Gets or sets the connector type.  
  /// </summary>  
  public ConnectorType Type
  {   
   get
   {     
    return type;     
   }   
   // Setting None removes the type attribute from the output.
   set
   {     
    type = value;   
   }   
  }

  /// <summary>  
  /// Gets or sets the start position along the x-axis.  
  /// </summary>  
  public string X1   
  {   
   get
   {     
    return x1;     
   }   
   // Stores the value as given with no format check; null removes the attribute.
   set
   {     
    x1 = value;   
   }   
  }

  /// <summary> 
  /// Gets or sets the start position along the y-axis. 
  /// </summary>  
  public string Y1   
  {   
   get
   {     
    return y1;     
   }   
   set
   {     
    y1 = value;   
   }   
  }

  /// <summary>  
  /// Gets or sets the end position along the x-axis.  
  /// </summary>  
  public string X2   
  {   
   get
   {     
    return x2;     
   }   
   set
   {     
    x2 = value;   
   }   
  }

  /// <summary>  
  ///  Gets or sets the end position along the y-axis.  
  /// </summary>  
  public string Y2   
  {   
   get
   {     
    return y2;     
   }   
   set
   {     
    y2 = value;   
   }   
  }

  /// <summary>  
  /// Gets or sets the attached start shape.  
  /// </summary>  
  public string StartShape   
  {   
   get
   {     
    return startShape;     
   }   
   // The name is not checked against any shape; the text is written back as given.
   set
   {     
    startShape = value;   
   }   
  }

  /// <summary>  
  /// Gets or sets the attached end shape.  
  /// </summary>  
  public string EndShape   
  {   
   get
   {     
    return endShape;     
   }   
   set
   {     
    endShape = value;   
   }   
  }

  /// <summary>  
  /// Gets or sets start glue point.  
  /// </summary>  
  public int StartGluePoint   
  {   
   get
   {     
    return startGluePoint;     
   }   
   // Any negative value drops the attribute from the output, since ToString writes only values
   // above -1.
   set
   {     
    startGluePoint=value;   
   }   
  }

  /// <summary>  
  /// Gets or sets end glue point.  
  /// </summary>  
  public int EndGluePoint   
  {   
   get
   {     
    return endGluePoint;     
   }   
   set
   {     
    endGluePoint=value;   
   }   
  }

  /// <summary>  
  /// Gets or sets the line skew.  
  /// </summary>  
  public Size LineSkew   
  {   
   get
   {     
    return lineSkew;     
   }   
   // Stores the given object itself, so later changes to that object show in the output; null
   // removes the attribute.
   set
   {     
    lineSkew=value;   
   }   
  }
 }
}
