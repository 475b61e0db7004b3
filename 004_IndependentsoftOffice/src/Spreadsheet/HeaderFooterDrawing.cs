using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Reference to a drawing (VML) object part that specifies the picture that will appear in the header or footer
	/// </summary>
	public class HeaderFooterDrawing
	{
        #region Properties

		/// <summary>
		/// Each page id is nullable, and null means the attribute is absent from the element.
		/// </summary>
		private int? leftHeaderOdd = null;

		/// <summary>
		/// Specifies the page ids for the left header picture in an odd header
		/// </summary>
		public int? LeftHeaderOdd
		{
			get
			{
				return leftHeaderOdd;
			}
			set
			{
				leftHeaderOdd = value;
			}
		}

		private int? leftHeaderEven = null;

		/// <summary>
		/// Specifies the page ids for the left header picture in an even header
		/// </summary>
		public int? LeftHeaderEven
		{
			get
			{
				return leftHeaderEven;
			}
			set
			{
				leftHeaderEven = value;
			}
		}

		private int? leftHeaderFirst = null;

		/// <summary>
		/// Specifies the page ids for the left header picture on the first page of a defined print range
		/// </summary>
		public int? LeftHeaderFirst
		{
			get
			{
				return leftHeaderFirst;
			}
			set
			{
				leftHeaderFirst = value;
			}
		}

		private int? centerHeaderOdd = null;

		/// <summary>
		/// Specifies the page ids for the center header picture in an odd header
		/// </summary>
		public int? CenterHeaderOdd
		{
			get
			{
				return centerHeaderOdd;
			}
			set
			{
				centerHeaderOdd = value;
			}
		}

		private int? centerHeaderEven = null;

		/// <summary>
		/// Specifies the page ids for the center header picture in an even header
		/// </summary>
		public int? CenterHeaderEven
		{
			get
			{
				return centerHeaderEven;
			}
			set
			{
				centerHeaderEven = value;
			}
		}

		private int? centerHeaderFirst = null;

		/// <summary>
		/// Specifies the page ids for the center header picture on the first page of a defined print area
		/// </summary>
		public int? CenterHeaderFirst
		{
			get
			{
				return centerHeaderFirst;
			}
			set
			{
				centerHeaderFirst = value;
			}
		}

		private int? rightHeaderOdd = null;

		/// <summary>
		/// Specifies the page ids for the right header picture in an odd header
		/// </summary>
		public int? RightHeaderOdd
		{
			get
			{
				return rightHeaderOdd;
			}
			set
			{
				rightHeaderOdd = value;
			}
		}

		private int? rightHeaderEven = null;

		/// <summary>
		/// Specifies the page ids for the right header picture in an even header
		/// </summary>
		public int? RightHeaderEven
		{
			get
			{
				return rightHeaderEven;
			}
			set
			{
				rightHeaderEven = value;
			}
		}

		private int? rightHeaderFirst = null;

		/// <summary>
		/// Specifies the page ids for the right header picture on the first page of a defined print area
		/// </summary>
		public int? RightHeaderFirst
		{
			get
			{
				return rightHeaderFirst;
			}
			set
			{
				rightHeaderFirst = value;
			}
		}

		/// <summary>
		/// The part bytes and relationship id are carried along so the picture part can be written
		/// out again; they are not set by Parse.
		/// </summary>
		internal byte[] partBuffer = null;

		internal byte[] partRelationshipBuffer = null;
		
		internal string relationshipId;
		#endregion

        #region Constructors

        /// <summary>
        /// Creates new header footer drawing part
        /// </summary>
        public HeaderFooterDrawing()
        {
        }

        #endregion

		#region Internal methods

		internal HeaderFooterDrawing(InternalXmlReader reader)
		{
			Parse(reader);
		}
  
		private void Parse(InternalXmlReader reader)
		{
			// The id is read from the relationships namespace, so an id attribute without that
			// namespace is not picked up.
			relationshipId = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

			leftHeaderOdd = ParseAttribute(reader, "lho");
			leftHeaderEven = ParseAttribute(reader, "lhe");
			leftHeaderFirst = ParseAttribute(reader, "lhf");
			centerHeaderOdd = ParseAttribute(reader, "cho");
			centerHeaderEven = ParseAttribute(reader, "che");
			centerHeaderFirst = ParseAttribute(reader, "chf");
			rightHeaderOdd = ParseAttribute(reader, "rho");
			rightHeaderEven = ParseAttribute(reader, "rhe");
			rightHeaderFirst = ParseAttribute(reader, "rhf");
		}

        /// <summary>
        /// Returns null for a missing or empty attribute, so the two cases cannot be told apart
        /// after reading. The invariant culture keeps parsing the same on every machine, and
        /// int.Parse throws on text that is not an integer.
        /// </summary>
        private static int? ParseAttribute(InternalXmlReader reader, string name)
        {
            string value = reader.XmlReader.GetAttribute(name);

            if (value != null && value.Length > 0)
            {
                return int.Parse(value, CultureInfo.InvariantCulture);
            }

            return null;
        }

		#endregion

		/// <summary>
		/// The byte arrays are shared with the original rather than duplicated, so a change to
		/// their contents shows in both objects.
		/// </summary>
		public HeaderFooterDrawing Clone()
		{
			HeaderFooterDrawing headerFooterDrawing = new HeaderFooterDrawing();
			headerFooterDrawing.leftHeaderOdd = leftHeaderOdd;
			headerFooterDrawing.leftHeaderEven = leftHeaderEven;
			headerFooterDrawing.leftHeaderFirst = leftHeaderFirst;
			headerFooterDrawing.centerHeaderOdd = centerHeaderOdd;
			headerFooterDrawing.centerHeaderEven = centerHeaderEven;
			headerFooterDrawing.centerHeaderFirst = centerHeaderFirst;
			headerFooterDrawing.rightHeaderOdd = rightHeaderOdd;
			headerFooterDrawing.rightHeaderEven = rightHeaderEven;
			headerFooterDrawing.rightHeaderFirst = rightHeaderFirst;
			headerFooterDrawing.partBuffer = partBuffer;
			headerFooterDrawing.partRelationshipBuffer = partRelationshipBuffer;
			headerFooterDrawing.relationshipId = relationshipId;
			return headerFooterDrawing;
		}

		/// <summary>
		/// Converts value of this instance to valid XML string that can be used in a Microsoft XLSX package
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			string attributes = "";
		
			if (relationshipId != null)
			{
				// The r prefix assumes the enclosing part declares the relationships namespace
				// under that prefix.
				attributes += " r:id=\"" + Util.EncodeEscapeCharacters(relationshipId) + "\"";
			}

			attributes += FormatAttribute("lho", leftHeaderOdd);
			attributes += FormatAttribute("lhe", leftHeaderEven);
			attributes += FormatAttribute("lhf", leftHeaderFirst);
			attributes += FormatAttribute("cho", centerHeaderOdd);
			attributes += FormatAttribute("che", centerHeaderEven);
			attributes += FormatAttribute("chf", centerHeaderFirst);
			attributes += FormatAttribute("rho", rightHeaderOdd);
			attributes += FormatAttribute("rhe", rightHeaderEven);
			attributes += FormatAttribute("rhf", rightHeaderFirst);

			return "<drawingHF" + attributes + "/>";
		}

		private static string FormatAttribute(string name, int? value)
        {
			if (value != null)
			{
				// The invariant culture keeps the digits free of any locale-specific formatting;
				// for example, -5 is written as "-5".
				return " " + name + "=\"" + value.Value.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			return "";
        }
    }
}
