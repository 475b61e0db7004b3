/*
 * Extends List<Header> with removal and lookup by header name, and both ignore letter case. The
 * StandardHeader overloads turn the enum into a name through MimeUtil and then hand off to the
 * string overloads. Null entries and entries with a null Name are skipped. A null name argument
 * removes nothing and finds nothing.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Email.Mime
{
    public class HeaderList : List<Header>
    {
        public void Remove(StandardHeader standardHeader)
        {
            string name = MimeUtil.GetStandardHeaderString(standardHeader);

            this.Remove(name);
        }

        public void Remove(string name)
        {
            if (name == null)
            {
                return;
            }

            // Walks from the end so that RemoveAt cannot shift items not yet visited; every
            // matching header is removed, not just the first.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                Header header = this[i];

                if (header != null)
                {
                    string thisName = this[i].Name;

                    if (thisName != null && this[i].Name.ToLower() == name.ToLower())
                    {
                        this.RemoveAt(i);
                    }
                }
            }
        }

        public Header this[StandardHeader name]
        {
            get
            {
                string standardheader = MimeUtil.GetStandardHeaderString(name);
                return this[standardheader];
            }
        }
        
        /// <summary>
        /// Returns the first match in list order, or null when nothing matches.
        /// </summary>
        public Header this[string name]
        {
            get
            {
                if (name == null)
                {
                    return null;
                }

                for (int i = 0; i < this.Count; i++)
                {
                    Header header = base[i];

                    if (header != null)
                    {
                        string thisName = base[i].Name;

                        if (thisName != null && base[i].Name.ToLower() == name.ToLower())
                        {
                            return base[i];
                        }
                    }
                }

                return null;
            }
        }

    }
}
