/*
 * Reads and writes one custom view of a chart sheet as a SpreadsheetML customSheetView element.
 * The internal constructor passes a reader that sits on that element to Parse. Parse takes the
 * guid, scale, state and zoomToFit attributes first, then walks the child nodes and fills the
 * header/footer, margin and page setup objects. ToString rebuilds the element from the same fields
 * and leaves out attributes that still hold their unset values, so a parsed view can be written
 * back. Clone makes an independent copy whose nested settings objects are cloned, not shared.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
	public class CustomChartSheetView
	{
		/// <summary>
		/// Null until a pageMargins child is parsed or the setter is used; Clone and ToString both
		/// skip it while it is null.
		/// </summary>
		private PageMargins pageMargins;
		private string guid;
		/// <summary>
		/// -1 marks the scale as unset. ToString writes the scale attribute only for values above
		/// -1, so 0 and up are written.
		/// </summary>
		private int printScale = -1;
        /// <summary>
        /// Always non-null: it is created here, replaced only by Parse with a freshly built object,
        /// and exposed without a setter. That is why Clone and ToString call into it without a null
        /// check.
        /// </summary>
        private HeaderFooterSettings headerFooterSettings = new HeaderFooterSettings();
        private ChartSheetPageSetupSettings pageSetupSettings = new ChartSheetPageSetupSettings();
        /// <summary>
        /// None means no state attribute, and ToString leaves it out in that case.
        /// </summary>
        private SheetVisibilityType visibilityState = SheetVisibilityType.None;
        /// <summary>
        /// Written only when true, as zoomToFit="1"; false produces no attribute.
        /// </summary>
        private bool zoomToFit;

		public CustomChartSheetView()
		{
		}        

		/// <summary>
		/// The reader must sit on the customSheetView start element, because Parse reads that
		/// element's attributes before it moves. On return the reader sits on the closing tag, or
		/// on the element itself if it is empty.
		/// </summary>
		internal CustomChartSheetView(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
            // Local name that ends the loop below. It is matched together with the namespace
            // comparison against Util.S.
            string end = "customSheetView";

			// Attributes are taken before the loop, because the first Read moves the reader off
			// the element that carries them.
			string guidValue = reader.XmlReader.GetAttribute("guid");
			string scaleValue = reader.XmlReader.GetAttribute("scale");
			string stateValue = reader.XmlReader.GetAttribute("state"); 
			string zoomToFitValue = reader.XmlReader.GetAttribute("zoomToFit");

			if(guidValue != null)
			{
				guid = guidValue;
			}

			// An absent or empty scale keeps -1, and a non-numeric value makes int.Parse throw,
			// which ends the parse. For scale="75", printScale becomes 75 and ToString writes
			// scale="75" back.
			if(scaleValue != null && scaleValue.Length > 0)
			{
				printScale = int.Parse(scaleValue);
			}

			if(stateValue != null && stateValue.Length > 0)
			{
				visibilityState = SpreadsheetEnumUtil.ParseSheetVisibilityType(stateValue);
			}

			if(zoomToFitValue != null && zoomToFitValue.Length > 0)
			{
				zoomToFit = SpreadsheetEnumUtil.ParseBoolean(zoomToFitValue);
			}

            // Each pass tests the current node against the known children, then checks for the end
            // of customSheetView, then advances one node. The end check also fires on the opening
            // node when it is empty, so a self-closing customSheetView stops at once without a
            // Read. Unknown children are passed over node by node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "headerFooter" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // A later headerFooter child replaces an earlier one rather than merging with
                    // it.
                    headerFooterSettings = new HeaderFooterSettings(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageMargins" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Margins are read here straight from the attributes. The reader stays on the
                    // pageMargins node, and the loop's next Read moves on from it.
                    string bottomValue = reader.XmlReader.GetAttribute("bottom");
                    string footerValue = reader.XmlReader.GetAttribute("footer");
                    string headerValue = reader.XmlReader.GetAttribute("header");
                    string leftValue = reader.XmlReader.GetAttribute("left");
                    string rightValue = reader.XmlReader.GetAttribute("right");
                    string topValue = reader.XmlReader.GetAttribute("top");

                    // A new object replaces any previous margins, and absent or empty attributes
                    // leave the new object's defaults in place. Values are parsed with the
                    // invariant culture, so "0.75" means three quarters whatever the machine's
                    // locale.
                    pageMargins = new PageMargins();

                    if (bottomValue != null && bottomValue.Length > 0)
                    {
                        pageMargins.Bottom = double.Parse(bottomValue, CultureInfo.InvariantCulture);
                    }

                    if (footerValue != null && footerValue.Length > 0)
                    {
                        pageMargins.Footer = double.Parse(footerValue, CultureInfo.InvariantCulture);
                    }

                    if (headerValue != null && headerValue.Length > 0)
                    {
                        pageMargins.Header = double.Parse(headerValue, CultureInfo.InvariantCulture);
                    }

                    if (leftValue != null && leftValue.Length > 0)
                    {
                        pageMargins.Left = double.Parse(leftValue, CultureInfo.InvariantCulture);
                    }

                    if (rightValue != null && rightValue.Length > 0)
                    {
                        pageMargins.Right = double.Parse(rightValue, CultureInfo.InvariantCulture);
                    }

                    if (topValue != null && topValue.Length > 0)
                    {
                        pageMargins.Top = double.Parse(topValue, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageSetup" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string blackAndWhiteValue = reader.XmlReader.GetAttribute("blackAndWhite");
                    string copiesValue = reader.XmlReader.GetAttribute("copies");
                    string draftValue = reader.XmlReader.GetAttribute("draft");
                    string firstPageNumberValue = reader.XmlReader.GetAttribute("firstPageNumber");
                    string horizontalDpiValue = reader.XmlReader.GetAttribute("horizontalDpi");
                    string orientationValue = reader.XmlReader.GetAttribute("orientation");
                    string paperSizeValue = reader.XmlReader.GetAttribute("paperSize");
                    // This id lives in the relationships namespace, not in the element's own
                    // namespace, so it is fetched with the two-argument GetAttribute.
                    string relationshipId = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    string useFirstPageNumberValue = reader.XmlReader.GetAttribute("useFirstPageNumber");
                    string usePrinterDefaultsValue = reader.XmlReader.GetAttribute("usePrinterDefaults");
                    string verticalDpiValue = reader.XmlReader.GetAttribute("verticalDpi");

                    // Replaces the whole page setup object, so any setting missing from this
                    // element reverts to the defaults of a new ChartSheetPageSetupSettings.
                    pageSetupSettings = new ChartSheetPageSetupSettings();

                    if (blackAndWhiteValue != null && blackAndWhiteValue.Length > 0)
                    {
                        pageSetupSettings.BlackAndWhite = SpreadsheetEnumUtil.ParseBoolean(blackAndWhiteValue);
                    }

                    if (copiesValue != null && copiesValue.Length > 0)
                    {
                        pageSetupSettings.Copies = int.Parse(copiesValue);
                    }

                    if (draftValue != null && draftValue.Length > 0)
                    {
                        pageSetupSettings.Draft = SpreadsheetEnumUtil.ParseBoolean(draftValue);
                    }

                    if (firstPageNumberValue != null && firstPageNumberValue.Length > 0)
                    {
                        pageSetupSettings.FirstPageNumber = int.Parse(firstPageNumberValue);
                    }

                    if (horizontalDpiValue != null && horizontalDpiValue.Length > 0)
                    {
                        pageSetupSettings.HorizontalDpi = long.Parse(horizontalDpiValue);
                    }

                    if (orientationValue != null && orientationValue.Length > 0)
                    {
                        pageSetupSettings.Orientation = SpreadsheetEnumUtil.ParseOrientation(orientationValue);
                    }

                    if (paperSizeValue != null && paperSizeValue.Length > 0)
                    {
                        pageSetupSettings.PaperSize = SpreadsheetEnumUtil.ParsePaperSize(paperSizeValue);
                    }

                    // Unlike the other attributes, an empty id is still stored; only a missing one
                    // is skipped.
                    if (relationshipId != null)
                    {
                        pageSetupSettings.RelationshipID = relationshipId;
                    }

                    if (useFirstPageNumberValue != null && useFirstPageNumberValue.Length > 0)
                    {
                        pageSetupSettings.UseFirstPageNumber = SpreadsheetEnumUtil.ParseBoolean(useFirstPageNumberValue);
                    }

                    if (usePrinterDefaultsValue != null && usePrinterDefaultsValue.Length > 0)
                    {
                        pageSetupSettings.UsePrinterDefaults = SpreadsheetEnumUtil.ParseBoolean(usePrinterDefaultsValue);
                    }

                    if (verticalDpiValue != null && verticalDpiValue.Length > 0)
                    {
                        pageSetupSettings.VerticalDpi = long.Parse(verticalDpiValue);
                    }
                }
                
                // Both the name and the namespace must match, so a same-named element from another
                // namespace does not stop the loop.
                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
		}

		/// <summary>
		/// The copy starts from the public constructor's defaults, and every field is then
		/// overwritten. Nested objects are cloned, so editing the copy's settings does not change
		/// this view. pageMargins stays null in the copy when it is null here.
		/// </summary>
		public CustomChartSheetView Clone()
		{
			CustomChartSheetView copy = new CustomChartSheetView();

            copy.headerFooterSettings = this.headerFooterSettings.Clone();

			if (this.pageMargins!= null)
			{
				copy.pageMargins = this.pageMargins.Clone();
			}

            copy.pageSetupSettings = this.pageSetupSettings.Clone();
			copy.guid = this.guid;
			copy.printScale = this.printScale;
			copy.visibilityState = this.visibilityState;
			copy.zoomToFit = this.zoomToFit;

			return copy;
		}

		/// <summary>
		/// Builds the element as a string. Attributes come first, each added only when its field
		/// differs from the unset value, and the child elements follow. The element always gets
		/// separate open and close tags, even with no children. For printScale 50 and zoomToFit
		/// true, the opening tag is &lt;customSheetView scale="50" zoomToFit="1"&gt;.
		/// </summary>
		public override string ToString()
		{
			string text = "";

			if(guid != null)
                text += " guid=\"" + Util.EncodeEscapeCharacters(guid) + "\"";

			if(printScale > -1)
				text += " scale=\"" + printScale.ToString() + "\"";

			if(visibilityState != SheetVisibilityType.None)
				text += " state=\"" + SpreadsheetEnumUtil.ParseSheetVisibilityType(visibilityState) + "\"";

			if(zoomToFit)
				text += " zoomToFit=\"1\"";
            
            // The children are written as pageMargins, pageSetup, then headerFooter, the order the
            // schema's sequence gives them.
            string xml = "<customSheetView" + text + ">";

			if(pageMargins != null)
			{
				xml += pageMargins.ToString();
			}

            // The page setup text is included only when ChartSheetPageSetupSettings.IsEmpty
            // returns false for it; the header/footer text below follows the same rule.
            string pageSetupSettingsText = this.pageSetupSettings.ToString();
            if (!Independentsoft.Office.Spreadsheet.ChartSheetPageSetupSettings.IsEmpty(pageSetupSettingsText))
            {
                xml += pageSetupSettingsText;
            }                       

            string headerfooterText = this.headerFooterSettings.ToString();
            if (!Independentsoft.Office.Spreadsheet.HeaderFooterSettings.IsEmpty(headerfooterText))
            {
                xml += headerfooterText;
            }                      

            xml += "</customSheetView>";            
			
			return xml;
		}

        /// <summary>
        /// Read-only: callers change header and footer content through the returned object, which
        /// this view keeps and writes out.
        /// </summary>
        public HeaderFooterSettings HeaderFooterSettings
        {
            get { return headerFooterSettings; }            
        }

        public PageMargins PageMargins
        {
            get { return pageMargins; }
            set { pageMargins = value; }
        }

        /// <summary>
        /// Also read-only. Edits go through the returned object, although a later Parse call would
        /// replace it.
        /// </summary>
        public ChartSheetPageSetupSettings PageSetupSettings
        {
            get { return pageSetupSettings; }            
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// Setting -1 clears the scale so it is no longer written; any value of 0 or above is
        /// written as given.
        /// </summary>
        public int PrintScale
        {
            get { return printScale; }
            set { printScale = value; }
        }

        /// <summary>
        /// Setting None removes the state attribute from the output.
        /// </summary>
        public SheetVisibilityType VisibilityState
        {
            get { return visibilityState; }
            set { visibilityState = value; }
        }

        public bool ZoomToFit
        {
            get { return zoomToFit; }
            set { zoomToFit = value; }
        }
 	}
}
