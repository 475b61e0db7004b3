using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents a tabstop
	/// </summary>
	public class TabStop
	{
        private Unit position;
        private TextTabAlignmentType alignment = TextTabAlignmentType.None;

		/// <summary>
		/// Initializes a new instance of the TabStop class
		///</summary> 
		public TabStop()
		{
		}

        /// <summary>
        /// Reads pos and algn from the current tab element, then advances to its end.
        /// </summary>
        internal TabStop(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string x =  "tab";

            // A missing or empty pos leaves the position null, which ToString treats as "do not
            // write pos".
            if (reader.GetAttribute("pos") != null && reader.GetAttribute("pos").Length > 0)
            {
                position = new Unit(reader.GetAttribute("pos"));
            }

            if (reader.GetAttribute("algn") != null && reader.GetAttribute("algn").Length > 0)
            {
                alignment = DrawingHelper.ParseTextTabAlignmentType(reader.GetAttribute("algn"));
            }

            // A self-closing tab ends the loop at once without any Read, so the reader stays on
            // the tab element itself.
            do
            {
                if (reader.LocalName == x && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == x && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsEmptyElement == true)
                {
                    break;
                }

                reader.Read();
            }
            while (reader != null);
        }

		/// <summary>
		/// Creates a duplicate of this tabstop
		/// </summary>
		/// <returns>A duplicate of this tabstop</returns>
		public TabStop Clone()
		{
			TabStop tabStop = new TabStop();

            // The position is cloned rather than shared, so changing the copy's Unit leaves this
            // tab stop unchanged. A null position stays null.
            if (position != null)
            {
                tabStop.position = this.position.Clone();
            }

			tabStop.alignment = alignment;
			
            return tabStop;
		}

		/// <summary>
		/// Returns a string that represents this tabstop
		/// </summary>
		/// <returns>A string that represents this tabstop</returns>
		public override string ToString()
		{
			string xmlString = "";

            if (position != null)
            {
                // The position is always written in English Metric Units, whatever unit it was
                // created with.
                xmlString += " pos=\"" + this.position.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (alignment != TextTabAlignmentType.None)
            {
                xmlString += " algn=\"" + DrawingHelper.GetTextTabAlignmentType(alignment) + "\"";
            }

			// Always self-closing, because a tab stop carries no child content here.
			return "<a:tab" + xmlString + "/>";
		}

        /// <summary>
        /// Represents the position of a tabstop
        /// </summary>
        public Unit Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        /// <summary>
        /// Represents the alignment of a tabstop
        /// </summary>
        public TextTabAlignmentType Alignment
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
            }
        }
	}
}
