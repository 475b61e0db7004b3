/*
 * Models an undo element through eleven attributes: a defined name, range, cell reference, sheet
 * ID, index, formula expression kind and five flags. Parse reads them from the reader's current
 * element and converts the numeric, boolean and enum ones. Clone copies all eleven fields, and
 * ToString writes back only those that differ from their unset defaults.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public class Undo
	{
		private bool      isArrayEntered;
		private bool      isCrossSheetMove;
		private bool	  isDefinedNameFormula;
		private bool	  isReference3D;
		private bool	  valueNeeded;
		/// <summary>
		/// FormulaExpressionType.None, -1 for index and sheetID, and null for the strings are the
		/// unset markers ToString checks; a flag counts as unset when false.
		/// </summary>
		private FormulaExpressionType expression = FormulaExpressionType.None;
		private int index    = -1;
		private int sheetID  = -1;
		private string definedName;
		private string range;
		private string cellReference;
		
		public Undo()
		{
		}

		internal Undo(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Every attribute is read up front, while the reader is still on the start tag where
			// GetAttribute can see them.
			string endElementName          = "undo";
		
			definedName              = reader.XmlReader.GetAttribute("dn");
			range                    = reader.XmlReader.GetAttribute("dr");
			cellReference            = reader.XmlReader.GetAttribute("r");
			string isArrayEnteredString    = reader.XmlReader.GetAttribute("array");
			string isCrossShetMoveString   = reader.XmlReader.GetAttribute("cs");
			string expressionString        = reader.XmlReader.GetAttribute("exp");
			string indexString             = reader.XmlReader.GetAttribute("index");
			string isDefinedNameFormulaSrc = reader.XmlReader.GetAttribute("nf");
			string isReference3Dstr        = reader.XmlReader.GetAttribute("ref3D");
			string sheetIDString           = reader.XmlReader.GetAttribute("sId");
			string valueNeededStr          = reader.XmlReader.GetAttribute("v");

			if(isArrayEnteredString != null && isArrayEnteredString.Length > 0)
			{
				isArrayEntered = SpreadsheetEnumUtil.ParseBoolean(isArrayEnteredString);
			}
			
			if(isCrossShetMoveString != null && isCrossShetMoveString.Length > 0)
			{
				isCrossSheetMove = SpreadsheetEnumUtil.ParseBoolean(isCrossShetMoveString);
			}
			
			// ParseFormulaExpressionType converts string to enum here and enum to string in
			// ToString; C# picks between the overloads by argument type.
			if(expressionString != null && expressionString.Length > 0)
			{
				expression = SpreadsheetEnumUtil.ParseFormulaExpressionType(expressionString);
			}
			
			// Empty text is skipped and keeps -1. Non-numeric or out-of-range text makes int.Parse
			// throw, ending the whole parse.
			if(indexString != null && indexString.Length > 0)
			{
				index = int.Parse(indexString);
			}
			
			if(isDefinedNameFormulaSrc != null && isDefinedNameFormulaSrc.Length > 0)
			{
				isDefinedNameFormula = SpreadsheetEnumUtil.ParseBoolean(isDefinedNameFormulaSrc);
			}
			
			if(isReference3Dstr != null && isReference3Dstr.Length > 0)
			{
				isReference3D = SpreadsheetEnumUtil.ParseBoolean(isReference3Dstr);
			}
			
			if(sheetIDString != null && sheetIDString.Length > 0)
			{
				sheetID = int.Parse(sheetIDString);
			}
			
			if(valueNeededStr != null && valueNeededStr.Length > 0)
			{
				valueNeeded = SpreadsheetEnumUtil.ParseBoolean(valueNeededStr);
			}
			
			// Stops on the undo end tag, or immediately on a self-closing undo, leaving the reader
			// where the caller's next Read continues.
			while(true)
			{
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))break;
			
				reader.XmlReader.Read();
			}
		}

		public Undo Clone()
		{
			return new Undo {isArrayEntered = isArrayEntered, isCrossSheetMove = isCrossSheetMove, definedName = definedName, range = range, expression = expression, index = index, isDefinedNameFormula = isDefinedNameFormula, cellReference = cellReference, isReference3D = isReference3D, sheetID = sheetID, valueNeeded = valueNeeded};
		}

		/// <summary>
		/// Attribute order differs from the parse order: index, exp, ref3D, the other flags, then
		/// r, dn, dr and sId. For example, index 0, sheetID 1 and isReference3D set give &lt;undo
		/// index="0" ref3D="1" sId="1"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if(index > -1)
			{
				attributes += " index=\"" + index.ToString() + "\"";
			}

			if(expression != FormulaExpressionType.None)
			{
			    attributes += " exp=\"" + SpreadsheetEnumUtil.ParseFormulaExpressionType(expression) + "\"";
			}
			
			if(isReference3D)
			{
			    attributes += " ref3D=\"1\"";
			}
			
			if(isArrayEntered)
			{
			    attributes += " array=\"1\"";
			}
			
			if(valueNeeded)
			{
			    attributes += " v=\"1\"";
			}
			
			if(isDefinedNameFormula)
			{
			    attributes += " nf=\"1\"";
			}
			
			if(isCrossSheetMove)
			{
				attributes += " cs=\"1\"";
			}
			
			// The three strings are written whenever non-null, after passing through
			// Util.EncodeEscapeCharacters, so an empty value read from the input comes back as an
			// empty attribute.
			if(cellReference != null)
			{
			    attributes += " r=\"" + Util.EncodeEscapeCharacters(cellReference) + "\""; 
			}
			
			if(definedName != null)
			{
			    attributes += " dn=\"" + Util.EncodeEscapeCharacters(definedName) + "\""; 
			}
			
			if(range != null)
			{
				attributes += " dr=\"" + Util.EncodeEscapeCharacters(range) + "\"";
			}
			
			if(sheetID > -1)
			{
				attributes += " sId=\"" + sheetID.ToString() + "\"";
			}
			
			return "<undo" + attributes + "/>";
		}

		public bool IsArrayEntered
		{
			get{ return isArrayEntered; }
			set{ this.isArrayEntered = value;}
		}

		public bool IsCrossSheetMove
		{
			get{ return isCrossSheetMove;}
			set{ this.isCrossSheetMove = value;}
		}

		public string DefinedName
		{
			get{ return definedName;}
			set{ this.definedName = value;}
		}

		public string Range
		{
			get{ return range;}
			set{ this.range = value;}
		}

		public FormulaExpressionType Expression
		{
			get{ return expression;}
			set{ this.expression = value;}
		}

		public int Index
		{
			get{ return index;}
			set{ this.index = value;}
		}

		public bool IsDefinedNameFormula
		{
			get{ return isDefinedNameFormula;}
			set{ this.isDefinedNameFormula = value;}
		}


		public string CellReference
		{
			get{ return cellReference;}
			set{ this.cellReference = value;}
		}

		public bool IsReference3D
		{
			get{ return isReference3D;}
			set{ this.isReference3D = value;}
		}

		public int SheetID
		{
			get{ return sheetID;}
			set{ this.sheetID = value;}
		}
		
		public bool ValueNeeded
		{
			get{ return valueNeeded;}
			set{ this.valueNeeded = value;}
		}
	}
}
