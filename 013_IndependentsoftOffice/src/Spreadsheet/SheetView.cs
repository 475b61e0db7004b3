/*
 * Holds the display settings of one sheetView element and converts them between XML and objects.
 * These settings are flags, zoom levels, a view type, a top-left cell, an optional pane and up to
 * four selections. The internal constructor reads them from an InnerReader placed on the element,
 * ToString writes them back as a prefixed XML fragment, and Clone copies them. Integer settings
 * use -1 and the view type uses None to mean absent. Each boolean is written only when it differs
 * from its field's initial value, so a default-constructed instance serializes to an open and
 * close tag with no attributes or children.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class SheetView
	{
		/// <summary>
		/// Four fixed slots that Parse fills in document order; ToString writes them in slot order
		/// after the pane.
		/// </summary>
		private Selection selection1;
		private Selection selection2;
		private Selection selection3;
		private Selection selection4;
		private SheetViewPane pane;
		/// <summary>
		/// colorId and the int fields below use -1 for not set. ToString writes each one only when
		/// it is greater than -1, so 0 is written but -1 is not.
		/// </summary>
		private int colorId = -1;
		private bool defaultGridColor = false;
		private bool rightToLeft = false;
		private bool showFormulas = false;
		/// <summary>
		/// showGridLines defaults to true, as do the other show flags except showFormulas. So it is written only when false
		/// (see ToString).
		/// </summary>
		private bool showGridLines = true;
		private bool showOutlineSymbols = true;
		private bool showHeaders = true;
		private bool showRuler = true;
		private bool showWhiteSpace = true;
		private bool showZeroValues = true;
		private bool isWorksheetTabSelected = false;
		private bool isLocked = false;
		/// <summary>
		/// None means no view attribute; Parse replaces it only when the attribute is present and
		/// non-empty.
		/// </summary>
		private SheetViewType view = SheetViewType.None;
		/// <summary>
		/// Read from and written to the workbookViewId attribute.
		/// </summary>
		private int index = -1;
		private int zoomScale = -1;
		private int zoomScaleNormalView = -1;
		private int zoomScalePageLayoutView = -1;
		private int zoomScalePageBreakPreview = -1;
		private string topLeftCell = null;

		public SheetView()
		{
		}

		/// <summary>
		/// Expects the reader on the sheetView start element. Parse returns with the reader on the
		/// matching end element, or still on the element itself when it is empty.
		/// </summary>
		internal SheetView(InnerReader reader)
		{
			Parse(reader);
		}

		private void Parse(InnerReader reader)
		{
			// Walks the nodes one Read at a time and reacts to sheetView, selection and pane by
			// name; any other node is passed over. The loop ends only on the sheetView end element
			// or on an empty sheetView element.
			while (true)
			{
				// This test also matches the sheetView end element, which carries no attributes.
				// There GetAttribute yields null for every name, so the checks below leave all
				// fields unchanged on that pass.
				if(reader.XmlReader.LocalName == "sheetView" && reader.XmlReader.NamespaceURI == Namespace.ns)
				{
					string colorId = reader.XmlReader.GetAttribute("colorId");
					string defaultGridColor = reader.XmlReader.GetAttribute("defaultGridColor");
					string rightToLeft = reader.XmlReader.GetAttribute("rightToLeft");
					string showFormulas = reader.XmlReader.GetAttribute("showFormulas");
					string showGridLines = reader.XmlReader.GetAttribute("showGridLines");
					string showOutlineSymbols = reader.XmlReader.GetAttribute("showOutlineSymbols");
					string showRowColHeaders = reader.XmlReader.GetAttribute("showRowColHeaders");
					string showRuler = reader.XmlReader.GetAttribute("showRuler");
					string showWhiteSpace = reader.XmlReader.GetAttribute("showWhiteSpace");
					string showZeros = reader.XmlReader.GetAttribute("showZeros");
					string isTabSelected = reader.XmlReader.GetAttribute("tabSelected");
					string topLeft = reader.XmlReader.GetAttribute("topLeftCell");
					// The windowProtection attribute is held in the local windowTabSelected and
					// stored in isLocked, which ToString writes back under windowProtection.
					string windowTabSelected = reader.XmlReader.GetAttribute("windowProtection");
					string view = reader.XmlReader.GetAttribute("view");
					string workbookViewId = reader.XmlReader.GetAttribute("workbookViewId");
					string zoomScale = reader.XmlReader.GetAttribute("zoomScale");
					string zoomScaleNormal = reader.XmlReader.GetAttribute("zoomScaleNormal");
					// zoomScaleSheetLayout is stored in zoomScalePageLayoutView. The
					// zoomScalePageLayoutView attribute goes through the local topLeftCell into
					// zoomScalePageBreakPreview. ToString reverses both mappings, so each
					// attribute is written back under the name it was read from.
					string zoomScaleSheetLayout = reader.XmlReader.GetAttribute("zoomScaleSheetLayout");
					string topLeftCell = reader.XmlReader.GetAttribute("zoomScalePageLayoutView");
					
					// Each attribute is applied only when present and non-empty, so an absent
					// attribute keeps the field's initial value. int.Parse uses the current
					// culture and throws FormatException on text such as "abc", and
					// OverflowException past the Int32 range.
					if(colorId != null && colorId.Length > 0)
					{
						this.colorId = int.Parse(colorId);
					}

					if (defaultGridColor != null && defaultGridColor.Length > 0)
					{
						this.defaultGridColor = Util.ParseBool(defaultGridColor);
					}

					if (rightToLeft != null && rightToLeft.Length > 0)
					{
						this.rightToLeft = Util.ParseBool(rightToLeft);
					}

					if (showFormulas != null && showFormulas.Length > 0)
					{
						this.showFormulas = Util.ParseBool(showFormulas);
					}

					if (showGridLines != null && showGridLines.Length > 0)
					{
						this.showGridLines = Util.ParseBool(showGridLines);
					}

					if (showOutlineSymbols != null && showOutlineSymbols.Length > 0)
					{
						this.showOutlineSymbols = Util.ParseBool(showOutlineSymbols);
					}

					if (showRowColHeaders != null && showRowColHeaders.Length > 0)
					{
						this.showHeaders = Util.ParseBool(showRowColHeaders);
					}

					if (showRuler != null && showRuler.Length > 0)
					{
						this.showRuler = Util.ParseBool(showRuler);
					}

					if (showWhiteSpace != null && showWhiteSpace.Length > 0)
					{
						this.showWhiteSpace = Util.ParseBool(showWhiteSpace);
					}

					if (showZeros != null && showZeros.Length > 0)
					{
						this.showZeroValues = Util.ParseBool(showZeros);
					}

					if (isTabSelected != null && isTabSelected.Length > 0)
					{
						this.isWorksheetTabSelected = Util.ParseBool(isTabSelected);
					}

					if (topLeft != null && topLeft.Length > 0)
					{
						// Kept as text; the cell reference is not validated here.
						this.topLeftCell = topLeft;
					}

					if (windowTabSelected != null && windowTabSelected.Length > 0)
					{
						this.isLocked = Util.ParseBool(windowTabSelected);
					}

					if (view != null && view.Length > 0)
					{
						this.view = Util.ParseSheetViewType(view);
					}

					if (workbookViewId != null && workbookViewId.Length > 0)
					{
						this.index = int.Parse(workbookViewId);
					}

					if (zoomScale != null && zoomScale.Length > 0)
					{
						this.zoomScale = int.Parse(zoomScale);
					}

					if (zoomScaleNormal != null && zoomScaleNormal.Length > 0)
					{
						this.zoomScaleNormalView = int.Parse(zoomScaleNormal);
					}

					if (zoomScaleSheetLayout != null && zoomScaleSheetLayout.Length > 0)
					{
						this.zoomScalePageLayoutView = int.Parse(zoomScaleSheetLayout);
					}

					if (topLeftCell != null && topLeftCell.Length > 0)
					{
						this.zoomScalePageBreakPreview = int.Parse(topLeftCell);
					}
				}

				// Each selection element fills the first empty slot, so the first four go to slots
				// 1 to 4. A fifth or later one constructs nothing and is only passed over by the
				// Read below.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "selection" && reader.XmlReader.NamespaceURI == Namespace.ns)
				{
					if(selection1 == null)
					{
						this.selection1 = new Selection(reader);
					}
					else if (selection2 == null)
					{
						this.selection2 = new Selection(reader);
					}
					else if (selection3 == null)
					{
						this.selection3 = new Selection(reader);
					}
					else if (selection4 == null)
					{
						this.selection4 = new Selection(reader);
					}
				}

				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pane" && reader.XmlReader.NamespaceURI == Namespace.ns)
				{
					// A second pane element would replace the first.
					this.pane = new SheetViewPane(reader);
				}

				// Breaks before Read so the reader stays on the sheetView end node for the caller.
				// The IsEmptyElement branch covers a self-closing sheetView, which has no end
				// node.
				if (reader.XmlReader.LocalName == "sheetView" && reader.XmlReader.NamespaceURI == Namespace.ns && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.XmlReader.LocalName == "sheetView" && reader.XmlReader.NamespaceURI == Namespace.ns && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Builds a new instance and stores the result of Clone for each non-null selection and for
		/// the pane. It then copies every scalar field; topLeftCell is a string, so the reference
		/// is shared.
		/// </summary>
		public SheetView Clone()
		{
			SheetView newObject = new SheetView();

            if (selection1 != null)
			{
				newObject.selection1 = selection1.Clone();
			}

			if (selection2 != null)
			{
				newObject.selection2 = selection2.Clone();
			}

			if (selection3 != null)
			{
				newObject.selection3 = selection3.Clone();
			}

			if (selection4 != null)
			{
				newObject.selection4 = selection4.Clone();
			}

			if (pane != null)
			{
				newObject.pane = pane.Clone();
			}

			newObject.colorId = this.colorId;
			newObject.defaultGridColor = this.defaultGridColor;
			newObject.rightToLeft = this.rightToLeft;
			newObject.showFormulas = this.showFormulas;
			newObject.showGridLines = this.showGridLines;
			newObject.showOutlineSymbols = this.showOutlineSymbols;
			newObject.showHeaders = this.showHeaders;
			newObject.showRuler = this.showRuler;
			newObject.showWhiteSpace = this.showWhiteSpace;
			newObject.showZeroValues = this.showZeroValues;
			newObject.isWorksheetTabSelected = this.isWorksheetTabSelected;
			newObject.topLeftCell = this.topLeftCell;
			newObject.isLocked = this.isLocked;
			newObject.view = this.view;
			newObject.index = this.index;
			newObject.zoomScale = this.zoomScale;
			newObject.zoomScaleNormalView = this.zoomScaleNormalView;
			newObject.zoomScalePageLayoutView = this.zoomScalePageLayoutView;
			newObject.zoomScalePageBreakPreview = this.zoomScalePageBreakPreview;

			return newObject;
        }

        /// <summary>
        /// Builds the element by string concatenation. The element name takes the Namespace.slpr
        /// prefix, while each attribute name carries a literal slpr: prefix. Attributes always
        /// appear in this fixed order, whatever order they were read in.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "<" + Namespace.slpr + ":sheetView";

            // Example: colorId 64 yields colorId="64", while the initial -1 yields no attribute.
            if (colorId > -1)
			{
				outerXml += " slpr:colorId=\"" + colorId + "\"";
			}

			if (defaultGridColor != false)
			{
				outerXml += " slpr:defaultGridColor=\"" + Util.BoolToString(defaultGridColor) + "\"";
			}

			if (rightToLeft != false)
			{
				outerXml += " slpr:rightToLeft=\"" + Util.BoolToString(rightToLeft) + "\"";
			}

			if (showFormulas != false)
			{
				outerXml += " slpr:showFormulas=\"" + Util.BoolToString(showFormulas) + "\"";
			}

			if (showGridLines != true)
			{
				outerXml += " slpr:showGridLines=\"" + Util.BoolToString(showGridLines) + "\"";
			}

			if (showOutlineSymbols != true)
			{
				outerXml += " slpr:showOutlineSymbols=\"" + Util.BoolToString(showOutlineSymbols) + "\"";
			}

			if (showHeaders != true)
			{
				outerXml += " slpr:showRowColHeaders=\"" + Util.BoolToString(showHeaders) + "\"";
			}

			if (showRuler != true)
			{
				outerXml += " slpr:showRuler=\"" + Util.BoolToString(showRuler) + "\"";
			}

			if (showWhiteSpace != true)
			{
				outerXml += " slpr:showWhiteSpace=\"" + Util.BoolToString(showWhiteSpace) + "\"";
			}

			if (showZeroValues != true)
			{
				outerXml += " slpr:showZeros=\"" + Util.BoolToString(showZeroValues) + "\"";
			}

			if (isWorksheetTabSelected != false)
			{
				outerXml += " slpr:tabSelected=\"" + Util.BoolToString(isWorksheetTabSelected) + "\"";
			}

			// Only null suppresses this attribute; the value passes through Util.ToXmlString
			// before insertion.
			if (topLeftCell != null)
			{
				outerXml += " slpr:topLeftCell=\"" + Util.ToXmlString(topLeftCell) + "\"";
			}

			if (view != SheetViewType.None)
			{
				outerXml += " slpr:view=\"" + Util.ToXmlString(view) + "\"";
			}

			if (isLocked != false)
			{
				outerXml += " slpr:windowProtection=\"" + Util.BoolToString(isLocked) + "\"";
			}

			if (index > -1)
			{
				outerXml += " slpr:workbookViewId=\"" + index + "\"";
			}

			if (zoomScale > -1)
			{
				outerXml += " slpr:zoomScale=\"" + zoomScale + "\"";
			}

			if (zoomScaleNormalView > -1)
			{
				outerXml += " slpr:zoomScaleNormal=\"" + zoomScaleNormalView + "\"";
			}

			if (zoomScalePageLayoutView > -1)
			{
				outerXml += " slpr:zoomScaleSheetLayout=\"" + zoomScalePageLayoutView + "\"";
			}

			if (zoomScalePageBreakPreview > -1)
			{
				outerXml += " slpr:zoomScalePageLayoutView=\"" + zoomScalePageBreakPreview + "\"";
			}

            // The start tag is always closed with > and followed by a separate end tag, even when
            // no pane or selection is present.
            outerXml += ">";

			// Children are emitted pane first, then selections 1 to 4, regardless of the order
			// they were read in.
			if(pane != null)
			{
				outerXml += pane.ToString();
			}

			if (selection1 != null)
			{
				outerXml += selection1.ToString();
			}

			if (selection2 != null)
			{
				outerXml += selection2.ToString();
			}

			if (selection3 != null)
			{
				outerXml += selection3.ToString();
			}

			if (selection4 != null)
			{
				outerXml += selection4.ToString();
			}

			outerXml += "</" + Namespace.slpr + ":sheetView>";

			return outerXml;
        }

		/// <summary>
		/// Setting null drops the pane from the output of ToString.
		/// </summary>
		public SheetViewPane Pane
		{
			get
			{
				return pane;
			}
			set
			{
				this.pane = value;
			}
		}

		/// <summary>
		/// Setters accept any Selection or null. ToString and Clone skip a null slot, so leaving
		/// slot 2 empty while slot 3 is set writes just slots 1 and 3.
		/// </summary>
		public Selection Selection1
		{
			get
			{
				return selection1;
			}
			set
			{
				this.selection1 = value;
			}
		}

		public Selection Selection2
		{
			get
			{
				return selection2;
			}
			set
			{
				this.selection2 = value;
			}
		}

		public Selection Selection3
		{
			get
			{
				return selection3;
			}
			set
			{
				this.selection3 = value;
			}
		}

		public Selection Selection4
		{
			get
			{
				return selection4;
			}
			set
			{
				this.selection4 = value;
			}
		}

		/// <summary>
		/// Any value of -1 or lower suppresses the colorId attribute in ToString.
		/// </summary>
		public int ColorID
		{
			get
			{
				return colorId;
			}
			set
			{
				this.colorId = value;
			}
		}

		public bool DefaultGridColor
		{
			get
			{
				return defaultGridColor;
			}
			set
			{
				this.defaultGridColor = value;
			}
		}

		public bool RightToLeft
		{
			get
			{
				return rightToLeft;
			}
			set
			{
				this.rightToLeft = value;
			}
		}

		public bool ShowFormulas
		{
			get
			{
				return showFormulas;
			}
			set
			{
				this.showFormulas = value;
			}
		}

		public bool ShowGridLines
		{
			get
			{
				return showGridLines;
			}
			set
			{
				this.showGridLines = value;
			}
		}

		public bool ShowOutlineSymbols
		{
			get
			{
				return showOutlineSymbols;
			}
			set
			{
				this.showOutlineSymbols = value;
			}
		}

		public bool ShowHeaders
		{
			get
			{
				return showHeaders;
			}
			set
			{
				this.showHeaders = value;
			}
		}

		public bool ShowRuler
		{
			get
			{
				return showRuler;
			}
			set
			{
				this.showRuler = value;
			}
		}

		public bool ShowWhiteSpace
		{
			get
			{
				return showWhiteSpace;
			}
			set
			{
				this.showWhiteSpace = value;
			}
		}

		public bool ShowZeroValues
		{
			get
			{
				return showZeroValues;
			}
			set
			{
				this.showZeroValues = value;
			}
		}

		public bool IsWorksheetTabSelected
		{
			get
			{
				return isWorksheetTabSelected;
			}
			set
			{
				this.isWorksheetTabSelected = value;
			}
		}

		public bool IsLocked
		{
			get
			{
				return isLocked;
			}
			set
			{
				this.isLocked = value;
			}
		}

		/// <summary>
		/// Maps to the workbookViewId attribute; -1 or lower leaves it out.
		/// </summary>
		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				this.index = value;
			}
		}

		/// <summary>
		/// Zoom values are not range checked here; any value above -1 is written as it is.
		/// </summary>
		public int ZoomScale
		{
			get
			{
				return zoomScale;
			}
			set
			{
				this.zoomScale = value;
			}
		}

		public int ZoomScaleNormalView
		{
			get
			{
				return zoomScaleNormalView;
			}
			set
			{
				this.zoomScaleNormalView = value;
			}
		}

		/// <summary>
		/// Read from and written to the zoomScaleSheetLayout attribute.
		/// </summary>
		public int ZoomScalePageLayoutView
		{
			get
			{
				return zoomScalePageLayoutView;
			}
			set
			{
				this.zoomScalePageLayoutView = value;
			}
		}

		/// <summary>
		/// Read from and written to the zoomScalePageLayoutView attribute.
		/// </summary>
		public int ZoomScalePageBreakPreview
		{
			get
			{
				return zoomScalePageBreakPreview;
			}
			set
			{
				this.zoomScalePageBreakPreview = value;
			}
		}
	}
}
