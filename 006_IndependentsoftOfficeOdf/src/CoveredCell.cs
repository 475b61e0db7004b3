/*
 * Models an ODF covered table cell, the kind of cell hidden under a neighbour's span. It is read
 * from a table:covered-table-cell element and written back as XML text. The internal reader
 * constructor calls Parse, which copies the element's attributes into fields inherited from Cell.
 * Parse then walks the child nodes and hands each recognised start element to the matching content
 * class, whose constructor reads it from the same shared reader. ToString writes those fields and
 * the content list in a fixed attribute order, and Clone copies them into a new instance. The
 * Value property uses the current Type to pick which of the typed value fields it reads and
 * writes.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using Independentsoft.Office.Odf.Drawing;


namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// No fields are declared here, so all state lives in fields declared by Cell; this class adds
	/// the covered-cell element name and its own parsing, cloning and serialisation.
	/// </summary>
	public class CoveredCell:Cell
	{
		/// <summary>
		/// Leaves every field at its Cell default; Clone starts from this constructor and fills in
		/// the fields afterwards.
		/// </summary>
		public CoveredCell()
		{
		}

		/// <summary>
		/// Stores the text value and its type through the base constructor; the other typed public
		/// constructors turn their argument into ODF text and then pass it on to this one.
		/// </summary>
		public CoveredCell(string value,CellValueType type):base(value, type)
		{			
		}

		public CoveredCell(string value):this(value, CellValueType.String)
		{			
		}

		/// <summary>
		/// Formats with the invariant culture so the decimal separator is always a dot, e.g. 0.25
		/// becomes "0.25" even where the machine's culture would write "0,25".
		/// </summary>
		public CoveredCell(double value):this(value.ToString(System.Globalization.CultureInfo.InvariantCulture), CellValueType.Float)
		{			
		}

		/// <summary>
		/// bool.ToString gives "True" or "False"; lower-casing yields the "true"/"false" spelling
		/// used in ODF boolean attributes.
		/// </summary>
		public CoveredCell(bool value):this(value.ToString().ToLower(), CellValueType.Boolean)
		{			
		}

		/// <summary>
		/// Stores the date as text to whole seconds, with no fractional part and no time-zone
		/// offset, using the invariant culture so digits and separators don't depend on the
		/// machine's culture.
		/// </summary>
		public CoveredCell(DateTime value):this(value.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture), CellValueType.Date)
		{			
		}

		/// <summary>
		/// The reader must be positioned on the table:covered-table-cell start element; Parse
		/// leaves it on that element's end tag, or on the element itself when it is empty, so the
		/// caller makes the next Read.
		/// </summary>
		internal CoveredCell(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// localName and ns identify the closing node that ends the child loop below.
			string localName = "covered-table-cell";
			string ns = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

			// All attributes are read first because GetAttribute only sees the attributes of the
			// node the reader is currently on, and the loop below moves the reader away from the
			// start element.
			style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			contentValidation = reader.XmlReader.GetAttribute("content-validation-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            numericValue = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            dateValue = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            timeValue = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            booleanValue = reader.XmlReader.GetAttribute("boolean-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            stringValue = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			formula = reader.XmlReader.GetAttribute("formula", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

			// Optional integer and boolean attributes are kept as text first and parsed only when
			// present and non-empty, so a missing attribute leaves the field at its existing
			// default.
			string numberOfRepeatedCellsText = reader.XmlReader.GetAttribute("number-columns-repeated", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");			
			string isProtectedText = reader.XmlReader.GetAttribute("protected", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			
			string typeText = reader.XmlReader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			// The calcext value-type is stored as its own string next to the office value-type,
			// normalised by Util.CanonicalValueTypeText, and ToString writes it back as a separate
			// attribute.
			calcExtValueType = Util.CanonicalValueTypeText(reader.XmlReader.GetAttribute("value-type", "urn:org:documentfoundation:names:experimental:calc:xmlns:calcext:1.0"));				

			string matrixColumnsSpannedCountText=reader.XmlReader.GetAttribute("number-matrix-columns-spanned", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");			
			string matrixRowsSpannedCountText=reader.XmlReader.GetAttribute("number-matrix-rows-spanned", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");			

			if(numberOfRepeatedCellsText!=null && numberOfRepeatedCellsText.Length>0)
			{
				numberOfRepeatedCells=Util.ParseInteger(numberOfRepeatedCellsText);
			}

			if(isProtectedText!=null && isProtectedText.Length>0)
			{
				isProtected=Util.ParseBoolean(isProtectedText);
			}

			if(typeText!=null && typeText.Length>0)
			{
				type=EnumUtil.ParseCellValueType(typeText);
			}

			if(matrixColumnsSpannedCountText!=null && matrixColumnsSpannedCountText.Length>0)
			{
				matrixColumnsSpannedCount=Util.ParseInteger(matrixColumnsSpannedCountText);
			}

			if(matrixRowsSpannedCountText!=null && matrixRowsSpannedCountText.Length>0)
			{
				matrixRowsSpannedCount=Util.ParseInteger(matrixRowsSpannedCountText);
			}	
			
	
			// Walks the cell's subtree node by node. On the first pass the reader is still on the
			// cell's own start element, which matches none of the content branches. Each
			// recognised child start element is given to the class whose constructor reads it from
			// the shared reader, and the result is appended to content in document order. Any
			// other node is passed over by the Read at the bottom.
			while(true)
			{						
				if(reader.XmlReader.LocalName=="p"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					Paragraph p=new Paragraph(reader);
					content.Add(p);
					
				}
				else if(reader.XmlReader.LocalName=="h"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					Heading h=new Heading(reader);
					content.Add(h);
					
				}
				else if(reader.XmlReader.LocalName=="table"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:table:1.0"&&reader.XmlReader.IsStartElement())
				{
					Table t=new Table(reader);
					content.Add(t);					
				}
				else if(reader.XmlReader.LocalName=="list"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					List l=new List(reader);
					content.Add(l);					
				}
				else if(reader.XmlReader.LocalName=="table-of-content"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					TableOfContents t=new TableOfContents(reader);
					content.Add(t);					
				}
				else if(reader.XmlReader.LocalName=="alphabetical-index"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					AlphabeticalIndex i=new AlphabeticalIndex(reader);
					content.Add(i);					
				}
				else if(reader.XmlReader.LocalName=="bibliography"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					Bibliography i=new Bibliography(reader);
					content.Add(i);					
				}
				else if(reader.XmlReader.LocalName=="table-index"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					TableIndex i=new TableIndex(reader);
					content.Add(i);					
				}
				else if(reader.XmlReader.LocalName=="user-index"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					UserIndex i=new UserIndex(reader);
					content.Add(i);					
				}
				else if(reader.XmlReader.LocalName=="object-index"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					ObjectIndex i=new ObjectIndex(reader);
					content.Add(i);					
				}
				else if(reader.XmlReader.LocalName=="illustration-index"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					IndexOfIllustrations i=new IndexOfIllustrations(reader);
					content.Add(i);					
				}
				else if(reader.XmlReader.LocalName=="section"&&reader.XmlReader.NamespaceURI=="urn:oasis:names:tc:opendocument:xmlns:text:1.0"&&reader.XmlReader.IsStartElement())
				{
					Section section=new Section(reader);
					content.Add(section);
				}
                else if (reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Drawing.Frame frame = new Drawing.Frame(reader);
                    content.Add(frame);
                }
                else if (reader.XmlReader.LocalName == "annotation" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && reader.XmlReader.IsStartElement())
                {
                    Annotation frame = new Annotation(reader);
                    content.Add(frame);
                }
                else if (reader.XmlReader.LocalName == "custom-shape" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    CustomShape shape = new CustomShape(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "control" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Control control = new Control(reader);
                    content.Add(control);
                }
                else if (reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Drawing.Rectangle shape = new Drawing.Rectangle(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Line shape = new Line(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Polyline shape = new Polyline(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "polygon" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Polygon shape = new Polygon(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "regular-polygon" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    RegularPolygon shape = new RegularPolygon(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Drawing.Path shape = new Drawing.Path(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "circle" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Circle shape = new Circle(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "ellipse" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Ellipse shape = new Ellipse(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "connector" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Connector shape = new Connector(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "caption" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Caption shape = new Caption(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "measure" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Measure shape = new Measure(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "page-thumbnail" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    PageThumbnail shape = new PageThumbnail(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "g" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
                {
                    Group shape = new Group(reader);
                    content.Add(shape);
                }

				// The exit test runs after the dispatch so that an empty covered-table-cell
				// element stops on the first pass without reading past it, and a full element
				// stops on its own end tag; child elements with other names or namespaces don't
				// match.
				if(reader.XmlReader.LocalName==localName&&reader.XmlReader.NamespaceURI==ns&&(reader.XmlReader.NodeType==XmlNodeType.EndElement||reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances to the next node; the loop stops only through the break above.
                reader.XmlReader.Read();               
            }
		}		

		/// <summary>
		/// Each content item is copied through its own Clone, so the new cell's content list holds
		/// no item of the original; the remaining fields are assigned directly.
		/// </summary>
		public override Cell Clone()
		{
			CoveredCell cell=new CoveredCell();

			foreach(ICellContent item in content)
			{
				cell.content.Add(item.Clone());
			}
	
			cell.booleanValue=booleanValue;
			cell.contentValidation=contentValidation;
			cell.currency=currency;
			cell.dateValue=dateValue;
			cell.formula=formula;
			cell.isProtected=isProtected;
			cell.matrixColumnsSpannedCount=matrixColumnsSpannedCount;
			cell.matrixRowsSpannedCount=matrixRowsSpannedCount;
			cell.numberOfRepeatedCells=numberOfRepeatedCells;
			cell.numericValue=numericValue;
			cell.stringValue=stringValue;
			cell.style=style;
			cell.timeValue=timeValue;
			cell.type=type;
			cell.calcExtValueType = calcExtValueType;

			return cell;
		}

		public override string ToString()
		{
			// Attributes are appended in a fixed order, each starting with a space so they can
			// follow the tag name directly.
			string attributes="";          

			// The repeat count is written only above 1, so 0 or 1 produce no attribute; a cell
			// parsed with number-columns-repeated="3" writes 3 back.
			if(numberOfRepeatedCells > 1)
			{
				attributes += " table:number-columns-repeated=\"" + numberOfRepeatedCells + "\"";
			}

			// String attributes pass through Util.EncodeEscapeCharacters before being placed
			// between quotes; the integer counts and the fixed "true" are written as they are.
			if(style!=null)
			{
				attributes += " table:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if(contentValidation!=null)
			{
				attributes += " table:content-validation-name=\"" + Util.EncodeEscapeCharacters(contentValidation) + "\"";
			}
			
			if(isProtected)
			{
				attributes+=" table:protected=\"true\"";
			}

			if(formula!=null)
			{
				attributes += " table:formula=\"" + Util.EncodeEscapeCharacters(formula)+"\"";
			}

			// Matrix spans are written only when positive, so a count left at 0 adds nothing.
			if(matrixColumnsSpannedCount>0)
			{
				attributes+=" table:number-matrix-columns-spanned=\"" + matrixColumnsSpannedCount + "\"";
			}

			if(matrixRowsSpannedCount>0)
			{
				attributes+=" table:number-matrix-rows-spanned=\"" + matrixRowsSpannedCount + "\"";
			}

			if(type!=CellValueType.None)
			{
				attributes+=" office:value-type=\"" + EnumUtil.ParseCellValueType(type) + "\"";
			}
			
			if(calcExtValueType != null)
			{
				attributes += " calcext:value-type=\"" + Util.EncodeEscapeCharacters(calcExtValueType)+"\"";
			}

			// At most one value attribute is written, chosen by type, with string-value as the
			// fallback whenever no typed branch applies. For example, with type Float,
			// numericValue null and stringValue "abc", the numeric test fails, the Date, Time and
			// Boolean tests fail, and office:string-value="abc" is written.
			if(numericValue!= null && (type == CellValueType.Currency || type == CellValueType.Float || type == CellValueType.Percentage))
			{
				attributes+=" office:value=\"" + Util.EncodeEscapeCharacters(numericValue)+"\"";
			}
			else if(type == CellValueType.Date && dateValue != null)
			{
				attributes += " office:date-value=\"" + Util.EncodeEscapeCharacters(dateValue) + "\"";
			}
			else if(type == CellValueType.Time && timeValue != null)
			{
				attributes += " office:time-value=\"" + Util.EncodeEscapeCharacters(timeValue) + "\"";
			}
			else if(type == CellValueType.Boolean && booleanValue != null)
			{
				attributes += " office:boolean-value=\"" + Util.EncodeEscapeCharacters(booleanValue) + "\"";
			}
            else if (stringValue != null)
            {
                attributes+=" office:string-value=\"" + Util.EncodeEscapeCharacters(stringValue) + "\"";
            }
			
			// The element always gets separate start and end tags, even with no content, and each
			// content item supplies its own XML through ToString.
			string value="<table:covered-table-cell" + attributes + ">";

			for(int i=0;i<content.Count;i++)
			{
				value +=content[i].ToString();
			}

			value += "</table:covered-table-cell>";

			return value;
		}

		/// <summary>
		/// Returns the cell's own list, so items added or removed through it change what Clone
		/// copies and ToString writes.
		/// </summary>
		public IList<ICellContent> Content
		{
			get
			{
				return content;
			}
		}

		/// <summary>
		/// No range check is made; any value of 1 or less writes no repeat attribute.
		/// </summary>
		public int NumberOfRepeatedCells
		{
			get
			{
				return numberOfRepeatedCells;
			}
			set
			{
				numberOfRepeatedCells = value;
			}
		}

		public int MatrixColumnsSpannedCount
		{
			get
			{
				return matrixColumnsSpannedCount;
			}
			set
			{
				matrixColumnsSpannedCount = value;
			}
		}

		public int MatrixRowsSpannedCount
		{
			get
			{
				return matrixRowsSpannedCount;
			}
			set
			{
				matrixRowsSpannedCount = value;
			}
		}		

		public string Formula
		{
			get
			{
				return formula;
			}
			set
			{
				formula = value;
			}
		}

		public string Style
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

		public string ContentValidation
		{
			get
			{
				return contentValidation;
			}
			set
			{
				contentValidation = value;
			}
		}

		/// <summary>
		/// Changing Type neither moves nor clears stored values; it only changes which field Value
		/// and ToString use.
		/// </summary>
		public CellValueType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// Reads and writes the field that matches the current Type, the same mapping ToString
		/// uses, so Type must be set before Value. For example, setting Type to Date and then Value
		/// stores into dateValue; switching Type to Float afterwards makes Value return
		/// numericValue, which that assignment never touched. Types not listed, including None, map
		/// to stringValue.
		/// </summary>
		public string Value
		{
			get
			{
				if(type==CellValueType.Currency||type==CellValueType.Float||type==CellValueType.Percentage)
				{
					return numericValue;
				}
				else if(type==CellValueType.Date)
				{
					return dateValue;
				}
				else if(type==CellValueType.Time)
				{
					return timeValue;
				}
				else if(type==CellValueType.Boolean)
				{
					return booleanValue;
				}
                else
                {
                    return stringValue;
                }
			}
			set
			{
				if(type==CellValueType.Currency||type==CellValueType.Float||type==CellValueType.Percentage)
				{
					numericValue=value;
				}
				else if(type==CellValueType.Date)
				{
					dateValue=value;
				}
				else if(type==CellValueType.Time)
				{
					timeValue=value;
				}
				else if(type==CellValueType.Boolean)
				{
					booleanValue=value;
				}
                else
                {
                    stringValue = value;
                }
			}
		}		

		/// <summary>
		/// Only true is written by ToString; false adds no attribute.
		/// </summary>
		public bool IsProtected
		{
			get
			{
				return isProtected;
			}
			set
			{
				isProtected = value;
			}
		}		
	}
}
