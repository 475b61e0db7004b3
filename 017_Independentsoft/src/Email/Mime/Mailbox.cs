/*
 * Stores a display name and an address, parses both from one string and formats them back. Parse
 * takes the address from between the last opening and closing delimiter strings when they appear
 * in that order. Otherwise it takes the address from after the last separator string, and the text
 * before it becomes the name. ToString wraps each part and joins them with the same separator.
 */
using System;

namespace Independentsoft.Email.Mime
{
    public class Mailbox
    {
        private string name;
        private string email;

        public Mailbox() { }

        public Mailbox(string emailAddress, string name)
        {
            email = emailAddress;
            this.name = name;
        }

        public Mailbox(string mailbox)
        {
            Parse(mailbox);
        }

        internal void Parse(string mailbox)
        {
            if (mailbox != null)
            {
                mailbox = mailbox.Trim();
                // Turns every occurrence of the ch.hgy(19695) string into the separator, so both
                // count as a split point below.
                mailbox = mailbox.Replace(ch.hgy(19695), ch.hgy(18524));

                string n = null;
                string temp = null;

                int indexOfLess = mailbox.LastIndexOf(ch.hgy(19024));
                int indexOfMore = mailbox.LastIndexOf(ch.hgy(19026));
                int indexOfSeparator = mailbox.LastIndexOf(ch.hgy(18524));

                // Example: with the opening delimiter at index 5 and the closing one at index 20,
                // the address is the 14 characters starting at index 6 and the name is the first 5
                // characters.
                if (indexOfLess > -1 && indexOfMore > indexOfLess)
                {
                    temp = mailbox.Substring(0, indexOfLess);
                    n = mailbox.Substring(indexOfLess + 1, indexOfMore - indexOfLess - 1);
                }
                else if (indexOfSeparator == -1)
                {
                    n = mailbox;
                }
                else
                {
                    temp = mailbox.Substring(0, indexOfSeparator);
                    n = mailbox.Substring(indexOfSeparator + 1);
                }

                if (temp != null)
                {
                    // Strips spaces and double quotes from the ends of the name only.
                    temp = temp.Trim(new char[]{' ','"'});
                }

                this.email = n;

                this.name = temp;
            }
        }

        public override string ToString()
        {
            string name = null;

            if (this.name != null && this.name.Length > 0)
            {
                name = ch.hgy(18644) + this.name.Trim() + ch.hgy(20085);
            }

            string email = null;

            if (this.email != null && this.email.Length > 0)
            {
                email = ch.hgy(19024) + this.email.Trim() + ch.hgy(19026);
            }

            // Without a name, only the wrapped address is returned, and that is null when the
            // address is empty too.
            if (name != null)
            {
                return name + ch.hgy(18524) + email;
            }

            return email;
        }

        public string Name
        {
            get { return name; }
            set {this.name = value; }
        }

        public string EmailAddress
        {
            get { return email; }
            set { this.email = value; }
        }

    }
}
