using System;
using System.Collections;

namespace Independentsoft.Email.Mime 
{
	/// <summary>
	/// Represents content type header used in email messages.
	/// </summary>
	public class ContentType
	{
		string type;
		string subtype;
		ParameterList parameterList = new ParameterList();
		
		/// <summary>
		/// Initializes a new instance of the ContentType class.
		/// </summary>
		public ContentType()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ContentType class.
		/// </summary>
		/// <param name="type">Type</param>
		/// <param name="subtype">Subtype</param>
        public ContentType(string type, string subtype)
        {
            this.type = type;
            this.subtype = subtype;
        }


        /// <summary>
        /// Initializes a new instance of the ContentType class.
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="subtype">Subtype</param>
        /// <param name="charset">Charset</param>
        public ContentType(string type, string subtype, string charset) : this(type, subtype)
        {
            CharSet = charset;
        }

		/// <summary>
		/// Initializes a new instance of the ContentType class.
		/// </summary>
		/// <param name="contentType">Content type header</param>
		public ContentType(string contentType)
		{
			Parse(contentType);
		}

		void Parse(string value)
		{
			if(value == null)
			{
				return;
			}

			// Unlike ContentDisposition, this splits only on semicolons outside quotes, so no
			// joining pass is needed.
			string[] paramArray = SplitHeaderValue(value);

			if(paramArray.Length > 0)
			{
				paramArray[0] = paramArray[0].Trim();
				string[] typeArray = paramArray[0].Split('/');

				// A type with more than one "/" sets neither type nor subtype.
				if(typeArray.Length == 1)
				{
					type = typeArray[0];
				}
				else if(typeArray.Length == 2)
				{
					type = typeArray[0];
					subtype = typeArray[1];
				}
			}
					
			for(int i=1;i<paramArray.Length;i++)
			{
				paramArray[i] = paramArray[i].Trim();
				int index = paramArray[i].IndexOf("=");
				string name = null;
				string val = null;
			
				if(paramArray[i].Length > 0 && index > -1)
				{
					name = paramArray[i].Substring(0,index);
					val = paramArray[i].Substring(index+1);

					name = name.Trim();
					val = val.Trim(new char[]  { '\"',' ' });					

					Parameter parameter = new Parameter(name, val);
					parameterList.Add(parameter);
				}
			}
		}

		static string[] SplitHeaderValue(string source)
		{
			string[] paramArray = null;

			System.Collections.Generic.IList<string> list = new System.Collections.Generic.List<string>();

			int semicolonIndex = source.IndexOf(";");

			while(semicolonIndex > -1)
			{
				// Quotes are searched from the start of the remaining text each time. So only the
				// first quoted pair can shield a semicolon; a later quoted semicolon still splits.
				int firstQuoteIndex = source.IndexOf("\"");
				int secondQuoteIndex = source.IndexOf("\"",firstQuoteIndex + 1);
		
				// With no quote, both indexes are -1 and this test is false, so the semicolon
				// splits normally.
				if(firstQuoteIndex < semicolonIndex && semicolonIndex < secondQuoteIndex)
				{
					// If the closing quote has no later semicolon, this gives -1 and ends the
					// loop, leaving the rest as one piece.
					semicolonIndex = source.IndexOf(";",secondQuoteIndex + 1);
					continue;
				}
				
				string header = source.Substring(0,semicolonIndex);
				
				list.Add(header);
				source = source.Substring(semicolonIndex + 1);
				semicolonIndex = source.IndexOf(";");
			}

			// The text after the last split, or the whole value when there is no semicolon, is
			// always added. So the result is never empty.
			list.Add(source);

			paramArray = new string[list.Count];

			for(int i = 0; i < paramArray.Length; i++)
			{
				paramArray[i] = list[i];
			}

			return paramArray;
		}

		/// <summary>
		/// Returns the string representation of a content type.
		/// </summary>
		/// <returns>String representation of a content type.</returns>
		public override string ToString()
		{
            // Returns an empty string unless both type and subtype are set; parameters alone are
            // never written.
            if (this.type == null)
            {
                return "";
            }
            else if (this.subtype != null)
            {
                String contentType = this.type + "/" + this.subtype;

                if (parameterList != null)
                {
                    for (int i = 0; i < parameterList.Count; i++)
                    {
                        if (parameterList[i].Name != null && parameterList[i].Value != null)
                        {
                            string value = parameterList[i].Value;

                            if (value.IndexOfAny(" \t()<>@,;:/[]?=".ToCharArray()) > -1 && !value.StartsWith("\""))
                            {
                                value = "\"" + value + "\"";
                            }

                            contentType = contentType + "; " + parameterList[i].Name + "=" + value;
                        }
                    }
                }

                return contentType;
            }

            return "";
		}

		/// <summary>
		/// Gets or sets content type of the email.
		/// </summary>
		public string Type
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
		
		/// <summary>
		/// Gets or sets content subtype of the email.
		/// </summary>
		public string SubType
		{
			get
			{
				return subtype;
			}
			set
			{
				subtype = value;
			}
		}

		/// <summary>
		/// Gets or sets charset parameter.
		/// </summary>
		public string CharSet
		{
			get
			{
				Parameter parameter = parameterList["charset"];

				if(parameter != null)
				{
					return parameter.Value;
				}

				return null;
			}
			set
			{
				// The old charset is removed first so there is at most one; setting null only
				// removes it.
				parameterList.Remove("charset");

				if(value != null)
				{
					Parameter parameter = new Parameter("charset",value);
					parameterList.Add(parameter);
				}
			}
		}

		/// <summary>
		/// Gets a collection of parameters.
		/// </summary>
		public ParameterList Parameters
		{
			get
			{
				return parameterList;
			}
		}
	}
}
