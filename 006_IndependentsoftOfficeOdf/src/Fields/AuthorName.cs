/*
 * Represents an author-name text field by an optional fixed flag and a text value. ToString writes
 * them as a text:author-name element with escaped content, and Clone, also reached through
 * CloneField, copies both fields.
 */
namespace Independentsoft.Office.Odf.Fields
{
	public class AuthorName : Field
	{
		/// <summary>
		/// Stays null until IsFixed is set, which keeps text:fixed out of the output; a null flag
		/// reads as false.
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public AuthorName()
		{
		}
		
		public AuthorName(string name)
		{
			this.val = name;
		}
		
		public override System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}
		
		public AuthorName Clone()
		{
			return new AuthorName() { isFixed = isFixed, val = val };
		}
		
		internal override Field CloneField()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			string attributeString = "";
			
			if (isFixed.HasValue)
			{
				attributeString += " text:fixed=\"" + (isFixed.Value ? "true" : "false") + "\"";
			}
			
			
			string retval = "<text:author-name" + attributeString + ">";
			if (val != null)
			{
				retval += Util.EncodeEscapeCharacters(val);
			}
			
			retval += "</text:author-name>";
			
			return retval;
		}
		
		public string Value
		{
			get
			{
				return val;
			}
			set
			{
				val = value;
			}
		}
		
		public bool IsFixed
		{
			get
			{
				return isFixed.GetValueOrDefault();
			}
			set
			{
				isFixed = value;
			}
		}
	}
}
