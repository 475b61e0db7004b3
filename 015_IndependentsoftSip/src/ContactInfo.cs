using System;
using System.Collections.Specialized;

namespace Independentsoft.Sip
{
	/// <summary>
	/// Contact information.
	/// </summary>
	public class ContactInfo
	{
        private string name;
        private string address;
        private NameValueCollection parameters = new NameValueCollection();

        /// <summary>
        /// Initializes a new instance of the ContactInfo class.
        /// </summary>
        public ContactInfo()
		{
			
		}

        /// <summary>
        /// Initializes a new instance of the ContactInfo class with the specified contact information.
        /// </summary>
        /// <param name="contactInfo">String value that represents the contact information (Example: "my little name" &lt;sip:username@example.com&gt;).</param>
        public ContactInfo(string contactInfo) : this()
        {
            ParseContactInfo(contactInfo);
        }

        /// <summary>
        /// Initializes a new instance of the ContactInfo class with the specified name and address.
        /// </summary>
        /// <param name="name">String value that represents a display name.</param>
        /// <param name="address">String value that represents a SIP address.</param>
        public ContactInfo(string name, string address) : this()
        {
            this.name = name;
            this.address = address;
        }

        internal void ParseContactInfo(string contactInfo)
        {
            if (contactInfo == null)
            {
                throw new ArgumentNullException("contactInfo", "contactInfo cannot be null");
            }
            // This uses the same trimming and tab handling as Contact: tabs become spaces so that
            // the name's Trim(' ') removes them too.
            contactInfo = contactInfo.Trim();
            contactInfo = contactInfo.Replace("\t", " ");

            // Unlike Contact, the last '<' and the last '>' are used. A '<' inside the display
            // name is kept in the name, but a '>' after the address, for example inside a
            // parameter value, breaks the split.
            int index = contactInfo.LastIndexOf("<");
            int index2 = contactInfo.LastIndexOf(">");
            string parametersText = null;

            if (index > -1 && index2 > index)
            {
                // With no text before '<', the name field keeps its previous value.
                if (index > 0)
                {
                    name = contactInfo.Substring(0, index);
                    // Spaces are trimmed before the quotes are stripped, and one quote is removed
                    // from each end at most.
                    this.name = this.name.Trim(' ');

                    if (name.StartsWith("\""))
                    {
                        name = name.Substring(1);
                    }
                    if (name.EndsWith("\""))
                    {
                        name = name.Substring(0, name.Length - 1);
                    }
                }

                address = contactInfo.Substring(index + 1, index2 - index - 1);
                // Parameters come only from the text after the last '>', so a ';' inside the
                // brackets stays in the address.
                parametersText = contactInfo.Substring(index2 + 1);
            }
            else
            {
                // A bare address with no ';' has no parameters, so the method returns early.
                if (contactInfo.IndexOf(";") == -1)
                {
                    address = contactInfo;
                    return;
                }

                address = contactInfo.Substring(0, contactInfo.IndexOf(";"));
                parametersText = contactInfo.Substring(contactInfo.IndexOf(";"));
            }

            if (parametersText.IndexOf(";") > -1)
            {
                // The first split item is the text before the first ';'. Empty items fail the
                // length checks and are skipped.
                string[] items = parametersText.Split(';');

                for (int i = 0; i < items.Length; i++)
                {
                    string item = items[i].Trim();
                    int position = item.IndexOf("=");

                    if (position > 0)
                    {
                        string key = item.Substring(0, position);
                        string value = item.Substring(position + 1);

                        // An item with an empty value, such as "tag=", is dropped rather than kept
                        // as a flag.
                        if (key.Length > 0 && value.Length > 0)
                        {
                            // Add joins a repeated key with commas, so two tag parameters come
                            // back as one comma-joined value.
                            this.parameters.Add(key, value);
                        }
                    }
                    else
                    {
                        if (item.Length > 0)
                        {
                            // A null value marks a flag parameter, which GetParameters writes back
                            // as a bare key.
                            this.parameters.Add(item, null);
                        }
                    }
                }
            }
        }

        public override string ToString()
        {
            string temp = "";

            if (this.name != null)
            {
                if (name != "")
                {
                    // Every non-empty name is quoted, including "*", which Contact writes
                    // unquoted. Embedded quotes are not escaped.
                    temp = "\"" + this.name + "\" ";
                }

            }

            if (this.address != null && this.address.Length > 0)
            {
                string value = this.address;

                // Brackets are added only where they are missing, so an address that was given
                // with brackets is not doubled.
                if (!value.StartsWith("<"))
                {
                    value = "<" + value;
                }

                if (!value.EndsWith(">"))
                {
                    value += ">";
                }

                temp += value;
            }

            return temp + GetParameters();
        }

        private string GetParameters()
        {
            string parameters = "";
            System.Collections.ICollection keyColl = this.parameters.Keys;

            foreach (string key in keyColl)
            {
                parameters += ";";

                if (this.parameters[key] != null)
                {
                    parameters = parameters + key + "=" + this.parameters[key];
                }
                else
                {
                    parameters += key;
                }
            }

            return parameters;
        }

        /// <summary>
        /// Gets or sets the name to be displayed by the user agent.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets SIP address.
        /// </summary>
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                this.address = value;
            }
        }

        /// <summary>
        /// Gets or sets a tag value (which is parameter of the contact).
        /// </summary>
        public string Tag
        {
            get
            {
                return this.parameters["tag"];
            }
            set
            {
                // The indexer setter replaces all earlier tag values. Assigning null leaves a bare
                // ";tag" flag in the output.
                this.parameters["tag"] = value;
            }
        }

        /// <summary>
        /// Gets parameters of contact.
        /// </summary>
        public NameValueCollection Parameters
        {
            get
            {
                // This returns the live collection, so edits made through it appear in the output
                // of ToString.
                return parameters;
            }
        }
    }
}
