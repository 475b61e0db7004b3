/*
 * Holds the split positions, top-left cell, active pane and state of a sheet view's pane element.
 * The internal constructor reads them from XML and ToString writes them back. The doubles use -1
 * and the enums None to mean absent, and only set values become attributes. SheetView creates one
 * when its parse meets a pane start element and places its output before the selections.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class SheetViewPane
	{
		private PaneType activePane = PaneType.None;
		private PaneState state = PaneState.None;
		private string topLeftVisibleCellLocation = null;
		/// <summary>
		/// Any value above -1 is written, including 0 or -0.5; -1 and below are omitted.
		/// </summary>
		private double horizontalSplitPosition = -1;
		private double verticalSplitPosition = -1;

		public SheetViewPane()
		{
		}

		internal SheetViewPane(InnerReader reader)
		{
			Parse(reader);
		}

		private void Parse(InnerReader reader)
		{
			// Attributes are read only on the pane start element. The loop ends on the pane end
			// element or, for a self-closing pane, on the element itself, leaving the reader
			// there.
			while (true)
			{
				if(reader.XmlReader.LocalName == "pane" && reader.XmlReader.NamespaceURI == Namespace.ns && reader.XmlReader.NodeType == System.Xml.XmlNodeType.Element)
				{
					string topLeft = reader.XmlReader.GetAttribute("topLeftCell");
					string activePane = reader.XmlReader.GetAttribute("activePane");
					string state = reader.XmlReader.GetAttribute("state");
					string xSplit = reader.XmlReader.GetAttribute("xSplit");
					string ySplit = reader.XmlReader.GetAttribute("ySplit");

					// Assigned without the checks used for the fields below. An empty topLeftCell
					// attribute is therefore kept as an empty string and written back as
					// topLeftCell="", while a missing one gives null and is omitted.
					this.topLeftVisibleCellLocation = topLeft;

					if (activePane != null && activePane.Length > 0)
					{
						this.activePane = Util.ParsePaneType(activePane);
					}

					if(state != null && state.Length > 0)
					{
						this.state = Util.ParsePaneState(state);
					}

					if (xSplit != null && xSplit.Length > 0)
					{
						// The invariant culture makes "12.5" parse as 12.5 whatever the machine
						// culture; malformed text throws FormatException.
						horizontalSplitPosition = double.Parse(xSplit, System.Globalization.CultureInfo.InvariantCulture);
					}

					if (ySplit != null && ySplit.Length > 0)
					{
						verticalSplitPosition = double.Parse(ySplit, System.Globalization.CultureInfo.InvariantCulture);
					}
				}

				if (reader.XmlReader.LocalName == "pane" && reader.XmlReader.NamespaceURI == Namespace.ns && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.XmlReader.LocalName == "pane" && reader.XmlReader.NamespaceURI == Namespace.ns && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// The object initializer can set the private fields because it runs inside the class.
		/// Every field is a value type or an immutable string, so the copy shares no mutable state.
		/// </summary>
		public SheetViewPane Clone()
		{
			return new SheetViewPane{activePane = this.activePane, state = this.state, topLeftVisibleCellLocation = this.topLeftVisibleCellLocation, horizontalSplitPosition = this.horizontalSplitPosition, verticalSplitPosition = this.verticalSplitPosition};
        }

        /// <summary>
        /// Always emits a start tag and an end tag with no content between them; the splits use the
        /// invariant culture, so 12.5 is written as 12.5.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "<" + Namespace.slpr + ":pane";

			if (horizontalSplitPosition > -1)
			{
				outerXml += " slpr:xSplit=\"" + horizontalSplitPosition.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}

			if (verticalSplitPosition > -1)
			{
				outerXml += " slpr:ySplit=\"" + verticalSplitPosition.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}

			if (topLeftVisibleCellLocation != null)
			{
				outerXml += " slpr:topLeftCell=\"" + Util.ToXmlString(topLeftVisibleCellLocation) + "\"";
			}

			if (activePane != PaneType.None)
			{
				outerXml += " slpr:activePane=\"" + Util.ToXmlString(activePane) + "\"";
			}

			if (state != PaneState.None)
			{
				outerXml += " slpr:state=\"" + Util.ToXmlString(state) + "\"";
			}

			outerXml += ">" + "</" + Namespace.slpr + ":pane>";

			return outerXml;
        }

		public PaneType ActivePane
		{
			get
			{
				return activePane;
			}
			set
			{
				this.activePane = value;
			}
		}

		public PaneState State
		{
			get
			{
				return state;
			}
			set
			{
				this.state = value;
			}
		}

		public string TopLeftVisibleCellLocation
		{
			get
			{
				return topLeftVisibleCellLocation;
			}
			set
			{
				this.topLeftVisibleCellLocation = value;
			}
		}

		public double HorizontalSplitPosition
		{
			get
			{
				return horizontalSplitPosition;
			}
			set
			{
				this.horizontalSplitPosition = value;
			}
		}

		public double VerticalSplitPosition
		{
			get
			{
				return verticalSplitPosition;
			}
			set
			{
				this.verticalSplitPosition = value;
			}
		}
	}
}
