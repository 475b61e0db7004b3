/*
 * Holds a table's tableStyleInfo settings: a style name and four display flags, for the first
 * column, the last column, row stripes and column stripes. Parsing reads the attributes and moves
 * the reader to the element's end. ToString writes the name when it is set and writes every flag
 * explicitly as 0 or 1.
 */
namespace Independentsoft.Office.Spreadsheet.Tables
{
   public class TableStyle
   {
	  private string name;
	  /// <summary>
	  /// All four flags default to false, and an attribute that is absent or empty when parsed
	  /// leaves its flag false.
	  /// </summary>
	  private bool showColumnStripes;
	  private bool showFirstColumn;
	  private bool showLastColumn;
	  private bool showRowStripes;

	  public TableStyle()
	  {
	  }

	  internal TableStyle(InternalXmlReader xmlReader)
	  { 
		 Parse(xmlReader);
	  }

	  private void Parse(InternalXmlReader xmlReader)
	  {
		 string startTag = "tableStyleInfo";

		 if(xmlReader.Reader.HasAttributes)
		 {
		    // name stays null when the attribute is absent, and ToString then leaves it out.
		    name=xmlReader.Reader.GetAttribute("name");

		    string showColumnStripesAttribute=xmlReader.Reader.GetAttribute("showColumnStripes");
		    string showFirstColumnAttribute=xmlReader.Reader.GetAttribute("showFirstColumn");
		    string showLastColumnAttribute=xmlReader.Reader.GetAttribute("showLastColumn");
		    string showRowStripesAttribute=xmlReader.Reader.GetAttribute("showRowStripes");

		    if(showColumnStripesAttribute!=null&&showColumnStripesAttribute.Length>0)
		    {
			    showColumnStripes = TextParser.ParseBoolean(showColumnStripesAttribute);
		    }

		    if(showFirstColumnAttribute!=null&&showFirstColumnAttribute.Length>0)
		    {
			    showFirstColumn = TextParser.ParseBoolean(showFirstColumnAttribute);
		    }

		    if(showLastColumnAttribute!=null&&showLastColumnAttribute.Length>0)
		    {
			    showLastColumn = TextParser.ParseBoolean(showLastColumnAttribute);
		    }

		    if(showRowStripesAttribute!=null&&showRowStripesAttribute.Length>0)
		    {
			    showRowStripes = TextParser.ParseBoolean(showRowStripesAttribute);					
		    }				
		 }

		 // Moves the reader to the tableStyleInfo end tag, or stops at once when the element is
		 // self-closing, so the caller is left at this element's end.
		 while(true)
		 {
			if(xmlReader.Reader.LocalName==startTag&&xmlReader.Reader.NamespaceURI==Namespace.AllPresentationPrefix&&(xmlReader.Reader.NodeType==System.Xml.XmlNodeType.EndElement||xmlReader.Reader.IsEmptyElement))
			{
			   break;
			}
			xmlReader.Read();
		 }
	  }

	  public TableStyle Clone()
	  {
		 // Every field is a value or a string, so a field-by-field copy is independent of the
		 // source.
		 TableStyle style = new TableStyle();	
		 style.name = name;
		 style.showColumnStripes = showColumnStripes;
		 style.showFirstColumn = showFirstColumn;
		 style.showLastColumn = showLastColumn;
		 style.showRowStripes = showRowStripes;

		 return style;
	  }

	   public override string ToString()
	   {
		  string xml = "";
		  
		  if(name != null)
		  {
		    xml = xml + " name=\"" +Namespace.EncodeAttributeText(name)+ "\"";
		  }

		  // Unlike the name, each flag is always written. A default instance gives <tableStyleInfo
		  // showFirstColumn="0" showLastColumn="0" showRowStripes="0" showColumnStripes="0"/>.
		  if(showFirstColumn)
		  {
			  xml += " showFirstColumn=\"1\"";
		  }
		  else
		  {
			  xml += " showFirstColumn=\"0\"";
		  }

		  if(showLastColumn)
		  {
			  xml += " showLastColumn=\"1\"";
		  }
		  else
		  {
			  xml += " showLastColumn=\"0\"";
		  }

		  if(showRowStripes)
		  {
			  xml += " showRowStripes=\"1\"";
		  }
		  else
		  {
			  xml += " showRowStripes=\"0\"";
		  }

		  if(showColumnStripes)
		  {
			  xml += " showColumnStripes=\"1\"";
		  }
		  else
		  {
			  xml += " showColumnStripes=\"0\"";
		  }

		 return "<tableStyleInfo" +xml+"/>";
	   }

	   public string Name
	   {
		  get { return name;}
		  set { name = value;}
	   }

	   public bool ShowColumnStripes
	   {
		  get { return showColumnStripes;}
		  set { showColumnStripes = value;}
	   }

	   public bool ShowFirstColumn
	   {
		  get { return showFirstColumn;}
		  set { showFirstColumn = value;}
	   }

	   public bool ShowLastColumn
	   {
		  get { return showLastColumn;}
		  set { showLastColumn = value;}
	   }

	   public bool ShowRowStripes
	   {
		  get { return showRowStripes;}
		  set { showRowStripes = value;}
	   }
	}
}
