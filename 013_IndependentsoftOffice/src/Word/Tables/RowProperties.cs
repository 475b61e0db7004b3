/*
 * Reads the properties of a table row from WordprocessingML, keeps them in fields, copies them and
 * writes them back as a w:trPr element. The reader constructor walks the children of w:trPr,
 * filling only the fields whose elements it meets, and stops on the closing or self-closing
 * w:trPr. Fields it does not touch keep sentinel defaults (null, -1, ExtendedBoolean.False,
 * HorizontalAlignmentType.None), and ToString writes only the fields that differ from these.
 * IsEmpty relies on that, because an instance with nothing set writes just the opening and closing
 * tags.
 */
using System.Text;

namespace Independentsoft.Office.Word.Tables
{
	public class RowProperties
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			return xml == null || xml.Length == 0 || xml == new RowProperties().ToString();
		}

		/// <summary>
		/// Reference fields stay null until read or set, and a null field means its element is not
		/// written.
		/// </summary>
		private Width widthBefore;
		private Width widthAfter;
		private RowHeight height;
		private ConditionalFormatting conditionalFormatting;
		private Width spacing;
		private DeletedRow deleted;
		private InsertedRow inserted;
		/// <summary>
		/// -1 marks the grid counts as unset, while zero is a real value and is written.
		/// </summary>
		private int gridColumnsAfterLastCell = -1;
		private int gridColumnsBeforeFirstCell = -1;
		/// <summary>
		/// For the three ExtendedBoolean flags, False means unset and nothing is written, True
		/// means on, and Off means explicitly turned off.
		/// </summary>
		private ExtendedBoolean hidden = ExtendedBoolean.False;
		private HorizontalAlignmentType horizontalAlignmentType = HorizontalAlignmentType.None;
		/// <summary>
		/// -1 marks no division id, and only values above it are written.
		/// </summary>
		private long divId = -1;
		private ExtendedBoolean header = ExtendedBoolean.False;
		private ExtendedBoolean cantSplit = ExtendedBoolean.False;

		public RowProperties()
		{
		}

		/// <summary>
		/// The reader is expected to sit on the w:trPr element, and it is left on that element's
		/// end, or on the element itself when it is self-closing.
		/// </summary>
		internal RowProperties(InternalXmlReader reader)
		{
			Read(reader);
		}

		private void Read(InternalXmlReader reader)
		{
			// Each pass checks the current node against the known child names in the W namespace
			// and then tests for the end of w:trPr before moving on, so unknown children are
			// passed over and a self-closing w:trPr ends the loop on the first pass.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "gridAfter" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string gridColumnsAfterLastCellString = reader.XmlReader.GetAttribute("val", Namespace.W);

					// A missing or empty val leaves the count at -1.
					if (gridColumnsAfterLastCellString != null && gridColumnsAfterLastCellString.Length > 0)
					{
						gridColumnsAfterLastCell = Util.ParseInt(gridColumnsAfterLastCellString);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "gridBefore" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string gridBeforeCellsString = reader.XmlReader.GetAttribute("val", Namespace.W);

					if (gridBeforeCellsString != null && gridBeforeCellsString.Length > 0)
					{
						gridColumnsBeforeFirstCell = Util.ParseInt(gridBeforeCellsString);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cnfStyle" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string conditionalFormattingString = reader.XmlReader.GetAttribute("val", Namespace.W);

					if (conditionalFormattingString != null && conditionalFormattingString.Length > 0)
					{
						conditionalFormatting = new ConditionalFormatting(conditionalFormattingString);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tblCellSpacing" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					spacing = new Width(reader, "tblCellSpacing");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "divId" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string divIdString = reader.XmlReader.GetAttribute("val", Namespace.W);

					if (divIdString != null && divIdString.Length > 0)
					{
						// Parsed with long.Parse, so text that is not a whole number throws.
						divId = long.Parse(divIdString);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hidden" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string hiddenString = reader.XmlReader.GetAttribute("val", Namespace.W);

					// A w:hidden with no val attribute means on, as in <w:hidden />; a val that
					// Util.ParseBoolean reads as false gives Off rather than False, so the
					// explicit setting survives ToString.
					if (hiddenString != null)
					{
						if (Util.ParseBoolean(hiddenString))
						{
							hidden = ExtendedBoolean.True;
						}
						else
						{
							hidden = ExtendedBoolean.Off;
						}
					}
					else
					{
						hidden = ExtendedBoolean.True;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string headerString = reader.XmlReader.GetAttribute("val", Namespace.W);

					// Same rule as hidden: no val means True, and a false val means Off.
					if (headerString != null)
					{
						if (Util.ParseBoolean(headerString))
						{
							header = ExtendedBoolean.True;
						}
						else
						{
							header = ExtendedBoolean.Off;
						}
					}
					else
					{
						header = ExtendedBoolean.True;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "jc" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string horizontalAlignmentTypeString = reader.XmlReader.GetAttribute("val", Namespace.W);

					if (horizontalAlignmentTypeString != null && horizontalAlignmentTypeString.Length > 0)
					{
						// The alignment text goes through JavaConversions.toAlignment, and
						// ToString uses JavaConversions.toString for the way back.
						horizontalAlignmentType = JavaConversions.toAlignment(horizontalAlignmentTypeString);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wAfter" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					widthAfter = new Width(reader, "wAfter");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wBefore" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					widthBefore = new Width(reader, "wBefore");
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "trHeight" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					// Each w:trHeight read replaces any earlier height with a fresh RowHeight, and
					// attributes that are missing or empty keep its -1 and None defaults, so the
					// element is written back without them.
					string valueString = reader.XmlReader.GetAttribute("val", Namespace.W);
					string heightRuleString = reader.XmlReader.GetAttribute("hRule", Namespace.W);
					height = new RowHeight();

					if (valueString != null && valueString.Length > 0)
					{
						height.Value = Util.ParseInt(valueString);
					}

					if (heightRuleString != null && heightRuleString.Length > 0)
					{
						height.HeightRule = global::WordEnumConverter.ParseHeightRule(heightRuleString);
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cantSplit" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string cantSplitString = reader.XmlReader.GetAttribute("val", Namespace.W);

					// Same rule as hidden: no val means True, and a false val means Off.
					if (cantSplitString != null)
					{
						if (Util.ParseBoolean(cantSplitString))
						{
							cantSplit = ExtendedBoolean.True;
						}
						else
						{
							cantSplit = ExtendedBoolean.Off;
						}
					}
					else
					{
						cantSplit = ExtendedBoolean.True;
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					deleted = new DeletedRow(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					inserted = new InsertedRow(reader);
				}

				// The end test runs after the child checks on every pass, including the first,
				// when the reader still sits on w:trPr itself.
				if (reader.XmlReader.LocalName == "trPr" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Reference members are copied through their own Clone methods and value fields are
		/// assigned directly; null members stay null in the copy.
		/// </summary>
		public RowProperties Clone()
		{
			RowProperties rowProperties = new RowProperties();
		
			if (spacing != null)
			{
				rowProperties.spacing = spacing.Clone();
			}

			if (conditionalFormatting != null)
			{
				rowProperties.conditionalFormatting = conditionalFormatting.Clone();
			}

			if (deleted != null)
			{
				rowProperties.deleted = deleted.Clone();
			}

			rowProperties.divId = divId;
			rowProperties.gridColumnsAfterLastCell = gridColumnsAfterLastCell;
			rowProperties.gridColumnsBeforeFirstCell = gridColumnsBeforeFirstCell;
			rowProperties.header = header;
	
			if (height != null)
			{
				rowProperties.height = height.Clone();
			}

			rowProperties.hidden = hidden;

			if (inserted != null)
			{
				rowProperties.inserted = inserted.Clone();
			}

			if (widthAfter != null)
			{
				rowProperties.widthAfter = widthAfter.Clone();
			}

			if (widthBefore != null)
			{
				rowProperties.widthBefore = widthBefore.Clone();
			}

			rowProperties.horizontalAlignmentType = horizontalAlignmentType;
			rowProperties.cantSplit = cantSplit;

			return rowProperties;
		}

		/// <summary>
		/// Children are appended in a fixed order, most with a leading space, and each only when
		/// set; for example, GridColumnsBeforeFirstCell = 2 adds &lt;w:gridBefore w:val="2" /&gt;
		/// after any divId.
		/// </summary>
		public override string ToString()
		{
			string value = "<w:trPr>";

			if (conditionalFormatting != null)
			{
				value = value + conditionalFormatting.ToXml();
			}

			if (divId > -1)
			{
				value = value + " <w:divId w:val=\"" + divId.ToString() + "\" />";
			}

			if (gridColumnsBeforeFirstCell > -1)
			{
				value = value + " <w:gridBefore w:val=\"" + gridColumnsBeforeFirstCell.ToString() + "\" />";
			}

			if (gridColumnsAfterLastCell > -1)
			{
				value = value + " <w:gridAfter w:val=\"" + gridColumnsAfterLastCell.ToString() + "\" />";
			}

			if (widthBefore != null)
			{
				value += widthBefore.ToString("wBefore");
			}

			if (widthAfter != null)
			{
				value += widthAfter.ToString("wAfter");
			}

			// Off is written as val="0" so that an explicit off is kept, while True uses the bare
			// element.
			if (cantSplit != ExtendedBoolean.False)
			{
				if (cantSplit == ExtendedBoolean.True)
				{
					value += " <w:cantSplit />";
				}
				else
				{
					value += " <w:cantSplit w:val=\"0\" />";
				}
			}

			if (height != null)
			{
				value += height.ToString();
			}

			if (spacing != null)
			{
				value += spacing.ToString("tblCellSpacing");
			}

			if (horizontalAlignmentType != HorizontalAlignmentType.None)
			{
				value = value + " <w:jc w:val=\"" + JavaConversions.toString(horizontalAlignmentType) + "\" />";
			}

			// Same three-way handling as cantSplit.
			if (hidden != ExtendedBoolean.False)
			{
				if (hidden == ExtendedBoolean.True)
				{
					value += " <w:hidden />";
				}
				else
				{
					value += " <w:hidden w:val=\"0\" />";
				}
			}

			// Header is written as w:tblHeader, with the same True and Off forms as cantSplit.
			if (header != ExtendedBoolean.False)
			{
				if (header == ExtendedBoolean.True)
				{
					value += " <w:tblHeader />";
				}
				else
				{
					value += " <w:tblHeader w:val=\"0\" />";
				}
			}

			if (inserted != null)
			{
				value += inserted.ToString();
			}

			if (deleted != null)
			{
				value += deleted.ToString();
			}

			value += "</w:trPr>";
		
			return value;
		}

		/// <summary>
		/// Returns true only for the exact, case-sensitive string "down"; null or any other text
		/// gives false.
		/// </summary>
		internal static bool IsValid(string str)
		{
			if (str == "down")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Property setters store the given object or value as is, with no copy or range check, so
		/// a Width or RowHeight set here stays shared with the caller until Clone is used.
		/// </summary>
		public InsertedRow InsertedRow
		{
			get { return inserted; }
			set { inserted = value; }
		}

		public DeletedRow DeletedRow
		{
			get { return deleted; }
			set { deleted = value; }
		}

		/// <summary>
		/// Set -1 to leave w:gridAfter out of the output.
		/// </summary>
		public int GridColumnsAfterLastCell
		{
			get { return gridColumnsAfterLastCell; }
			set { gridColumnsAfterLastCell = value; }
		}

		public int GridColumnsBeforeFirstCell
		{
			get { return gridColumnsBeforeFirstCell; }
			set { gridColumnsBeforeFirstCell = value; }
		}

		public ExtendedBoolean Hidden
		{
			get { return hidden; }
			set { hidden = value; }
		}

		public ExtendedBoolean Header
		{
			get { return header; }
			set { header = value; }
		}

		public HorizontalAlignmentType Alignment
		{
			get { return horizontalAlignmentType; }
			set { horizontalAlignmentType = value; }
		}

		public Width PreferredWidthBefore
		{
			get { return widthBefore; }
			set { widthBefore = value; }
		}

		public Width PreferredWidthAfter
		{
			get { return widthAfter; }
			set { widthAfter = value; }
		}

		public RowHeight Height
		{
			get { return height; }
			set { height = value; }
		}

		public ConditionalFormatting ConditionalFormatting
		{
			get { return conditionalFormatting; }
			set { conditionalFormatting = value; }
		}

		/// <summary>
		/// A value of -1 or below leaves w:divId out.
		/// </summary>
		public long DivID
		{
			get { return divId; }
			set { divId = value; }
		}

		public Width CellSpacing
		{
			get { return spacing; }
			set { spacing = value; }
		}

		public ExtendedBoolean CantSplit
		{
			get { return cantSplit; }
			set { cantSplit = value; }
		}
	}
}
