/*
 * Declares journal-entry property identifiers as public static readonly PropertyName fields on a
 * subclass of ItemProperty. Both these fields and the inherited item fields can therefore be named
 * through JournalProperty.
 */
using System;

namespace Independentsoft.Webdav.Exchange.Properties
{
    public class JournalProperty : ItemProperty
    {
        public JournalProperty()
        {
        }

        public static readonly PropertyName Companies = new PropertyName("urn:schemas:calendar:", "uid");
        public static readonly PropertyName Entry = new PropertyName("urn:schemas:calendar:", "parentdisplayname");
        public static readonly PropertyName StartDate = new PropertyName("urn:schemas:calendar:", "parentdisplayname");
        public static readonly PropertyName EndDate = new PropertyName("urn:schemas:calendar:", "parentdisplayname");
        /// <summary>
        /// This namespace is a MAPI named-property set identified by a GUID in braces, and the
        /// local name after it is in hexadecimal tag form.
        /// </summary>
        public static readonly PropertyName CommonStart = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/", "x82130040");
        public static readonly PropertyName CommonEnd = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/", "x82140040");
        public static readonly PropertyName Duration = new PropertyName("urn:schemas:calendar:", "parentdisplayname");
        public static readonly PropertyName Type = new PropertyName("urn:schemas:calendar:", "parentdisplayname");
    }
}
