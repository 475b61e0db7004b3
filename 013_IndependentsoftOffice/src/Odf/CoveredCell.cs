/*
 * Models an ODF covered-table-cell, which is a cell hidden under a spanning cell, as a subclass of
 * Cell that works directly on the inherited fields. The Reader constructor copies the cell's
 * attributes, converting the numeric, boolean and type attributes only when they are non-empty. It
 * then walks the child nodes, building paragraph, heading, table, list, index, section, frame and
 * annotation objects and adding each one to Content. The walk stops at the covered-table-cell end
 * tag or when the element is empty. Clone replaces every content item with its Clone result and
 * copies each value field, ToString writes the element back as XML, and Value routes reads and
 * writes to the single field that matches the current type.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class CoveredCell : Cell
	{
		public CoveredCell()
		{
		}

		/// <summary>
		/// The typed constructors below all funnel into this one, passing a CellValueType that is
		/// chosen by the type of their argument.
		/// </summary>
		public CoveredCell(string value, CellValueType type)
			: base(value, type)
		{
		}

		public CoveredCell(string value)
			: this(value, CellValueType.String)
		{
		}

		/// <summary>
		/// float.ToString formats with the current culture, so the stored text follows the
		/// culture's decimal separator.
		/// </summary>
		public CoveredCell(float value)
			: this(value.ToString(), CellValueType.Float)
		{
		}

		/// <summary>
		/// bool.ToString yields "True" or "False", and that text is stored as the boolean value
		/// unchanged.
		/// </summary>
		public CoveredCell(bool value)
			: this(value.ToString(), CellValueType.Boolean)
		{
		}

		/// <summary>
		/// DateTime.ToString uses the current culture's general date and time format, and the
		/// resulting text is stored as the date value.
		/// </summary>
		public CoveredCell(DateTime value)
			: this(value.ToString(), CellValueType.Date)
		{
		}

		internal CoveredCell(Reader reader)
		{
			Parse(reader);
		}

		private void Parse(Reader reader)
		{
			string attributeValue = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			if (attributeValue != null)
			{
				style = attributeValue;
			}

			// These attributes are assigned directly, so a missing one becomes null and is later
			// skipped by ToString.
			contentValidation = reader.XmlReader.GetAttribute("content-validation-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			// office:value is kept in formattedValueOfCurrency, which Value and ToString also use
			// for float and percentage cells, not just currency ones.
			formattedValueOfCurrency = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			dateValue = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			timeValue = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			booleanValue = reader.XmlReader.GetAttribute("boolean-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			stringValue = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			formula = reader.XmlReader.GetAttribute("formula", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

			string sp = reader.XmlReader.GetAttribute("number-columns-repeated", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string op = reader.XmlReader.GetAttribute("fill", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string tp = reader.XmlReader.GetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			string cp = reader.XmlReader.GetAttribute("matrix-covered-columns", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string rp = reader.XmlReader.GetAttribute("matrix-covered-rows", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

			// Each conversion runs only for a non-empty attribute, so an absent attribute leaves
			// the field at the value it had before.
			if (sp != null && sp.Length > 0)
			{
				numberOfRepeatedCells = XmlConvertOdf.ToInt32(sp);
			}

			if (op != null && op.Length > 0)
			{
				fill = XmlConvertOdf.ToBoolean(op);
			}

			if (tp != null && tp.Length > 0)
			{
				type = EnumConverter.ConvertToCellValueType(tp);
			}

			if (cp != null && cp.Length > 0)
			{
				matrixColumnsSpannedCount = XmlConvertOdf.ToInt32(cp);
			}

			if (rp != null && rp.Length > 0)
			{
				matrixRowsSpannedCount = XmlConvertOdf.ToInt32(rp);
			}

			// The reader starts on the covered-table-cell element itself. For an empty element,
			// nothing matches on the first pass and the end test breaks at once.
			while (true)
			{
				// Because the checks form an else-if chain, at most one child element is parsed on
				// each pass before the end test and the next Read.
				if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.XmlReader.IsStartElement())
				{
					Paragraph paragraph = new Paragraph(reader);
					Content.Add(paragraph);
				}
				else if (reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.XmlReader.IsStartElement())
				{
					Heading heading = new Heading(reader);
					Content.Add(heading);
				}
				else if (reader.XmlReader.LocalName == "table" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && reader.XmlReader.IsStartElement())
				{
					Table table = new Table(reader);
					Content.Add(table);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					List list = new List(reader);
					Content.Add(list);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					TableOfContents tableOfContent = new TableOfContents(reader);
					Content.Add(tableOfContent);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					IndexOfIllustrations indexOfIllustrations = new IndexOfIllustrations(reader);
					Content.Add(indexOfIllustrations);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Section section = new Section(reader);
					Content.Add(section);
				}
				else if (reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" && reader.XmlReader.IsStartElement())
				{
					Independentsoft.Office.Odf.Drawing.Frame frame = new Independentsoft.Office.Odf.Drawing.Frame(reader);
					Content.Add(frame);
				}
				else if (reader.XmlReader.LocalName == "annotation" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && reader.XmlReader.IsStartElement())
				{
					Annotation annotation = new Annotation(reader);
					Content.Add(annotation);
				}

				// The end test requires both this local name and the table namespace, so end tags
				// of nested content such as text:p or a nested table's cells do not stop the loop.
				if (reader.XmlReader.LocalName == "covered-table-cell" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public override Cell Clone()
		{
			CoveredCell copy = new CoveredCell();
			// Each item is replaced by the result of its own Clone rather than added by reference,
			// so the copy's Content list is separate from the original's.
			foreach (ICellContent contentElement in Content)
			{
				copy.Content.Add(contentElement.Clone());
			}
			copy.booleanValue = booleanValue;
			copy.style = style;
			copy.columnsSpannedCount = columnsSpannedCount;
			copy.contentValidation = contentValidation;
			copy.formula = formula;
			copy.matrixColumnsSpannedCount = matrixColumnsSpannedCount;
			copy.matrixRowsSpannedCount = matrixRowsSpannedCount;
			copy.numberOfRepeatedCells = numberOfRepeatedCells;
			copy.stringValue = stringValue;
			copy.type = type;
			copy.formattedValueOfCurrency = formattedValueOfCurrency;
			copy.dateValue = dateValue;
			copy.timeValue = timeValue;
			copy.fill = fill;

			return copy;
		}

		public override string ToString()
		{
			string attributeList = "";

			// The repeat count is written only when it is above 1. A value of 0 or 1 is omitted,
			// while 3 writes number-columns-repeated="3".
			if (numberOfRepeatedCells > 1)
			{
				attributeList = attributeList + " table:number-columns-repeated=\"" + numberOfRepeatedCells.ToString() + "\"";
			}

			if (style != null)
			{
				attributeList = attributeList + " table:style-name=\"" + XmlConvertOdf.EscapeAttributeChars(style) + "\"";
			}

			if (contentValidation != null)
			{
				attributeList = attributeList + " table:content-validation-name=\"" + XmlConvertOdf.EscapeAttributeChars(contentValidation) + "\"";
			}

			if (fill)
			{
				attributeList += " table:fill=\"true\"";
			}

			if (formula != null)
			{
				attributeList = attributeList + " table:formula=\"" + XmlConvertOdf.EscapeAttributeChars(formula) + "\"";
			}

			// Matrix spans are written only when positive, which matches the parser leaving them
			// unset when the attributes are absent.
			if (matrixColumnsSpannedCount > 0)
			{
				attributeList = attributeList + " table:matrix-covered-columns=\"" + matrixColumnsSpannedCount.ToString() + "\"";
			}

			if (matrixRowsSpannedCount > 0)
			{
				attributeList = attributeList + " table:matrix-covered-rows=\"" + matrixRowsSpannedCount.ToString() + "\"";
			}

			if (type != CellValueType.None)
			{
				attributeList = attributeList + " office:value-type=\"" + EnumConverter.ConvertFromCellValueType(type) + "\"";
			}

			// At most one value attribute is written, and it is chosen by type. For example, a
			// Float cell with a null formattedValueOfCurrency fails this test, fails the Date,
			// Time and Boolean tests on type, and ends by writing string-value if stringValue is
			// set.
			if (formattedValueOfCurrency != null && (type == CellValueType.Currency || type == CellValueType.Float || type == CellValueType.Percentage))
			{
				attributeList = attributeList + " office:value=\"" + XmlConvertOdf.EscapeAttributeChars(formattedValueOfCurrency) + "\"";
			}
			else if (type == CellValueType.Date && dateValue != null)
			{
				attributeList = attributeList + " office:date-value=\"" + XmlConvertOdf.EscapeAttributeChars(dateValue) + "\"";
			}
			else if (type == CellValueType.Time && timeValue != null)
			{
				attributeList = attributeList + " office:time-value=\"" + XmlConvertOdf.EscapeAttributeChars(timeValue) + "\"";
			}
			else if (type == CellValueType.Boolean && booleanValue != null)
			{
				attributeList = attributeList + " office:boolean-value=\"" + XmlConvertOdf.EscapeAttributeChars(booleanValue) + "\"";
			}
			else if (stringValue != null)
			{
				attributeList = attributeList + " office:string-value=\"" + XmlConvertOdf.EscapeAttributeChars(stringValue) + "\"";
			}

			// The element is always written with an open and a close tag, even when Content is
			// empty.
			string coveredCell = "<table:covered-table-cell" + attributeList + ">";

			// Content items are appended in list order, each one through its own ToString.
			for (int i = 0; i < Content.Count; i++)
			{
				coveredCell += Content[i].ToString();
			}

			coveredCell += "</table:covered-table-cell>";

			return coveredCell;
		}

		/// <summary>
		/// There is no setter, so callers add to or remove from the inherited list directly.
		/// </summary>
		public IList<ICellContent> Content
		{
			get
			{
				return content;
			}
		}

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
		/// Float, Currency and Percentage all read formattedValueOfCurrency, while None, String and
		/// any other type fall through to stringValue.
		/// </summary>
		public string Value
		{
			get
			{
				if (type == CellValueType.Float || type == CellValueType.Currency || type == CellValueType.Percentage)
				{
					return formattedValueOfCurrency;
				}
				else if (type == CellValueType.Date)
				{
					return dateValue;
				}
				else if (type == CellValueType.Time)
				{
					return timeValue;
				}
				else if (type == CellValueType.Boolean)
				{
					return booleanValue;
				}

				return stringValue;
			}
			// The write goes to the field for the type set at that moment. For example, setting
			// Value to "5" on a Float cell and then changing Type to String makes Value return
			// stringValue, not "5".
			set
			{
				if (type == CellValueType.Float || type == CellValueType.Currency || type == CellValueType.Percentage)
				{
					formattedValueOfCurrency = value;
				}
				else if (type == CellValueType.Date)
				{
					dateValue = value;
				}
				else if (type == CellValueType.Time)
				{
					timeValue = value;
				}
				else if (type == CellValueType.Boolean)
				{
					booleanValue = value;
				}
				else
				{
					stringValue = value;
				}
			}
		}
	}
}
