/*
 * Holds the attributes of one input cell and writes them out as a self-closing xdr:inputCell
 * element.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class InputCell
	{
		internal bool deleted;

		/// <summary>
		/// -1 means no number format, and ToString then leaves out numFmtId.
		/// </summary>
		internal int numberFormatID = -1;

		internal string reference;

		internal bool undone;

		internal string value;

		public bool Deleted
		{
			get
			{
				return deleted;
			}
			set
			{
				deleted = value;
			}
		}

		public int NumberFormatID
		{
			get
			{
				return numberFormatID;
			}
			set
			{
				numberFormatID = value;
			}
		}

		public string Reference
		{
			get
			{
				return reference;
			}
			set
			{
				reference = value;
			}
		}

		public bool Undone
		{
			get
			{
				return undone;
			}
			set
			{
				undone = value;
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

		public InputCell()
		{
		}

		/// <summary>
		/// Copies all five fields, so the clone and the original can be changed separately.
		/// </summary>
		public InputCell Clone()
		{
			InputCell result = new InputCell
			{
				deleted = deleted,
				numberFormatID = numberFormatID,
				reference = reference,
				undone = undone
			};
			result.value = value;
			return result;
		}

		/// <summary>
		/// Writes only the attributes that are set: the flags only when true, and reference and
		/// value only when not null, with XML encoding.
		/// </summary>
		public override string ToString()
		{
			string text = "";
			if (deleted)
			{
				text += " deleted=\"1\"";
			}
			if (numberFormatID > -1)
			{
				text = text + " numFmtId=\"" + numberFormatID + "\"";
			}
			if (reference != null)
			{
				text = text + " r=\"" + Util.EncodeToXmlValue(reference) + "\"";
			}
			if (undone)
			{
				text += " undone=\"1\"";
			}
			if (value != null)
			{
				text = text + " val=\"" + Util.EncodeToXmlValue(value) + "\"";
			}
			return "<xdr:inputCell" + text + " />";
		}
	}
}
