// Header twin of FooterReference (HeaderReference is used by Section but no file defines it).
using System;
namespace Independentsoft.Office.Word.HeaderFooter
{
	public class HeaderReference
	{
		private string relationshipID;

		private HeaderFooterType type = HeaderFooterType.Default;

		public HeaderReference()
		{
		}

		public HeaderReference(string relationshipID, HeaderFooterType type)
		{
			this.relationshipID = relationshipID;
			this.type = type;
		}

		/// <summary>
		/// The copy shares the same id string.
		/// </summary>
		public HeaderReference Clone()
		{
			return new HeaderReference
			{
				relationshipID = relationshipID,
				type = type
			};
		}

		public override string ToString()
		{
			string text = "<w:headerReference";
			text = text + " w:type=\"" + global::WordEnumConverter.FormatHeaderFooterType(type) + "\"";
			// w:type is always written, even when type was never set, in which case it carries
			// Default.
			if (relationshipID != null)
			{
				text = text + " r:id=\"" + Util.EncodeEscapeCharacters(relationshipID) + "\"";
			}
			text += "/>";
			return text;
		}

		public string RelationshipID
		{
			get
			{
				return relationshipID;
			}
			set
			{
				relationshipID = value;
			}
		}

		public HeaderFooterType Type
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
	}
}
