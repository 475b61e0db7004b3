/*
 * Holds one column of a spreadsheet table and converts it to and from a tableColumn XML element.
 * Parse reads the element's attributes first, then walks the child elements
 * (calculatedColumnFormula, totalsRowFormula, xmlColumnPr) until the column's closing tag.
 * ToString writes the same attributes back, skipping unset ones, and then appends the children.
 * Numeric IDs use -1 to mean "not set", and TotalsRowFunction.None means no totals function. Clone
 * copies the scalar fields and clones each child object that is present.
 */
namespace Independentsoft.Office.Spreadsheet.Tables
{
   public class TableColumn
   {
	  /// <summary>
	  /// Read from and written to the dataDxfId attribute, despite its name. Any value of -1 or
	  /// below is left out by ToString.
	  /// </summary>
	  private long insertRowFormatID=-1;
	  private string dataCellStyle;
	  private long headerRowCellFormatID=-1;
	  private string headerRowCellStyle;
	  private long id=-1;
	  private string name;
	  private long queryTableFieldID=-1;
	  private string totalsRowCellStyle;
	  private long totalsRowFormatID=-1;
	  private TotalsRowFunction totalsRowFunction=TotalsRowFunction.None;
	  private string totalsRowLabel;
	  private string uniqueName;
	  private CalculatedColumnFormula calculatedColumnFormula;
	  private TotalsRowFormula totalsRowFormula;
	  /// <summary>
	  /// Created eagerly so that Clone and ToString can use it without null checks. The public
	  /// property has no setter, so only Parse replaces this instance.
	  /// </summary>
	  private XmlColumnProperties xmlColumnProperties=new XmlColumnProperties();

	  public TableColumn()
	  {
	  }

	  /// <summary>
	  /// Every other field keeps its unset default: -1 for IDs, null for strings and
	  /// TotalsRowFunction.None.
	  /// </summary>
	  public TableColumn(long id, string name)
	  {
		  this.id = id;
		  this.name = name;
	  }

	  /// <summary>
	  /// Parse reads attributes immediately, so the reader must already be positioned on the
	  /// tableColumn start element.
	  /// </summary>
	  internal TableColumn(InternalXmlReader xmlReader)
	  {
		  Parse(xmlReader);
	  }

	  private void Parse(InternalXmlReader xmlReader)
	  {
		 string startTag = "tableColumn";

		 // When the element has no attributes, every field keeps its constructor default.
		 if(xmlReader.Reader.HasAttributes)
		 {
		    dataCellStyle =xmlReader.Reader.GetAttribute("dataCellStyle");
		    headerRowCellStyle=xmlReader.Reader.GetAttribute("headerRowCellStyle");
		    name=xmlReader.Reader.GetAttribute("name");
		    totalsRowCellStyle =xmlReader.Reader.GetAttribute("totalsRowCellStyle");
		    totalsRowLabel=xmlReader.Reader.GetAttribute("totalsRowLabel");
		    uniqueName=xmlReader.Reader.GetAttribute("uniqueName");

		    // Attribute names differ from field names here: dataDxfId maps to insertRowFormatID,
		    // and headerRowDxfId maps to headerRowCellFormatID.
		    string insertRowFormatIDAttribute = xmlReader.Reader.GetAttribute("dataDxfId");
		    string headerRowCellFormatIDAttribute = xmlReader.Reader.GetAttribute("headerRowDxfId");
		    string idAttribute = xmlReader.Reader.GetAttribute("id");
		    string queryTableFieldIDAttribute = xmlReader.Reader.GetAttribute("queryTableFieldId");
		    string totalsRowFormatIDAttribute = xmlReader.Reader.GetAttribute("totalsRowDxfId");
		    string totalsRowFunctionAttribute = xmlReader.Reader.GetAttribute("totalsRowFunction");

		    // A missing or empty attribute keeps -1. Non-numeric text such as "abc" makes
		    // long.Parse throw a FormatException, and a value outside the long range makes it
		    // throw an OverflowException.
		    if(insertRowFormatIDAttribute!=null&&insertRowFormatIDAttribute.Length>0)
		    {
		       insertRowFormatID =long.Parse(insertRowFormatIDAttribute);
		    }

		    if(headerRowCellFormatIDAttribute!=null&&headerRowCellFormatIDAttribute.Length>0)
		    {
		       headerRowCellFormatID =long.Parse(headerRowCellFormatIDAttribute);
		    }

		    if(idAttribute!=null&&idAttribute.Length>0)
		    {
		       id =long.Parse(idAttribute);
		    }

		    if(queryTableFieldIDAttribute!=null&&queryTableFieldIDAttribute.Length>0)
		    {
		       queryTableFieldID =long.Parse(queryTableFieldIDAttribute);
		    }

		    if(totalsRowFormatIDAttribute!=null&&totalsRowFormatIDAttribute.Length>0)
		    {
		       totalsRowFormatID =long.Parse(totalsRowFormatIDAttribute);
		    }
					
			if(totalsRowFunctionAttribute != null && totalsRowFunctionAttribute.Length > 0)
			{
				totalsRowFunction = TextParser.ParseTotalsRowFunction(totalsRowFunctionAttribute);
			}
		 }

		 // Child elements are tested before the end-of-column test on each pass, and
		 // xmlReader.Read advances one node at the end of the pass. For a self-closing
		 // <tableColumn id="1" name="A"/>, IsEmptyElement is true on the first pass, so the loop
		 // breaks without reading any children.
		 while(true)
		 {
			if(xmlReader.Reader.IsStartElement()&&xmlReader.Reader.LocalName=="calculatedColumnFormula"&&xmlReader.Reader.NamespaceURI==Namespace.AllPresentationPrefix)
			{
			   calculatedColumnFormula = new CalculatedColumnFormula(xmlReader);
			}
			else if(xmlReader.Reader.IsStartElement()&&xmlReader.Reader.LocalName=="totalsRowFormula"&&xmlReader.Reader.NamespaceURI==Namespace.AllPresentationPrefix)
			{
			   // The "array" flag is read first, while the reader is still on the start element, and
			   // the formula text after it.
			   totalsRowFormula = new TotalsRowFormula();
			  // The array attribute has to be read here, while the reader is still on the
			  // totalsRowFormula start element; ReadString moves the reader past that element.
			  string totalsRowFormulaIsArrayAttribute = xmlReader.Reader.GetAttribute("array");
			  if(totalsRowFormulaIsArrayAttribute != null && totalsRowFormulaIsArrayAttribute.Length > 0)
			  {
				  totalsRowFormula.IsArray = TextParser.ParseBoolean(totalsRowFormulaIsArrayAttribute);
			  }
			  // Only text content is collected. An element with no text yields an empty string,
			  // and ToString then writes it as a self-closing totalsRowFormula.
			  totalsRowFormula.Formula = xmlReader.Reader.ReadString();
			}
			else if(xmlReader.Reader.IsStartElement()&&xmlReader.Reader.LocalName=="xmlColumnPr"&&xmlReader.Reader.NamespaceURI==Namespace.AllPresentationPrefix)
			{
			   xmlColumnProperties = new XmlColumnProperties(xmlReader);
			}

			// The end test needs both the local name and the namespace to match. A closing tag of
			// any other element does not stop the loop.
			if(xmlReader.Reader.LocalName==startTag&&xmlReader.Reader.NamespaceURI==Namespace.AllPresentationPrefix&&(xmlReader.Reader.NodeType==System.Xml.XmlNodeType.EndElement||xmlReader.Reader.IsEmptyElement))
			{
			   break;
			}
			xmlReader.Read();
		 }
	  }

	  /// <summary>
	  /// Strings and longs are copied as they are. The formula children are cloned only when set,
	  /// so a null child stays null in the copy. xmlColumnProperties is always cloned, which
	  /// depends on it never being null.
	  /// </summary>
	  public TableColumn Clone()
	  {
		 TableColumn column = new TableColumn();	
		 column.dataCellStyle = dataCellStyle;
		 column.insertRowFormatID = insertRowFormatID;
		 column.headerRowCellStyle = headerRowCellStyle;
		 column.headerRowCellFormatID = headerRowCellFormatID;
		 column.id = id;
		 column.name = name;
		 column.queryTableFieldID = queryTableFieldID;
		 column.totalsRowCellStyle = totalsRowCellStyle;
		 column.totalsRowFormatID = totalsRowFormatID;
		 column.totalsRowFunction = totalsRowFunction;
		 column.totalsRowLabel = totalsRowLabel;
		 column.uniqueName = uniqueName;

		 if(calculatedColumnFormula != null)
		 {
			column.calculatedColumnFormula = calculatedColumnFormula.Clone();
		 }

		 if(totalsRowFormula != null)
		 {
			column.totalsRowFormula = totalsRowFormula.Clone();
		 }

		 column.xmlColumnProperties = xmlColumnProperties.Clone();
		 return column;
	  }

	   /// <summary>
	   /// Attributes are emitted in a fixed order: id, uniqueName, name, totalsRowFunction,
	   /// totalsRowLabel, queryTableFieldId, the three dxf IDs, then the three styles. For example,
	   /// id=3 and name="Total" with nothing else set gives &lt;tableColumn id="3"
	   /// name="Total"&gt;&lt;/tableColumn&gt;.
	   /// </summary>
	   public override string ToString()
	   {
		  string xml = "";
		  
		  // The test is "> -1", so an ID of 0 is written. Only -1 or lower is omitted.
		  if(id > -1)
		  { 
			xml += " id=\"" +id.ToString()+ "\"";
		  }

		  if(uniqueName != null)
		  {
			xml = xml + " uniqueName=\"" +Namespace.EncodeAttributeText(uniqueName)+ "\"";
		  }
		
		  if(name != null)
		  {
			xml = xml + " name=\"" +Namespace.EncodeAttributeText(name)+ "\"";
		  }

		  if(totalsRowFunction != TotalsRowFunction.None)
		  {
			xml = xml + " totalsRowFunction=\"" +TextParser.TotalsRowFunctionToString(totalsRowFunction)+ "\"";
		  }

		  if(totalsRowLabel != null)
		  {
			xml = xml + " totalsRowLabel=\"" +Namespace.EncodeAttributeText(totalsRowLabel)+ "\"";
		  }

		 if(queryTableFieldID > -1)
		  { 
			xml += " queryTableFieldId=\"" +queryTableFieldID.ToString()+ "\"";
		  }


		 if(headerRowCellFormatID > -1)
		  { 
			xml += " headerRowDxfId=\"" +headerRowCellFormatID.ToString()+ "\"";
		  }


		 if(insertRowFormatID > -1)
		  { 
			xml += " dataDxfId=\"" +insertRowFormatID.ToString()+ "\"";
		  }


		 if(totalsRowFormatID > -1)
		  { 
			xml += " totalsRowDxfId=\"" +totalsRowFormatID.ToString()+ "\"";
		  }

		  if(headerRowCellStyle != null)
		  {
			xml = xml + " headerRowCellStyle=\"" +Namespace.EncodeAttributeText(headerRowCellStyle)+ "\"";
		  }

		  if(dataCellStyle != null)
		  {
			xml = xml + " dataCellStyle=\"" +Namespace.EncodeAttributeText(dataCellStyle)+ "\"";
		  }

		  if(totalsRowCellStyle != null)
		  {
			xml = xml + " totalsRowCellStyle=\"" +Namespace.EncodeAttributeText(totalsRowCellStyle)+ "\"";
		  }

		  // The element is always written with a separate closing tag, never self-closed, even
		  // when it has no children.
		  string fragment = "<tableColumn" +xml+">";
		
		  if(calculatedColumnFormula != null)
		  {
			fragment += calculatedColumnFormula.ToString();
		  }

		  if(totalsRowFormula != null)
		  {
			fragment += totalsRowFormula.ToString();
		  }

		  // The properties are serialized first, and the result is appended only when IsEmpty
		  // rejects it. This way an untouched default object adds nothing to the output.
		  string subNamespace = xmlColumnProperties.ToString();
		
		  if(!XmlColumnProperties.IsEmpty(subNamespace))
		  { 
			fragment =fragment+ subNamespace;
		  }

		  fragment +="</tableColumn>";
		  return fragment;
	   }

	   public string DataCellStyle
	   {
		  get{return dataCellStyle;}
		  set{dataCellStyle=value;}
	   }

	   /// <summary>
	   /// This is serialized as the dataDxfId attribute.
	   /// </summary>
	   public long InsertRowFormatID
	   {
		  get{return insertRowFormatID;}
		  set{insertRowFormatID=value;}
	   }

	   public string HeaderRowCellStyle
	   {
		  get{return headerRowCellStyle;}
		  set{headerRowCellStyle = value;}
	   }

	   public long HeaderRowCellFormatID
	   {
		  get{return headerRowCellFormatID;}
		  set{headerRowCellFormatID=value;}
	   }

	   public long ID
	   {
		  get{return id;}
		  set{id=value;}
	   }


	   public string Name
	   {
		  get{return name;}
		  set{name=value;}
	   }

	   public long QueryTableFieldID
	   {
		  get{return queryTableFieldID;}
		  set{queryTableFieldID=value;}
	   }

	   public string TotalsRowCellStyle
	   {
		  get{return totalsRowCellStyle;}
		  set{totalsRowCellStyle=value;}
	   }

	   public long TotalsRowFormatID
	   {
		  get{return totalsRowFormatID;}
		  set{totalsRowFormatID=value;}
	   }

	   public TotalsRowFunction TotalsRowFunction
	   {
		  get{return totalsRowFunction;}
		  set{totalsRowFunction=value;}
	   }

	   public string TotalsRowLabel
	   {
		  get{return totalsRowLabel;}
		  set{totalsRowLabel=value;}
	   }

	   public string UniqueName
	   {
		  get{return uniqueName;}
		  set{uniqueName=value;}
	   }

	   public CalculatedColumnFormula CalculatedColumnFormula
	   {
		  get{return calculatedColumnFormula;}
		  set{calculatedColumnFormula=value;}
	   }

	   public TotalsRowFormula TotalsRowFormula
	   {
		  get{return totalsRowFormula;}
		  set{totalsRowFormula=value;}
	   }

	   /// <summary>
	   /// The property is read-only. Callers change the existing object in place, and that object
	   /// is the one Clone and ToString use.
	   /// </summary>
	   public XmlColumnProperties XmlColumnProperties
	   {
		  get{return xmlColumnProperties;}
	   }	
   }
}
