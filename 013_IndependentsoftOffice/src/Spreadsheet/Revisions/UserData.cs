/*
 * Collects the user entries of a spreadsheetML users part. Parse turns every user element in S
 * found anywhere in the bytes into a SharedUser, in document order. Clone deep-copies each entry,
 * and ToString writes them back under a users element whose count attribute is the list size, for
 * example <users count="0"></users> when the list is empty.
 */
using System.Collections.Generic;
using System.IO;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    internal class UserData
    {
        /// <summary>
        /// Users returns this same list, so entries added or removed through it change what
        /// ToString writes and the count it reports.
        /// </summary>
        private IList<SharedUser> users = new List<SharedUser>();

        internal UserData()
        {
        }

        internal UserData(byte[] bytes)
        {
            Parse(bytes);
        }

        private void Parse(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                XmlStreamReader reader = new XmlStreamReader(stream);
                while (reader.Reader.Read())
                {
                    if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "user" && reader.Reader.NamespaceURI == Namespace.S)
                    {
                        SharedUser user = new SharedUser(reader);
                        users.Add(user);
                    }
                }
            }
        }

        internal UserData Clone()
        {
            UserData item = new UserData();

            foreach (SharedUser child in users)
            {
                item.users.Add(child.Clone());
            }

            return item;
        }

        public override string ToString()
        {
            string output = "<users count=\"" + this.users.Count + "\">";

            for (int i = 0; i < this.users.Count; i++)
            {
                output += users[i].ToString();
            }

            output += "</users>";

            return output;
        }

        internal IList<SharedUser> Users
        {
            get
            {
                return users;
            }
        }
    }
}
