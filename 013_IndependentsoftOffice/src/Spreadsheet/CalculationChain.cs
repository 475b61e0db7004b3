/*
 * Parses a calcChain part from raw bytes into an ordered list of CalculationChainCell objects, one
 * for each "c" element, and writes that list back as a whole calcChain document. Each attribute
 * that is present and non-empty sets the matching property. Missing attributes leave the cell's
 * defaults: false, SheetID -1 and a null reference.
 */
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Spreadsheet
{
	public class CalculationChain
	{
		private IList<CalculationChainCell> cellList = new List<CalculationChainCell>();

		public IList<CalculationChainCell> Cells => cellList;

		public CalculationChain()
		{
		}

		internal CalculationChain(byte[] buffer)
		{
			using MemoryStream input = new MemoryStream(buffer);
			InternalXmlReader er = new InternalXmlReader(input);
			// The whole document is scanned, and every "c" start tag in the SpreadsheetML
			// namespace becomes a cell, in document order.
			while (er.XmlReader.Read())
			{
				if (er.XmlReader.IsStartElement() && er.XmlReader.LocalName == "c" && er.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/spreadsheetml/2006/main")
				{
					string attribute = er.XmlReader.GetAttribute("t");
					string attribute2 = er.XmlReader.GetAttribute("i");
					string attribute3 = er.XmlReader.GetAttribute("l");
					string attribute4 = er.XmlReader.GetAttribute("r");
					string attribute5 = er.XmlReader.GetAttribute("s");
					string attribute6 = er.XmlReader.GetAttribute("a");
					CalculationChainCell calculationChainCell = new CalculationChainCell();
					if (attribute != null && attribute.Length > 0)
					{
						calculationChainCell.StartNewThread = Util.GetBool(attribute);
					}
					if (attribute2 != null && attribute2.Length > 0)
					{
						// int.Parse throws on a non-numeric "i", which ends the whole parse.
						calculationChainCell.SheetID = int.Parse(attribute2);
					}
					if (attribute3 != null && attribute3.Length > 0)
					{
						calculationChainCell.NewDependencyLevel = Util.GetBool(attribute3);
					}
					if (attribute4 != null && attribute4.Length > 0)
					{
						calculationChainCell.Reference = attribute4;
					}
					if (attribute5 != null && attribute5.Length > 0)
					{
						calculationChainCell.IsOnChildChain = Util.GetBool(attribute5);
					}
					if (attribute6 != null && attribute6.Length > 0)
					{
						calculationChainCell.IsArrayFormula = Util.GetBool(attribute6);
					}
					cellList.Add(calculationChainCell);
				}
			}
		}

		public CalculationChain Clone()
		{
			CalculationChain calculationChain = new CalculationChain();
			foreach (CalculationChainCell item in cellList)
			{
				// Cells are copied one by one in the same order, so the chain order is kept.
				calculationChain.cellList.Add(item.Clone());
			}
			return calculationChain;
		}

		public override string ToString()
		{
			// The root declares the default namespace because this text is the entire part, not a
			// fragment.
			string text = "<calcChain xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\">";
			for (int i = 0; i < cellList.Count; i++)
			{
				text += cellList[i].ToString();
			}
			return text + "</calcChain>";
		}
	}
}
