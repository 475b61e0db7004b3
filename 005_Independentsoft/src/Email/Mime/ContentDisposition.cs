/*
 * Holds a MIME Content-Disposition value as a disposition type plus a parameter list, built in
 * code or parsed from a header string, and turns it back into header text. The string constructor
 * calls Parse, which splits on semicolons and rejoins a quoted value that a semicolon cut apart.
 * Parse then reads the first segment as the type and the remaining segments as name=value
 * parameters. ToString writes the type followed by each complete parameter, quoting values where
 * needed.
 */
using System;

namespace Independentsoft.Email.Mime
{
	public class ContentDisposition
	{
		/// <summary>
		/// Stays Inline unless a constructor or Parse sets another type.
		/// </summary>
		private ContentDispositionType type = ContentDispositionType.Inline;
		private ParameterList parameters = new ParameterList();

		public ContentDisposition()
		{
		}

		public ContentDisposition(ContentDispositionType type)
		{
			this.type = type;
		}

		public ContentDisposition(string contentDisposition) 
		{
			Parse(contentDisposition);
		}

		private void Parse(string contentDisposition)
		{
			if(contentDisposition != null)
			{
				String[] values = contentDisposition.Split(';');

                // Rejoins a quoted value split by one semicolon: for attachment;
                // filename="a;b.txt" the segments filename="a and b.txt" each hold one unclosed
                // quote past their start, so they merge into filename="a;b.txt" and the second
                // segment becomes empty, which the parameter loop skips.
                for (int i = 0; i < values.Length - 1; i++)
                {
                    int quoteIndex = values[i].IndexOf("\"");

                    if (quoteIndex > -1)
                    {
                        int closingQuoteIndex = values[i].IndexOf("\"", quoteIndex + 1);
                        int nextQuoteIndex = values[i + 1].IndexOf("\"");

                        if (nextQuoteIndex > -1)
                        {
                            int nextClosingQuoteIndex = values[i + 1].IndexOf("\"", nextQuoteIndex + 1);

                            if (quoteIndex > 0 && closingQuoteIndex == -1 && nextQuoteIndex > 0 && nextClosingQuoteIndex == -1)
                            {
                                values[i] = values[i] + ";" + values[i + 1];
                                values[i + 1] = "";
                            }
                        }
                    }
                }

				if(values.Length > 0)
				{
					type = EnumParser.ParseContentDispositionType(values[0]);
					
				}

                for (int i = 1; i < values.Length; i++)
                {
                    values[i] = values[i].Trim();

                    // Only the first '=' splits the segment, so a value may itself contain '='.
                    int separatorIndex = values[i].IndexOf("=");

                    if (values[i].Length > 0 && separatorIndex > -1)
                    {
                        string name = values[i].Substring(0, separatorIndex);
                        string value = values[i].Substring(separatorIndex + 1);
                        // Surrounding quotes and spaces are removed; ToString quotes the value
                        // again where it needs quotes.
                        value = value.Trim('"', ' ');

                        Parameter parameter = new Parameter(name.Trim(), value);
                        parameters.Add(parameter);
                    }
                }
			}
		}

		public override string ToString()
		{
			string paramString = EnumParser.ToString(type);

			for(int i=0; i < parameters.Count; i++)
			{
				if(parameters[i].Name != null && parameters[i].Value != null)
				{
					string paramValue = parameters[i].Value;

					// A value holding a space, tab or delimiter such as ';' is wrapped in quotes,
					// so a b.txt becomes "a b.txt". Parameters with a null name or value are left
					// out.
					if (paramValue.IndexOfAny(" \t()<>@,;:/[]?=".ToCharArray()) > -1 && !paramValue.StartsWith("\""))
					{
						paramValue = "\"" + paramValue + "\"";
					}

					paramString = paramString + "; " + parameters[i].Name + "=" + paramValue;
				}
			}

			return paramString;
		}

		public ContentDispositionType Type
		{
			get{return type;}
			set{type = value;}
		}

		public ParameterList Parameters
		{
			get{return parameters;}
		}
	}
}
