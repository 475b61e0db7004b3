/*
 * Holds a MIME Content-Type as type, subtype and a parameter list, built in code or parsed from a
 * header string, and turns it back into header text. Parse uses Split to cut the string at
 * semicolons outside the first quoted pair. It reads the first segment as type/subtype and the
 * rest as name=value parameters. CharSet reads and replaces the charset parameter in that same
 * list. ToString yields an empty string until both type and subtype are set.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Email.Mime
{
	public class ContentType
	{
		private string type;
		private string subType;
		private ParameterList parameters = new ParameterList();

		public ContentType()
		{
		}

		public ContentType(string type, string subtype)
		{
			this.type = type;
			this.subType = subtype;
		}

		public ContentType(string type, string subtype, string charset)
            : this (type, subtype)
		{
            // Goes through the CharSet setter, so a null charset adds no parameter.
            CharSet = charset;            
		}

		public ContentType(string contentType)
		{
			Parse(contentType);
		}

		private void Parse(string contentType)
		{
			if(contentType != null)
			{
				String[] values = Split(contentType);

				for(int i=0; i < values.Length; i++)
				{
					values[i] = values[i].Trim();
				
					switch (i)
					{
						case 0:
							String[] fields = values[i].Split('/');
									
							// A value with more than one '/' sets neither type nor subtype, which
							// leaves ToString returning an empty string.
							if(fields.Length == 1)
							{
								type = fields[0];
							}	
							else if (fields.Length == 2)
							{
								type = fields[0];
								subType = fields[1];
							}

							break;
						default: 
							int separatorIndex = values[i].IndexOf("=");

							if (values[i].Length > 0 && separatorIndex > -1)
							{       
								string name = values[i].Substring(0,separatorIndex);
								string value = values[i].Substring(separatorIndex + 1);                
								value = value.Trim('"', ' ');

								Parameter parameter = new Parameter(name.Trim(), value);
								parameters.Add(parameter);
							}

							break;
					}
				}
			}
		}

		private static String[] Split(string contentType)
		{
            List<string> stringList = new List<string>();

            int tempIndex = contentType.IndexOf(";");

            // Each pass cuts at the next semicolon unless it lies inside the first quoted pair of
            // the remaining text; in that case the search resumes after the closing quote. For
            // text/plain; name="a;b"; charset=utf-8 this yields text/plain, name="a;b" and
            // charset=utf-8, the last two with leading spaces.
            while (tempIndex > -1)
            {
                int quoteIndex = contentType.IndexOf("\"");
                int closingQuoteIndex = contentType.IndexOf("\"", quoteIndex + 1);

                if (quoteIndex < tempIndex && tempIndex < closingQuoteIndex)
                {
                    tempIndex = contentType.IndexOf(";", closingQuoteIndex + 1);
                    continue;
                }

                string tempString = contentType.Substring(0, tempIndex);
                stringList.Add(tempString); 

                contentType = contentType.Substring(tempIndex + 1);

                tempIndex = contentType.IndexOf(";");
            }

            // The text after the last cut is always added, so the result never has fewer than one
            // element.
            stringList.Add(contentType);

            String[] values = new String[stringList.Count];

            for (int i = 0; i < values.Length; i++)
            {
                values[i] = stringList[i];
            }

			return values;
		}

		public override string ToString()
		{
			if(type == null || subType == null)
			{
				return "";
			}
		
			string paramString = type + "/" + subType;

			for(int i=0; i < parameters.Count; i++)
			{
				if(parameters[i].Name != null && parameters[i].Value != null)
				{
					string paramValue = parameters[i].Value;

					if (paramValue.IndexOfAny(" \t()<>@,;:/[]?=".ToCharArray()) > -1 && !paramValue.StartsWith("\""))
					{
						paramValue = "\"" + paramValue + "\"";
					}

					paramString = paramString + "; " + parameters[i].Name + "=" + paramValue;
				}
			}

			return paramString;
		}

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

		public string SubType
		{
			get
			{
				return subType;
			}
			set
			{
				subType = value;
			}
		}

		public string CharSet
		{
			get
			{
				Parameter parameter = Parameters["charset"];

				if(parameter != null)
				{
					return parameter.Value;
				}

				return null;
			}
			set
			{
				// Removing charset before adding makes the new value replace the stored one, while
				// null only removes it.
				if(value != null)
				{
					Parameter parameter = new Parameter("charset",value);

					parameters.Remove("charset");

					parameters.Add(parameter);
				}
				else
				{
                    parameters.Remove("charset");
				}
			}
		}

		public ParameterList Parameters
		{
			get{return parameters;}
		}
	}
}
