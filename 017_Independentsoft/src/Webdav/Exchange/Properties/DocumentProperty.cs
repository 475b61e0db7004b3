/*
 * Provides a fixed set of PropertyName values for document metadata, each pairing a local name
 * with the office namespace URN. The values sit in static readonly fields and are built once in
 * the static constructor. The runtime runs that constructor before the first access to any of the
 * fields, so every caller shares the same instances. Each local name matches its member name,
 * except DocumentSubject. Names containing _x0020_ keep the XML-encoded form of a space.
 */
using System;

namespace Independentsoft.Webdav.Exchange.Properties
{
    /// <summary>
    /// Declares no instance members, so its only role is to group the static name fields under a
    /// type that derives from ItemProperty.
    /// </summary>
    public class DocumentProperty : ItemProperty
    {
        /// <summary>
        /// These fields have no initializers and get their values only in the static constructor
        /// below. Because they are readonly, assigning them anywhere else fails to compile, so the
        /// set cannot change after type initialization.
        /// </summary>
        public static readonly PropertyName Author;
        public static readonly PropertyName Bytes;
        public static readonly PropertyName Category;
        public static readonly PropertyName Characters;
        /// <summary>
        /// _x0020_ is the XML name encoding of a space, as produced by XmlConvert.EncodeName. Both
        /// the member name and the string passed to the constructor use that encoded form, because
        /// a raw space is not allowed in a C# identifier or an XML element name.
        /// </summary>
        public static readonly PropertyName Checked_x0020_by;
        public static readonly PropertyName Client;
        public static readonly PropertyName Comments;
        public static readonly PropertyName Company;
        public static readonly PropertyName Created;
        /// <summary>
        /// Like the other _x0020_ members, decoding the local name with XmlConvert.DecodeName gives
        /// the spaced form. Here that is "Date completed".
        /// </summary>
        public static readonly PropertyName Date_x0020_completed;
        public static readonly PropertyName Department;
        public static readonly PropertyName Destination;
        public static readonly PropertyName Disposition;
        public static readonly PropertyName Division;
        public static readonly PropertyName Document_x0020_number;
        public static readonly PropertyName Editor;
        public static readonly PropertyName Forward_x0020_to;
        public static readonly PropertyName Group;
        public static readonly PropertyName HeadingPairs;
        public static readonly PropertyName HiddenSlides;
        public static readonly PropertyName Language;
        public static readonly PropertyName LastAuthor;
        public static readonly PropertyName LastPrinted;
        public static readonly PropertyName LastSaved;
        public static readonly PropertyName Lines;
        public static readonly PropertyName LinksUpToDate;
        public static readonly PropertyName MailStop;
        public static readonly PropertyName Manager;
        public static readonly PropertyName Matter;
        public static readonly PropertyName MultimediaClips;
        public static readonly PropertyName NameOfApplication;
        public static readonly PropertyName Notes;
        public static readonly PropertyName Office;
        public static readonly PropertyName Owner;
        /// <summary>
        /// Fields whose names look like counts, such as Pages and Paragraphs, are still just
        /// PropertyName values. Nothing here fixes the type of the value a server returns for them.
        /// </summary>
        public static readonly PropertyName Pages;
        public static readonly PropertyName Paragraphs;
        public static readonly PropertyName PartTitles;
        public static readonly PropertyName PresentationFormat;
        public static readonly PropertyName Project;
        public static readonly PropertyName Publisher;
        public static readonly PropertyName Purpose;
        public static readonly PropertyName Received;
        public static readonly PropertyName Recorded;
        public static readonly PropertyName Recorded_x0020_date;
        public static readonly PropertyName Reference;
        public static readonly PropertyName Revision;
        public static readonly PropertyName ScaleCrop;
        public static readonly PropertyName Security;
        public static readonly PropertyName Slides;
        public static readonly PropertyName Source;
        public static readonly PropertyName Status;
        /// <summary>
        /// The member is named "DocumentSubject", but its local name is "Subject", the subject
        /// property name in the office namespace.
        /// </summary>
        public static readonly PropertyName DocumentSubject;
        public static readonly PropertyName Telephone_x0020_number;
        public static readonly PropertyName Template;
        /// <summary>
        /// The capital N in ThumbNail is carried into the local name string unchanged. XML names
        /// are case-sensitive, so writing "Thumbnail" would produce a different property name.
        /// </summary>
        public static readonly PropertyName ThumbNail;
        public static readonly PropertyName Title;
        public static readonly PropertyName TotalTime;
        public static readonly PropertyName Typist;
        public static readonly PropertyName Version;
        public static readonly PropertyName Words;
        /// <summary>
        /// The runtime runs this constructor at most once, and it is thread-safe, before any static
        /// field of the type is first read. If a PropertyName constructor threw here, the type
        /// would fail with TypeInitializationException on every later access, not just the first.
        /// </summary>
        static DocumentProperty()
        {
            // The first argument is the local name and the second the namespace URN. Every
            // assignment in this constructor passes the same URN, so the properties differ only by
            // local name.
            Author = new PropertyName("Author", "urn:schemas-microsoft-com:office:office");
            Bytes = new PropertyName("Bytes", "urn:schemas-microsoft-com:office:office");
            Category = new PropertyName("Category", "urn:schemas-microsoft-com:office:office");
            Characters = new PropertyName("Characters", "urn:schemas-microsoft-com:office:office");
            // Trace: the local name "Checked_x0020_by" decodes to "Checked by". A caller who
            // passes the spaced string to build their own PropertyName would not get this name.
            Checked_x0020_by = new PropertyName("Checked_x0020_by", "urn:schemas-microsoft-com:office:office");
            Client = new PropertyName("Client", "urn:schemas-microsoft-com:office:office");
            Comments = new PropertyName("Comments", "urn:schemas-microsoft-com:office:office");
            Company = new PropertyName("Company", "urn:schemas-microsoft-com:office:office");
            Created = new PropertyName("Created", "urn:schemas-microsoft-com:office:office");
            Date_x0020_completed = new PropertyName("Date_x0020_completed", "urn:schemas-microsoft-com:office:office");
            Department = new PropertyName("Department", "urn:schemas-microsoft-com:office:office");
            Destination = new PropertyName("Destination", "urn:schemas-microsoft-com:office:office");
            Disposition = new PropertyName("Disposition", "urn:schemas-microsoft-com:office:office");
            Division = new PropertyName("Division", "urn:schemas-microsoft-com:office:office");
            Document_x0020_number = new PropertyName("Document_x0020_number", "urn:schemas-microsoft-com:office:office");
            Editor = new PropertyName("Editor", "urn:schemas-microsoft-com:office:office");
            Forward_x0020_to = new PropertyName("Forward_x0020_to", "urn:schemas-microsoft-com:office:office");
            Group = new PropertyName("Group", "urn:schemas-microsoft-com:office:office");
            HeadingPairs = new PropertyName("HeadingPairs", "urn:schemas-microsoft-com:office:office");
            HiddenSlides = new PropertyName("HiddenSlides", "urn:schemas-microsoft-com:office:office");
            Language = new PropertyName("Language", "urn:schemas-microsoft-com:office:office");
            LastAuthor = new PropertyName("LastAuthor", "urn:schemas-microsoft-com:office:office");
            LastPrinted = new PropertyName("LastPrinted", "urn:schemas-microsoft-com:office:office");
            LastSaved = new PropertyName("LastSaved", "urn:schemas-microsoft-com:office:office");
            Lines = new PropertyName("Lines", "urn:schemas-microsoft-com:office:office");
            LinksUpToDate = new PropertyName("LinksUpToDate", "urn:schemas-microsoft-com:office:office");
            MailStop = new PropertyName("MailStop", "urn:schemas-microsoft-com:office:office");
            Manager = new PropertyName("Manager", "urn:schemas-microsoft-com:office:office");
            Matter = new PropertyName("Matter", "urn:schemas-microsoft-com:office:office");
            MultimediaClips = new PropertyName("MultimediaClips", "urn:schemas-microsoft-com:office:office");
            // Like the other members, NameOfApplication passes its own identifier as the local
            // name. A rename of any member, other than DocumentSubject, has to change its string
            // too, or the two will stop matching.
            NameOfApplication = new PropertyName("NameOfApplication", "urn:schemas-microsoft-com:office:office");
            Notes = new PropertyName("Notes", "urn:schemas-microsoft-com:office:office");
            Office = new PropertyName("Office", "urn:schemas-microsoft-com:office:office");
            Owner = new PropertyName("Owner", "urn:schemas-microsoft-com:office:office");
            Pages = new PropertyName("Pages", "urn:schemas-microsoft-com:office:office");
            Paragraphs = new PropertyName("Paragraphs", "urn:schemas-microsoft-com:office:office");
            PartTitles = new PropertyName("PartTitles", "urn:schemas-microsoft-com:office:office");
            PresentationFormat = new PropertyName("PresentationFormat", "urn:schemas-microsoft-com:office:office");
            Project = new PropertyName("Project", "urn:schemas-microsoft-com:office:office");
            Publisher = new PropertyName("Publisher", "urn:schemas-microsoft-com:office:office");
            Purpose = new PropertyName("Purpose", "urn:schemas-microsoft-com:office:office");
            Received = new PropertyName("Received", "urn:schemas-microsoft-com:office:office");
            Recorded = new PropertyName("Recorded", "urn:schemas-microsoft-com:office:office");
            Recorded_x0020_date = new PropertyName("Recorded_x0020_date", "urn:schemas-microsoft-com:office:office");
            Reference = new PropertyName("Reference", "urn:schemas-microsoft-com:office:office");
            Revision = new PropertyName("Revision", "urn:schemas-microsoft-com:office:office");
            ScaleCrop = new PropertyName("ScaleCrop", "urn:schemas-microsoft-com:office:office");
            Security = new PropertyName("Security", "urn:schemas-microsoft-com:office:office");
            Slides = new PropertyName("Slides", "urn:schemas-microsoft-com:office:office");
            Source = new PropertyName("Source", "urn:schemas-microsoft-com:office:office");
            Status = new PropertyName("Status", "urn:schemas-microsoft-com:office:office");
            // The local name here is "Subject" to match the server's property name, so it differs
            // from the member name.
            DocumentSubject = new PropertyName("Subject", "urn:schemas-microsoft-com:office:office");
            // This is another XML-encoded name. Its local name decodes to "Telephone number".
            Telephone_x0020_number = new PropertyName("Telephone_x0020_number", "urn:schemas-microsoft-com:office:office");
            Template = new PropertyName("Template", "urn:schemas-microsoft-com:office:office");
            ThumbNail = new PropertyName("ThumbNail", "urn:schemas-microsoft-com:office:office");
            // Title and DocumentSubject both use the office namespace. Any similarly named
            // properties in other namespaces are separate names.
            Title = new PropertyName("Title", "urn:schemas-microsoft-com:office:office");
            TotalTime = new PropertyName("TotalTime", "urn:schemas-microsoft-com:office:office");
            Typist = new PropertyName("Typist", "urn:schemas-microsoft-com:office:office");
            Version = new PropertyName("Version", "urn:schemas-microsoft-com:office:office");
            // This is the last assignment. By the time the constructor returns, every field
            // declared above holds a non-null PropertyName.
            Words = new PropertyName("Words", "urn:schemas-microsoft-com:office:office");
        }
    }
}
