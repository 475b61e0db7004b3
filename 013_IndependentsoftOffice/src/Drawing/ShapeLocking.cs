/*
 * Holds the eleven lock flags of an `a:spLocks` element, each read from its own attribute, plus an
 * optional extension list kept as raw inner XML. Parse reads every attribute while the reader is
 * on the start tag, then moves to the closing spLocks tag, capturing extLst on the way. ToString
 * writes only the flags that are true. Clone copies every flag and the extension list text.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class ShapeLocking
	{
		/// <summary>
		/// All flags default to false, and a missing or empty attribute leaves them that way.
		/// </summary>
		private bool disallowShowingAdjustHandles;
		private bool disallowArrowheadChanges;
		private bool disallowAspectRatioChange;
		private bool disallowShapeTypeChange;
		private bool disallowShapePointEditing;
		private bool disallowGrouping;
		private bool disallowMove;
		private bool disallowResize;
		private bool disallowRotation;
		private bool disallowSelection;
		private bool disallowTextEditing;
		/// <summary>
		/// Null unless a non-empty extLst was read or the property was set. This decides whether
		/// ToString writes a self-closing tag or an open and close pair.
		/// </summary>
		private string extensionListXml;

		public ShapeLocking()
		{

		}

		/// <summary>
		/// Expects the reader on the spLocks start element, because the attributes are read before
		/// the reader moves.
		/// </summary>
		internal ShapeLocking(PeekableXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(PeekableXmlReader reader)
		{
			string disallowShowingAdjustHandlesValue = reader.XmlReader.GetAttribute("noAdjustHandles");
			string disallowArrowheadChangesValue = reader.XmlReader.GetAttribute("noChangeArrowheads");
			string disallowAspectRatioChangeValue = reader.XmlReader.GetAttribute("noChangeAspect");
			string disallowShapeTypeChangeValue = reader.XmlReader.GetAttribute("noChangeShapeType");
			string disallowTextEditingValue = reader.XmlReader.GetAttribute("noTextEdit");
			string disallowShapePointEditingValue = reader.XmlReader.GetAttribute("noEditPoints");
			string disallowGroupingValue = reader.XmlReader.GetAttribute("noGrp");
			string disallowMoveValue = reader.XmlReader.GetAttribute("noMove");
			string disallowResizeValue = reader.XmlReader.GetAttribute("noResize");
			string disallowRotationValue = reader.XmlReader.GetAttribute("noRot");
			string disallowSelectionValue = reader.XmlReader.GetAttribute("noSelect");

			// An empty attribute value is skipped like a missing one, keeping the false default.
			// For any other text, whatever Enums.ParseBoolean returns is stored.
			if (disallowShowingAdjustHandlesValue != null && disallowShowingAdjustHandlesValue.Length > 0)
			{
				disallowShowingAdjustHandles = Enums.ParseBoolean(disallowShowingAdjustHandlesValue);
			}
			if (disallowArrowheadChangesValue != null && disallowArrowheadChangesValue.Length > 0)
			{
				disallowArrowheadChanges = Enums.ParseBoolean(disallowArrowheadChangesValue);
			}
			if (disallowAspectRatioChangeValue != null && disallowAspectRatioChangeValue.Length > 0)
			{
				disallowAspectRatioChange = Enums.ParseBoolean(disallowAspectRatioChangeValue);
			}
			if (disallowShapeTypeChangeValue != null && disallowShapeTypeChangeValue.Length > 0)
			{
				disallowShapeTypeChange = Enums.ParseBoolean(disallowShapeTypeChangeValue);
			}
			if (disallowShapePointEditingValue != null && disallowShapePointEditingValue.Length > 0)
			{
				disallowShapePointEditing = Enums.ParseBoolean(disallowShapePointEditingValue);
			}
			if (disallowGroupingValue != null && disallowGroupingValue.Length > 0)
			{
				disallowGrouping = Enums.ParseBoolean(disallowGroupingValue);
			}
			if (disallowMoveValue != null && disallowMoveValue.Length > 0)
			{
				disallowMove = Enums.ParseBoolean(disallowMoveValue);
			}
			if (disallowResizeValue != null && disallowResizeValue.Length > 0)
			{
				disallowResize = Enums.ParseBoolean(disallowResizeValue);
			}
			if (disallowRotationValue != null && disallowRotationValue.Length > 0)
			{
				disallowRotation = Enums.ParseBoolean(disallowRotationValue);
			}
			if (disallowSelectionValue != null && disallowSelectionValue.Length > 0)
			{
				disallowSelection = Enums.ParseBoolean(disallowSelectionValue);
			}
			if (disallowTextEditingValue != null && disallowTextEditingValue.Length > 0)
			{
				disallowTextEditing = Enums.ParseBoolean(disallowTextEditingValue);
			}

			// extLst is the only child examined; every other node is simply read past.
			while (true)
			{
				if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						if (reader.XmlReader.IsEmptyElement)
						{
							reader.XmlReader.Skip();
						}
						else
						{
							extensionListXml = reader.XmlReader.ReadInnerXml();
						}

						// Skip and ReadInnerXml already leave the reader after extLst, so the Read
						// below is bypassed to avoid skipping the node that follows.
						continue;
					}
				}

				// Either the end tag or a self-closing spLocks ends parsing.
				if (reader.XmlReader.LocalName == "spLocks" && reader.XmlReader.NamespaceURI == Namespace.A && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public ShapeLocking Clone()
		{
			// All fields are booleans or an immutable string, so assignment alone yields an
			// independent copy.
			ShapeLocking copy = new ShapeLocking();
			copy.disallowShowingAdjustHandles = disallowShowingAdjustHandles;
			copy.disallowArrowheadChanges = disallowArrowheadChanges;
			copy.disallowAspectRatioChange = disallowAspectRatioChange;
			copy.disallowShapeTypeChange = disallowShapeTypeChange;
			copy.disallowShapePointEditing = disallowShapePointEditing;
			copy.disallowGrouping = disallowGrouping;
			copy.disallowMove = disallowMove;
			copy.disallowResize = disallowResize;
			copy.disallowRotation = disallowRotation;
			copy.disallowSelection = disallowSelection;
			copy.disallowTextEditing = disallowTextEditing;
			copy.extensionListXml = extensionListXml;

			return copy;
		}

		public override string ToString()
		{
			// A flag is written as "1" only when true. False flags are omitted rather than written
			// as "0", so an input `noMove="0"` comes back with no noMove attribute.
			string xml = "";

			if (disallowShowingAdjustHandles)
			{
				xml += " noAdjustHandles=\"1\"";
			}
			if (disallowArrowheadChanges)
			{
				xml += " noChangeArrowheads=\"1\"";
			}
			if (disallowAspectRatioChange)
			{
				xml += " noChangeAspect=\"1\"";
			}
			if (disallowShapeTypeChange)
			{
				xml += " noChangeShapeType=\"1\"";
			}
			// The text-editing flag is written fifth, after noChangeShapeType, so the attribute
			// order follows this method rather than the field order.
			if (disallowTextEditing)
			{
				xml += " noTextEdit=\"1\"";
			}
			if (disallowShapePointEditing)
			{
				xml += " noEditPoints=\"1\"";
			}
			if (disallowGrouping)
			{
				xml += " noGrp=\"1\"";
			}
			if (disallowMove)
			{
				xml += " noMove=\"1\"";
			}
			if (disallowResize)
			{
				xml += " noResize=\"1\"";
			}
			if (disallowRotation)
			{
				xml += " noRot=\"1\"";
			}
			if (disallowSelection)
			{
				xml += " noSelect=\"1\"";
			}
			
			// Example: with DisallowMove and DisallowResize true and no extension list, the result
			// is `<a:spLocks noMove="1" noResize="1"/>`. Setting ExtensionListXml, even to "",
			// switches to the open and close form with an `a:extLst` child.
			if (extensionListXml != null)
			{
				return "<a:spLocks" + xml + ">" + "<a:extLst>" + extensionListXml + "</a:extLst>" + "</a:spLocks>";
			}
			
			return "<a:spLocks" + xml + "/>";
		}

		/// <summary>
		/// Text set here is placed between the extLst tags without encoding, so it has to be
		/// well-formed XML on its own.
		/// </summary>
		public string ExtensionListXml
		{
			get
			{
				return extensionListXml;
			}
			set
			{
				extensionListXml = value;
			}
		}

		public bool DisallowShowingAdjustHandles
		{
			get
			{
				return disallowShowingAdjustHandles;
			}
			set
			{
				disallowShowingAdjustHandles = value;
			}
		}

		public bool DisallowArrowheadChanges
		{
			get
			{
				return disallowArrowheadChanges;
			}
			set
			{
				disallowArrowheadChanges = value;
			}
		}

		public bool DisallowAspectRatioChange
		{
			get
			{
				return disallowAspectRatioChange;
			}
			set
			{
				disallowAspectRatioChange = value;
			}
		}

		public bool DisallowShapeTypeChange
		{
			get
			{
				return disallowShapeTypeChange;
			}
			set
			{
				disallowShapeTypeChange = value;
			}
		}

		/// <summary>
		/// Maps to the noTextEdit attribute. Setting it true adds `noTextEdit="1"` to the output.
		/// </summary>
		public bool DisallowTextEditing
		{
			get
			{
				return disallowTextEditing;
			}
			set
			{
				disallowTextEditing = value;
			}
		}

		public bool DisallowShapePointEditing
		{
			get
			{
				return disallowShapePointEditing;
			}
			set
			{
				disallowShapePointEditing = value;
			}
		}

		public bool DisallowGrouping
		{
			get
			{
				return disallowGrouping;
			}
			set
			{
				disallowGrouping = value;
			}
		}

		/// <summary>
		/// Maps to the noMove attribute. A true value is written as `noMove="1"`, a false value not
		/// at all.
		/// </summary>
		public bool DisallowMove
		{
			get
			{
				return disallowMove;
			}
			set
			{
				disallowMove = value;
			}
		}

		public bool DisallowResize
		{
			get
			{
				return disallowResize;
			}
			set
			{
				disallowResize = value;
			}
		}

		public bool DisallowRotation
		{
			get
			{
				return disallowRotation;
			}
			set
			{
				disallowRotation = value;
			}
		}

		/// <summary>
		/// Maps to noSelect, the last attribute ToString writes.
		/// </summary>
		public bool DisallowSelection
		{
			get
			{
				return disallowSelection;
			}
			set
			{
				disallowSelection = value;
			}
		}
	}
}
