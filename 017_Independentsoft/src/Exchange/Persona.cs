/*
 * Builds a read-only contact record from an XML reader. The internal constructor walks the reader
 * one node at a time and compares each start element in the Constants.Types namespace against a
 * fixed chain of names. A match stores the element's text, a parsed date or integer, a nested
 * object, or a list of child items. Each plural container element is drained by an inner loop that
 * adds one item per matching child until it reaches the container's end tag or self-closing form.
 * Parsing stops only at the end, or self-closing form, of the Persona element in the namespace the
 * caller passes. Every list starts empty and the getters return those same list instances, so an
 * absent container reads as an empty list and an absent scalar as null, zero or the default
 * DateTime.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Holds every value the constructor read. All properties are get-only, so after construction
	/// only the returned lists can still change, through callers adding to or removing from them.
	/// </summary>
	public class Persona
	{
		/// <summary>
		/// Set from the ItemId child. Stays null when that element never appears.
		/// </summary>
		private ItemId personaId;
		private string personaType;
		private string personaObjectStatus;
		/// <summary>
		/// Left at default(DateTime), which is DateTime.MinValue, unless a CreationTime element
		/// with non-empty text was read.
		/// </summary>
		private DateTime creationTime;
		/// <summary>
		/// The five sort-key strings hold the plain text of their elements. Each stays null if its
		/// element is absent.
		/// </summary>
		private string displayNameFirstLastSortKey;
		private string displayNameLastFirstSortKey;
		private string companyNameSortKey;
		private string homeCitySortKey;
		private string workCitySortKey;
		/// <summary>
		/// The two header strings are stored as raw text, like the sort keys. No formatting or
		/// derivation from other fields takes place.
		/// </summary>
		private string displayNameFirstLastHeader;
		private string displayNameLastFirstHeader;
		/// <summary>
		/// The single-valued name fields take the last occurrence of their element if it repeats,
		/// because each branch simply assigns. An empty element stores the empty string rather than
		/// null.
		/// </summary>
		private string displayName;
		private string displayNameFirstLast;
		private string displayNameLastFirst;
		private string fileAs;
		/// <summary>
		/// Filled from the element whose name is Constants.FileAsIdAttribute. The text content of
		/// that element is what is kept.
		/// </summary>
		private string fileAsId;
		private string displayNamePrefix;
		private string givenName;
		private string middleName;
		private string surname;
		private string generation;
		private string nickname;
		private string yomiCompanyName;
		private string yomiFirstName;
		private string yomiLastName;
		private string title;
		private string department;
		private string companyName;
		private string location;
		/// <summary>
		/// Built by Mailbox from the EmailAddress element after the reader has been stepped one
		/// node inside it. Stays null when absent.
		/// </summary>
		private Mailbox emailAddress;
		/// <summary>
		/// Starts empty and gains one Mailbox per Address child of EmailAddresses. A second
		/// EmailAddresses container appends to the same list instead of replacing it.
		/// </summary>
		private IList<Mailbox> emailAddresses = new List<Mailbox>();
		/// <summary>
		/// Receives one FolderId per FolderId child of the FolderIds container, in document order.
		/// </summary>
		private IList<FolderId> folderIds = new List<FolderId>();
		/// <summary>
		/// Filled with PersonaAttribution items from the Attribution children of Attributions.
		/// </summary>
		private IList<PersonaAttribution> attributions = new List<PersonaAttribution>();
		/// <summary>
		/// A single PersonaPhoneNumber built from the PhoneNumber element. It is filled
		/// independently of the many attributed phone lists below.
		/// </summary>
		private PersonaPhoneNumber phoneNumber;
		/// <summary>
		/// The IM address and the two city strings are plain element text. The attributed IM lists
		/// further down are filled from different container elements.
		/// </summary>
		private string imAddress;
		private string homeCity;
		private string workCity;
		/// <summary>
		/// From here on, each list pairs with one plural container element. Several lists, such as
		/// displayNames, givenNames and surnames, sit beside a singular string filled from a
		/// separate element, so the two can disagree or one can be empty while the other is set.
		/// </summary>
		private IList<StringAttributedValue> displayNames = new List<StringAttributedValue>();
		private IList<StringAttributedValue> fileAses = new List<StringAttributedValue>();
		private IList<StringAttributedValue> fileAsIds = new List<StringAttributedValue>();
		private IList<StringAttributedValue> displayNamePrefixes = new List<StringAttributedValue>();
		private IList<StringAttributedValue> givenNames = new List<StringAttributedValue>();
		private IList<StringAttributedValue> middleNames = new List<StringAttributedValue>();
		private IList<StringAttributedValue> surnames = new List<StringAttributedValue>();
		private IList<StringAttributedValue> generations = new List<StringAttributedValue>();
		private IList<StringAttributedValue> nicknames = new List<StringAttributedValue>();
		/// <summary>
		/// Has no singular counterpart. Only the Initials container fills it.
		/// </summary>
		private IList<StringAttributedValue> initials = new List<StringAttributedValue>();
		private IList<StringAttributedValue> yomiCompanyNames = new List<StringAttributedValue>();
		private IList<StringAttributedValue> yomiFirstNames = new List<StringAttributedValue>();
		private IList<StringAttributedValue> yomiLastNames = new List<StringAttributedValue>();
		/// <summary>
		/// Every phone list takes children named by Constants.PhoneNumberAttributedValue. Which
		/// list receives a child depends solely on the name of the container enclosing it.
		/// </summary>
		private IList<PersonaPhoneNumberAttributedValue> businessPhoneNumbers = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> businessPhoneNumbers2 = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> homePhones = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> homePhones2 = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> mobilePhones = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> mobilePhones2 = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> assistantPhoneNumbers = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> callbackPhones = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> carPhones = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> homeFaxes = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> organizationMainPhones = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> otherFaxes = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> otherTelephones = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> otherPhones2 = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> pagers = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> radioPhones = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> telexNumbers = new List<PersonaPhoneNumberAttributedValue>();
		/// <summary>
		/// Filled from the TTYTDDPhoneNumbers container and exposed by the TTYTDDPhoneNumbers
		/// property.
		/// </summary>
		private IList<PersonaPhoneNumberAttributedValue> teTyTdcPhoneNumbers = new List<PersonaPhoneNumberAttributedValue>();
		private IList<PersonaPhoneNumberAttributedValue> workFaxes = new List<PersonaPhoneNumberAttributedValue>();
		/// <summary>
		/// The three e-mail lists each collect MailboxAttributedValue children of their own
		/// container: Emails1, Emails2 or Emails3.
		/// </summary>
		private IList<MailboxAttributedValue> emails1 = new List<MailboxAttributedValue>();
		private IList<MailboxAttributedValue> emails2 = new List<MailboxAttributedValue>();
		private IList<MailboxAttributedValue> emails3 = new List<MailboxAttributedValue>();
		private IList<StringAttributedValue> businessHomePages = new List<StringAttributedValue>();
		private IList<StringAttributedValue> personalHomePages = new List<StringAttributedValue>();
		private IList<StringAttributedValue> officeLocations = new List<StringAttributedValue>();
		/// <summary>
		/// Unlike the single imAddress string, these three lists hold attributed values read from
		/// ImAddresses, ImAddresses2 and ImAddresses3 respectively.
		/// </summary>
		private IList<StringAttributedValue> imAddresses = new List<StringAttributedValue>();
		private IList<StringAttributedValue> imAddresses2 = new List<StringAttributedValue>();
		private IList<StringAttributedValue> imAddresses3 = new List<StringAttributedValue>();
		/// <summary>
		/// The address lists collect PostalAddressAttributedValue children and build
		/// PersonaPostalAddressAttributedValue items from them.
		/// </summary>
		private IList<PersonaPostalAddressAttributedValue> businessAddresses = new List<PersonaPostalAddressAttributedValue>();
		private IList<PersonaPostalAddressAttributedValue> homeAddresses = new List<PersonaPostalAddressAttributedValue>();
		private IList<PersonaPostalAddressAttributedValue> otherAddresses = new List<PersonaPostalAddressAttributedValue>();
		private IList<StringAttributedValue> titles = new List<StringAttributedValue>();
		private IList<StringAttributedValue> departments = new List<StringAttributedValue>();
		private IList<StringAttributedValue> companyNames = new List<StringAttributedValue>();
		private IList<StringAttributedValue> managers = new List<StringAttributedValue>();
		private IList<StringAttributedValue> assistantNames = new List<StringAttributedValue>();
		private IList<StringAttributedValue> professions = new List<StringAttributedValue>();
		private IList<StringAttributedValue> spouseNames = new List<StringAttributedValue>();
		private IList<StringAttributedValue> children = new List<StringAttributedValue>();
		private IList<StringAttributedValue> schools = new List<StringAttributedValue>();
		private IList<StringAttributedValue> hobbies = new List<StringAttributedValue>();
		/// <summary>
		/// Wedding anniversaries and birthdays are kept as attributed strings. No date parsing is
		/// applied to them, unlike creationTime.
		/// </summary>
		private IList<StringAttributedValue> weddingAnniversaries = new List<StringAttributedValue>();
		private IList<StringAttributedValue> birthdays = new List<StringAttributedValue>();
		private IList<StringAttributedValue> locations = new List<StringAttributedValue>();
		/// <summary>
		/// Filled with ExtendedPropertyAttributedValue children of the ExtendedProperties
		/// container.
		/// </summary>
		private IList<ExtendedPropertyAttributedValue> extendedProperties = new List<ExtendedPropertyAttributedValue>();
		/// <summary>
		/// Stays 0 when RelevanceScore is absent or empty, so a missing score cannot be told apart
		/// from one sent as 0.
		/// </summary>
		private int relevanceScore;

		internal Persona(XmlTextReader reader, string @namespace)
		{
			// Each pass examines the current node once: at most one branch of the else-if chain
			// runs, then the Persona end test, then a single Read. Nodes matching no branch,
			// including unknown elements and their contents, are stepped through one at a time. A
			// known name nested inside an unknown element is therefore still picked up.
			while (true)
			{
				// Every branch tests IsStartElement first, so an end tag or text node never
				// triggers a second read of the same element. The namespace must equal
				// Constants.Types, so same-named elements in any other namespace are ignored.
				if (reader.IsStartElement() && reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.Types)
				{
					// ItemId receives the reader while it is still on the ItemId start tag,
					// together with that element name.
					personaId = new ItemId(reader, Constants.ItemId);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.PersonaType && reader.NamespaceURI == Constants.Types)
				{
					// ReadString returns the element's text content. For a self-closing element it
					// returns the empty string, so the field becomes empty rather than staying
					// null.
					personaType = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.PersonaObjectStatus && reader.NamespaceURI == Constants.Types)
				{
					// Stored exactly as sent. No check against a set of allowed status values is
					// made here.
					personaObjectStatus = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.CreationTime && reader.NamespaceURI == Constants.Types)
				{
					// The text is read first and converted only when it has at least one
					// character. An empty CreationTime element therefore leaves creationTime at
					// DateTime.MinValue instead of passing an empty string to Util.ParseDateTime.
					string value = reader.ReadString();

					// The null test guards the Length access; the length test is what skips empty
					// content.
					if (value != null && value.Length > 0)
					{
						// If Util.ParseDateTime throws, the exception escapes the constructor,
						// since nothing here catches it, and no Persona is produced.
						creationTime = Util.ParseDateTime(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayNameFirstLastSortKey && reader.NamespaceURI == Constants.Types)
				{
					// The sort keys are copied verbatim. Nothing in this class compares or orders
					// personas by them.
					displayNameFirstLastSortKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayNameLastFirstSortKey && reader.NamespaceURI == Constants.Types)
				{
					displayNameLastFirstSortKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.CompanyNameSortKey && reader.NamespaceURI == Constants.Types)
				{
					companyNameSortKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.HomeCitySortKey && reader.NamespaceURI == Constants.Types)
				{
					// The city sort keys are independent of the homeCity and workCity strings read
					// further down.
					homeCitySortKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.WorkCitySortKey && reader.NamespaceURI == Constants.Types)
				{
					workCitySortKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayNameFirstLastHeader && reader.NamespaceURI == Constants.Types)
				{
					// Header text is taken as-is, just like the sort keys.
					displayNameFirstLastHeader = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayNameLastFirstHeader && reader.NamespaceURI == Constants.Types)
				{
					displayNameLastFirstHeader = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayName && reader.NamespaceURI == Constants.Types)
				{
					// Only the DisplayName element sets this field. The DisplayNames container
					// fills displayNames separately, and neither is derived from the other.
					displayName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayNameFirstLast && reader.NamespaceURI == Constants.Types)
				{
					displayNameFirstLast = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayNameLastFirst && reader.NamespaceURI == Constants.Types)
				{
					displayNameLastFirst = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.FileAs && reader.NamespaceURI == Constants.Types)
				{
					// FileAs text goes straight into fileAs. The FileAses container feeds a
					// different list.
					fileAs = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.FileAsIdAttribute && reader.NamespaceURI == Constants.Types)
				{
					// The match uses Constants.FileAsIdAttribute as an element name, and the
					// element's text is stored.
					fileAsId = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayNamePrefix && reader.NamespaceURI == Constants.Types)
				{
					displayNamePrefix = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.GivenName && reader.NamespaceURI == Constants.Types)
				{
					// GivenName text only; the GivenNames container is handled by its own branch
					// further down.
					givenName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.MiddleName && reader.NamespaceURI == Constants.Types)
				{
					middleName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Surname && reader.NamespaceURI == Constants.Types)
				{
					surname = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Generation && reader.NamespaceURI == Constants.Types)
				{
					// Generation, like the other name parts, is kept as the raw element string.
					generation = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Nickname && reader.NamespaceURI == Constants.Types)
				{
					nickname = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.YomiCompanyName && reader.NamespaceURI == Constants.Types)
				{
					// The three yomi strings are read the same way as the other text fields, one
					// element each.
					yomiCompanyName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.YomiFirstName && reader.NamespaceURI == Constants.Types)
				{
					yomiFirstName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.YomiLastName && reader.NamespaceURI == Constants.Types)
				{	
					yomiLastName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Title && reader.NamespaceURI == Constants.Types)
				{
					// Title and the following department and company strings are single values.
					// Their plural containers fill titles, departments and companyNames.
					title = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Department && reader.NamespaceURI == Constants.Types)
				{
					department = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.CompanyName && reader.NamespaceURI == Constants.Types)
				{
					// A repeated CompanyName element overwrites the earlier value.
					companyName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Location && reader.NamespaceURI == Constants.Types)
				{	
					// Plain text; the Locations container fills the separate locations list.
					location = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.EmailAddress && reader.NamespaceURI == Constants.Types)
				{
					// Steps one node past the EmailAddress start tag before constructing the
					// Mailbox, so Mailbox starts on the first node inside the element. The ItemId
					// and PersonaPhoneNumber branches instead hand over the start tag itself.
					// Removing this Read would change the node Mailbox starts from.
					reader.Read();

					// Mailbox also receives the EmailAddress name. Wherever it leaves the reader
					// is where the outer loop resumes with its Persona end test and Read.
					emailAddress = new Mailbox(reader, Constants.EmailAddress);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.EmailAddresses && reader.NamespaceURI == Constants.Types)
				{
					// Drains the EmailAddresses container. On the first pass the reader is on the
					// container's own start tag, which is not an Address, is not an end tag and,
					// unless self-closing, does not stop the loop.
					while (true)
					{
						// Each Address child becomes a Mailbox. Its constructor gets the reader at
						// the child's start tag plus the Address name.
						if (reader.IsStartElement() && reader.LocalName == Constants.Address && reader.NamespaceURI == Constants.Types)
						{
							Mailbox item = new Mailbox(reader, Constants.Address);
							// Items are appended in document order. For example, three Address
							// children give a list of three in that same order.
							emailAddresses.Add(item);
						}

						// Only the container's own name can end this loop. A child element with
						// any other name is passed over.
						if (reader.LocalName == Constants.EmailAddresses && reader.NamespaceURI == Constants.Types)
						{
							// Stopping on either an end tag or a self-closing start tag covers
							// both the full and the empty container forms. With an empty container
							// the list stays empty. Testing NodeType alone would miss the
							// self-closing form and keep reading past it.
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								// Leaves the reader on the container's end tag or empty tag, and
								// the outer loop's Read then moves past it.
								break;
							}
						}

						// Advances one node. This also runs right after an item constructor
						// returns, so the next check sees the node after wherever that constructor
						// stopped.
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumber && reader.NamespaceURI == Constants.Types)
				{
					// Like ItemId, PersonaPhoneNumber receives the reader on the start tag plus
					// the element name.
					phoneNumber = new PersonaPhoneNumber(reader, Constants.PhoneNumber);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ImAddress && reader.NamespaceURI == Constants.Types)
				{
					// The single IM address string; the three attributed IM lists come from other
					// elements.
					imAddress = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.HomeCity && reader.NamespaceURI == Constants.Types)
				{
					// Home city text, independent of homeCitySortKey.
					homeCity = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.WorkCity && reader.NamespaceURI == Constants.Types)
				{
					// Work city text, independent of workCitySortKey.
					workCity = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.RelevanceScore && reader.NamespaceURI == Constants.Types)
				{
					// The RelevanceScore text gets the same empty check as CreationTime before
					// conversion.
					string id = reader.ReadString();

					// An empty or self-closing element skips parsing and leaves relevanceScore at
					// 0.
					if (id != null && id.Length > 0)
					{
						// int.Parse uses the current culture and accepts surrounding whitespace
						// and a leading sign, so " 12 " gives 12 and "-3" gives -3. By contrast
						// "1.5" throws FormatException and "3000000000" throws OverflowException,
						// and either exception ends construction.
						relevanceScore = int.Parse(id);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.FolderIds && reader.NamespaceURI == Constants.Types)
				{
					// Drains FolderIds with the same pattern as EmailAddresses, stopping on the
					// container's end tag or self-closing form.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.FolderId && reader.NamespaceURI == Constants.Types)
						{
							// FolderId is handed the reader at the child's start tag and the
							// FolderId name.
							FolderId item = new FolderId(reader, Constants.FolderId);
							folderIds.Add(item);
						}

						if (reader.LocalName == Constants.FolderIds && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								// An empty FolderIds container breaks here on its first pass and
								// leaves folderIds empty.
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Attributions && reader.NamespaceURI == Constants.Types)
				{
					// Drains Attributions, collecting only Attribution children.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.Attribution && reader.NamespaceURI == Constants.Types)
						{
							// PersonaAttribution takes only the reader, with no element name.
							PersonaAttribution item = new PersonaAttribution(reader);
							attributions.Add(item);
						}

						if (reader.LocalName == Constants.Attributions && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayNames && reader.NamespaceURI == Constants.Types)
				{
					// The first of the StringAttributedValue containers. Every such container
					// drains the same way and differs only in the container name that stops it and
					// the list it fills.
					while (true)
					{
						// Only children named StringAttributedValue in Constants.Types are
						// collected. Other nodes inside the container are stepped through by the
						// Read below.
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							// Each item is built from the reader alone, positioned on its
							// StringAttributedValue start tag.
							displayNames.Add(item);
						}

						// The stop test uses DisplayNames, so the StringAttributedValue end tags
						// inside the container never end the loop.
						if (reader.LocalName == Constants.DisplayNames && reader.NamespaceURI == Constants.Types)
						{
							// Both the closing DisplayNames tag and an empty DisplayNames element
							// end collection.
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						// Moves to the next node inside DisplayNames after each check.
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.FileAses && reader.NamespaceURI == Constants.Types)
				{
					// Collects StringAttributedValue children of FileAses into fileAses. The
					// fileAs string comes only from the FileAs element, so a response carrying
					// both keeps both.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							fileAses.Add(item);
						}

						if (reader.LocalName == Constants.FileAses && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.FileAsIds && reader.NamespaceURI == Constants.Types)
				{
					// FileAsIds children go to fileAsIds, independent of the fileAsId string read
					// earlier.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							fileAsIds.Add(item);
						}

						if (reader.LocalName == Constants.FileAsIds && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.DisplayNamePrefixes && reader.NamespaceURI == Constants.Types)
				{
					// DisplayNamePrefixes fills displayNamePrefixes; the singular
					// displayNamePrefix is set elsewhere.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							displayNamePrefixes.Add(item);
						}

						if (reader.LocalName == Constants.DisplayNamePrefixes && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.GivenNames && reader.NamespaceURI == Constants.Types)
				{
					// A GivenNames container with two StringAttributedValue children yields
					// givenNames.Count == 2. Meanwhile givenName stays null unless a GivenName
					// element also appears.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							givenNames.Add(item);
						}

						if (reader.LocalName == Constants.GivenNames && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.MiddleNames && reader.NamespaceURI == Constants.Types)
				{
					// MiddleNames items append to middleNames. A second MiddleNames container
					// would add to the same list.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							middleNames.Add(item);
						}

						if (reader.LocalName == Constants.MiddleNames && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Surnames && reader.NamespaceURI == Constants.Types)
				{
					// Surnames items are kept in document order in surnames.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							surnames.Add(item);
						}

						if (reader.LocalName == Constants.Surnames && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Generations && reader.NamespaceURI == Constants.Types)
				{
					// Collects Generations children into generations.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							generations.Add(item);
						}

						if (reader.LocalName == Constants.Generations && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Nicknames && reader.NamespaceURI == Constants.Types)
				{
					// Nicknames children go to nicknames; an empty Nicknames element adds nothing.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							nicknames.Add(item);
						}

						if (reader.LocalName == Constants.Nicknames && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Initials && reader.NamespaceURI == Constants.Types)
				{
					// The only source for initials, since no singular Initials element is read.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							initials.Add(item);
						}

						if (reader.LocalName == Constants.Initials && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.YomiCompanyNames && reader.NamespaceURI == Constants.Types)
				{
					// YomiCompanyNames children fill yomiCompanyNames, separately from the
					// yomiCompanyName string.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							yomiCompanyNames.Add(item);
						}

						if (reader.LocalName == Constants.YomiCompanyNames && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.YomiFirstNames && reader.NamespaceURI == Constants.Types)
				{
					// YomiFirstNames children fill yomiFirstNames.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							yomiFirstNames.Add(item);
						}

						if (reader.LocalName == Constants.YomiFirstNames && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.YomiLastNames && reader.NamespaceURI == Constants.Types)
				{
					// YomiLastNames children fill yomiLastNames.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							yomiLastNames.Add(item);
						}

						if (reader.LocalName == Constants.YomiLastNames && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.BusinessPhoneNumbers && reader.NamespaceURI == Constants.Types)
				{
					// The first phone container. Children must carry the name in
					// Constants.PhoneNumberAttributedValue, and each becomes a
					// PersonaPhoneNumberAttributedValue built from the reader alone.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							// The item constructor starts on the child's start tag, and the
							// container loop resumes from wherever it stops.
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							businessPhoneNumbers.Add(item);
						}

						if (reader.LocalName == Constants.BusinessPhoneNumbers && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.BusinessPhoneNumbers2 && reader.NamespaceURI == Constants.Types)
				{
					// A separate list from businessPhoneNumbers. A child is routed solely by its
					// enclosing container, so the same child markup lands in whichever list the
					// container name selects.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							businessPhoneNumbers2.Add(item);
						}

						if (reader.LocalName == Constants.BusinessPhoneNumbers2 && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.HomePhones && reader.NamespaceURI == Constants.Types)
				{
					// HomePhones children go to homePhones.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							homePhones.Add(item);
						}

						if (reader.LocalName == Constants.HomePhones && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.HomePhones2 && reader.NamespaceURI == Constants.Types)
				{
					// HomePhones2 has its own list, homePhones2, which never mixes with
					// homePhones.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							homePhones2.Add(item);
						}

						if (reader.LocalName == Constants.HomePhones2 && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.MobilePhones && reader.NamespaceURI == Constants.Types)
				{
					// MobilePhones children fill mobilePhones.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							mobilePhones.Add(item);
						}

						if (reader.LocalName == Constants.MobilePhones && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.MobilePhones2 && reader.NamespaceURI == Constants.Types)
				{
					// MobilePhones2 children fill mobilePhones2.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							mobilePhones2.Add(item);
						}

						if (reader.LocalName == Constants.MobilePhones2 && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.AssistantPhoneNumbers && reader.NamespaceURI == Constants.Types)
				{
					// AssistantPhoneNumbers children fill assistantPhoneNumbers.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							assistantPhoneNumbers.Add(item);
						}

						if (reader.LocalName == Constants.AssistantPhoneNumbers && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.CallbackPhones && reader.NamespaceURI == Constants.Types)
				{
					// CallbackPhones children fill callbackPhones.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							callbackPhones.Add(item);
						}

						if (reader.LocalName == Constants.CallbackPhones && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.CarPhones && reader.NamespaceURI == Constants.Types)
				{
					// CarPhones children fill carPhones.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							carPhones.Add(item);
						}

						if (reader.LocalName == Constants.CarPhones && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.HomeFaxes && reader.NamespaceURI == Constants.Types)
				{
					// Fax numbers use the same PhoneNumberAttributedValue children as voice
					// numbers. HomeFaxes routes them to homeFaxes.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							homeFaxes.Add(item);
						}

						if (reader.LocalName == Constants.HomeFaxes && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.OrganizationMainPhones && reader.NamespaceURI == Constants.Types)
				{
					// OrganizationMainPhones children fill organizationMainPhones.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							organizationMainPhones.Add(item);
						}

						if (reader.LocalName == Constants.OrganizationMainPhones && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.OtherFaxes && reader.NamespaceURI == Constants.Types)
				{
					// OtherFaxes children fill otherFaxes.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							otherFaxes.Add(item);
						}

						if (reader.LocalName == Constants.OtherFaxes && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.OtherTelephones && reader.NamespaceURI == Constants.Types)
				{
					// OtherTelephones children fill otherTelephones, a list separate from
					// otherPhones2.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							otherTelephones.Add(item);
						}

						if (reader.LocalName == Constants.OtherTelephones && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.OtherPhones2 && reader.NamespaceURI == Constants.Types)
				{
					// OtherPhones2 children fill otherPhones2.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							otherPhones2.Add(item);
						}

						if (reader.LocalName == Constants.OtherPhones2 && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Pagers && reader.NamespaceURI == Constants.Types)
				{
					// Pagers children fill pagers.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							pagers.Add(item);
						}

						if (reader.LocalName == Constants.Pagers && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.RadioPhones && reader.NamespaceURI == Constants.Types)
				{
					// RadioPhones children fill radioPhones.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							radioPhones.Add(item);
						}

						if (reader.LocalName == Constants.RadioPhones && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.TelexNumbers && reader.NamespaceURI == Constants.Types)
				{
					// Telex numbers are parsed with the same phone item type as the other phone
					// lists.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							telexNumbers.Add(item);
						}

						if (reader.LocalName == Constants.TelexNumbers && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.TTYTDDPhoneNumbers && reader.NamespaceURI == Constants.Types)
				{
					// The TTYTDDPhoneNumbers container both starts and stops this loop, and its
					// items land in teTyTdcPhoneNumbers.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							// Items are appended in document order; two children give two entries.
							teTyTdcPhoneNumbers.Add(item);
						}

						if (reader.LocalName == Constants.TTYTDDPhoneNumbers && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.WorkFaxes && reader.NamespaceURI == Constants.Types)
				{
					// WorkFaxes children fill workFaxes.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PhoneNumberAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPhoneNumberAttributedValue item = new PersonaPhoneNumberAttributedValue(reader);
							workFaxes.Add(item);
						}

						if (reader.LocalName == Constants.WorkFaxes && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Emails1 && reader.NamespaceURI == Constants.Types)
				{
					// The e-mail containers collect children named by
					// Constants.MailboxAttributedValue; Emails1 feeds emails1.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.MailboxAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							// MailboxAttributedValue is built from the reader alone, unlike the
							// Mailbox items in emailAddresses, which also receive an element name.
							MailboxAttributedValue item = new MailboxAttributedValue(reader);
							emails1.Add(item);
						}

						if (reader.LocalName == Constants.Emails1 && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Emails2 && reader.NamespaceURI == Constants.Types)
				{
					// Emails2 children fill emails2, independent of emails1 and emails3.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.MailboxAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							MailboxAttributedValue item = new MailboxAttributedValue(reader);
							emails2.Add(item);
						}

						if (reader.LocalName == Constants.Emails2 && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Emails3 && reader.NamespaceURI == Constants.Types)
				{
					// Emails3 children fill emails3.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.MailboxAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							MailboxAttributedValue item = new MailboxAttributedValue(reader);
							emails3.Add(item);
						}

						if (reader.LocalName == Constants.Emails3 && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.BusinessHomePages && reader.NamespaceURI == Constants.Types)
				{
					// BusinessHomePages children are stored as StringAttributedValue items without
					// any parsing of their content.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							businessHomePages.Add(item);
						}

						if (reader.LocalName == Constants.BusinessHomePages && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.PersonalHomePages && reader.NamespaceURI == Constants.Types)
				{
					// PersonalHomePages children fill personalHomePages.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							personalHomePages.Add(item);
						}

						if (reader.LocalName == Constants.PersonalHomePages && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.OfficeLocations && reader.NamespaceURI == Constants.Types)
				{
					// OfficeLocations children fill officeLocations, a separate list from
					// locations.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							officeLocations.Add(item);
						}

						if (reader.LocalName == Constants.OfficeLocations && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ImAddresses && reader.NamespaceURI == Constants.Types)
				{
					// ImAddresses children fill imAddresses, alongside the single imAddress
					// string.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							imAddresses.Add(item);
						}

						if (reader.LocalName == Constants.ImAddresses && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ImAddresses2 && reader.NamespaceURI == Constants.Types)
				{
					// ImAddresses2 children fill imAddresses2.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							imAddresses2.Add(item);
						}

						if (reader.LocalName == Constants.ImAddresses2 && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ImAddresses3 && reader.NamespaceURI == Constants.Types)
				{
					// ImAddresses3 children fill imAddresses3.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							imAddresses3.Add(item);
						}

						if (reader.LocalName == Constants.ImAddresses3 && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.BusinessAddresses && reader.NamespaceURI == Constants.Types)
				{
					// Postal address containers collect children named by
					// Constants.PostalAddressAttributedValue; BusinessAddresses feeds
					// businessAddresses.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PostalAddressAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							// Each address item is built from the reader alone, starting on its
							// child start tag.
							PersonaPostalAddressAttributedValue item = new PersonaPostalAddressAttributedValue(reader);
							businessAddresses.Add(item);
						}

						if (reader.LocalName == Constants.BusinessAddresses && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.HomeAddresses && reader.NamespaceURI == Constants.Types)
				{
					// HomeAddresses children fill homeAddresses.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PostalAddressAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPostalAddressAttributedValue item = new PersonaPostalAddressAttributedValue(reader);
							homeAddresses.Add(item);
						}

						if (reader.LocalName == Constants.HomeAddresses && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.OtherAddresses && reader.NamespaceURI == Constants.Types)
				{
					// OtherAddresses children fill otherAddresses.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.PostalAddressAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							PersonaPostalAddressAttributedValue item = new PersonaPostalAddressAttributedValue(reader);
							otherAddresses.Add(item);
						}

						if (reader.LocalName == Constants.OtherAddresses && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Titles && reader.NamespaceURI == Constants.Types)
				{
					// Titles children fill titles, next to the single title string.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							titles.Add(item);
						}

						if (reader.LocalName == Constants.Titles && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Departments && reader.NamespaceURI == Constants.Types)
				{
					// Departments children fill departments.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							departments.Add(item);
						}

						if (reader.LocalName == Constants.Departments && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.CompanyNames && reader.NamespaceURI == Constants.Types)
				{
					// CompanyNames children fill companyNames.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							companyNames.Add(item);
						}

						if (reader.LocalName == Constants.CompanyNames && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Managers && reader.NamespaceURI == Constants.Types)
				{
					// Managers children fill managers.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							managers.Add(item);
						}

						if (reader.LocalName == Constants.Managers && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.AssistantNames && reader.NamespaceURI == Constants.Types)
				{
					// AssistantNames children fill assistantNames.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							assistantNames.Add(item);
						}

						if (reader.LocalName == Constants.AssistantNames && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Professions && reader.NamespaceURI == Constants.Types)
				{
					// Professions children fill professions.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							professions.Add(item);
						}

						if (reader.LocalName == Constants.Professions && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.SpouseNames && reader.NamespaceURI == Constants.Types)
				{
					// SpouseNames children fill spouseNames.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							spouseNames.Add(item);
						}

						if (reader.LocalName == Constants.SpouseNames && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Children && reader.NamespaceURI == Constants.Types)
				{
					// Children container items fill the children list.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							children.Add(item);
						}

						if (reader.LocalName == Constants.Children && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Schools && reader.NamespaceURI == Constants.Types)
				{
					// Schools children fill schools.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							schools.Add(item);
						}

						if (reader.LocalName == Constants.Schools && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Hobbies && reader.NamespaceURI == Constants.Types)
				{
					// Hobbies children fill hobbies.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							hobbies.Add(item);
						}

						if (reader.LocalName == Constants.Hobbies && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.WeddingAnniversaries && reader.NamespaceURI == Constants.Types)
				{
					// WeddingAnniversaries children are kept as strings in weddingAnniversaries.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							weddingAnniversaries.Add(item);
						}

						if (reader.LocalName == Constants.WeddingAnniversaries && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Birthdays && reader.NamespaceURI == Constants.Types)
				{
					// Birthdays children are kept as strings in birthdays, not converted to
					// DateTime.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							birthdays.Add(item);
						}

						if (reader.LocalName == Constants.Birthdays && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Locations && reader.NamespaceURI == Constants.Types)
				{
					// Locations children fill locations, separate from the single location string.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.StringAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							StringAttributedValue item = new StringAttributedValue(reader);
							locations.Add(item);
						}

						if (reader.LocalName == Constants.Locations && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ExtendedProperties && reader.NamespaceURI == Constants.Types)
				{
					// The last branch of the chain: ExtendedProperties is drained like every other
					// container.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.ExtendedPropertyAttributedValue && reader.NamespaceURI == Constants.Types)
						{
							// Each child named by Constants.ExtendedPropertyAttributedValue
							// becomes one item built from the reader alone.
							ExtendedPropertyAttributedValue item = new ExtendedPropertyAttributedValue(reader);
							extendedProperties.Add(item);
						}

						if (reader.LocalName == Constants.ExtendedProperties && reader.NamespaceURI == Constants.Types)
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
							{
								break;
							}
						}

						reader.Read();
					}
				}

				// Checked after every branch, so reaching the closing Persona tag ends parsing on
				// the same pass that follows a child's processing. The namespace comes from the
				// caller rather than Constants.Types.
				if (reader.LocalName == Constants.Persona && reader.NamespaceURI == @namespace)
				{
					// A self-closing Persona stops here at once. A Persona start tag with content
					// does not, so the loop steps inside it.
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
					{
						// Leaves the reader on the Persona end tag or the empty Persona tag, and
						// the caller resumes from there.
						break;
					}
				}

				// Moves one node past wherever the branch above, or the previous pass, left the
				// reader.
				reader.Read();
			}
		}

		/// <summary>
		/// Null when the response had no ItemId child.
		/// </summary>
		public ItemId PersonaId
		{
			get
			{
				return personaId;
			}
		}

		/// <summary>
		/// Returns the raw PersonaType text, or null if the element was absent.
		/// </summary>
		public string PersonaType
		{
			get
			{
				return personaType;
			}
		}

		public string PersonaObjectStatus
		{
			get
			{
				return personaObjectStatus;
			}
		}

		/// <summary>
		/// Returns DateTime.MinValue when no non-empty CreationTime was read.
		/// </summary>
		public DateTime CreationTime
		{
			get
			{
				return creationTime;
			}
		}

		/// <summary>
		/// Each sort-key getter returns its stored string unchanged, or null when absent.
		/// </summary>
		public string DisplayNameFirstLastSortKey
		{
			get
			{
				return displayNameFirstLastSortKey;
			}
		}

		public string DisplayNameLastFirstSortKey
		{
			get
			{
				return displayNameLastFirstSortKey;
			}
		}

		public string CompanyNameSortKey
		{
			get
			{
				return companyNameSortKey;
			}
		}

		public string HomeCitySortKey
		{
			get
			{
				return homeCitySortKey;
			}
		}

		public string WorkCitySortKey
		{
			get
			{
				return workCitySortKey;
			}
		}

		public string DisplayNameFirstLastHeader
		{
			get
			{
				return displayNameFirstLastHeader;
			}
		}

		public string DisplayNameLastFirstHeader
		{
			get
			{
				return displayNameLastFirstHeader;
			}
		}

		/// <summary>
		/// The value of the DisplayName element only. It is never filled from DisplayNames.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return displayName;
			}
		}

		public string DisplayNameFirstLast
		{
			get
			{
				return displayNameFirstLast;
			}
		}

		public string DisplayNameLastFirst
		{
			get
			{
				return displayNameLastFirst;
			}
		}

		/// <summary>
		/// Null when no FileAs element appeared; empty when the element was present but empty.
		/// </summary>
		public string FileAs
		{
			get
			{
				return fileAs;
			}
		}

		/// <summary>
		/// Returns the text matched under Constants.FileAsIdAttribute.
		/// </summary>
		public string FileAsId
		{
			get
			{
				return fileAsId;
			}
		}

		public string DisplayNamePrefix
		{
			get
			{
				return displayNamePrefix;
			}
		}

		public string GivenName
		{
			get
			{
				return givenName;
			}
		}

		public string MiddleName
		{
			get
			{
				return middleName;
			}
		}

		public string Surname
		{
			get
			{
				return surname;
			}
		}

		public string Generation
		{
			get
			{
				return generation;
			}
		}

		public string Nickname
		{
			get
			{
				return nickname;
			}
		}

		public string YomiCompanyName
		{
			get
			{
				return yomiCompanyName;
			}
		}

		public string YomiFirstName
		{
			get
			{
				return yomiFirstName;
			}
		}

		public string YomiLastName
		{
			get
			{
				return yomiLastName;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
		}

		public string Department
		{
			get
			{
				return department;
			}
		}

		public string CompanyName
		{
			get
			{
				return companyName;
			}
		}

		public string Location
		{
			get
			{
				return location;
			}
		}

		/// <summary>
		/// Null unless an EmailAddress element was parsed.
		/// </summary>
		public Mailbox EmailAddress
		{
			get
			{
				return emailAddress;
			}
		}

		/// <summary>
		/// Never null. Returns the live list, so changes a caller makes are visible through later
		/// calls.
		/// </summary>
		public IList<Mailbox> EmailAddresses
		{
			get
			{
				return emailAddresses;
			}
		}

		/// <summary>
		/// Null unless a PhoneNumber element was parsed.
		/// </summary>
		public PersonaPhoneNumber PhoneNumber
		{
			get
			{
				return phoneNumber;
			}
		}

		/// <summary>
		/// The single IM string; see ImAddresses, ImAddresses2 and ImAddresses3 for the attributed
		/// lists.
		/// </summary>
		public string ImAddress
		{
			get
			{
				return imAddress;
			}
		}

		public string HomeCity
		{
			get
			{
				return homeCity;
			}
		}

		public string WorkCity
		{
			get
			{
				return workCity;
			}
		}

		/// <summary>
		/// 0 both when the element is missing and when it was sent as 0.
		/// </summary>
		public int RelevanceScore
		{
			get
			{
				return relevanceScore;
			}
		}

		/// <summary>
		/// Empty, not null, when no FolderIds container appeared.
		/// </summary>
		public IList<FolderId> FolderIds
		{
			get
			{
				return folderIds;
			}
		}

		/// <summary>
		/// The same list instance the constructor filled; callers can modify it.
		/// </summary>
		public IList<PersonaAttribution> Attributions
		{
			get
			{
				return attributions;
			}
		}

		/// <summary>
		/// Holds the attributed display names in document order; may be empty while DisplayName is
		/// set.
		/// </summary>
		public IList<StringAttributedValue> DisplayNames
		{
			get
			{
				return displayNames;
			}
		}

		public IList<StringAttributedValue> FileAses
		{
			get
			{
				return fileAses;
			}
		}

		public IList<StringAttributedValue> FileAsIds
		{
			get
			{
				return fileAsIds;
			}
		}

		public IList<StringAttributedValue> DisplayNamePrefixes
		{
			get
			{
				return displayNamePrefixes;
			}
		}

		public IList<StringAttributedValue> GivenNames
		{
			get
			{
				return givenNames;
			}
		}

		public IList<StringAttributedValue> MiddleNames
		{
			get
			{
				return middleNames;
			}
		}

		public IList<StringAttributedValue> Surnames
		{
			get
			{
				return surnames;
			}
		}

		public IList<StringAttributedValue> Generations
		{
			get
			{
				return generations;
			}
		}

		public IList<StringAttributedValue> Nicknames
		{
			get
			{
				return nicknames;
			}
		}

		/// <summary>
		/// The only accessor for initials, since there is no singular Initials property.
		/// </summary>
		public IList<StringAttributedValue> Initials
		{
			get
			{
				return initials;
			}
		}

		public IList<StringAttributedValue> YomiCompanyNames
		{
			get
			{
				return yomiCompanyNames;
			}
		}

		public IList<StringAttributedValue> YomiFirstNames
		{
			get
			{
				return yomiFirstNames;
			}
		}

		public IList<StringAttributedValue> YomiLastNames
		{
			get
			{
				return yomiLastNames;
			}
		}

		/// <summary>
		/// Like every phone-list getter, this returns the backing list, which is never null.
		/// </summary>
		public IList<PersonaPhoneNumberAttributedValue> BusinessPhoneNumbers
		{
			get
			{
				return businessPhoneNumbers;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> BusinessPhoneNumbers2
		{
			get
			{
				return businessPhoneNumbers2;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> HomePhones
		{
			get
			{
				return homePhones;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> HomePhones2
		{
			get
			{
				return homePhones2;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> MobilePhones
		{
			get
			{
				return mobilePhones;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> MobilePhones2
		{
			get
			{
				return mobilePhones2;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> AssistantPhoneNumbers
		{
			get
			{
				return assistantPhoneNumbers;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> CallbackPhones
		{
			get
			{
				return callbackPhones;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> CarPhones
		{
			get
			{
				return carPhones;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> HomeFaxes
		{
			get
			{
				return homeFaxes;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> OrganizationMainPhones
		{
			get
			{
				return organizationMainPhones;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> OtherFaxes
		{
			get
			{
				return otherFaxes;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> OtherTelephones
		{
			get
			{
				return otherTelephones;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> OtherPhones2
		{
			get
			{
				return otherPhones2;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> Pagers
		{
			get
			{
				return pagers;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> RadioPhones
		{
			get
			{
				return radioPhones;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> TelexNumbers
		{
			get
			{
				return telexNumbers;
			}
		}

		/// <summary>
		/// Returns the teTyTdcPhoneNumbers list filled from the TTYTDDPhoneNumbers container.
		/// </summary>
		public IList<PersonaPhoneNumberAttributedValue> TTYTDDPhoneNumbers
		{
			get
			{
				return teTyTdcPhoneNumbers;
			}
		}

		public IList<PersonaPhoneNumberAttributedValue> WorkFaxes
		{
			get
			{
				return workFaxes;
			}
		}

		/// <summary>
		/// Returns the items read from Emails1; Emails2 and Emails3 have their own lists.
		/// </summary>
		public IList<MailboxAttributedValue> Emails1
		{
			get
			{
				return emails1;
			}
		}

		public IList<MailboxAttributedValue> Emails2
		{
			get
			{
				return emails2;
			}
		}

		public IList<MailboxAttributedValue> Emails3
		{
			get
			{
				return emails3;
			}
		}

		public IList<StringAttributedValue> BusinessHomePages
		{
			get
			{
				return businessHomePages;
			}
		}

		public IList<StringAttributedValue> PersonalHomePages
		{
			get
			{
				return personalHomePages;
			}
		}

		public IList<StringAttributedValue> OfficeLocations
		{
			get
			{
				return officeLocations;
			}
		}

		/// <summary>
		/// Attributed IM values from the ImAddresses container only.
		/// </summary>
		public IList<StringAttributedValue> ImAddresses
		{
			get
			{
				return imAddresses;
			}
		}

		public IList<StringAttributedValue> ImAddresses2
		{
			get
			{
				return imAddresses2;
			}
		}

		public IList<StringAttributedValue> ImAddresses3
		{
			get
			{
				return imAddresses3;
			}
		}

		/// <summary>
		/// Returns PersonaPostalAddressAttributedValue items from BusinessAddresses in document
		/// order.
		/// </summary>
		public IList<PersonaPostalAddressAttributedValue> BusinessAddresses
		{
			get
			{
				return businessAddresses;
			}
		}

		public IList<PersonaPostalAddressAttributedValue> HomeAddresses
		{
			get
			{
				return homeAddresses;
			}
		}

		public IList<PersonaPostalAddressAttributedValue> OtherAddresses
		{
			get
			{
				return otherAddresses;
			}
		}

		public IList<StringAttributedValue> Titles
		{
			get
			{
				return titles;
			}
		}

		public IList<StringAttributedValue> Departments
		{
			get
			{
				return departments;
			}
		}

		public IList<StringAttributedValue> CompanyNames
		{
			get
			{
				return companyNames;
			}
		}

		public IList<StringAttributedValue> Managers
		{
			get
			{
				return managers;
			}
		}

		public IList<StringAttributedValue> AssistantNames
		{
			get
			{
				return assistantNames;
			}
		}

		public IList<StringAttributedValue> Professions
		{
			get
			{
				return professions;
			}
		}

		public IList<StringAttributedValue> SpouseNames
		{
			get
			{
				return spouseNames;
			}
		}

		public IList<StringAttributedValue> Children
		{
			get
			{
				return children;
			}
		}

		public IList<StringAttributedValue> Schools
		{
			get
			{
				return schools;
			}
		}

		public IList<StringAttributedValue> Hobbies
		{
			get
			{
				return hobbies;
			}
		}

		/// <summary>
		/// Values are the attributed strings as read, with no date conversion.
		/// </summary>
		public IList<StringAttributedValue> WeddingAnniversaries
		{
			get
			{
				return weddingAnniversaries;
			}
		}

		public IList<StringAttributedValue> Birthdays
		{
			get
			{
				return birthdays;
			}
		}

		public IList<StringAttributedValue> Locations
		{
			get
			{
				return locations;
			}
		}

		/// <summary>
		/// Empty, not null, when no ExtendedProperties container appeared.
		/// </summary>
		public IList<ExtendedPropertyAttributedValue> ExtendedProperties
		{
			get
			{
				return extendedProperties;
			}
		}
	}
}
