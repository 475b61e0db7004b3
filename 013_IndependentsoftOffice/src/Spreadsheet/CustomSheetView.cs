/*
 * Holds one custom sheet view: a named set of display, filter and print settings, read from and
 * written back to a SpreadsheetML customSheetView element. The internal constructor reads the
 * element's attributes first. It then walks the child elements with the shared reader until the
 * element closes, and hands each known child to that child type's own reader constructor. Clone
 * copies each nested object through its own Clone and rebuilds both break lists. ToString writes
 * the element back, leaves out attributes that still hold their defaults, and emits children in a
 * fixed order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class CustomSheetView
	{
		private AutoFilter autoFilter;
		/// <summary>
		/// Column breaks: filled from brk children of colBreaks in Parse and written back inside a
		/// colBreaks element.
		/// </summary>
		private 				System.Collections.Generic.IList<Break> verticalPageBreaks = new List<Break>();
		/// <summary>
		/// Created up front and given no setter, so Clone and ToString can call it without a null
		/// check; Parse only replaces it with another new instance.
		/// </summary>
		private HeaderFooterSettings headerFooterSettings = new HeaderFooterSettings();
		private 				PageMargins pageMargins;
		/// <summary>
		/// Same non-null rule as headerFooterSettings: no setter, created here, only replaced by
		/// Parse.
		/// </summary>
		private PageSetupSettings pageSetupSettings = new PageSetupSettings();
		private SheetViewPane viewPane;
		private PrintOptions printOptions;
		/// <summary>
		/// Row breaks: filled from brk children of rowBreaks and written back inside a rowBreaks
		/// element.
		/// </summary>
		private 				System.Collections.Generic.IList<Break> horizontalPageBreaks = new List<Break>();
		private Selection selection;
		/// <summary>
		/// -1 marks "no colorId": ToString writes the attribute only for values above -1, so 0 is
		/// still written.
		/// </summary>
		private int colorID= -1;
		private bool filter;
		private bool filterUnique;
		private bool fitToPage;
		private string guid;
		private bool hasHiddenColumns;
		private bool hasHiddenRows;
		private bool showOutlineSymbols;
		private bool hasPrintArea;
		/// <summary>
		/// Same -1 sentinel as colorID, for the scale attribute.
		/// </summary>
		private int printScale= -1;
		private bool showAutoFilter;
		private bool showFormulas;
		/// <summary>
		/// Defaults to true, so ToString writes showGridLines="0" only when this has been turned
		/// off.
		/// </summary>
		private bool showGridLines = true;
		private bool showPageBreaks;
		/// <summary>
		/// Backs the showRowColHeaders attribute; it defaults to false and is written only when
		/// true.
		/// </summary>
		private bool showHeaders ;
		private bool showRuler;
		/// <summary>
		/// None means the state attribute is omitted on output.
		/// </summary>
		private SheetVisibilityType visibilityState = SheetVisibilityType.None;
		private string topLeftCell;
		/// <summary>
		/// None means the view attribute is omitted on output.
		/// </summary>
		private SheetViewType viewType = SheetViewType.None;
		/// <summary>
		/// Defaults to true; only false is written, as zeroValues="0".
		/// </summary>
		private bool showZeroValues = true;

		/// <summary>AutoFilter.</summary>
		public AutoFilter AutoFilter
		{
			get{ return autoFilter;}
			set{ autoFilter=value;}
		}

		/// <summary>Vertical pagebreaks.</summary>
		public IList<Break> VerticalPageBreaks
		{
			// Returns the live list with no setter, so callers add or remove breaks through this
			// reference.
			get{ return verticalPageBreaks;}
		}

		/// <summary>HeaderFooter Settings.</summary>
		public HeaderFooterSettings HeaderFooterSettings
		{
			get{ return headerFooterSettings;}
		}

		/// <summary>Page Margins.</summary>
		public PageMargins PageMargins
		{
			get{ return pageMargins;}
			set{ pageMargins=value;}
		}

		/// <summary>Page Setup Settings.</summary>
		public PageSetupSettings PageSetupSettings
		{
			get{ return pageSetupSettings;}
		}

		/// <summary>View Pane.</summary>
		public SheetViewPane ViewPane
		{
			get{ return viewPane;}
			set{ viewPane=value;}
		}

		/// <summary>Print option.</summary>
		public PrintOptions PrintOptions
		{
			get{ return printOptions;}
			set{ printOptions=value;}
		}

		/// <summary>Horizontal pagebreaks.</summary>
		public IList<Break> HorizontalPageBreaks
		{
			// Live list, as with VerticalPageBreaks; these breaks become rowBreaks on output.
			get{ return horizontalPageBreaks;}
		}

		/// <summary>Selection.</summary>
		public Selection Selection
		{
			get{ return selection;}
			set{ selection=value;}
		}

		/// <summary>Color identifier.</summary>
		public int ColorID
		{
			// Set -1 to drop the colorId attribute from the output.
			get{ return colorID;}
			set{ colorID=value;}
		}

		/// <summary>Filter.</summary>
		public bool Filter
		{
			get{ return filter;}
			set{ filter=value;}
		}

		/// <summary>Filter unique.</summary>
		public bool FilterUnique
		{
			get{ return filterUnique;}
			set{ filterUnique=value;}
		}

		/// <summary>Fit to page.</summary>
		public bool FitToPage
		{
			get{ return fitToPage;}
			set{ fitToPage=value;}
		}

		/// <summary>Globally unique identifier.</summary>
		public string Guid
		{
			get{ return guid;}
			set{ guid=value;}
		}

		/// <summary>Hidden columns.</summary>
		public bool HasHiddenColumns
		{
			get{ return hasHiddenColumns;}
			set{ hasHiddenColumns=value;}
		}

		/// <summary>Hidden rows.</summary>
		public bool HasHiddenRows
		{
			get{ return hasHiddenRows;}
			set{ hasHiddenRows=value;}
		}

		/// <summary>Show outline symbols.</summary>
		public bool ShowOutlineSymbols
		{
			get{ return showOutlineSymbols;}
			set{ showOutlineSymbols=value;}
		}

		/// <summary>Print area.</summary>
		public bool HasPrintArea
		{
			get{ return hasPrintArea;}
			set{ hasPrintArea=value;}
		}

		/// <summary>Print scale.</summary>
		public int PrintScale
		{
			// Set -1 to drop the scale attribute from the output.
			get{ return printScale;}
			set{ printScale=value;}
		}

		/// <summary>Show autofilter button.</summary>
		public bool ShowAutoFilter
		{
			get{ return showAutoFilter;}
			set{ showAutoFilter=value;}
		}

		/// <summary>Show formula.</summary>
		public bool ShowFormulas
		{
			get{ return showFormulas;}
			set{ showFormulas=value;}
		}

		/// <summary>Show grid lines.</summary>
		public bool ShowGridLines
		{
			get{ return showGridLines;}
			set{ showGridLines=value;}
		}

		/// <summary>Show page breaks.</summary>
		public bool ShowPageBreaks
		{
			get{ return showPageBreaks;}
			set{ showPageBreaks=value;}
		}

		/// <summary>Show headers.</summary>
		public bool ShowHeaders
		{
			// Maps to the showRowColHeaders attribute, not to a "showHeaders" attribute.
			get{ return showHeaders;}
			set{ showHeaders=value;}
		}

		/// <summary>Show ruler.</summary>
		public bool ShowRuler
		{
			get{ return showRuler;}
			set{ showRuler=value;}
		}

		/// <summary>Visibility state.</summary>
		public SheetVisibilityType VisibilityState
		{
			get{ return visibilityState;}
			set{ visibilityState=value;}
		}

		/// <summary>Top-left cell.</summary>
		public string TopLeftCell
		{
			get{ return topLeftCell;}
			set{ topLeftCell=value;}
		}

		/// <summary>View type.</summary>
		public SheetViewType ViewType
		{
			get{ return viewType;}
			set{ viewType=value;}
		}

		/// <summary>Show zero values.</summary>
		public bool ShowZeroValues
		{
			get{ return showZeroValues;}
			set{ showZeroValues=value;}
		}

		public CustomSheetView()
		{
		}

		/// <summary>
		/// The reader must be positioned on the customSheetView start element, because Parse reads
		/// attributes from the current node before moving on.
		/// </summary>
		internal CustomSheetView(XmlReaderWrapper reader)
		{
			Parse(reader);
		}
		
		private void Parse(XmlReaderWrapper reader)
		{
			// Name used by the loop's exit test to recognise the closing tag of this element.
			string startElementName= "customSheetView";
            // All attributes are captured here, before any Read call moves the reader off the
            // start element and its attributes.
            string colorId = reader.reader.GetAttribute("colorId");
            string filter = reader.reader.GetAttribute("filter");
            string filterUnique = reader.reader.GetAttribute("filterUnique");
            string fitToPage = reader.reader.GetAttribute("fitToPage");
            string guid = reader.reader.GetAttribute("guid");
            string hiddenColumns = reader.reader.GetAttribute("hiddenColumns");
            string hiddenRows = reader.reader.GetAttribute("hiddenRows");
            string outlineSymbols = reader.reader.GetAttribute("outlineSymbols");
            string printArea = reader.reader.GetAttribute("printArea");
            string scale = reader.reader.GetAttribute("scale");
            string showAutoFilter = reader.reader.GetAttribute("showAutoFilter");
            string showFormulas = reader.reader.GetAttribute("showFormulas");
            string showGridLines = reader.reader.GetAttribute("showGridLines");
            string showPageBreaks = reader.reader.GetAttribute("showPageBreaks");
            string showRowColHeaders = reader.reader.GetAttribute("showRowColHeaders");
            string showRuler = reader.reader.GetAttribute("showRuler");
            string state = reader.reader.GetAttribute("state");
            string topLeftCell = reader.reader.GetAttribute("topLeftCell");
            string view = reader.reader.GetAttribute("view");
            string showZeros = reader.reader.GetAttribute("zeroValues");

            // A missing or empty attribute keeps the field default; non-numeric text makes
            // int.Parse throw.
            if(colorId !=null && colorId.Length >0)
			{
				this.colorID = int.Parse(colorId);
			}
			if(filter !=null && filter.Length >0)
			{
				this.filter = Util.GetBool(filter);
			}
			if(filterUnique !=null && filterUnique.Length >0)
			{
				this.filterUnique = Util.GetBool(filterUnique);
			}
			if(fitToPage !=null && fitToPage.Length >0)
			{
				this.fitToPage = Util.GetBool(fitToPage);
			}
			// Unlike most attributes, an empty guid is kept. ToString then writes it back as
			// guid="" because only null is skipped.
			if(guid !=null)
			{
				this.guid = guid;
			}
			if(hiddenColumns !=null && hiddenColumns.Length >0)
			{
				this.hasHiddenColumns = Util.GetBool(hiddenColumns);
			}
			if(hiddenRows !=null && hiddenRows.Length >0)
			{
				this.hasHiddenRows = Util.GetBool(hiddenRows);
			}
			if(outlineSymbols !=null && outlineSymbols.Length >0)
			{
				this.showOutlineSymbols = Util.GetBool(outlineSymbols);
			}
			if(printArea !=null && printArea.Length >0)
			{
				this.hasPrintArea = Util.GetBool(printArea);
			}
			if(scale !=null && scale.Length >0)
			{
				this.printScale = int.Parse(scale);
			}
			if(showAutoFilter !=null && showAutoFilter.Length >0)
			{
				this.showAutoFilter = Util.GetBool(showAutoFilter);
			}
			if(showFormulas !=null && showFormulas.Length >0)
			{
				this.showFormulas = Util.GetBool(showFormulas);
			}
			if(showGridLines !=null && showGridLines.Length >0)
			{
				this.showGridLines = Util.GetBool(showGridLines);
			}
			if(showPageBreaks !=null && showPageBreaks.Length >0)
			{
				this.showPageBreaks = Util.GetBool(showPageBreaks);
			}
			if(showRowColHeaders !=null && showRowColHeaders.Length >0)
			{
				this.showHeaders = Util.GetBool(showRowColHeaders);
			}
			if(showRuler !=null && showRuler.Length >0)
			{
				this.showRuler = Util.GetBool(showRuler);
			}
			if(state !=null && state.Length >0)
			{
				this.visibilityState = Enums.ParseSheetVisibilityType(state);
			}
			// Empty text is kept here too, as with guid, and is written back.
			if(topLeftCell !=null)
			{
				this.topLeftCell = topLeftCell;
			}
			if(view !=null && view.Length >0)
			{
				this.viewType = Enums.ParseSheetViewType(view);
			}
			if(showZeros !=null && showZeros.Length >0)
			{
				this.showZeroValues = Util.GetBool(showZeros);
			}
			// On the first pass the reader is still on customSheetView itself, so no child branch
			// matches. If that element is self-closing, IsEmptyElement ends the loop at once.
			// Otherwise Read advances, and each known child is handled when the reader reaches it,
			// in any order.
			while(true)
			{
				if(reader.reader.IsStartElement() && reader.reader.LocalName == "autoFilter" && reader.reader.NamespaceURI == Namespace.spreadsheet)
				{
					// Each child constructor reads from the shared reader and leaves it wherever
					// it stops; the Read at the bottom of the loop then moves on.
					autoFilter = new AutoFilter(reader);
				}
				else if(reader.reader.IsStartElement() && reader.reader.LocalName == "colBreaks" && reader.reader.NamespaceURI == Namespace.spreadsheet)
				{
					// Collects brk children until the colBreaks end tag or a self-closing
					// colBreaks. The reader stays on that node, which fails the outer exit test
					// because its name is not customSheetView, so the outer Read steps past it.
					while(true) 
					{
						if(reader.reader.IsStartElement())
						{
							if(reader.reader.LocalName == "brk" && reader.reader.NamespaceURI == Namespace.spreadsheet)
							{
								Break item = new Break(reader);
						
								verticalPageBreaks.Add(item);
							}
						}
					
						// Checked after the brk test so that the reader is not advanced past the
						// closing tag before the loop breaks.
						if((reader.reader.LocalName == "colBreaks" && reader.reader.NamespaceURI == Namespace.spreadsheet) && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
						{
							break;
						}

						reader.reader.Read();
					}
				}
				else if(reader.reader.IsStartElement() && reader.reader.LocalName == "headerFooter" && reader.reader.NamespaceURI == Namespace.spreadsheet)
				{
					headerFooterSettings = new HeaderFooterSettings(reader);
				}
				else if(reader.reader.IsStartElement() && reader.reader.LocalName == "pageMargins" && reader.reader.NamespaceURI == Namespace.spreadsheet)
				{
					pageMargins = new PageMargins(reader);
				}
				else if(reader.reader.IsStartElement() && reader.reader.LocalName == "pageSetup" && reader.reader.NamespaceURI == Namespace.spreadsheet)
				{
					pageSetupSettings = new PageSetupSettings(reader);
				}
				else if(reader.reader.IsStartElement() && reader.reader.LocalName == "pane" && reader.reader.NamespaceURI == Namespace.spreadsheet)
				{
					viewPane = new SheetViewPane(reader);
				}
				else if(reader.reader.IsStartElement() && reader.reader.LocalName == "printOptions" && reader.reader.NamespaceURI == Namespace.spreadsheet)
				{
					printOptions = new PrintOptions(reader);
				}
				else if(reader.reader.IsStartElement() && reader.reader.LocalName == "rowBreaks" && reader.reader.NamespaceURI == Namespace.spreadsheet)
				{
					// Same walk as for colBreaks, but the breaks go to horizontalPageBreaks.
					while(true) 
					{
						if(reader.reader.IsStartElement())
						{
							if(reader.reader.LocalName == "brk" && reader.reader.NamespaceURI == Namespace.spreadsheet)
							{
								Break item = new Break(reader);
						
								horizontalPageBreaks.Add(item);
							}
						}
					
						if((reader.reader.LocalName == "rowBreaks" && reader.reader.NamespaceURI == Namespace.spreadsheet) && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
						{
							break;
						}

						reader.reader.Read();
					}
				}
				else if(reader.reader.IsStartElement() && reader.reader.LocalName == "selection" && reader.reader.NamespaceURI == Namespace.spreadsheet)
				{
					selection = new Selection(reader);
				}

				// Ends at the matching end tag, or on the start element itself when it has no
				// children. Other elements with the same name in a different namespace do not stop
				// it.
				if((reader.reader.LocalName == startElementName && reader.reader.NamespaceURI == Namespace.spreadsheet) && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}

				reader.reader.Read();
			}
		}

		/// <summary>
		/// Each nested object is copied with its own Clone, and each Break is cloned into the
		/// copy's fresh lists, so changing those lists or children on the copy leaves this view's
		/// lists unchanged.
		/// </summary>
		public CustomSheetView Clone()
		{
			CustomSheetView copy = new CustomSheetView();
			
			if(autoFilter !=null)
			{
				copy.autoFilter = this.autoFilter.Clone();
			}
			foreach(Break item in verticalPageBreaks)
			{
				copy.verticalPageBreaks.Add(item.Clone());
			}
			
			// No null check is needed because headerFooterSettings and pageSetupSettings are never
			// null.
			copy.headerFooterSettings = this.headerFooterSettings.Clone();
			if(pageMargins !=null)
			{
				copy.pageMargins = this.pageMargins.Clone();
			}
			
			copy.pageSetupSettings = this.pageSetupSettings.Clone();
			if(viewPane !=null)
			{
				copy.viewPane = this.viewPane.Clone();
			}
			
			if(printOptions !=null)
			{
				copy.printOptions = this.printOptions.Clone();
			}
			
			foreach(Break item in horizontalPageBreaks)
			{
				copy.horizontalPageBreaks.Add(item.Clone());
			}
			
			if(selection !=null)
			{
				copy.selection = this.selection.Clone();
			}
			// Value fields and strings are assigned directly; strings cannot be changed in place,
			// so sharing them is harmless.
			copy.colorID= this.colorID;
			copy.filter= this.filter;
			copy.filterUnique= this.filterUnique;
			copy.fitToPage= this.fitToPage;
			copy.guid= this.guid;
			copy.hasHiddenColumns= this.hasHiddenColumns;
			copy.hasHiddenRows= this.hasHiddenRows;
			copy.showOutlineSymbols= this.showOutlineSymbols;
			copy.hasPrintArea= this.hasPrintArea;
			copy.printScale= this.printScale;
			copy.showAutoFilter= this.showAutoFilter;
			copy.showFormulas= this.showFormulas;
			copy.showGridLines= this.showGridLines;
			copy.showPageBreaks= this.showPageBreaks;
			copy.showHeaders= this.showHeaders;
			copy.showRuler= this.showRuler;
			copy.visibilityState= this.visibilityState;
			copy.topLeftCell= this.topLeftCell;
			copy.viewType= this.viewType;
			copy.showZeroValues= this.showZeroValues;
			return copy;
		}

		/// <summary>
		/// Builds the element as a string. Attributes are written only when they differ from the
		/// defaults that Parse leaves in place for absent attributes, so a parsed view written back
		/// without changes repeats only the attributes that changed those defaults.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";
			if(this.colorID >-1)
			{
				attributes += " colorId=\"" + this.colorID.ToString() + "\"";
			}
			// Boolean attributes that default to false appear only when true, always as "1"; false
			// values are omitted, never written as "0".
			if(this.filter !=false)
			{
				attributes += " filter=\"1\"";
			}
			if(this.filterUnique !=false)
			{
				attributes += " filterUnique=\"1\"";
			}
			if(this.fitToPage !=false)
			{
				attributes += " fitToPage=\"1\"";
			}
			if(this.guid !=null)
			{
				// Free-text values are passed through Util.EscapeXmlAttribute so that quotes and
				// markup characters do not break the attribute.
				attributes += " guid=\"" + Util.EscapeXmlAttribute(this.guid) + "\"";
			}
			if(this.hasHiddenColumns !=false)
			{
				attributes += " hiddenColumns=\"1\"";
			}
			if(this.hasHiddenRows !=false)
			{
				attributes += " hiddenRows=\"1\"";
			}
			if(this.showOutlineSymbols !=false)
			{
				attributes += " outlineSymbols=\"1\"";
			}
			if(this.hasPrintArea !=false)
			{
				attributes += " printArea=\"1\"";
			}
			if(this.printScale >-1)
			{
				attributes += " scale=\"" + this.printScale.ToString() + "\"";
			}
			if(this.showAutoFilter !=false)
			{
				attributes += " showAutoFilter=\"1\"";
			}
			if(this.showFormulas !=false)
			{
				attributes += " showFormulas=\"1\"";
			}
			// Inverted test for the fields that default to true: they are written as "0" only when
			// false.
			if(this.showGridLines !=true)
			{
				attributes += " showGridLines=\"0\"";
			}
			if(this.showPageBreaks !=false)
			{
				attributes += " showPageBreaks=\"1\"";
			}
			if(this.showHeaders !=false)
			{
				attributes += " showRowColHeaders=\"1\"";
			}
			if(this.showRuler !=false)
			{
				attributes += " showRuler=\"1\"";
			}
			if(this.visibilityState !=SheetVisibilityType.None)
			{
				attributes += " state=\"" + Enums.ToString(this.visibilityState) + "\"";
			}
			if(this.topLeftCell !=null)
			{
				attributes += " topLeftCell=\"" + Util.EscapeXmlAttribute(this.topLeftCell) + "\"";
			}
			if(this.viewType !=SheetViewType.None)
			{
				attributes += " view=\"" + Enums.ToString(this.viewType) + "\"";
			}
			if(this.showZeroValues !=true)
			{
				attributes += " zeroValues=\"0\"";
			}
			// Prefixed with Namespace.spreadsheetPrefix, so the enclosing output must declare that
			// prefix for the spreadsheet namespace.
			string x = "<" + Namespace.spreadsheetPrefix + ":" + "customSheetView" + attributes + ">";
			// Children are written as pane, selection, rowBreaks, colBreaks, pageMargins,
			// printOptions, pageSetup, headerFooter, autoFilter. This matches the customSheetView
			// child sequence in the SpreadsheetML schema, whereas Parse accepts them in any order.
			if(this.viewPane !=null)
			{
				x += this.viewPane.ToString();
			}
			if(this.selection !=null)
			{
				x += this.selection.ToString();
			}
			// An empty list writes no rowBreaks element. For example, three breaks of which two
			// have IsManual give count="3" manualBreakCount="2".
			if(horizontalPageBreaks.Count > 0)
			{
				int manualCount = 0;
				for(int i=0; i <horizontalPageBreaks.Count; i++)
				{
					if(horizontalPageBreaks[i].IsManual)
					{
						manualCount ++;
					}
				}

				x = x + "<" + Namespace.spreadsheetPrefix + ":" + "rowBreaks" + " count=\"" + horizontalPageBreaks.Count.ToString() + "\" manualBreakCount=\"" + manualCount.ToString() +"\">";
				for(int i=0; i <horizontalPageBreaks.Count; i++)
				{
					x += horizontalPageBreaks[i].ToString();
				}
				x += "</" + Namespace.spreadsheetPrefix + ":" + "rowBreaks" + ">";
			}
			// Same count and manual tally as for rowBreaks, written from the column break list.
			if(verticalPageBreaks.Count > 0)
			{
				int manualCount = 0;
				for(int i=0; i <verticalPageBreaks.Count; i++)
				{
					if(verticalPageBreaks[i].IsManual)
					{
						manualCount ++;
					}
				}

				x = x + "<" + Namespace.spreadsheetPrefix + ":" + "colBreaks" + " count=\"" + verticalPageBreaks.Count.ToString() + "\" manualBreakCount=\"" + manualCount.ToString() +"\">";
				for(int i=0; i <verticalPageBreaks.Count; i++)
				{
					x += verticalPageBreaks[i].ToString();
				}
				x += "</" + Namespace.spreadsheetPrefix + ":" + "colBreaks" + ">";
			}
			if(this.pageMargins !=null)
			{
				x += this.pageMargins.ToString();
			}
			if(this.printOptions !=null)
			{
				x += this.printOptions.ToString();
			}
			
			// The always-present settings object is rendered first and kept only if
			// PageSetupSettings.IsEmpty reports the text as not empty, so untouched settings add
			// nothing.
			string pageSetup = this.pageSetupSettings.ToString();
			if(!PageSetupSettings.IsEmpty(pageSetup))
			{
				x += pageSetup;
			}
			
			// Same render-then-test step for header and footer settings.
			string headerFooter = this.headerFooterSettings.ToString();
			if(!HeaderFooterSettings.IsEmpty(headerFooter))
			{
				x += headerFooter;
			}
			if(this.autoFilter !=null)
			{
				x += this.autoFilter.ToString();
			}
			// An explicit closing tag is always written, even when no children were added.
			x += "</" + Namespace.spreadsheetPrefix + ":" + "customSheetView" + ">";
			return x;
		}
	}
}
