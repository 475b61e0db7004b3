using Independentsoft.Office.Spreadsheet.Styles;
using System;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// One c element of a sheet. The value is kept as text exactly as written to v, and type
	/// decides how that text is read. Constructors convert numbers with the invariant culture so
	/// the decimal separator is always '.'.
	/// </summary>
	public class Cell
	{
		private string value;
		internal string reference;
		private bool preserveSpace = true;
		private bool showPhonetic;		
		private long metaDataIndex = -1;
        private CellFormat format;
		private CellType type = CellType.None;
		private long valueMataDataIndex = -1;
        private Formula formula; 
        private RichTextInline richTextRun;
		private bool isInlineString;
        private Hyperlink hyperlink;

		public Cell()
		{

		}

        public Cell(string value)
        {
			this.value = value;
			type = CellType.String;
        }

		public Cell(int value)
		{
			// int.ToString has no fractional part, so the current culture does not change the
			// output here.
			this.value = value.ToString();
			type = CellType.Number;
		}

		public Cell(float value)
		{
			this.value = value.ToString(CultureInfo.InvariantCulture);
			type = CellType.Number;
		}

		public Cell(double value)
		{
			this.value = value.ToString(CultureInfo.InvariantCulture);
			type = CellType.Number;
		}

		public Cell(bool value)
		{
			if (value)
			{
				// Booleans are stored as "1" and "0", the text the v element carries for a boolean
				// cell.
				this.value = "1";
			}
			else
			{
				this.value = "0";
			}

			type = CellType.Boolean;
		}


        /// <summary>
        /// Sets cell value to serial date number.
        /// </summary>
        /// <param name="date">The date to set value for.</param>
		public Cell(DateTime date)
		{
            // Serial numbers count from 1900-01-01 as day 1 and include a nonexistent 1900-02-29.
            // Dates before that point need +1 and later dates need +2. For example, 1900-03-01 is
            // 59 days after the base and becomes serial 61.
            DateTime baseDateTime = new DateTime(1900, 1, 1);
            TimeSpan timeSpan = date.Subtract(baseDateTime);
			double numberOfDays = timeSpan.TotalDays;

			// The comparison uses the raw day difference before adding, so a difference of 60
			// already gets +2.
			if (numberOfDays < 61) //Microsoft Excel incorrectly assumes that the year 1900 was a leap year. This bug was implemented to preserve backwards compatibility
			{
				numberOfDays = numberOfDays + 1;
			}
			else
			{
				numberOfDays = numberOfDays + 2;
			}

            value = numberOfDays.ToString(CultureInfo.InvariantCulture);
            
			CellFormat cellFormat = new CellFormat();
            // Built-in number format 14 shows the serial number as a short date. Without it the
            // cell would show the bare number. A new CellFormat is attached every time, and
            // ToString adds it to the workbook if it is not already present.
            cellFormat.NumberFormatID = 14;

            Format = cellFormat;
		}

        /// <summary>
        /// Sets cell value to serial date number.
        /// </summary>
        /// <param name="date">The date to set value for.</param>
        /// <param name="use1904DateSystem">Flag response what serial date time number base to use. If the workbook is set to use the 1900 date system then the received serial date time number is based on 1900/01/01 00:00:00 (also note that Excel incorrectly assumes 1900 is leap year) and if the workbook is set to use the 1904 date system then the received serial date time number is based on 1904/01/01 00:00:00</param>
		public Cell(DateTime date, bool use1904DateSystem)
		{
            // This overload applies no leap-year adjustment, so for the 1900 system it returns the
            // plain day difference. For dates after February 1900 that differs from the
            // single-argument constructor by 2 days.
            DateTime baseDateTime = new DateTime(1904, 1, 1);

            if(!use1904DateSystem)
            {
                baseDateTime = new DateTime(1900, 1, 1);
            }

            TimeSpan timeSpan = date.Subtract(baseDateTime);
            double numberOfDays = timeSpan.TotalDays;

            value = numberOfDays.ToString(CultureInfo.InvariantCulture);

            CellFormat cellFormat = new CellFormat();
            cellFormat.NumberFormatID = 14;

            Format = cellFormat;
		}

		/// <summary>
		/// Gets date and time by serial date and time number. This method use the 1900 date system.
		/// </summary>
        public DateTime GetDateValue()
        {
            return GetDateValue(false);
        }

        /// <summary>
        /// Gets date and time by serial date and time number.
        /// </summary>
        /// <param name="use1904DateSystem">Flag response what serial date time number base to use. If the workbook is set to use the 1900 date system then the received serial date time number is based on 1900/01/01 00:00:00 (also note that Excel incorrectly assumes 1900 is leap year) and if the workbook is set to use the 1904 date system then the received serial date time number is based on 1904/01/01 00:00:00</param>
        public DateTime GetDateValue(bool use1904DateSystem)
        {
            if (value != null && value.Length > 0)
            {
                // If the text does not parse, number stays -1, the range checks below fail, and
                // the result is DateTime.MinValue.
                double number = -1;
                try
                {
                    number = Double.Parse(value, CultureInfo.InvariantCulture);
                }
                catch
                {

                }

                // This reverses the +1/+2 offset used when writing. For example, serial 61 minus 2
                // gives 59 days, which is 1900-03-01. Serial 60 lands on 1900-03-01 as well,
                // because the fictitious leap day has no DateTime.
                if (number >= 1 && use1904DateSystem == false)
                {
                    DateTime baseDateTime = new DateTime(1900, 1, 1);

                    if (number < 61) //Microsoft Excel incorrectly assumes that the year 1900 was a leap year. This bug was implemented to preserve backwards compatibility
                    {
						number = number - 1;
                    }
                    else
                    {
                        number = number - 2;
                    }

                    return baseDateTime.AddDays(number);
                }

                if (number >= 0 && use1904DateSystem == true)
                {
                    DateTime baseDateTime = new DateTime(1904, 1, 1);
                    return baseDateTime.AddDays(number);
                }
            }

            return DateTime.MinValue;
        }

		internal Cell(InternalXmlReader xmlReader)
		{
			Parse(xmlReader);
		}

		private void Parse(InternalXmlReader xmlReader)
		{
			// Parsing resolves the style index and the shared-string index against the workbook
			// held in the shared Settings instance, so that workbook's styles and shared strings
			// must already be loaded.
			SharedSpreadsheet settings = SharedSpreadsheet.GetInstance();

            string value2 = xmlReader.XmlReader.GetAttribute("r");
            string value3 = xmlReader.XmlReader.GetAttribute("cm");
            string value7 = xmlReader.XmlReader.GetAttribute("ph");
            string value4 = xmlReader.XmlReader.GetAttribute("s");
            string value5 = xmlReader.XmlReader.GetAttribute("t");
            string value6 = xmlReader.XmlReader.GetAttribute("vm");

			if (value2 != null && value2.Length > 0)
			{
				reference = value2;
			}

			if (value3 != null && value3.Length > 0)
			{
				metaDataIndex = long.Parse(value3);
			}

			if (value7 != null && value7.Length > 0)
			{
				showPhonetic = Util.ParseBoolean(value7);
			}

			if (value4 != null && value4.Length > 0)
			{
                int formatIndex = int.Parse(value4);

                // An s index outside the loaded CellFormats leaves format null instead of
                // throwing. A negative index fails inside the list indexer.
                if(formatIndex < settings.Workbook.Styles.CellFormats.Count)
                {
                    format = settings.Workbook.Styles.CellFormats[formatIndex];
                }
			}

			if (value5 != null && value5.Length > 0)
			{
				type = SpreadsheetEnumUtil.ParseCellType(value5);
			}

			if (value6 != null && value6.Length > 0)
			{
				valueMataDataIndex = long.Parse(value6);
			}

			while (true)
			{
				if (xmlReader.XmlReader.IsStartElement())
				{
					if (xmlReader.XmlReader.NamespaceURI == Util.MainNamespace)
					{
						if (xmlReader.XmlReader.LocalName == "v")
						{
							value = xmlReader.ReadString();

                            // XmlSpace is read after ReadString has moved the reader on, so it
                            // reflects the xml:space scope at the reader's new position.
                            if (xmlReader.XmlReader.XmlSpace == System.Xml.XmlSpace.Preserve)
							{
								preserveSpace = true;
							}
							else
							{
								preserveSpace = false;
							}

                            // A shared-string cell is turned into a plain String cell holding the
                            // text, or into an inline rich-text cell. The cell no longer depends
                            // on the shared table, and ToString assigns a fresh index on write. An
                            // out-of-range index keeps the raw number as the value with type
                            // SharedString.
                            if(type == CellType.SharedString)
                            {
                                int index = int.Parse(value);
                                if (index > -1 && index < settings.Workbook.SharedStrings.Items.Count)
                                {
                                    StringItem stringItem = settings.Workbook.SharedStrings.Items[index];
                                    if (stringItem != null && stringItem.Text != null)
                                    {
                                        preserveSpace = stringItem.Text.PreserveSpace;
                                        this.value = stringItem.Text.Value;
                                        type = CellType.String;
                                    }
                                    else if(stringItem != null && stringItem.Runs.Count > 0)
                                    {
                                        richTextRun = new RichTextInline();

                                        foreach(Run run in stringItem.Runs)
                                        {
                                            // The Run objects are added by reference, not cloned,
                                            // so the cell and the shared string item hold the same
                                            // instances.
                                            richTextRun.Runs.Add(run);    
                                        }

                                        value = null;
                                        type = CellType.InlineString;
                                        isInlineString = true;
                                    }
                                }
                            } 

						}
						else if (xmlReader.XmlReader.LocalName == "f")
						{
							formula = new Formula(xmlReader);
						}
						else if (xmlReader.XmlReader.LocalName == "is")
						{
							richTextRun = new RichTextInline(xmlReader);
						}
					}
				}

				// The check is placed after the child handling so a self-closing c element stops
				// the loop without reading past it.
				if (xmlReader.XmlReader.LocalName == "c" && xmlReader.XmlReader.NamespaceURI == Util.MainNamespace && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
				{
					break;
				}

				xmlReader.XmlReader.Read();
			}	
		}

		public Cell Clone()
		{
			Cell cell = new Cell();

            cell.value = value;
			cell.preserveSpace = preserveSpace;
			cell.reference = reference;
			cell.metaDataIndex = metaDataIndex;
            cell.showPhonetic = showPhonetic;

            if(format != null)
            {
                // The format reference is shared, not cloned, because it identifies an entry in
                // the workbook's CellFormats list.
                cell.format = format;
            }
			
            cell.type = type;
			cell.valueMataDataIndex = valueMataDataIndex;

            if(formula != null)
            {
                cell.formula = formula.Clone();
            }
			
            if(richTextRun != null)
            {
                cell.richTextRun = richTextRun.Clone();
            }

			cell.isInlineString = isInlineString; 
			
            if (hyperlink != null)
			{
				cell.hyperlink = hyperlink.Clone();
			}

			return cell;
		}

		/// <summary>
		/// Writing has side effects. It can append to the workbook's CellFormats and SharedStrings
		/// and change a rich-text cell's type to SharedString or InlineString. A String cell keeps
		/// its type when written as a shared-string index, so every call writes it the same way.
		/// </summary>
		public override string ToString()
		{
			SharedSpreadsheet settings = SharedSpreadsheet.GetInstance();

			string text = "";
			string innerText = "";
			bool sharedIndex = false;

			if (reference != null)
			{
				text += " r=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
			}

			if (metaDataIndex > -1)
			{
				text += " cm=\"" + metaDataIndex.ToString() + "\"";
			}

			if (showPhonetic)
			{
				text += " ph=\"true\"";
			}

            if (format != null)
            {
                if (settings.Workbook != null)
                {
                    int index = settings.Workbook.Styles.CellFormats.IndexOf(format);

                    // An IndexOf result of 0 also takes the add branch. A format found at position
                    // 0 is appended again and written with the new index instead of s="0".
                    if (index > 0)
					{
						text += " s=\"" + index.ToString() + "\"";
					}
					else
					{
						settings.Workbook.Styles.CellFormats.Add(format);
						index = settings.Workbook.Styles.CellFormats.Count - 1;

						text += " s=\"" + index.ToString() + "\"";
					}
                }
            }

			if (formula != null)
			{
				innerText += formula.ToString();
			}

			if (value != null)
			{
				if (settings.Workbook != null)
				{
                    if (settings.Workbook.UseSharedStrings && type == CellType.String)
                    {
                        int index = settings.Workbook.SharedStrings.AddString(value);
						innerText += "<v>" + index.ToString() + "</v>";
                        sharedIndex = true;
					}
                    else
                    {
                        string xmlSpace = "";

                        if (preserveSpace)
                        {
                            xmlSpace = " xml:space=\"preserve\"";
                        }

                        innerText += "<v" + xmlSpace + ">" + Util.EncodeEscapeCharacters(value) + "</v>";
                    }
				}
				else
				{
					string xmlSpace = "";

					if (preserveSpace)
					{
						xmlSpace = " xml:space=\"preserve\"";
					}

					innerText += "<v" + xmlSpace + ">" + Util.EncodeEscapeCharacters(value) + "</v>";
				}
			}
			else if (richTextRun != null)
			{
                if (settings.Workbook != null && settings.Workbook.UseSharedStrings)
				{
                    if (isInlineString)
					{
                        StringItem stringItem = new StringItem();

                       foreach(Run run in richTextRun.Runs)
                       {
                           stringItem.Runs.Add(run);
                       }

                        int index = settings.Workbook.SharedStrings.AddStringItem(stringItem);
                        innerText += "<v>" + index.ToString() + "</v>";
                        type = CellType.SharedString; 
					}
					else
					{
						innerText += richTextRun.ToString();
                        type = CellType.InlineString;
					}					
				}
				else
				{
					innerText += richTextRun.ToString();
                    type = CellType.InlineString;
				}
			}
            else
            {
                // A cell with neither value nor rich text writes no t attribute, even if a formula
                // is present.
                type = CellType.None;
            }

            if (type != CellType.None)
            {
                text += " t=\"" + SpreadsheetEnumUtil.ParseCellType(sharedIndex ? CellType.SharedString : type) + "\"";                                    
            }			
           
			if (valueMataDataIndex > -1)
			{
				text += " vm=\"" + valueMataDataIndex.ToString() + "\"";
			}

			if (innerText.Length > 0)
			{
				return "<c" + text + ">" + innerText + "</c>";
			}
			else
			{
				return "<c" + text + "/>";
			}
		}

		public string Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// Determines whether cell value is considered whitespace (e.g. " Leading and Trailing whitespace ")
		/// </summary>
		public bool PreserveSpace
		{
			get
			{
				return preserveSpace;
			}
			set
			{
				preserveSpace = value;
			}
		}

		public string Reference
		{
			get
			{
				return reference;
			}
		}

		public long MataDataIndex
		{
			get
			{
				return metaDataIndex;
			}
			set
			{
				metaDataIndex = value;
			}
		}

		public bool ShowPhonetic
		{
			get
			{
				return showPhonetic;
			}
			set
			{
				showPhonetic = value;
			}
		}

		/// <summary>
		/// Formatting applied to the cell.
		/// </summary>
        public CellFormat Format
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }

		public CellType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public long ValueMetaDataIndex
		{
			get
			{
				return valueMataDataIndex;
			}
			set
			{
				valueMataDataIndex = value;
			}
		}

		public Formula Formula
		{
			get
			{
				return formula;
			}
			set
			{
				formula = value;
			}
		}

        public RichTextInline RichTextInline
		{
			get
			{
				return richTextRun;
			}
			set
			{
				richTextRun = value;
			}
		}	

		public Hyperlink Hyperlink
		{
			get
			{
				return hyperlink;
			}
			set
			{
				hyperlink = value;
			}
		}

        /// <summary>
        /// The getter throws FormatException if the value text is not an integer. The setter
        /// changes type even when the cell held other content.
        /// </summary>
        public int ValueSharedStringIndex
        {
            get
            {
                if(type == CellType.SharedString && value != null)
                {
                    return int.Parse(value);
                }
                
                return -1;
            }
            set
            {
                type = CellType.SharedString;
                this.value = value.ToString();
            }
        }
	}
}
