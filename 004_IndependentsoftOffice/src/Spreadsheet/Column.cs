/*
 * Models one column-range entry of a worksheet's column settings, read from and written back to a
 * "col" XML element. The internal constructor hands an InternalXmlReader positioned on the element
 * to Parse, which copies each present attribute into a field and then moves the reader to the
 * element's end. ToString rebuilds the element, emitting only attributes whose fields hold a set
 * value. Sentinel defaults (-1, 0, null) mark an attribute as absent, so a parse-then-write round
 * trip leaves out what the source did not have.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
  	public class Column
	{
		/// <summary>
		/// Nullable so an explicit "0" in the source stays distinct from a missing attribute;
		/// ToString writes the attribute whenever HasValue is true, including when the value is
		/// false.
		/// </summary>
		private bool? bestFit;
        private bool? isCollapsed;
		private bool? hasCustomWidth;
		/// <summary>
		/// Unlike the nullable flags, a plain bool: false and absent are the same, and ToString
		/// writes hidden only when true.
		/// </summary>
		private bool isHidden;
		/// <summary>
		/// Bounds read from min and max; 0 means unset and ToString omits the attribute, so
		/// Column(3, 5) writes min="3" max="5".
		/// </summary>
		private int firstColumn = 0;
		private int lastColumn = 0;
		/// <summary>
		/// -1 means absent, but ToString writes outlineLevel only when it is greater than 0, so an
		/// explicit 0 is dropped on output.
		/// </summary>
		private int outlineLevel = -1;
        private bool showPhonetic;
        /// <summary>
        /// -1 means absent; any value from 0 upward is written as style.
        /// </summary>
        private int styleID = -1;
        /// <summary>
        /// -1 means absent; parsed and written with the invariant culture, so "12.5" keeps its dot
        /// whatever the thread's culture is.
        /// </summary>
        private double width = -1;

        #region Constructors

        public Column()
		{
		}

        public Column(int firstColumn, int lastColumn)
        {
            this.firstColumn = firstColumn;
            this.lastColumn = lastColumn;
        }

        /// <summary>
        /// The reader must sit on the col start tag, because Parse reads attributes from the
        /// current node before it moves on.
        /// </summary>
        internal Column(InternalXmlReader reader)
		{
			Parse(reader);
		}

        #endregion

		#region Methods

		/// <summary>
		/// Empty attribute values are skipped the same as missing ones and leave the field at its
		/// default. int.Parse and double.Parse throw FormatException on non-numeric text, which
		/// stops Parse before the reader is moved past the element.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string s = "col";

			string bestFitString = reader.XmlReader.GetAttribute("bestFit");
			string isCollapsedString = reader.XmlReader.GetAttribute("collapsed");
			string hasCustomWidthString = reader.XmlReader.GetAttribute("customWidth");
			string isHiddenString = reader.XmlReader.GetAttribute("hidden");
			string lastColumnString = reader.XmlReader.GetAttribute("max");
			string firstColumnString = reader.XmlReader.GetAttribute("min");
			string outlineLevelString = reader.XmlReader.GetAttribute("outlineLevel");
			string showPhoneticString = reader.XmlReader.GetAttribute("phonetic");
			string styleIDString = reader.XmlReader.GetAttribute("style");
			string widthString = reader.XmlReader.GetAttribute("width");

			if(bestFitString != null && bestFitString.Length > 0)
			{
				this.bestFit = SpreadsheetEnumUtil.ParseBoolean(bestFitString);
			}

            if (isCollapsedString != null && isCollapsedString.Length > 0)
			{
                this.isCollapsed = SpreadsheetEnumUtil.ParseBoolean(isCollapsedString);
			}

            if (hasCustomWidthString != null && hasCustomWidthString.Length > 0)
			{
                this.hasCustomWidth = SpreadsheetEnumUtil.ParseBoolean(hasCustomWidthString);
			}

			if(isHiddenString != null && isHiddenString.Length > 0)
			{
				this.isHidden = SpreadsheetEnumUtil.ParseBoolean(isHiddenString);
			}
            
            if (lastColumnString != null && lastColumnString.Length > 0)
            {
                this.lastColumn = int.Parse(lastColumnString);
            }

            if (firstColumnString != null && firstColumnString.Length > 0)
            {
                this.firstColumn = int.Parse(firstColumnString);
            }
			
			if(outlineLevelString != null && outlineLevelString.Length > 0)
			{
                this.outlineLevel = int.Parse(outlineLevelString);
			}

			if(showPhoneticString != null && showPhoneticString.Length > 0)
			{
                this.showPhonetic = SpreadsheetEnumUtil.ParseBoolean(showPhoneticString);
			}
			
			if(styleIDString != null && styleIDString.Length > 0)
			{
				this.styleID = int.Parse(styleIDString);
			}

            if (widthString != null && widthString.Length > 0)
            {
                this.width = double.Parse(widthString, CultureInfo.InvariantCulture);
            }

			// Reads forward until the reader sits on the closing col tag, or stays put when the
			// element was self-closing, so the caller can continue from this element. For "<col
			// min=\"1\"/>" the first check matches and no Read happens.
			while(true)
			{
				if(reader.XmlReader.LocalName == s && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Every field is a value type or a nullable value type, so the copy shares no state with
        /// the original.
        /// </summary>
        public Column Clone()
        {
            return new Column()
            {
                bestFit = bestFit,
                isCollapsed = isCollapsed,
                hasCustomWidth = hasCustomWidth,
                isHidden = isHidden,
                firstColumn = firstColumn,
                lastColumn = lastColumn,
                outlineLevel = outlineLevel,
                showPhonetic = showPhonetic,
                styleID = styleID,
                width = width
            };
        }

        /// <summary>
        /// Attributes are appended in a fixed order, with flags written as 1 or 0. For
        /// bestFit=true, min=2, max=4, width=9.5 and the rest at defaults, the result is &lt;col
        /// bestFit="1" min="2" max="4" width="9.5"/&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (bestFit.HasValue)
            {
                attributes += " bestFit=\"" + (bestFit.Value ? "1" : "0") + "\"";
            }

            if (isCollapsed.HasValue)
            {
                attributes += " collapsed=\"" + (isCollapsed.Value ? "1" : "0") + "\"";
            }

            if (hasCustomWidth.HasValue)
            {
                attributes += " customWidth=\"" + (hasCustomWidth.Value ? "1" : "0") + "\"";
            }

            if (isHidden)
            {
                attributes += " hidden=\"1\"";
            }

            if (firstColumn > 0)
            {
                attributes += " min=\"" + firstColumn.ToString() + "\"";
            }

            if (lastColumn > 0)
            {
                attributes += " max=\"" + lastColumn.ToString() + "\"";
            }

            if (outlineLevel > 0)
            {
                attributes += " outlineLevel=\"" + outlineLevel.ToString() + "\"";
            }

            if (showPhonetic)
            {
                attributes += " phonetic=\"1\"";
            }

            if (styleID > -1)
            {
                attributes += " style=\"" + styleID.ToString() + "\"";
            }

            if (width > -1)
            {
                attributes += " width=\"" + width.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            return "<col" + attributes + "/>";
        }

		#endregion

		#region Properties

        /// <summary>
        /// Reads false when never set; assigning any value, even false, makes ToString emit the
        /// attribute.
        /// </summary>
        public bool BestFit
        {
            get { return bestFit.GetValueOrDefault(); }
            set { bestFit = value; }
        }

        public bool IsCollapsed
        {
            get { return isCollapsed.GetValueOrDefault(); }
            set { isCollapsed = value; }
        }

        public bool HasCustomWidth
        {
            get { return hasCustomWidth.GetValueOrDefault(); }
            set { hasCustomWidth = value; }
        }

        public bool IsHidden
        {
            get { return isHidden; }
            set { isHidden = value; }
        }

        /// <summary>
        /// LastColumn maps to the max attribute and FirstColumn to min.
        /// </summary>
        public int LastColumn
        {
            get { return lastColumn; }
            set { lastColumn = value; }
        }

        public int FirstColumn
        {
            get { return firstColumn; }
            set { firstColumn = value; }
        }

        public int OutlineLevel
        {
            get { return outlineLevel; }
            set { outlineLevel = value; }
        }

        public bool ShowPhonetic
        {
            get { return showPhonetic; }
            set { showPhonetic = value; }
        }

        public int StyleID
        {
            get { return styleID; }
            set { styleID = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }
		#endregion
	}
}
