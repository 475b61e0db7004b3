using System;

namespace Independentsoft.Email.Mime 
{
	/// <summary>
	/// Represents content disposition header used in email messages.
	/// </summary>
	public class ContentDisposition
	{
		ContentDispositionType type = ContentDispositionType.Inline;
		ParameterList parameterList = new ParameterList();

		/// <summary>
		/// Initializes a new instance of the ContentDisposition class.
		/// </summary>
		public ContentDisposition()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ContentDisposition class.
		/// </summary>
		/// <param name="type">Content type.</param>
		public ContentDisposition(ContentDispositionType type)
		{
			this.type = type;
		}

		/// <summary>
		/// Initializes a new instance of the ContentDisposition class.
		/// </summary>
        /// <param name="contentDisposition">Content disposition header.</param>
		public ContentDisposition(string contentDisposition)
		{
			Parse(contentDisposition);
		}

		void Parse(string value)
		{
            if (value == null)
            {
                return;
            }

            // Splitting on every semicolon also cuts quoted values such as filename="a;b"; the
            // loop below joins such halves back.
            string[] paramArray = value.Split(';');

            // Stops one short of the end because each step looks at the next piece too.
            for (int i = 0; i < paramArray.Length - 1; i++)
            {
                int firstQuote = paramArray[i].IndexOf("\"");

                if (firstQuote > -1)
                {
                    int secondQuote = paramArray[i].IndexOf("\"", firstQuote + 1);
                    int nextFirstQuote = paramArray[i + 1].IndexOf("\"");

                    if (nextFirstQuote > -1)
                    {
                        int nextSecondQuote = paramArray[i + 1].IndexOf("\"", nextFirstQuote + 1);

                        // Joins two pieces only when each has exactly one quote and neither starts
                        // with it. For example, 'filename="a' and 'b.txt"' become
                        // 'filename="a;b.txt"'. The emptied piece fails the length check further
                        // down, so it is skipped.
                        if (firstQuote > 0 && secondQuote == -1 && nextFirstQuote > 0 && nextSecondQuote == -1)
                        {
                            paramArray[i] = paramArray[i] + ";" + paramArray[i + 1];
                            paramArray[i + 1] = "";
                        }
                    }
                }
            }

            if (paramArray.Length > 0)
            {
                // The first piece is always the disposition type, even when the value holds no
                // semicolon.
                type = MimeUtil.ParseContentDispositionType(paramArray[0]);
            }

            for (int i = 1; i < paramArray.Length; i++)
            {
                paramArray[i] = paramArray[i].Trim();
                int index = paramArray[i].IndexOf("=");
                String name = null;
                string val = null;

                // Pieces without "=" are dropped silently.
                if (paramArray[i].Length > 0 && index > -1)
                {
                    name = paramArray[i].Substring(0, index);
                    val = paramArray[i].Substring(index + 1);

                    name = name.Trim();
                    // This removes surrounding quotes and spaces; inner quotes stay as they are.
                    val = val.Trim(new char[] { '\"', ' ' });

                    Parameter parameter = new Parameter(name, val);
                    parameterList.Add(parameter);
                }
            }
        }

		/// <summary>
		/// Returns the string representation of the content disposition.
		/// </summary>
		/// <returns>String representation of the content disposition.</returns>
		public override string ToString()
		{            
            String contentDispositionLine = MimeUtil.GetContentDispositionTypeString(this.type);

           if (parameterList != null)
            {
                for (int i = 0; i < parameterList.Count; i++)
                {
                    if (parameterList[i].Name != null && parameterList[i].Value != null)
                    {
                        // A value holding ";", spaces or other separators is written inside quotes.
                        string value = parameterList[i].Value;

                        if (value.IndexOfAny(" \t()<>@,;:/[]?=".ToCharArray()) > -1 && !value.StartsWith("\""))
                        {
                            value = "\"" + value + "\"";
                        }

                        contentDispositionLine = contentDispositionLine + "; " + parameterList[i].Name + "=" + value;
                    }
                }
            }

            return contentDispositionLine;
        }

        /// <summary>
        /// Gets or sets content disposition type.
        /// </summary>
        public ContentDispositionType Type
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
		/// Gets a collection of content disposition parameters.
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
