/*
 * Models a data consolidation setting: an aggregate function, three label and link flags, and a
 * list of source references. The reader constructor reads the flags from the current element. It
 * then walks forward through the element's descendants and turns each SpreadsheetML dataRef inside
 * dataRefs into a DataConsolidationReference. It stops on the closing or self-closing
 * dataConsolidate element. ToString writes the same structure back and hands each reference to its
 * own ToString. Clone copies the list item by item, so the copy's references can be edited without
 * touching the original's.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	public class DataConsolidate
	{
		/// <summary>
		/// Exposed directly through DataConsolidationReferences, so callers add and remove items on
		/// this list. It is created here and never replaced, so it is never null.
		/// </summary>
		private IList<DataConsolidationReference> dataConsolidationReferences = new List<DataConsolidationReference>();
		private DataConsolidateFunction function = DataConsolidateFunction.None;
		private bool useLeftColumnLabels;
		private bool createLinks;
		private bool topLabels;

		public DataConsolidate()
		{
		}

		internal DataConsolidate(OpenXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
			string functionAttribute = reader.XmlReader.GetAttribute("function");
			string useLeftColumnLabelsAttribute = reader.XmlReader.GetAttribute("useLeftColumnLabels");
			string createLinksAttribute = reader.XmlReader.GetAttribute("link");
			string topLabelsAttribute = reader.XmlReader.GetAttribute("topLabels");

			if (functionAttribute != null && functionAttribute.Length > 0)
			{
				function = Util.SpreadsheetMapper.ToDataConsolidateFunction(functionAttribute);
			}
			
			if (useLeftColumnLabelsAttribute != null && useLeftColumnLabelsAttribute.Length > 0)
			{
				useLeftColumnLabels = Util.SpreadsheetMapper.ToBool(useLeftColumnLabelsAttribute);
			}
			
			if (createLinksAttribute != null && createLinksAttribute.Length > 0)
			{
				createLinks = Util.SpreadsheetMapper.ToBool(createLinksAttribute);
			}
			
			if (topLabelsAttribute != null && topLabelsAttribute.Length > 0)
			{
				topLabels = Util.SpreadsheetMapper.ToBool(topLabelsAttribute);
			}

			// Scans node by node until the dataConsolidate end tag. A self-closing dataConsolidate
			// stops on the first pass with no references, because its own name satisfies the check
			// at the bottom of the loop.
			while (true)
			{
				if (reader.XmlReader.IsStartElement())
				{
					if (reader.XmlReader.LocalName == "dataRefs")
					{
						if (reader.XmlReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
						{
							// Inner scan over the dataRefs children. It exits on the dataRefs end
							// tag or on an empty dataRefs element, and the outer loop then moves
							// on.
							while (true)
							{
								if (reader.XmlReader.IsStartElement())
								{
									if (reader.XmlReader.LocalName == "dataRef")
									{
										if (reader.XmlReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
										{
											string name = reader.XmlReader.GetAttribute("name");
											// The id is read only in the relationships namespace,
											// so an unqualified id attribute is ignored.
											string id = reader.XmlReader.GetAttribute("id", OpenXmlNamespaces.RelationshipReferenceDocument);
											string @ref = reader.XmlReader.GetAttribute("ref");
											string sheet = reader.XmlReader.GetAttribute("sheet");

											// An attribute missing from the element leaves the
											// matching property null, and ToString later omits it.
											DataConsolidationReference val = new DataConsolidationReference();
											
											if (name != null)
											{
												val.Name = name;
											}

											if (id != null)
											{
												val.RelationshipID = id;
											}
											
											if (@ref != null)
											{
												val.Reference = @ref;
											}
											
											if (sheet != null)
											{
												val.SheetName = sheet;
											}

											// Elements of another name or namespace inside
											// dataRefs are passed over without being stored.
											dataConsolidationReferences.Add(val);
										}
									}
								}

								if (reader.XmlReader.LocalName == "dataRefs")
								{
									if (reader.XmlReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
									{
										if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
										{
											break;
										}
									}
								}

								reader.XmlReader.Read();
							}
						}
					}
				}

				if (reader.XmlReader.LocalName == "dataConsolidate" && reader.XmlReader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
				{
					if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public DataConsolidate Clone()
		{
			DataConsolidate val = new DataConsolidate();

			foreach (DataConsolidationReference reference in dataConsolidationReferences)
			{
				val.dataConsolidationReferences.Add(reference.Clone());
			}

			val.function = this.function;
			val.useLeftColumnLabels = this.useLeftColumnLabels;
			val.createLinks = this.createLinks;
			val.topLabels = this.topLabels;
			
			return val;
		}

		public override string ToString()
		{
			string xml = "";

			// Flags are written only when true, as "1". False and None leave the attribute out, so
			// default values round-trip as absent attributes.
			if (function != DataConsolidateFunction.None)
			{
				xml = xml + " function=\"" + Util.SpreadsheetMapper.ToString(function) + "\"";
			}

			if (useLeftColumnLabels)
			{
				xml += " useLeftColumnLabels=\"1\"";
			}

			if (createLinks)
			{
				xml += " link=\"1\"";
			}

			if (topLabels)
			{
				xml += " topLabels=\"1\"";
			}

			string val = "<dataConsolidate" + xml + ">";

			// The dataRefs wrapper appears only for a non-empty list. Its count comes from the
			// list size, so three references give count="3".
			if (dataConsolidationReferences.Count > 0)
			{
				val += "<dataRefs count=\"" + dataConsolidationReferences.Count + "\">";

				int i;

				for (i = 0; i < dataConsolidationReferences.Count; i++)
				{
					val += dataConsolidationReferences[i].ToString();
				}

				val += "</dataRefs>";
			}
			
			val += "</dataConsolidate>";

			return val;
		}

		/// <summary>
		/// Get-only: callers can change the list's contents but cannot replace the list itself.
		/// </summary>
		public IList<DataConsolidationReference> DataConsolidationReferences
		{
			get { return dataConsolidationReferences; }
		}

		public DataConsolidateFunction Function
		{
			get { return function; }
			set { function = value; }
		}

		public bool UseLeftColumnLabels
		{
			get { return useLeftColumnLabels; }
			set { useLeftColumnLabels = value; }
		}
		
		public bool CreateLinks
		{
			get { return createLinks; }
			set { createLinks = value; }
		}

		public bool TopLabels
		{
			get { return topLabels; }
			set { topLabels = value; }
		}
	}
}
