using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents additional options applied to an Excel worksheet.
	/// </summary>
	public class SheetProperties
	{
		private SheetTabColor sheetTabColor;
		/// <summary>
		/// Both child option objects start non-null, so Clone and ToString can call them without
		/// checks; Read replaces them only if the matching child element is present.
		/// </summary>
		private OutlineProperties outlineProperties = new OutlineProperties();
		private PageSetupProperties pageSetupProperties = new PageSetupProperties();
		private string codeName;
		private bool enableConditionalFormattingCalculations;
		private bool filterMode;
		private bool published;
		private bool syncHorizontal;
		private string syncReference;
		private bool syncVertical;
		private bool transitionFormulaEntry;
		private bool transitionFormulaEvaluation;

		/// <summary>
		/// Initializes a new instance of the SheetProperties class.
		/// </summary>
		public SheetProperties()
		{

		}

		internal SheetProperties(Package package)
		{
			Read(package);
		}

		/// <summary>
		/// Expects the reader on the sheetPr start element and leaves it on its end tag, or on the
		/// element itself when it is self-closing.
		/// </summary>
		private void Read(Package package)
		{
			string elementName = "sheetPr";

			string value5 = package.xmlReader.GetAttribute("codeName");
			string value6 = package.xmlReader.GetAttribute("enableFormatConditionsCalculation");
			string value7 = package.xmlReader.GetAttribute("filterMode");
			string value8 = package.xmlReader.GetAttribute("published");
			string value9 = package.xmlReader.GetAttribute("syncHorizontal");
			string value10 = package.xmlReader.GetAttribute("syncRef");
			string value11 = package.xmlReader.GetAttribute("syncVertical");
			string value12 = package.xmlReader.GetAttribute("transitionEntry");
			string value13 = package.xmlReader.GetAttribute("transitionEvaluation");

			// codeName and syncRef keep an empty string as given, while the boolean attributes
			// ignore empty values and keep their false default.
			if (value5 != null)
			{
				codeName = value5;
			}

			if (value6 != null && value6.Length > 0)
			{
				enableConditionalFormattingCalculations = Util.TextToBool(value6);
			}

			if (value7 != null && value7.Length > 0)
			{
				filterMode = Util.TextToBool(value7);
			}

			if (value8 != null && value8.Length > 0)
			{
				published = Util.TextToBool(value8);
			}

			if (value9 != null && value9.Length > 0)
			{
				syncHorizontal = Util.TextToBool(value9);
			}

			if (value10 != null)
			{
				syncReference = value10;
			}

			if (value11 != null && value11.Length > 0)
			{
				syncVertical = Util.TextToBool(value11);
			}

			if (value12 != null && value12.Length > 0)
			{
				transitionFormulaEntry = Util.TextToBool(value12);
			}

			if (value13 != null && value13.Length > 0)
			{
				transitionFormulaEvaluation = Util.TextToBool(value13);
			}

			// Walks every node up to the closing sheetPr and picks out the known children by name
			// and main namespace; any other child is skipped.
			while (!(package.xmlReader.LocalName == elementName && package.xmlReader.NamespaceURI == XmlUtil.MainNamespace && (package.xmlReader.NodeType == XmlNodeType.EndElement || package.xmlReader.IsEmptyElement)))
			{
				if (package.xmlReader.IsStartElement() && package.xmlReader.LocalName == "outlinePr" && package.xmlReader.NamespaceURI == XmlUtil.MainNamespace)
				{
					string value = package.xmlReader.GetAttribute("applyStyles");
					string value2 = package.xmlReader.GetAttribute("showOutlineSymbols");
					string value3 = package.xmlReader.GetAttribute("summaryBelow");
					string value4 = package.xmlReader.GetAttribute("summaryRight");

					// A fresh object per element, so attributes absent from this element fall back
					// to OutlineProperties defaults rather than earlier values.
					outlineProperties = new OutlineProperties();

					if (value != null && value.Length > 0)
					{
						outlineProperties.ApplyStyles = Util.TextToBool(value);
					}

					if (value2 != null && value2.Length > 0)
					{
						outlineProperties.ShowOutlineSymbols = Util.TextToBool(value2);
					}

					if (value3 != null && value3.Length > 0)
					{
						outlineProperties.SummaryBelow = Util.TextToBool(value3);
					}

					if (value4 != null && value4.Length > 0)
					{
						outlineProperties.SummaryRight = Util.TextToBool(value4);
					}
				}
				else if (package.xmlReader.IsStartElement() && package.xmlReader.LocalName == "pageSetUpPr" && package.xmlReader.NamespaceURI == XmlUtil.MainNamespace)
				{
					string value = package.xmlReader.GetAttribute("autoPageBreaks");
					string value2 = package.xmlReader.GetAttribute("fitToPage");

					pageSetupProperties = new PageSetupProperties();

					if (value != null && value.Length > 0)
					{
						pageSetupProperties.ShowAutoPageBreaks = Util.TextToBool(value);
					}

					if (value2 != null && value2.Length > 0)
					{
						pageSetupProperties.FitToPage = Util.TextToBool(value2);
					}
				}
				else if (package.xmlReader.IsStartElement() && package.xmlReader.LocalName == "tabColor" && package.xmlReader.NamespaceURI == XmlUtil.MainNamespace)
				{
					// SheetTabColor reads the element itself from the current reader position; the
					// Read call at the bottom of the loop then moves past it.
					sheetTabColor = new SheetTabColor(package);
				}

				package.xmlReader.Read();
			}
		}

		/// <summary>
		///Clones a SheetProperties object.
		/// </summary> 
		public SheetProperties Clone()
		{
			SheetProperties properties = new SheetProperties();
			// Child option objects are cloned rather than shared, so edits to the copy do not
			// reach this instance.
			properties.outlineProperties = outlineProperties.Clone();
			properties.pageSetupProperties = pageSetupProperties.Clone();

			if (sheetTabColor != null)
			{
				properties.sheetTabColor = sheetTabColor.Clone();
			}

			properties.codeName = codeName;
			properties.enableConditionalFormattingCalculations = enableConditionalFormattingCalculations;
			properties.filterMode = filterMode;
			properties.published = published;
			properties.syncHorizontal = syncHorizontal;
			properties.syncReference = syncReference;
			properties.syncVertical = syncVertical;
			properties.transitionFormulaEntry = transitionFormulaEntry;
			properties.transitionFormulaEvaluation = transitionFormulaEvaluation;
			return properties;
		}

		/// <summary>
		/// Returns a String that represents the current Object.
		/// </summary> 
		public override string ToString()
		{
			string str = "";
			if (codeName != null)
			{
				str = str + " codeName=\"" + XmlUtil.EncodeEscapeChars(codeName) + "\"";
			}

			if (enableConditionalFormattingCalculations != false)
			{
				str = str + " enableFormatConditionsCalculation=\"" + Util.BoolToText(enableConditionalFormattingCalculations) + "\"";
			}

			if (filterMode != false)
			{
				str = str + " filterMode=\"" + Util.BoolToText(filterMode) + "\"";
			}

			if (published != false)
			{
				str = str + " published=\"" + Util.BoolToText(published) + "\"";
			}

			if (syncHorizontal != false)
			{
				str = str + " syncHorizontal=\"" + Util.BoolToText(syncHorizontal) + "\"";
			}

			if (syncReference != null)
			{
				str = str + " syncRef=\"" + XmlUtil.EncodeEscapeChars(syncReference) + "\"";
			}

			if (syncVertical != false)
			{
				str = str + " syncVertical=\"" + Util.BoolToText(syncVertical) + "\"";
			}

			if (transitionFormulaEntry != false)
			{
				str = str + " transitionEntry=\"" + Util.BoolToText(transitionFormulaEntry) + "\"";
			}

			if (transitionFormulaEvaluation != false)
			{
				str = str + " transitionEvaluation=\"" + Util.BoolToText(transitionFormulaEvaluation) + "\"";
			}

			// Children go out in the order tabColor, outlinePr, pageSetUpPr, each only when it has
			// content.
			string returnString = "<sheetPr " + str + ">";
			if (sheetTabColor != null)
			{
				returnString = returnString + sheetTabColor.ToString();
			}

			string outlineProperties = this.outlineProperties.ToString();
			if (!OutlineProperties.IsEmpty(outlineProperties))
			{
				returnString = returnString + outlineProperties;
			}

			string pageSetupProperties = this.pageSetupProperties.ToString();
			if (!PageSetupProperties.IsEmpty(pageSetupProperties))
			{
				returnString = returnString + pageSetupProperties;
			}

			returnString = returnString + "</sheetPr>";

			return returnString;
		}

		/// <summary>
		/// Matches only the exact text ToString gives with no attributes and no children; any
		/// change to the spacing in ToString must be mirrored here.
		/// </summary>
		internal static bool IsEmpty(string str)
		{
			if (str == "<sheetPr ></sheetPr>")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		///Gets a OutlineProperties object that represents options applied to an Excel worksheet outline.
		/// </summary> 
		public OutlineProperties OutlineProperties
		{
			get
			{
				return outlineProperties;
			}
		}

		/// <summary>
		///Gets a PageSetUpProperties object that represents options applied to a parent worksheet page setup.
		/// </summary> 
		public PageSetupProperties PageSetupProperties
		{
			get
			{
				return pageSetupProperties;
			}
		}

		/// <summary>
		///Gets or sets a SheetTabColor object that represents the color of a worksheet tab.
		/// </summary> 
		public SheetTabColor SheetTabColor
		{
			get
			{
				return sheetTabColor;
			}
			set
			{
				sheetTabColor = value;
			}
		}

		/// <summary>
		///Gets or sets the code name for a worksheet. This code name is used to create an object independent of the language.
		/// </summary> 
		public string CodeName
		{
			get
			{
				return codeName;
			}
			set
			{
				codeName = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether conditional formatting calculations are evaluated.
		/// </summary> 
		public bool EnableConditionalFormattingCalculations
		{
			get
			{
				return enableConditionalFormattingCalculations;
			}
			set
			{
				enableConditionalFormattingCalculations = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether the worksheet has been filtered.
		/// </summary> 
		public bool FilterMode
		{
			get
			{
				return filterMode;
			}
			set
			{
				filterMode = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether the spreadsheet is part of a web publish job.
		/// </summary> 
		public bool Published
		{
			get
			{
				return published;
			}
			set
			{
				published = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether synchronized scrolling in the X axis is enabled for this sheet.
		/// </summary> 
		public bool SyncHorizontal
		{
			get
			{
				return syncHorizontal;
			}
			set
			{
				syncHorizontal = value;
			}
		}

		/// <summary>
		///Gets or sets A reference that specifies the location of the top-left cell as defined by the reference data within the worksheet.
		/// </summary> 
		public string SyncReference
		{
			get
			{
				return syncReference;
			}
			set
			{
				syncReference = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether synchronized scrolling in the Y axis is enabled for this sheet.
		/// </summary> 
		public bool SyncVertical
		{
			get
			{
				return syncVertical;
			}
			set
			{
				syncVertical = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether this worksheet is to use transition formula entry.
		/// </summary> 
		public bool TransitionFormulaEntry
		{
			get
			{
				return transitionFormulaEntry;
			}
			set
			{
				transitionFormulaEntry = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether this worksheet is to use transition formula evaluation.
		/// </summary> 
		public bool TransitionFormulaEvaluation
		{
			get
			{
				return transitionFormulaEvaluation;
			}
			set
			{
				transitionFormulaEvaluation = value;
			}
		}
	}
}
