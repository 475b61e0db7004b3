using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class RetentionTag
	{
		private bool isExplicit;
		private string value;
	
		public RetentionTag()
		{
		
		}

        /// <summary>
        /// Initializes a new instance of the RetentionTag class.
        /// </summary>
		/// <param name="value">The value of the retention tag.</param>
		/// <param name="isExplicit">Indicates whether or not to explicitly state the tag.</param>
		public RetentionTag(string value, bool isExplicit)
		{
			this.value = value;
            this.isExplicit = isExplicit;
		}

		internal RetentionTag(XmlTextReader reader)
		{
			Parse(reader);
		}		

		/// <summary>
		/// A missing or empty IsExplicit attribute leaves the flag false. Any value other than
		/// "true" in some letter case also gives false.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			string isExplicitText = reader.GetAttribute("IsExplicit");
						
			if(isExplicitText != null)
			{
				if(isExplicitText.Length > 0)
				{
					isExplicit = isExplicitText.ToLower() == Constants.TrueString;
				}
			}

			// ReadString takes the element's text content and advances past it.
			value = reader.ReadString();
		}
		
		/// <summary>
		/// The caller supplies the element name, which is written with the t: prefix. IsExplicit is
		/// always written, and the value is XML-encoded.
		/// </summary>
		internal string ToXml(string name)
		{
			string xml = "<t:" + name;

			xml += " IsExplicit=\"" + (isExplicit ? Constants.TrueString : Constants.FalseString) + "\"";			
			xml += ">" + XmlUtil.Encode(value) + "</t:" + name + ">";
            
			return xml;
		}

		/// <summary>
		/// Gets or sets value indicating whether or not to explicitly state the tag.
		/// </summary>
		public bool IsExplicit
		{
			get{ return isExplicit;}
			set{ isExplicit = value;}			
		}

		/// <summary>
		/// Gets or sets value of the retention tag. 
		/// </summary>
		public string Value
		{
			get{ return value;}
			set{ this.value = value;}			
		}
	}
}
