/*
 * Reads the spreadsheet part of an ODF document from an OdfReader into tables, calculation
 * settings, content validations, label ranges and named elements, and writes them back out as text
 * in ToString. Read moves the underlying XmlReader forward one node at a time and chooses a branch
 * by each start element's local name and namespace, passing the reader to child constructors or
 * reading attributes directly. Grouped children are collected by inner loops that stop at their
 * group's end tag. GetContentElements flattens the tables and their contents into one list, and
 * Clone builds an independent copy by cloning every child.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Security.Cryptography;

namespace Independentsoft.Office.Odf
{
    public class SpreadsheetBody : IContentElement
    {
		/// <summary>
		/// Set only when the attribute is present and non-empty; otherwise it stays false.
		/// </summary>
		internal bool HasConsolidationElements;
		/// <summary>
		/// Null when the attribute is absent, and ToString then adds no extra text for it.
		/// </summary>
		internal string HasDatabaseRangesName;
		/// <summary>
		/// Set only through the explicit SetParent; nothing in this class assigns it.
		/// </summary>
		private IContentElement parent;
		internal IList<Table>  tableArray = new List<Table>();
		/// <summary>
		/// Starts as an empty object so ToString and Clone can use it without a null check.
		/// </summary>
		internal CalculationSettings  temCalculationSettings = new CalculationSettings();
		internal IList<ContentValidation>  ontentValidationsArray = new List<ContentValidation>();
		internal IList<LabelRange>  labelRangeArray = new List<LabelRange>();
		internal IList<NamedElement>   namedElementArray = new List<NamedElement>();

		public SpreadsheetBody()
		{
		}

		internal SpreadsheetBody(OdfReader  reader)
		{
			// Reading starts at the reader's current position.
			Read(reader);
		}

		private void Read(OdfReader  reader)
		{
			string  	spreadsheetName = jv.vtr(31242);
			string  	officeNamespace = jv.vtr(173817);

			HasDatabaseRangesName = reader.xr.GetAttribute(jv.vtr(165593), jv.vtr(172258));
			// The attribute is fetched up to three times; the null and length checks mean
			// Utils.GetBoolean only ever sees non-empty text.
			if(reader.xr.GetAttribute(jv.vtr(225273), jv.vtr(172258)) != null)
			{
				if(reader.xr.GetAttribute(jv.vtr(225273), jv.vtr(172258)).Length > 0)
				{
					HasConsolidationElements = Utils.GetBoolean(reader.xr.GetAttribute(jv.vtr(225273), jv.vtr(172258)));
				}
			}

			// The only exits are the end tag of the element matching spreadsheetName and
			// officeNamespace, or that element being empty; every other pass advances the reader
			// by one node.
			while (true)
			{
				if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(4571) && reader.xr.NamespaceURI == jv.vtr(172258))
				{
					Table  Table = new Table(reader);
					tableArray.Add(Table);
				}
				else if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(172831) && reader.xr.NamespaceURI == jv.vtr(172258))
				{
					// A later matching element replaces the earlier settings instead of adding to
					// them.
					temCalculationSettings = new CalculationSettings(reader);
				}
				else if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(225229) && reader.xr.NamespaceURI == jv.vtr(172258))
				{
					// Collects label ranges until the group's end tag. A self-closing group stops
					// on the first pass and adds nothing.
					while (true)
					{
						if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(165358) && reader.xr.NamespaceURI == jv.vtr(172258))
						{
							LabelRange  LabelRange = new LabelRange(reader);
							labelRangeArray.Add(LabelRange);
						}
									
						if(reader.xr.LocalName == jv.vtr(225229) && reader.xr.NamespaceURI == jv.vtr(172258) && (reader.xr.NodeType == XmlNodeType.EndElement || reader.xr.IsEmptyElement == true))
						{
							break;
						}
							
						reader.xr.Read();
					}	
				}
				else if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(225240) && reader.xr.NamespaceURI == jv.vtr(172258))
				{
					while (true)
					{
						if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(178441) && reader.xr.NamespaceURI == jv.vtr(172258))
						{
							ContentValidation  ContentValidation = new ContentValidation(reader);
							ontentValidationsArray.Add(ContentValidation);
						}
									
						if(reader.xr.LocalName == jv.vtr(225240) && reader.xr.NamespaceURI == jv.vtr(172258) && (reader.xr.NodeType == XmlNodeType.EndElement || reader.xr.IsEmptyElement == true))
						{
							break;
						}
							
						reader.xr.Read();
					}	
				}
				else if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(225196) && reader.xr.NamespaceURI == jv.vtr(172258))
				{
					while (true)
					{
						if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(225202) && reader.xr.NamespaceURI == jv.vtr(172258))
						{
							// Built from attributes alone, so any attribute missing on the element
							// leaves its property null.
							NamedRange  nr = new NamedRange();
							nr.Name = reader.xr.GetAttribute(jv.vtr(28655), jv.vtr(172258));
							nr.BaseCellAddress = reader.xr.GetAttribute(jv.vtr(178452), jv.vtr(172258));
							nr.CellRangeAddress = reader.xr.GetAttribute(jv.vtr(225166), jv.vtr(172258));
							nr.RangeUsableAs = reader.xr.GetAttribute(jv.vtr(225171), jv.vtr(172258));
							namedElementArray.Add(nr);
						}
						else if(reader.xr.IsStartElement() != false && reader.xr.LocalName == jv.vtr(225123) && reader.xr.NamespaceURI == jv.vtr(172258))
						{
							// Named ranges and named expressions share one list in document order,
							// and ToString writes them in that order.
							NamedExpression  ne = new NamedExpression();
							ne.Name = reader.xr.GetAttribute(jv.vtr(28655), jv.vtr(172258));
							ne.BaseCellAddress = reader.xr.GetAttribute(jv.vtr(178452), jv.vtr(172258));
							ne.Expression = reader.xr.GetAttribute(jv.vtr(66038), jv.vtr(172258));
							namedElementArray.Add(ne);
						}
									
						if(reader.xr.LocalName == jv.vtr(225196) && reader.xr.NamespaceURI == jv.vtr(172258) && (reader.xr.NodeType == XmlNodeType.EndElement || reader.xr.IsEmptyElement == true))
						{
							break;
						}
							
						reader.xr.Read();
					}	
				}
					
				// This check comes after the branches, so the pass that handled a child element
				// can also end the loop.
				if(reader.xr.LocalName == spreadsheetName && reader.xr.NamespaceURI == officeNamespace)
				{
					if (reader.xr.NodeType == System.Xml.XmlNodeType.EndElement)
					{
						break;
					}
					else if(reader.xr.IsEmptyElement == true)
					{
						break;
					}
				}
					
				reader.xr.Read();
			}
		}

		public IList<IContentElement> GetContentElements()
		{
			// The result is flat, with each table placed just before its own elements. For
			// example, two tables with three elements each give eight entries.
			IList<IContentElement>	temp = new List<IContentElement>();

			foreach(Table Table  in  tableArray)
			{
				((IContentElement)Table).SetParent(this);
				temp.Add(Table);

				foreach(IContentElement  element in  Table.GetContentElements())
				{		
					temp.Add(element);
				}
			}
			return temp;
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}
		
		internal SpreadsheetBody Clone()
		{
			// The parent is not copied, so the clone starts with none.
			SpreadsheetBody  body = new SpreadsheetBody();
			SpreadsheetBody  bodyTemp = body;
			CalculationSettings  calculationSettingsTemp = temCalculationSettings.Clone(); bodyTemp.temCalculationSettings = calculationSettingsTemp;

			foreach(ContentValidation  cvTemp in  ontentValidationsArray)
			{
				body.ontentValidationsArray.Add(cvTemp.Clone());
			}

			body.HasConsolidationElements = HasConsolidationElements;
			
			foreach(LabelRange  labelRangeElement in  labelRangeArray)
			{
				body.labelRangeArray.Add(labelRangeElement.Clone());
			}

			foreach(NamedElement  namedElement in  namedElementArray)
			{
				body.namedElementArray.Add(namedElement.CloneNamedElement());
			}

			body.HasDatabaseRangesName = HasDatabaseRangesName;
			// Tables are cloned one by one, so the two bodies can be edited separately.
			foreach(Table  tableElement in  tableArray)
			{
				body.tableArray.Add(tableElement.Clone());
			}
			return body;
		}
	
		public override string ToString()
		{
			// The capacity only sets the starting size, and the builder grows as needed.
			StringBuilder  r = new StringBuilder(16384);
			r.Append(jv.vtr(225138));

			string  	databaseRanges = "";
			
			// The attribute text is added only when a name is set. With no name, databaseRanges
			// stays empty.
			if(HasDatabaseRangesName != null)
			{
				databaseRanges += jv.vtr(225100);
				databaseRanges = databaseRanges + jv.vtr(225058) + HasDatabaseRangesName + jv.vtr(24950);
			}

			r.Append(jv.vtr(225034) + databaseRanges + jv.vtr(32431));

			string  calculationSettings = temCalculationSettings.ToString();

			// The settings text is left out whenever CalculationSettings.IsEmpty reports it empty.
			if(!CalculationSettings.IsEmpty(calculationSettings))
			{
				r.Append(calculationSettings);
			}

			// The wrapper strings are written only when the list has entries, so an empty
			// collection adds no text.
			if(ontentValidationsArray.Count > 0)
			{
				r.Append(jv.vtr(225054));
					
				for(int i = 0; i < ontentValidationsArray.Count; i++)
				{
					r.Append(ontentValidationsArray[i].ToString());
				}
					
				r.Append(jv.vtr(224506));
			}

			if(labelRangeArray.Count > 0)
			{
				r.Append(jv.vtr(224453));
					
				for(int i = 0; i < labelRangeArray.Count; i++)
				{
					r.Append(labelRangeArray[i].ToString());
				}
					
				r.Append(jv.vtr(224424));
			}

			// Output order is fixed here: settings, validations, label ranges, tables, then named
			// elements, whatever order they were read in.
			for(int i = 0; i < tableArray.Count; i++)
			{
				r.Append(tableArray[i].ToString());
			}

			if(namedElementArray.Count > 0)
			{
				r.Append(jv.vtr(224434));
					
				for(int i = 0; i < namedElementArray.Count; i++)
				{
					r.Append(namedElementArray[i].ToString());
				}
					
				r.Append(jv.vtr(224408));
			}
			// Two closing strings end the output after all groups.
			r.Append(jv.vtr(224357));
			r.Append(jv.vtr(224335));
			return r.ToString();
		}
	}
}
