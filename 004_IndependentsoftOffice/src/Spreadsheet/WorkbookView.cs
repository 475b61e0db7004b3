/*
 * Holds the window settings of one workbook view, read from a workbookView element and written
 * back as a self-closing element string. Unset values are kept as sentinels: -1 for indexes, sizes
 * and the tab ratio, int.MinValue for window coordinates, None for visibility, and null for the
 * four optional flags. Parse reads all attributes from the current node, then advances the reader
 * to this element's end, or leaves it on the element if it is empty. ToString emits only
 * attributes whose value differs from its sentinel, so a view with nothing set becomes
 * "<workbookView/>".
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{ 
	public class WorkbookView
	{
		/// <summary>
		/// -1 means unset; ToString writes activeTab only when the value is greater than -1, so any
		/// negative value is dropped.
		/// </summary>
		private int activeSheetIndex = -1;
		/// <summary>
		/// Null means the attribute was absent; the property getter then reports true and ToString
		/// omits the attribute.
		/// </summary>
		private bool? autoFilterDateGrouping;
		private int firstSheet = -1;
		/// <summary>
		/// A plain bool, unlike the other flags, so false is both the default and never written:
		/// minimized="0" read from XML is not echoed back.
		/// </summary>
		private bool minimized = false;
		private bool? showHorizontalScroll;
		private bool? showSheetTabs;
		private bool? showVerticalScroll;
		private int sheetTabRatio = -1; 
		private SheetVisibilityType visibilityState = SheetVisibilityType.None;
		private int windowHeight = -1; 
		private int windowWidth = -1;

		/// <summary>
		/// int.MinValue, not -1, marks these unset because window coordinates may be negative;
		/// xWindow="-120" is kept and written back.
		/// </summary>
		private int upperLeftCornerX = int.MinValue;
		private int upperLeftCornerY = int.MinValue;

		public WorkbookView()
		{

		}

		/// <summary>
		/// Attributes are read from the reader's current node, so the reader must be positioned on
		/// the workbookView start element.
		/// </summary>
		internal WorkbookView(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "workbookView";

			// GetAttribute returns null for an absent attribute; both null and empty strings are
			// skipped below, leaving the field's sentinel in place.
			string attrActiveTab = reader.XmlReader.GetAttribute("activeTab");
			string attrAutoFilterDateGrouping = reader.XmlReader.GetAttribute("autoFilterDateGrouping");
			string attrFirstSheet = reader.XmlReader.GetAttribute("firstSheet");
			string attrMinimized = reader.XmlReader.GetAttribute("minimized");
			string attrShowHorizontalScroll = reader.XmlReader.GetAttribute("showHorizontalScroll");
			string attrShowSheetTabs = reader.XmlReader.GetAttribute("showSheetTabs");
			string attrShowVerticalScroll = reader.XmlReader.GetAttribute("showVerticalScroll");
			string attrTabRatio = reader.XmlReader.GetAttribute("tabRatio");
			string attrVisibility = reader.XmlReader.GetAttribute("visibility");
			string attrWindowHeight = reader.XmlReader.GetAttribute("windowHeight");
			string attrWindowWidth = reader.XmlReader.GetAttribute("windowWidth");
			string attrXWindow = reader.XmlReader.GetAttribute("xWindow");
			string attrYWindow = reader.XmlReader.GetAttribute("yWindow");


			if (attrActiveTab != null && attrActiveTab.Length > 0)
			{
				// int.Parse throws FormatException or OverflowException on a non-integer or
				// out-of-range value, and nothing here catches it.
				activeSheetIndex = int.Parse(attrActiveTab);
			}

			if (attrAutoFilterDateGrouping != null && attrAutoFilterDateGrouping.Length > 0)
			{
				autoFilterDateGrouping = SpreadsheetEnumUtil.ParseBoolean(attrAutoFilterDateGrouping);
			}

			if (attrFirstSheet != null && attrFirstSheet.Length > 0)
			{
				firstSheet = int.Parse(attrFirstSheet);
			}

			if (attrMinimized != null && attrMinimized.Length > 0)
			{
				minimized = SpreadsheetEnumUtil.ParseBoolean(attrMinimized);
			}

			if (attrShowHorizontalScroll != null && attrShowHorizontalScroll.Length > 0)
			{
				showHorizontalScroll = SpreadsheetEnumUtil.ParseBoolean(attrShowHorizontalScroll);
			}

			if (attrShowSheetTabs != null && attrShowSheetTabs.Length > 0)
			{
				showSheetTabs = SpreadsheetEnumUtil.ParseBoolean(attrShowSheetTabs);
			}

			if (attrShowVerticalScroll != null && attrShowVerticalScroll.Length > 0)
			{
				showVerticalScroll = SpreadsheetEnumUtil.ParseBoolean(attrShowVerticalScroll);
			}

			if (attrTabRatio != null && attrTabRatio.Length > 0)
			{
				sheetTabRatio = int.Parse(attrTabRatio);
			}

			if (attrVisibility != null && attrVisibility.Length > 0)
			{
				visibilityState = SpreadsheetEnumUtil.ParseSheetVisibilityType(attrVisibility);
			}

			if (attrWindowHeight != null && attrWindowHeight.Length > 0)
			{
				windowHeight = int.Parse(attrWindowHeight);
			}

			if (attrWindowWidth != null && attrWindowWidth.Length > 0)
			{
				windowWidth = int.Parse(attrWindowWidth);
			}

			if (attrXWindow != null && attrXWindow.Length > 0)
			{
				upperLeftCornerX = int.Parse(attrXWindow);
			}

			if (attrYWindow != null && attrYWindow.Length > 0)
			{
				upperLeftCornerY = int.Parse(attrYWindow);
			}


			// For <workbookView .../>, IsEmptyElement is already true on the start node, so the
			// loop exits without reading; otherwise child nodes are read past and ignored until
			// the matching end tag in the Util.S namespace.
			while (true)
			{
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}


		/// <summary>
		/// Copies the nullable flags as they are, so the clone keeps the difference between unset
		/// and explicitly true.
		/// </summary>
		public WorkbookView Clone()
		{
			return new WorkbookView { activeSheetIndex = activeSheetIndex, autoFilterDateGrouping = autoFilterDateGrouping, firstSheet = firstSheet, minimized = minimized, showHorizontalScroll = showHorizontalScroll, showSheetTabs = showSheetTabs, showVerticalScroll = showVerticalScroll, sheetTabRatio = sheetTabRatio, visibilityState = visibilityState, windowHeight = windowHeight, windowWidth = windowWidth, upperLeftCornerX = upperLeftCornerX, upperLeftCornerY = upperLeftCornerY };
		}

		public override string ToString()
		{
			// Attributes are written in this fixed order, not in the order they were read.
			string attributes = "";

			if (visibilityState != SheetVisibilityType.None)
			{
				// This overload takes the enum and returns its attribute text, the reverse of the
				// string overload used in Parse.
				string visibilityStateValue = SpreadsheetEnumUtil.ParseSheetVisibilityType(visibilityState);
				attributes = attributes + " visibility=" + "\"" + visibilityStateValue + "\"";
			}

			if (minimized)
			{
				attributes = attributes + " minimized=" + "\"" + "1" + "\"";
			}

			if (showHorizontalScroll != null)
			{
				if (showHorizontalScroll.Value)
				{
					attributes = attributes + " showHorizontalScroll=" + "\"" + "1" + "\"";
				}
				else
				{
					attributes = attributes + " showHorizontalScroll=" + "\"" + "0" + "\"";
				}
			}

			if (showVerticalScroll != null)
			{
				if (showVerticalScroll.Value)
				{
					attributes = attributes + " showVerticalScroll=" + "\"" + "1" + "\"";
				}
				else
				{
					attributes = attributes + " showVerticalScroll=" + "\"" + "0" + "\"";
                }
			}

			if (showSheetTabs != null)
			{
				if (showSheetTabs.Value)
				{
					attributes = attributes + " showSheetTabs=" + "\"" + "1" + "\"";
				}
				else
				{
					attributes = attributes + " showSheetTabs=" + "\"" + "0" + "\"";
                }
			}

			// Any coordinate other than int.MinValue is emitted, including zero and negatives.
			if (upperLeftCornerX > int.MinValue)
			{
				attributes = attributes + " xWindow=\"" + upperLeftCornerX.ToString() + "\"";
			}

			if (upperLeftCornerY > int.MinValue)
			{
				attributes = attributes + " yWindow=\"" + upperLeftCornerY.ToString() + "\"";
			}

			// Zero is written and only negatives are skipped: WindowWidth = 0 gives
			// windowWidth="0".
			if (windowWidth > -1)
			{
				attributes = attributes + " windowWidth=\"" + windowWidth.ToString() + "\""; 
			}

			if (windowHeight > -1)
			{
				attributes = attributes + " windowHeight=\"" + windowHeight.ToString() + "\""; 
			}

			if (sheetTabRatio > -1)
			{
				attributes = attributes + " tabRatio=" + "\"" + sheetTabRatio.ToString() + "\"";
			}

			if (firstSheet > -1)
			{
				attributes = attributes + " firstSheet=" + "\"" + firstSheet.ToString() + "\"";
			}

			if (activeSheetIndex > -1)
			{
				attributes = attributes + " activeTab=" + "\"" + activeSheetIndex.ToString() + "\"";
			}

			if (autoFilterDateGrouping != null)
			{
				if (autoFilterDateGrouping.Value)
				{
					attributes = attributes + " autoFilterDateGrouping=" + "\"" + "1" + "\"";
				}
				else
				{
					attributes = attributes + " autoFilterDateGrouping=" + "\"" + "0" + "\"";
                }
			}

			// Each attribute carries a leading space, so an active tab of 2 alone gives
			// "<workbookView activeTab="2"/>".
			return "<workbookView" + attributes + "/>";
		}

		/// <summary>
		/// Exposes the raw field, so it reads -1 when no active tab was set.
		/// </summary>
		public int ActiveSheetIndex
		{
			get
			{
				return activeSheetIndex;
			}
			set
			{
				activeSheetIndex = value;
			}
		}

		/// <summary>
		/// Reports true while unset; any assignment stores a non-null value, so ToString afterwards
		/// always emits the attribute, even for true.
		/// </summary>
		public bool AutoFilterDateGrouping
		{
			get
			{
				if (autoFilterDateGrouping == null)
				{
					return true;
				}
				else
				{
					return (bool)autoFilterDateGrouping;
				}
			}
			set
			{
				autoFilterDateGrouping = value;
            }
		}

		public int FirstSheet
		{
			get
			{
				return firstSheet;
			}
			set
			{
				firstSheet = value;
			}
		}

		/// <summary>
		/// Setting false makes the view indistinguishable from one where minimized was never set.
		/// </summary>
		public bool Minimized
		{
			get
			{
				return minimized;
			}
			set
			{
				minimized = value;
			}
		}

		/// <summary>
		/// Same rule as AutoFilterDateGrouping: true when unset, and written out once assigned.
		/// </summary>
		public bool ShowHorizontalScroll
		{
			get
			{
				if (showHorizontalScroll == null)
				{
					return true;
				}
				else
				{
					return (bool)showHorizontalScroll;
				}
			}
			set
			{
				showHorizontalScroll = value;
			}
		}

		public bool ShowSheetTabs
		{
			get
			{
				if (showSheetTabs == null)
				{
					return true;
				}
				else
				{
					return (bool)showSheetTabs;
				}
			}
			set
			{
				showSheetTabs = value;
			}
		}

		public bool ShowVerticalScroll
		{
			get
			{
				if (showVerticalScroll == null)
				{
					return true;
				}
				else
				{
					return (bool)showVerticalScroll;
				}
			}
			set
			{
				showVerticalScroll = value;
			}
		}

		/// <summary>
		/// Reads -1 when unset; assigning -1 or any other negative value keeps tabRatio out of the
		/// output.
		/// </summary>
		public int SheetTabRatio
		{
			get
			{
				return sheetTabRatio;
			}
			set
			{
				sheetTabRatio = value;
			}
		}

		/// <summary>
		/// Assigning SheetVisibilityType.None removes the visibility attribute from ToString's
		/// output.
		/// </summary>
		public SheetVisibilityType VisibilityState
		{
			get
			{
				return visibilityState;
			}
			set
			{
				visibilityState = value;
			}
		}

		/// <summary>
		/// Reads -1 when unset; negative values are not written by ToString.
		/// </summary>
		public int WindowHeight
		{
			get
			{
				return windowHeight;
			}
			set
			{
				windowHeight = value;
			}
		}

		public int WindowWidth
		{
			get
			{
				return windowWidth;
			}
			set
			{
				windowWidth = value;
			}
		}

		/// <summary>
		/// Reads int.MinValue when unset; assigning int.MinValue removes xWindow from the output.
		/// </summary>
		public int UpperLeftCornerX
		{
			get
			{
				return upperLeftCornerX;
			}
			set
			{
				upperLeftCornerX = value;
			}
		}

		public int UpperLeftCornerY
		{
			get
			{
				return upperLeftCornerY;
			}
			set
			{
				upperLeftCornerY = value;
			}
		}
	}
}
