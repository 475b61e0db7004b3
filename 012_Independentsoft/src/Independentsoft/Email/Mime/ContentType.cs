using System;
using System.Collections.Generic;

namespace Independentsoft.Email.Mime
{
    /// <summary>
    /// Specifies the type of message body. The "Content-Type" header field conveys the nature of the message body.
    /// </summary>
    public class ContentType
    {
        private string type;
        private string subType;
        private ParameterList parameters = new ParameterList();

        public ContentType()
        {
        }

        /// <summary>
        /// Initializes a ContentType class using the specified type and subtype.
        /// </summary>
        /// <param name="type">Specifies the type.</param>
        /// <param name="subtype">Specifies the subtype.</param>
        public ContentType(string type, string subtype)
        {
            this.type = type;
            this.subType = subtype;
        }

        /// <summary>
        /// Initializes a ContentType class using the specified type, subtype and charset.
        /// </summary>
        /// <param name="type">Specifies the type.</param>
        /// <param name="subtype">Specifies the subtype.</param>
        /// <param name="charset">Specifies the charset.</param>
        public ContentType(string type, string subtype, string charset)
        {
            this.type = type;
            this.subType = subtype;
            this.CharSet = charset;
        }

        /// <summary>
        /// Initializes a ContentType class using the specified string.
        /// </summary>
        /// <param name="contentType">Specifies the content type string.</param>
        public ContentType(string contentType)
        {
            Parse(contentType);
        }

        private void Parse(string contentType)
        {
            if (contentType == null)
            {
                return;
            }

            // Split keeps a semicolon that falls between the first two equals signs of the
            // remaining text, unless it is the last one before the second equals sign, so a quoted
            // value such as name="a;b" is not cut apart.
            string[] temp = Split(contentType);

            if (temp.Length > 0)
            {
                temp[0] = temp[0].Trim();

                string[] typeTemp = temp[0].Split('/');

                // A type with more than one slash sets neither type nor subtype, so both stay
                // null.
                if (typeTemp.Length == 1)
                {
                    this.type = typeTemp[0];
                }
                else if (typeTemp.Length == 2)
                {
                    this.type = typeTemp[0];
                    this.subType = typeTemp[1];
                }
            }

            for (int i = 1; i < temp.Length; i++)
            {
                temp[i] = temp[i].Trim();

                if (temp[i].Length > 0)
                {
                    int equalIndex = temp[i].IndexOf(Characters.Equal);

                    if (equalIndex > -1)
                    {
                        string name = temp[i].Substring(0, equalIndex);
                        string value = temp[i].Substring(equalIndex + 1);
                        name = name.Trim();
                        value = value.Trim('"', ' ');

                        Parameter parameter = new Parameter(name, value);
                        parameters.Add(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// Breaks the header at semicolons, except a semicolon found after the first equals sign
        /// and followed by another before the second. For "text/plain; a=x;y; b=z" the first semicolon comes before any
        /// equals sign, which gives "text/plain"; in " a=x;y; b=z" the semicolon after x lies
        /// between the two equals signs and is skipped, so the items are " a=x;y" and " b=z".
        /// </summary>
        private static string[] Split(string value)
        {
            List<string> temp = new List<string>();

            int startIndex = 0;

            int index = value.IndexOf(Characters.SemiColon);

            while (index > -1)
            {
                // Both equals indexes are taken from the start of the remaining text, not from the
                // current semicolon. When there is no second equals sign, endIndex is -1 and the
                // test fails, so the text is cut.
                startIndex = value.IndexOf(Characters.Equal);

                int endIndex = value.IndexOf(Characters.Equal, startIndex + 1);

                int nextIndex = value.IndexOf(Characters.SemiColon, index + 1);

                if (startIndex < index && index < endIndex && nextIndex > -1 && nextIndex < endIndex)
                {
                    // The last semicolon before the second equals sign separates the parameters,
                    // so only earlier ones are kept inside the value.
                    index = nextIndex;
                    continue;
                }

                string item = value.Substring(0, index);

                temp.Add(item);

                value = value.Substring(index + 1);

                index = value.IndexOf(Characters.SemiColon);
            }

            // The text after the last cut is always added, so the result is never empty; a string
            // with no semicolon comes back as a single item.
            temp.Add(value);

            string[] returnValue = new string[temp.Count];

            int count = 0;
            foreach (string s in temp)
            {
                returnValue[count] = s;
                count++;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the string representation of the content type.
        /// <returns>Content Type</returns>
        public override string ToString()
        {
            // Without both a type and a subtype the result is an empty string, whatever parameters
            // are set.
            if (type == null || subType == null)
            {
                return "";
            }

            string output = type + Characters.ForwardSlash + subType;

            // Parameters are written in list order; one with a null name or value is skipped.
            for (int i = 0; i < parameters.Count; i++)
            {
                string[] temp = new string[5];

                temp[0] = output;
                temp[1] = Characters.SemiColon;
                temp[2] = parameters[i].Name;
                temp[3] = Characters.Equal;
                temp[4] = parameters[i].Value;

                if (parameters[i].Name != null && parameters[i].Value != null)
                {
                    output = String.Concat(temp);
                }
            }

            return output;
        }

        /// <summary>
        /// Gets or sets the content type.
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
        /// Gets or sets the content subtype.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the content charset.
        /// </summary>
        public string CharSet
        {
            get
            {
                // The lookup key is "charset" in lower case; whether a parameter parsed as
                // "Charset" matches depends on ParameterList.
                Parameter parameter = parameters["charset"];

                if (parameter != null)
                {
                    return parameter.Value;
                }

                return null;
            }
            set
            {
                Parameter parameter = null;

                // The old charset is removed before the new one is added, so at most one charset
                // parameter is kept, and it moves to the end of the list.
                if (value != null)
                {
                    parameters.Remove("charset");

                    parameter = new Parameter("charset", value);

                    parameters.Add(parameter);
                }
                else
                {
                    parameters.Remove("charset");
                }
            }
        }

        /// <summary>
        /// Gets the parameter list of the content type.
        /// </summary>
        public ParameterList Parameters
        {
            get
            {
                return parameters;
            }
        }
    }
}
