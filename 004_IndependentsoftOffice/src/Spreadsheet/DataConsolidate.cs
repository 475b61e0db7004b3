/*
 * Reads and writes the dataConsolidate element. The reader constructor takes the function,
 * leftLabels, link and topLabels attributes. It then scans the children and turns each dataRef
 * inside dataRefs into a DataConsolidationReference, appended in document order. ToString rebuilds
 * the element and wraps the references in a counted dataRefs element only when there are any.
 * Clone copies each reference through its own Clone, so the copy's list is independent of the
 * source.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies the properties utilized for the creation of a PivotTable report.
	/// </summary>
	public class DataConsolidate
	{
		/// <summary>
		/// Created with the object and never replaced; the getter returns it directly, so callers
		/// edit this list, and ToString writes whatever it holds at that moment.
		/// </summary>
		private IList<DataConsolidationReference> dataConsolidationReferences = new List<DataConsolidationReference>();
		/// <summary>
		/// None marks an unset function; ToString omits the attribute in that case.
		/// </summary>
		private DataConsolidateFunction function = DataConsolidateFunction.None;
		private bool useLeftColumnLabels;
		private bool createLinks;
		private bool topLabels;

		/// <summary>
		/// Initializes a new instance of the DataConsolidate class.
		/// </summary>
		public DataConsolidate()
		{

		}

		/// <summary>
		/// The reader must be on the dataConsolidate start element, because the attributes are read
		/// from the current node.
		/// </summary>
		internal DataConsolidate(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			const string elementName = "dataConsolidate";

			string functionValue = reader.XmlReader.GetAttribute("function");
			string leftLabelsValue = reader.XmlReader.GetAttribute("leftLabels");
			string linkValue = reader.XmlReader.GetAttribute("link");
			string topLabelsValue = reader.XmlReader.GetAttribute("topLabels");

			if (functionValue != null && functionValue.Length > 0)
			{
				function = SpreadsheetEnumUtil.ParseDataConsolidateFunction(functionValue);
			}

			if (leftLabelsValue != null && leftLabelsValue.Length > 0)
			{
				useLeftColumnLabels = SpreadsheetEnumUtil.ParseBoolean(leftLabelsValue);
			}

			if (linkValue != null && linkValue.Length > 0)
			{
				createLinks = SpreadsheetEnumUtil.ParseBoolean(linkValue);
			}

			if (topLabelsValue != null && topLabelsValue.Length > 0)
			{
				topLabels = SpreadsheetEnumUtil.ParseBoolean(topLabelsValue);
			}

			// Stops at the dataConsolidate end node, or at once if the start element is empty.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataRefs" && reader.XmlReader.NamespaceURI == Util.S)
				{
					// Consumes nodes up to the dataRefs end node, or up to the dataRefs start node
					// itself if it is empty. Control then falls through to the outer check, whose
					// Read moves past dataRefs.
					while (true)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataRef" && reader.XmlReader.NamespaceURI == Util.S)
						{
							string nameValue = reader.XmlReader.GetAttribute("name");
							// id is looked up in the relationships namespace, which matches the
							// r:id prefix that DataConsolidationReference.ToString writes.
							string relationshipIDValue = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
							string referenceValue = reader.XmlReader.GetAttribute("ref");
							string sheetNameValue = reader.XmlReader.GetAttribute("sheet");

							DataConsolidationReference item = new DataConsolidationReference();

							// A missing attribute leaves its property null, and the reference's
							// ToString then omits it; empty strings are kept and written back.
							if (nameValue != null)
							{
								item.Name = nameValue;
							}

							if (relationshipIDValue != null)
							{
								item.RelationshipID = relationshipIDValue;
							}

							if (referenceValue != null)
							{
								item.Reference = referenceValue;
							}

							if (sheetNameValue != null)
							{
								item.SheetName = sheetNameValue;
							}

							// Entries are not merged: two identical dataRef elements become two
							// list entries.
							dataConsolidationReferences.Add(item);
						}
						
						if (reader.XmlReader.LocalName == "dataRefs" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}

				// Checked after the dataRefs branch, so a dataRefs block ending just before
				// </dataConsolidate> still reaches this test on a later pass.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Gets a deep copy of this instance.
		/// </summary>
		public DataConsolidate Clone()
		{
			DataConsolidate copy = new DataConsolidate();

			foreach (DataConsolidationReference item in this.dataConsolidationReferences)
			{
				copy.dataConsolidationReferences.Add(item.Clone());
			}

			copy.function = this.function;
			copy.useLeftColumnLabels = this.useLeftColumnLabels;
			copy.createLinks = this.createLinks;
			copy.topLabels = this.topLabels;

			return copy;
		}


		public override string ToString()
		{
			string attributes = "";

			// Boolean flags are written only when true, so false and unset both give no attribute.
			if (function != DataConsolidateFunction.None)
			{
				attributes = attributes + " function=\"" + SpreadsheetEnumUtil.ParseDataConsolidateFunction(function) + "\"";
			}

			if (useLeftColumnLabels)
			{
				attributes = attributes + " leftLabels=\"1\"";
			}

			if (createLinks)
			{
				attributes = attributes + " link=\"1\"";
			}

			if (topLabels)
			{
				attributes = attributes + " topLabels=\"1\"";
			}

			string s = "<dataConsolidate" + attributes + ">";

			// With an empty list no dataRefs element is written at all, only the dataConsolidate
			// tags.
			if (dataConsolidationReferences.Count > 0)
			{
				// count comes from the list at write time. Example: two references give <dataRefs
				// count="2"> followed by two dataRef elements.
				s = s + "<dataRefs count=\"" + dataConsolidationReferences.Count.ToString() + "\">";

				for (int i = 0; i < dataConsolidationReferences.Count; i++)
				{
					s = s + dataConsolidationReferences[i].ToString();
				}

				s = s + "</dataRefs>";
			}

			s = s + "</dataConsolidate>";

			return s;
		}



		/// <summary>
		/// Gets the collection of data consolidation references.
		/// </summary>
		public IList<DataConsolidationReference> DataConsolidationReferences
		{
			get
			{
				return dataConsolidationReferences;
			}
		}

		/// <summary>
		/// Gets or sets the function used for the consolidation.
		/// </summary>
		public DataConsolidateFunction Function
		{
			get
			{
				return function;
			}
			set
			{
				function = value;
			}
		}

		/// <summary>
		/// Gets or sets if the use of left column labels for consolidation is enabled.
		/// </summary>
		public bool UseLeftColumnLabels
		{
			get
			{
				return useLeftColumnLabels;
			}
			set
			{
				useLeftColumnLabels = value;
			}
		}

		/// <summary>
		/// Gets or sets if a PivotTable and source data links are created.
		/// </summary>
		public bool CreateLinks
		{
			get
			{
				return createLinks;
			}
			set
			{
				createLinks = value;
			}
		}

		/// <summary>
		/// Gets or sets if consolidation refers to the top columns.
		/// </summary>
		public bool TopLabels
		{
			get
			{
				return topLabels;
			}
			set
			{
				topLabels = value;
			}
		}
	}
}
