/*
 * Represents an author-initials text field by an optional fixed flag and a text value. ToString
 * writes them as a text:author-initials element with escaped content. Clone copies both fields
 * into a new instance, and CloneField returns that copy typed as Field.
 */
namespace Independentsoft.Office.Odf.Fields
{
	public class AuthorInitials : Field
	{
		/// <summary>
		/// Null leaves text:fixed out of the output, while the IsFixed getter reports null as
		/// false.
		/// </summary>
		private bool? isFixed;
		private string val;
		
		public AuthorInitials()
		{
		}
		
		public AuthorInitials(string initials)
		{
			this.val = initials;
		}
		
		public override System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}
		
		public AuthorInitials Clone()
		{
			return new AuthorInitials() { isFixed = isFixed, val = val };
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
			
			
			string retval = "<text:author-initials" + attributeString + ">";
			if (val != null)
			{
				retval += Util.EncodeEscapeCharacters(val);
			}
			
			retval += "</text:author-initials>";
			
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
