using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Provides the view definitions to a custom chart.
	/// </summary>
	public class CustomChartSheetView
	{
		/// <summary>
		/// Gets or sets the page margins of this custom chart sheet view.
		/// </summary>
		public PageMargins PageMargins { get; set; }

		/// <summary>
		/// -1 scale and the None state mean unset, and ToString leaves those attributes out.
		/// </summary>
		private string guid;
		private int printScale = -1;
		private SheetVisibilityType visibilityState = SheetVisibilityType.None;
		private bool zoomToFit;
		/// <summary>
		/// Header/footer and page setup always exist, so Clone and ToString can call them without
		/// null checks. PageMargins has no such default and stays null unless read or assigned.
		/// </summary>
		private HeaderFooterSettings headerFooter = new HeaderFooterSettings();
		private ChartSheetPageSetupSettings pageSetup = new ChartSheetPageSetupSettings();

		/// <summary>
		/// Initializes a new instance of the CustomChartSheetView class.
		/// </summary>
		public CustomChartSheetView()
		{
		}

		/// <summary>
		/// Expects the reader on the customSheetView start element. The loop stops only at
		/// this element's end tag or when it is self-closing.
		/// </summary>
		internal CustomChartSheetView(XmlReaderManager reader)
		{
			string localName = "customSheetView";
			string value = reader.Reader.GetAttribute("guid");
			string value2 = reader.Reader.GetAttribute("scale");
			string value3 = reader.Reader.GetAttribute("state");
			string value4 = reader.Reader.GetAttribute("zoomToFit");

			// The guid is stored even when empty; scale, state and zoomToFit ignore empty values.
			if (value != null)
			{
				guid = value;
			}

			if (value2 != null && value2.Length > 0)
			{
				printScale = int.Parse(value2);
			}

			if (value3 != null && value3.Length > 0)
			{
				visibilityState = Util.GetSheetVisibility(value3);
			}

			if (value4 != null && value4.Length > 0)
			{
				zoomToFit = Util.IsBoolean(value4);
			}

			while (true)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "headerFooter" && reader.Reader.NamespaceURI == Namespace.Main)
				{
					headerFooter = new HeaderFooterSettings(reader);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "pageMargins" && reader.Reader.NamespaceURI == Namespace.Main)
				{
					// pageMargins is read inline rather than through a PageMargins reader. Margins
					// are parsed with the invariant culture, so "0.75" works under any locale,
					// while the integer attributes here use the current culture.
					string value5 = reader.Reader.GetAttribute("bottom");
					string value6 = reader.Reader.GetAttribute("footer");
					string value7 = reader.Reader.GetAttribute("header");
					string value8 = reader.Reader.GetAttribute("left");
					string value9 = reader.Reader.GetAttribute("right");
					string value10 = reader.Reader.GetAttribute("top");

					// A new PageMargins replaces any earlier one, so only the last pageMargins
					// element read survives.
					PageMargins = new PageMargins();

					if (value5 != null && value5.Length > 0)
					{
						PageMargins.Bottom = double.Parse(value5, CultureInfo.InvariantCulture);
					}

					if (value6 != null && value6.Length > 0)
					{
						PageMargins.Footer = double.Parse(value6, CultureInfo.InvariantCulture);
					}

					if (value7 != null && value7.Length > 0)
					{
						PageMargins.Header = double.Parse(value7, CultureInfo.InvariantCulture);
					}

					if (value8 != null && value8.Length > 0)
					{
						PageMargins.Left = double.Parse(value8, CultureInfo.InvariantCulture);
					}

					if (value9 != null && value9.Length > 0)
					{
						PageMargins.Right = double.Parse(value9, CultureInfo.InvariantCulture);
					}

					if (value10 != null && value10.Length > 0)
					{
						PageMargins.Top = double.Parse(value10, CultureInfo.InvariantCulture);
					}
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "pageSetup" && reader.Reader.NamespaceURI == Namespace.Main)
				{
					string value5 = reader.Reader.GetAttribute("blackAndWhite");
					string value6 = reader.Reader.GetAttribute("copies");
					string value7 = reader.Reader.GetAttribute("draft");
					string value8 = reader.Reader.GetAttribute("firstPageNumber");
					string value9 = reader.Reader.GetAttribute("horizontalDpi");
					string value10 = reader.Reader.GetAttribute("orientation");
					string value11 = reader.Reader.GetAttribute("paperSize");
					// The relationship id is looked up by the local name "id" together with
					// the relationships namespace URI.
					string value12 = reader.Reader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
					string value13 = reader.Reader.GetAttribute("useFirstPageNumber");
					string value14 = reader.Reader.GetAttribute("usePrinterDefaults");
					string value15 = reader.Reader.GetAttribute("verticalDpi");

					// Replaces the default settings object, so attributes missing from pageSetup
					// revert to the ChartSheetPageSetupSettings defaults.
					pageSetup = new ChartSheetPageSetupSettings();

					if (value5 != null && value5.Length > 0)
					{
						pageSetup.BlackAndWhite = Util.IsBoolean(value5);
					}

					if (value6 != null && value6.Length > 0)
					{
						pageSetup.Copies = int.Parse(value6);
					}

					if (value7 != null && value7.Length > 0)
					{
						pageSetup.Draft = Util.IsBoolean(value7);
					}

					if (value8 != null && value8.Length > 0)
					{
						pageSetup.FirstPageNumber = int.Parse(value8);
					}

					if (value9 != null && value9.Length > 0)
					{
						// DPI values are parsed as long, while copies and firstPageNumber are
						// parsed as int.
						pageSetup.HorizontalDpi = long.Parse(value9);
					}

					if (value10 != null && value10.Length > 0)
					{
						pageSetup.Orientation = Util.GetPageOrientation(value10);
					}

					if (value11 != null && value11.Length > 0)
					{
						pageSetup.PaperSize = Util.GetPaperSize(value11);
					}

					if (value12 != null)
					{
						pageSetup.RelationshipID = value12;
					}

					if (value13 != null && value13.Length > 0)
					{
						pageSetup.UseFirstPageNumber = Util.IsBoolean(value13);
					}

					if (value14 != null && value14.Length > 0)
					{
						pageSetup.UsePrinterDefaults = Util.IsBoolean(value14);
					}

					if (value15 != null && value15.Length > 0)
					{
						pageSetup.VerticalDpi = long.Parse(value15);
					}
				}

				// Child elements here are not consumed to their end tags. Read() steps through
				// their attributes and content until the outer end tag appears.
				if (reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == Namespace.Main && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>Copy of this instance.</returns>
		public CustomChartSheetView Clone()
		{
			CustomChartSheetView newCustomChartSheetView = new CustomChartSheetView();

			// headerFooter and pageSetup are never null by construction, since neither has a
			// setter. PageMargins is public and may be null, so it is checked.
			newCustomChartSheetView.headerFooter = headerFooter.Clone();

			if (PageMargins != null)
			{
				newCustomChartSheetView.PageMargins = PageMargins.Clone();
			}

			newCustomChartSheetView.pageSetup = pageSetup.Clone();
			newCustomChartSheetView.guid = guid;
			newCustomChartSheetView.printScale = printScale;
			newCustomChartSheetView.visibilityState = visibilityState;
			newCustomChartSheetView.zoomToFit = zoomToFit;

			return newCustomChartSheetView;
		}

		public override string ToString()
		{
			string attributeString = "";

			if (guid != null)
			{
				attributeString = attributeString + " guid=\"" + StringHelper.EncodeXml(guid) + "\"";
			}

			if (printScale > -1)
			{
				attributeString = attributeString + " scale=\"" + printScale.ToString() + "\"";
			}
			if (visibilityState != SheetVisibilityType.None)
			{
				attributeString = attributeString + " state=\"" + Util.GetString(visibilityState) + "\"";
			}

			if (zoomToFit == true)
			{
				attributeString += " zoomToFit=\"1\"";
			}

			// The output element name is customSheetView, the same name the reader matches.
			string xml = "<customSheetView" + attributeString + ">";

			// Margins are written first, before pageSetup and headerFooter, whenever they are set,
			// even if every value is the default.
			if (PageMargins != null)
			{
				xml = xml + PageMargins.ToString();
			}

			string pageSetupString = pageSetup.ToString();

			// Empty page setup or header/footer markup is omitted, so views with default settings
			// produce no child elements for them.
			if (!ChartSheetPageSetupSettings.IsEmpty(pageSetupString))
			{
				xml += pageSetupString;
			}

			string headerFooterString = headerFooter.ToString();

			if (!HeaderFooterSettings.IsEmpty(headerFooterString))
			{
				xml += headerFooterString;
			}

			xml += "</customSheetView>";

			return xml;
		}

		/// <summary>
		/// Gets a HeaderFooterSettings object that can be used to specify the header and footer settings for this custom chart sheet view.
		/// </summary>
		public HeaderFooterSettings HeaderFooterSettings
		{
			get { return headerFooter; }
		}

		/// <summary>
		/// Gets a ChartSheetPageSetupSettings object that can be used to specify the page setup settings for this custom chart sheet view.
		/// </summary>
		public ChartSheetPageSetupSettings PageSetupSettings
		{
			get { return pageSetup; }
		}
		
		/// <summary>
		/// Gets or sets the GUID that identifies this custom chart sheet view.
		/// </summary>
		public string Guid
		{
			get { return guid; }
			set { guid = value; }
		}

		/// <summary>
		/// Gets or sets the print scale percent value for this custom chart sheet view.
		/// </summary>
		public int PrintScale
		{
			get { return printScale; }
			set { printScale = value; }
		}

		/// <summary>
		/// Gets or sets the visibility state for this custom chart sheet view.
		/// </summary>
		public SheetVisibilityType VisibilityState
		{
			get { return visibilityState; }
			set { visibilityState = value; }
		}

		/// <summary>
		/// Gets or sets if the zoom to fit is enabled for this custom chart sheet view.
		/// </summary>
		public bool ZoomToFit
		{
			get { return zoomToFit; }
			set { zoomToFit = value; }
		}
	}
}
