using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies locations which have been selected within a sheet view.
	/// </summary>
	public class Selection
	{
		private string activeCellLocation;
		private string referenceSequence;
		/// <summary>
		/// -1 means no activeCellId, and PaneType.None means no pane attribute. ToString omits the
		/// attribute in either case.
		/// </summary>
		private int activeCellIndex = -1;
		private PaneType paneType = PaneType.None;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Selection()
		{
		}

		internal Selection(XmlReader reader)
		{
			ParseSelection(reader);
		}

		private void ParseSelection(XmlReader reader)
		{
			string end = "selection";

			string acti = reader.Reader.GetAttribute("activeCell");
			string activeCel = reader.Reader.GetAttribute("activeCellId");
			string active = reader.Reader.GetAttribute("pane");
			string sequence = reader.Reader.GetAttribute("sqref");

			// Only activeCellId is tested for an empty value. An empty activeCell or sqref is kept
			// and written back as an empty attribute.
			if (activeCel != null && activeCel.Length > 0)
			{
				activeCellIndex = int.Parse(activeCel);
			}

			if (active != null && active.Length > 0)
			{
				paneType = Enums.ParsePaneType(active);
			}

			if (acti != null)
			{
				activeCellLocation = acti;
			}

			if (sequence != null)
			{
				referenceSequence = sequence;
			}

			// Nothing inside the selection element is stored. The loop only moves the reader to
			// its end tag, or stops at once when the element is self-closing.
			while (!(reader.Reader.LocalName == end && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace && reader.Reader.NodeType == XmlNodeType.EndElement ||
				reader.Reader.IsEmptyElement && reader.Reader.LocalName == end && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace) && reader.Reader.Read())
			{
			}
		}

		/// <summary>
		/// Returns a copy of the object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public Selection Clone()
		{	
			Selection selection = new Selection();
			selection.activeCellLocation = this.activeCellLocation;
			selection.activeCellIndex = this.activeCellIndex;
			selection.paneType = this.paneType;
			selection.referenceSequence = this.referenceSequence;

			return selection;
		}

		/// <summary>
		/// Returns a string represenation of the object.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			// Only attributes are collected here; the element is always written as self-closing
			// because it keeps no children.
			string result = "";

			if (activeCellLocation != null)
			{
				result = result + " activeCell=\"" + Utils.EncodeXml(activeCellLocation) + "\"";
			}

			if (activeCellIndex > -1)
			{
				result = result + " activeCellId=\"" + activeCellIndex.ToString() + "\"";
			}

			if (paneType != PaneType.None)
			{
				result = result + " pane=\"" + Enums.ToString(paneType) + "\"";
			}

			if (referenceSequence != null)
			{
				result = result + " sqref=\"" + Utils.EncodeXml(referenceSequence) + "\"";
			}

			return "<x:selection" + result + " />";
		}

		/// <summary>
		/// Specifies a reference to the active cell within the selection, which is the cell which the user has selected within the selected range. 
		/// If multiple cells are currently selected, then this attribute describes the ending of the selected range.
		/// </summary>
		public string ActiveCellLocation
		{
			get
			{
				return activeCellLocation;
			}
			set
			{
				activeCellLocation = value;
			}
		}

		/// <summary>
		/// Specifies the index into the list of ranges of cells currently selected and describes in which range of selected cells the active cell is located.
		/// </summary>
		public int ActiveCellIndex
		{
			get
			{
				return activeCellIndex;
			}
			set
			{
				activeCellIndex = value;
			}
		}

		/// <summary>
		/// Specifies the pane to which this selection element belongs.
		/// </summary>
		public PaneType PaneType
		{
			get
			{
				return paneType;
			}
			set
			{
				paneType = value;
			}
		}
		
		/// <summary>
		/// Specifies a set of one or more ranges of cells that have been selected in this sheet view.
		/// </summary>
		public string ReferenceSequence
		{
			get
			{
				return referenceSequence;
			}
			set
			{
				referenceSequence = value;
			}
		}
	}
}
