using System;
using System.Globalization;
using System.Collections.Specialized;

namespace Independentsoft.Sip
{
	/// <summary>
	/// Information about a user address of record.
	/// </summary>
	public class Contact
    {
        private string name;
        private string address;
        private NameValueCollection parameters = new NameValueCollection();


        /// <summary>
        /// Initializes a new instance of the Contact class.
        /// </summary>
        public Contact()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the Contact class with the specified contact.
        /// </summary>
        /// <param name="contact">String value that represents the contact header field value (Example: "my little name" &lt;sip:username@example.com&gt;).</param>
        public Contact(string contact)
            : this()
        {
            ParseContact(contact);
        }

        /// <summary>
        /// Initializes a new instance of the Contact class with the specified name and address.
        /// </summary>
        /// <param name="name">Name to be displayed by the user agent. Example: "my little name"</param>
        /// <param name="address">SIP address. Example: sip:username@example.com</param>
        public Contact(string name, string address)
            : this()
        {
            this.name = name;
            this.address = address;
        }

        /// <summary>
        /// Initializes a new instance of the Contact class with the specified name, address and expires parameter.
        /// </summary>
        /// <param name="name">Name to be displayed by the user agent. (Example: "my little name")</param>
        /// <param name="address">SIP address. Example: sip:username@example.com</param>
        /// <param name="expires">Indicates the user's not necesserily wanted expiration value. Example: "3600"</param>
        public Contact(string name, string address, string expires)
            : this()
        {
            this.name = name;
            this.address = address;
            this.Expires = expires;
        }

        /// <summary>
        /// Initializes a new instance of the Contact class with the specified name, address and expires parameter.
        /// </summary>
        /// <param name="name">Name to be displayed by the user agent. (Example: "my little name")</param>
        /// <param name="address">SIP address. Example: sip:username@example.com</param>
        /// <param name="expires">Indicates the user's not necesserily wanted expiration value. Example: 3600</param>
        public Contact(string name, string address, int expires)
            : this()
        {
            this.name = name;
            this.address = address;
            this.Expires = expires.ToString();
        }

        internal void ParseContact(string contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException("contact", "contact cannot be null");
            }
            // Surrounding whitespace is removed before the bracket search, and tabs become spaces
            // so that the later Trim(' ') also removes them from the name.
            contact = contact.Trim();
            contact = contact.Replace("\t", " ");

            // The first '<' and the first '>' are used, so a display name that contains either
            // bracket makes the split land inside the name.
            int index = contact.IndexOf("<");
            int index2 = contact.IndexOf(">");
            string parametersText = null;

            // The angle-bracket form is used only when a '>' comes after the '<'; otherwise the
            // text is read as a bare address with optional parameters.
            if (index > -1 && index2 > index)
            {
                // When '<' is at position 0 there is no display name, and the field keeps whatever
                // value it had before.
                if (index > 0)
                {
                    name = contact.Substring(0, index);
                    // Spaces are trimmed before the quotes are stripped, so "\"Bob\" <sip:b@x>"
                    // yields the name Bob. Only one quote is removed from each end, and escaped
                    // quotes inside the name are left as they are.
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

                address = contact.Substring(index + 1, index2 - index - 1);
                // Only the text after '>' is read for parameters, so a ';' inside the brackets
                // stays part of the address.
                parametersText = contact.Substring(index2 + 1);
            }
            else
            {
                // A bare address with no ';' has no parameters to read, so the method returns
                // early.
                if (contact.IndexOf(";") == -1)
                {
                    address = contact;
                    return;
                }

                address = contact.Substring(0, contact.IndexOf(";"));
                parametersText = contact.Substring(contact.IndexOf(";"));
            }

            // If the text after '>' has no ';', such as trailing spaces, it is ignored.
            if (parametersText.IndexOf(";") > -1)
            {
                // The first item from Split is the text before the first ';', and it is usually
                // empty. Empty items are skipped by the length checks below.
                string[] items = parametersText.Split(';');

                for (int i = 0; i < items.Length; i++)
                {
                    string item = items[i].Trim();
                    int position = item.IndexOf("=");

                    // A position above zero means the key is not empty. A leading '=' falls
                    // through to the else branch and the whole item becomes a flag named "=x".
                    if (position > 0)
                    {
                        string key = item.Substring(0, position);
                        string value = item.Substring(position + 1);

                        // An item such as "expires=" has an empty value and is dropped entirely
                        // rather than being stored as a flag.
                        if (key.Length > 0 && value.Length > 0)
                        {
                            // NameValueCollection.Add merges a repeated key into one comma-joined
                            // value, so ";tag=a;tag=b" is written back as ";tag=a,b".
                            this.parameters.Add(key, value);
                        }
                    }
                    else
                    {
                        if (item.Length > 0)
                        {
                            // A parameter without '=' is stored with a null value, which
                            // GetParameters writes back as a bare flag.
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
                    // A name of "*" is written unquoted. Any other name is wrapped in quotes
                    // without escaping.
                    if (this.name != "*")
                    {
                        temp = "\"" + this.name + "\" ";
                    }
                    else
                    {
                        temp = this.name + " ";
                    }
                }

            }

            if (this.address != null && this.address.Length > 0)
            {
                string value = this.address;

                // The address is stored without brackets after parsing. Brackets are added only
                // where they are missing, so an address set with brackets is not doubled.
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

            // Parameters are appended even when the name and address are both empty, which can
            // produce output that starts with ';'.
            return temp + GetParameters();
        }

        private string GetParameters()
        {
            string parameters = "";
            System.Collections.ICollection keyColl = this.parameters.Keys;

            foreach (string key in keyColl)
            {
                parameters += ";";

                // Null-valued entries are written as a bare key, so ";lr" survives a parse and
                // write round trip.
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
        /// Gets or sets a priority value (which is parameter of the contact).
        /// </summary>
        public decimal Priority
        {
            get
            {
                // The getter returns 0 when "q" is absent. A "q" flag with no value also has a
                // null value, so it returns 0 as well.
                if (this.parameters["q"] != null)
                {
                    // The invariant culture keeps '.' as the decimal separator whatever the thread
                    // culture is. Text that is not a number makes the getter throw
                    // FormatException.
                    return decimal.Parse(this.parameters["q"], CultureInfo.InvariantCulture);
                }

                return new decimal(0);
            }
            set
            {
                // The indexer setter replaces every earlier "q" value, unlike Add, which is used
                // during parsing.
                this.parameters["q"] = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gets or sets an expires value (which is parameter of the contact).
        /// </summary>
        public string Expires
        {
            get
            {
                return this.parameters["expires"];
            }
            set
            {
                // Assigning null stores a key with a null value instead of removing it, so it is
                // written as a bare ";expires" flag.
                this.parameters["expires"] = value;
            }
        }

        /// <summary>
        /// Gets parameters of contact.
        /// </summary>
        public NameValueCollection Parameters
        {
            get
            {
                // This is the live collection, not a copy, so changes made through it appear in
                // the output of ToString.
                return this.parameters;
            }
        }

    }
}
