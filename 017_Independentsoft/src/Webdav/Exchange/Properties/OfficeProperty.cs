/*
 * Collects PropertyName descriptors for document-style properties, each built from a bare
 * identifier string with no namespace part and given PT_BINARY as its MAPI type. Every field is
 * static and readonly, so each use of, say, OfficeProperty.Title yields the same PropertyName
 * object, created once when the type is first initialized. The fields are listed in alphabetical
 * order of their identifier strings, and new entries can keep that order without changing any
 * value.
 */
using System;

namespace Independentsoft.Webdav.Exchange.Properties
{
	/// <summary>
	/// Unlike NoteProperty, this class has no base class beyond object, so it inherits no property
	/// fields. It is not static and has no instance members, so an instance would expose nothing
	/// the type name does not already give.
	/// </summary>
	public class OfficeProperty
	{
		/// <summary>
		/// Author and LastAuthor use the names "Author" and "LastAuthor" with the same type. They are two
		/// members for two distinct properties.
		/// </summary>
		public static readonly PropertyName Author                     = new PropertyName("Author", MAPIType.PT_BINARY);
		/// <summary>
		/// Every field in this class, this one included, gets PT_BINARY whatever its name suggests.
		/// The type is fixed only by this constructor argument, so changing one property's type
		/// means editing its own line.
		/// </summary>
		public static readonly PropertyName Bytes					   = new PropertyName("Bytes", MAPIType.PT_BINARY);
		public static readonly PropertyName Category                   = new PropertyName("Category", MAPIType.PT_BINARY);
		public static readonly PropertyName Characters                 = new PropertyName("Characters", MAPIType.PT_BINARY);
		/// <summary>
		/// The _x0020_ sequence follows XML name encoding, where it stands for a space, since an
		/// XML name cannot contain one. For example, XmlConvert.DecodeName("Checked_x0020_By")
		/// gives "Checked By". The member name keeps the escape exactly as it appears in the
		/// string.
		/// </summary>
		public static readonly PropertyName Checked_x0020_By           = new PropertyName("Checked_x0020_By", MAPIType.PT_BINARY);
		public static readonly PropertyName Client                     = new PropertyName("Client", MAPIType.PT_BINARY);
		public static readonly PropertyName Comments                   = new PropertyName("Comments", MAPIType.PT_BINARY);
		public static readonly PropertyName Company                    = new PropertyName("Company", MAPIType.PT_BINARY);
		public static readonly PropertyName Created                    = new PropertyName("Created", MAPIType.PT_BINARY);
		public static readonly PropertyName Date_x0020_Completed       = new PropertyName("Date_x0020_Completed", MAPIType.PT_BINARY);
		public static readonly PropertyName Department                 = new PropertyName("Department", MAPIType.PT_BINARY);
		public static readonly PropertyName Destination                = new PropertyName("Destination", MAPIType.PT_BINARY);
		public static readonly PropertyName Disposition                = new PropertyName("Disposition", MAPIType.PT_BINARY);
		public static readonly PropertyName Division                   = new PropertyName("Division", MAPIType.PT_BINARY);
		public static readonly PropertyName Document_x0020_Number      = new PropertyName("Document_x0020_Number", MAPIType.PT_BINARY);
		public static readonly PropertyName Forward_x0020_To           = new PropertyName("Forward_x0020_To", MAPIType.PT_BINARY);
		public static readonly PropertyName Group                      = new PropertyName("Group", MAPIType.PT_BINARY);
		public static readonly PropertyName HeadingPairs			   = new PropertyName("HeadingPairs", MAPIType.PT_BINARY);
		public static readonly PropertyName HiddenSlides               = new PropertyName("HiddenSlides", MAPIType.PT_BINARY);
		public static readonly PropertyName Keywords                   = new PropertyName("Keywords", MAPIType.PT_BINARY);
		public static readonly PropertyName Language                   = new PropertyName("Language", MAPIType.PT_BINARY);
		public static readonly PropertyName LastAuthor                 = new PropertyName("LastAuthor", MAPIType.PT_BINARY);
		public static readonly PropertyName LastPrinted                = new PropertyName("LastPrinted", MAPIType.PT_BINARY);
		public static readonly PropertyName LastSaved                  = new PropertyName("LastSaved", MAPIType.PT_BINARY);
		public static readonly PropertyName Lines                      = new PropertyName("Lines", MAPIType.PT_BINARY);
		public static readonly PropertyName LinksUpToDate              = new PropertyName("LinksUpToDate", MAPIType.PT_BINARY);
		public static readonly PropertyName MailStop                   = new PropertyName("MailStop", MAPIType.PT_BINARY);
		public static readonly PropertyName Manager                    = new PropertyName("Manager", MAPIType.PT_BINARY);
		public static readonly PropertyName Matter                     = new PropertyName("Matter", MAPIType.PT_BINARY);
		public static readonly PropertyName MultimediaClips			   = new PropertyName("MultimediaClips", MAPIType.PT_BINARY);
		/// <summary>
		/// NameOfApplication is the only member whose C# name differs from its identifier string. A
		/// text search for "Name_x0020_Of_x0020_Application" finds this line but not the code that
		/// uses the field by its member name.
		/// </summary>
		public static readonly PropertyName NameOfApplication          = new PropertyName("Name_x0020_Of_x0020_Application", MAPIType.PT_BINARY);
		public static readonly PropertyName Notes                      = new PropertyName("Notes", MAPIType.PT_BINARY);
		public static readonly PropertyName Office                     = new PropertyName("Office", MAPIType.PT_BINARY);
		public static readonly PropertyName Owner                      = new PropertyName("Owner", MAPIType.PT_BINARY);
		public static readonly PropertyName Pages                      = new PropertyName("Pages", MAPIType.PT_BINARY);
		public static readonly PropertyName Paragraphs                 = new PropertyName("Paragraphs", MAPIType.PT_BINARY);
		public static readonly PropertyName PartTitles                 = new PropertyName("PartTitles", MAPIType.PT_BINARY);
		public static readonly PropertyName PresentationFormat         = new PropertyName("PresentationFormat", MAPIType.PT_BINARY);
		public static readonly PropertyName Project                    = new PropertyName("Project", MAPIType.PT_BINARY);
		public static readonly PropertyName Publisher                  = new PropertyName("Publisher", MAPIType.PT_BINARY);
		public static readonly PropertyName Purpose                    = new PropertyName("Purpose", MAPIType.PT_BINARY);
		public static readonly PropertyName Received                   = new PropertyName("Received", MAPIType.PT_BINARY);
		public static readonly PropertyName Recorded                   = new PropertyName("Recorded", MAPIType.PT_BINARY);
		/// <summary>
		/// Recorded and Recorded_x0020_Date are separate fields with different identifier strings.
		/// The escaped space is part of the name, so the two never collide.
		/// </summary>
		public static readonly PropertyName Recorded_x0020_Date        = new PropertyName("Recorded_x0020_Date", MAPIType.PT_BINARY);
		public static readonly PropertyName Reference                  = new PropertyName("Reference", MAPIType.PT_BINARY);
		public static readonly PropertyName Revision                   = new PropertyName("Revision", MAPIType.PT_BINARY);
		public static readonly PropertyName ScaleCrop                  = new PropertyName("ScaleCrop", MAPIType.PT_BINARY);	
		public static readonly PropertyName Security                   = new PropertyName("Security", MAPIType.PT_BINARY);
		public static readonly PropertyName Slides                     = new PropertyName("Slides", MAPIType.PT_BINARY);
		public static readonly PropertyName Source                     = new PropertyName("Source", MAPIType.PT_BINARY);
		public static readonly PropertyName Status                     = new PropertyName("Status", MAPIType.PT_BINARY);
		public static readonly PropertyName Subject                    = new PropertyName("Subject", MAPIType.PT_BINARY);
		public static readonly PropertyName Telephone_x0020_Number     = new PropertyName("Telephone_x0020_Number", MAPIType.PT_BINARY);
		public static readonly PropertyName Template                   = new PropertyName("Template", MAPIType.PT_BINARY);
		/// <summary>
		/// Each identifier string is passed exactly as written, letter case included. Changing
		/// ThumbNail's capital N, or any other letter, produces a different identifier string.
		/// </summary>
		public static readonly PropertyName ThumbNail                  = new PropertyName("ThumbNail", MAPIType.PT_BINARY);
		public static readonly PropertyName Title                      = new PropertyName("Title", MAPIType.PT_BINARY);
		public static readonly PropertyName TotalTime                  = new PropertyName("TotalTime", MAPIType.PT_BINARY);
		public static readonly PropertyName Typist                     = new PropertyName("Typist", MAPIType.PT_BINARY);
		public static readonly PropertyName Version                    = new PropertyName("Version", MAPIType.PT_BINARY);
		/// <summary>
		/// Static field initializers run in textual order, from Author down to Words. No field here
		/// refers to another, so reordering or inserting lines changes no value.
		/// </summary>
		public static readonly PropertyName Words                      = new PropertyName("Words", MAPIType.PT_BINARY);
	}
}
