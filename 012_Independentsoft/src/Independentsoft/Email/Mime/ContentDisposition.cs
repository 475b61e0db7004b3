using System;

namespace Independentsoft.Email.Mime
{
    /// <summary>
    /// Specifies the content disposition of a body part. The "Content-Disposition" header field conveys presentational information.
    /// It indicates whether a MIME body part is intended to be displayed automatically as part of the content when the MIME document message is
    /// displayed or that the body part should only be displayed upon explicit user action.
    /// </summary>
    public class ContentDisposition
    {
        /// <summary>
        /// A disposition built with no arguments, or parsed from null, stays Inline.
        /// </summary>
        private ContentDispositionType type = ContentDispositionType.Inline;
        private ParameterList parameters = new ParameterList();

        public ContentDisposition()
        {
        }

        /// <summary>
        /// Initializes a ContentDisposition class using the specified ContentDispositionType.
        /// </summary>
        /// <param name="type">Specifies the content disposition type.</param>
        public ContentDisposition(ContentDispositionType type)
        {
            this.type = type;
        }

        /// <summary>
        /// Initializes a ContentDisposition class using the specified string.
        /// </summary>
        /// <param name="contentDisposition">Specifies the content disposition string.</param>
        public ContentDisposition(string contentDisposition)
        {
            Parse(contentDisposition);
        }

        /// <summary>
        /// A null header leaves the type Inline and the parameter list empty.
        /// </summary>
        private void Parse(string contentDisposition)
        {
            if (contentDisposition == null)
            {
                return;
            }
            
            string[] temp = contentDisposition.Split(';');

            // When a segment holds exactly one equals sign, not at position zero, and the next is
            // not empty and holds no equals sign, they are joined back with a semicolon and the
            // next is emptied, so a value holding a semicolon is read as one parameter.
            for (int j = 0; j < temp.Length - 1; j++)
            {
                int equalIndex = temp[j].IndexOf(Characters.Equal);

                if (equalIndex > -1)
                {
                    int nextEqualIndex = temp[j].IndexOf(Characters.Equal, equalIndex + 1);
                    int followingEqualIndex = temp[j + 1].IndexOf(Characters.Equal);

                    if (followingEqualIndex == -1)
                    {
                        int nextEqualIndex2 = temp[j + 1].IndexOf(Characters.Equal, followingEqualIndex + 1);

                        if (equalIndex > 0 && nextEqualIndex == -1 && temp[j + 1].Trim().Length > 0)
                        {
                            temp[j] = temp[j] + Characters.SemiColon + temp[j + 1];
                            temp[j + 1] = "";
                        }
                    }
                }
            }

            // Split always returns at least one element, so the type always comes from the first
            // segment.
            if (temp.Length > 0)
            {
                type = HeaderCodec.ParseContentDispositionType(temp[0]);
            }

            // Segments emptied by the merge above, or that hold no equals sign, add no parameter.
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
                        // Only surrounding quotes and spaces are removed; escaped characters
                        // inside a quoted value are kept as they are.
                        value = value.Trim('"', ' ');

                        Parameter parameter = new Parameter(name, value);
                        parameters.Add(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the string representation of the content disposition.
        /// <returns>Content disposition</returns>
        public override string ToString()
        {
            string output = HeaderCodec.FormatContentDispositionType(type);

            // A parameter whose name or value is null is skipped. Values are written without
            // quotes, so a value holding a semicolon or space will not parse back the same way.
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
        /// Gets or sets the content disposition type. The value is one of the ContentDispositionType enumeration values.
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
        /// Gets the parameter list of the content disposition.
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
