/*
 * Holds an Exchange contact item and converts it between the service's XML and an object. The
 * internal reader constructor hands the reader to ParseElement. ParseElement walks forward node by
 * node until the closing Contact element, filling this class's fields and the inherited Item
 * fields. It uses nested loops for list-like elements and maps selected ExtendedProperty elements
 * onto typed fields. ToXml goes the other way, concatenating an exchange-prefixed Contact fragment
 * in a fixed order and skipping any part whose field is null, None, DateTime.MinValue or an empty
 * list. The public properties read and write the same fields; several are get-only because only
 * parsing fills them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a contact.
	/// </summary>
	public class Contact : Item
	{
		/// <summary>
		/// Set only when the InferenceClassification element has text, so an empty element leaves
		/// it null.
		/// </summary>
		internal string inferenceClassification;
		/// <summary>
		/// Parsed with Boolean.Parse from a non-empty IsClutter element and stays false otherwise.
		/// </summary>
		internal bool isClutter;
		/// <summary>
		/// Parsed from FlagIcon with the same ParseIconIndex converter used for the inherited
		/// iconIndex.
		/// </summary>
		internal IconIndex flagIcon;
		/// <summary>
		/// Raw InReplyTo text; ReadString gives an empty string rather than null when the element
		/// is present but empty.
		/// </summary>
		internal string inReplyTo;
		/// <summary>
		/// Set from DateTimeSent through Util.ParseDateTime. Neither this field nor the four above
		/// it is written by ToXml, so they only carry values read from a response.
		/// </summary>
		internal System.DateTime dateTimeSent;

		/// <summary>
		/// ToXml writes FileAs whenever this is not null, so an empty string still produces the
		/// element.
		/// </summary>
		private string fileAs;
		/// <summary>
		/// None is the unset value. ToXml skips FileAsMapping for it, and ParseElement keeps it
		/// when the element text is empty.
		/// </summary>
		private FileAsMapping fileAsMapping = FileAsMapping.None;
		private string givenName;
		private string initials;
		private string middleName;
		private string nickname;
		/// <summary>
		/// Built from the CompleteName element by its own reader constructor; ToXml does not write
		/// it back.
		/// </summary>
		private CompleteName completeName;
		private string companyName;
		/// <summary>
		/// homeAddress, businessAddress and otherAddress come only from string ExtendedProperty
		/// elements in the Address property set with the ids checked in ParseElement. ToXml writes
		/// no element of its own for them, although the original extended property is re-emitted
		/// from extendedProperties.
		/// </summary>
		private string homeAddress;
		private string businessAddress;
		private string otherAddress;
		/// <summary>
		/// These fifteen street, city, state, country and postal code fields are filled from
		/// PhysicalAddresses entries keyed Home, Business or Other. ToXml writes the entry for a
		/// key as soon as any one of its five fields is non-null.
		/// </summary>
		private string homeAddressStreet;
		private string homeAddressCity;
		private string homeAddressState;
		private string homeAddressCountry;
		private string homeAddressPostalCode;
		private string businessAddressStreet;
		private string businessAddressCity;
		private string businessAddressState;
		private string businessAddressCountry;
		private string businessAddressPostalCode;
		private string otherAddressStreet;
		private string otherAddressCity;
		private string otherAddressState;
		private string otherAddressCountry;
		private string otherAddressPostalCode;
		/// <summary>
		/// The nineteen phone fields map one-to-one onto PhoneNumbers entry keys. callbackPhone
		/// uses the key Callback and otherPhone uses OtherTelephone, both when reading and when
		/// writing.
		/// </summary>
		private string assistantPhone;
		private string businessFax;
		private string businessPhone;
		private string businessPhone2;
		private string callbackPhone;
		private string carPhone;
		private string companyPhone;
		private string homeFax;
		private string homePhone;
		private string homePhone2;
		private string isdn;
		private string mobilePhone;
		private string otherFax;
		private string otherPhone;
		private string pager;
		private string primaryPhone;
		private string radioPhone;
		private string telex;
		private string ttyTddPhone;
		private string assistantName;
		/// <summary>
		/// A DateTime field starts at DateTime.MinValue, which ToXml treats as unset and omits.
		/// </summary>
		private DateTime birthday;
		private string businessHomePage;
		/// <summary>
		/// Both lists are created with the object and exposed only through get-only properties, so
		/// callers change them in place. Parsing appends to them, and ToXml writes them only when
		/// they are non-empty.
		/// </summary>
		private IList<string> children = new List<string>();
		private IList<string> companies = new List<string>();
		private string department;
		private string generation;
		/// <summary>
		/// Filled from ImAddresses entries keyed ImAddress1 to ImAddress3; empty entry values are
		/// skipped.
		/// </summary>
		private string instantMessengerAddress1;
		private string instantMessengerAddress2;
		private string instantMessengerAddress3;
		private string jobTitle;
		private string manager;
		private string mileage;
		private string officeLocation;
		/// <summary>
		/// None makes ToXml omit PostalAddressIndex. Parsing replaces it with whatever
		/// EnumStrings.GetSelectedMailingAddress returns for the element text.
		/// </summary>
		private SelectedMailingAddress selectedMailingAddress = SelectedMailingAddress.None;
		private string profession;
		private string spouseName;
		private string surname;
		/// <summary>
		/// Like birthday, MinValue here means no WeddingAnniversary element is written.
		/// </summary>
		private DateTime weddingAnniversary;
		/// <summary>
		/// email1Address to email3Address can each be set from two sources in ParseElement: an
		/// EmailAddresses entry and an Address-set extended property. Whichever the reader meets
		/// later wins. ToXml writes all twelve email fields only as extended properties built from
		/// ContactPropertyPath paths, never as an EmailAddresses element.
		/// </summary>
		private string email1Address;
		private string email2Address;
		private string email3Address;
		private string email1DisplayName;
		private string email2DisplayName;
		private string email3DisplayName;
		private string email1DisplayAs;
		private string email2DisplayAs;
		private string email3DisplayAs;
		private string email1Type;
		private string email2Type;
		private string email3Type;
		/// <summary>
		/// Only true is written, as the literal "true"; false produces no property at all, so ToXml
		/// never sends an explicit false.
		/// </summary>
		private bool hasPicture;
		/// <summary>
		/// Parsed from the PR_GENDER tag when its value is non-empty, and written back through
		/// ContactPropertyPath.Gender unless it is None.
		/// </summary>
		private Gender gender = Gender.None;
		/// <summary>
		/// Parsed from the PR_DISPLAY_NAME_PREFIX tag and written through ContactPropertyPath.Title
		/// when not null.
		/// </summary>
		private string title;
		/// <summary>
		/// From here through userSMIMECertificate the fields sit behind get-only properties. Apart
		/// from directReports, which is only created here, each is set solely by ParseElement, and
		/// ToXml writes none of them.
		/// </summary>
		private string alias;
		private string directoryId;
		private Mailbox managerMailbox;
		private IList<Mailbox> directReports = new List<Mailbox>();
		/// <summary>
		/// Decoded from base64 element text, and an empty element leaves it null. Malformed base64
		/// makes Convert.FromBase64String throw FormatException out of the reader constructor.
		/// </summary>
		private byte[] msExchangeCertificate;
		private string notes;
		private string phoneticFullName;
		private string phoneticFirstName;
		private string phoneticLastName;
		private byte[] photo;
		private byte[] userSMIMECertificate;

		/// <summary>
		/// Leaves every field at its declared default, so ToXml emits none of this class's own
		/// optional elements until they are set.
		/// </summary>
		public Contact ()
		{

		}

		/// <summary>
		/// Stores the subject in the inherited field; ToXml writes it as Subject, and ToString
		/// returns it.
		/// </summary>
		public Contact (string subject)
		{
			this.subject = subject;
		}

		/// <summary>
		/// Stores MIME content, which ToXml places first inside the Contact element.
		/// </summary>
		public Contact (MimeContent mimeContent)
		{
			this.mimeContent = mimeContent;
		}

		/// <summary>
		/// Used when reading a response. The reader should sit on the Contact start element. On
		/// return it sits on the matching end element, or still on the Contact element itself when
		/// that element is empty.
		/// </summary>
		internal Contact (XmlTextReader reader)
		{
			ParseElement (reader);
		}

		/// <summary>
		/// Each pass inspects the current node once. A matching start element is consumed by its
		/// branch: ReadString for text, a nested reader constructor for complex types, or an inner
		/// loop for lists. The shared check at the bottom then stops at the Contact end tag;
		/// otherwise Read advances one node. Elements with no branch are not skipped as a whole;
		/// the loop steps through their child nodes, so unknown content is ignored without error.
		/// </summary>
		private void ParseElement (XmlTextReader reader)
		{	
			while (true)
			{
				// Every test also requires the types namespace, so a same-named element in another
				// namespace falls through every branch.
				if (reader.IsStartElement () && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					itemId = new ItemId (reader, "ItemId");
				}
				else if (reader.IsStartElement () && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					parentId = new FolderId (reader, "ParentFolderId");
				}
				else if (reader.IsStartElement () && reader.LocalName == "ItemClass" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// ReadString returns the element's text, or an empty string for an empty
					// element, so text fields end up empty rather than null in that case.
					itemClass = reader.ReadString ();
				}
				else if (reader.IsStartElement () && reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					subject = reader.ReadString ();
				}
				else if (reader.IsStartElement () && reader.LocalName == "MimeContent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					mimeContent = new MimeContent (reader);
				}
				else if (reader.IsStartElement () && reader.LocalName == "Sensitivity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// Empty text leaves the inherited sensitivity unchanged instead of going to
					// the converter; the same guard is used for Importance, Size and the boolean
					// fields.
					string id = reader.ReadString ();
					if (id != null && id.Length > 0) 
					{
						sensitivity = EnumConverter.ParseSensitivity (id);	
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					body = new Body (reader);
				}
				else if (reader.IsStartElement () && reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// Walks the children until the Attachments end tag. The IsEmptyElement half of
					// the exit test ends the loop at once for an empty Attachments element, which
					// has no end tag.
					while (true) 
					{
						if (reader.IsStartElement ()) 
						{
							if (reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
							{
								// FileAttachment and ItemAttachment elements are appended in
								// document order to the inherited attachments list; other children
								// are ignored.
								FileAttachmentInfo attachment = new FileAttachmentInfo (reader);
								attachments.Add (attachment);
							}
							else if (reader.IsStartElement ()) 
							{
								if (reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
								{
									ItemAttachmentInfo attachment = new ItemAttachmentInfo (reader);
									attachments.Add (attachment);
								}
							}
						}
						
						if (reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) 
						{
							break;
						}

						reader.Read ();
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string id = reader.ReadString ();
					if (id != null && id.Length > 0) 
					{
						// Int32.Parse throws FormatException or OverflowException on non-numeric
						// or out-of-range text. Empty text is skipped, and size keeps its previous
						// value.
						size = Int32.Parse (id);	
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// Each String child is appended as read, so duplicates and empty strings are
					// kept.
					while (true) 
					{
						if (reader.IsStartElement ()) 
						{
							if (reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
							{
								string category = reader.ReadString ();	
								categories.Add (category);
							}
						}
						
						if (reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) 
						{
							break;
						}
						
						reader.Read ();
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "Importance" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string id = reader.ReadString ();
					if (id != null && id.Length > 0) 
					{
						importance = EnumConverter.ParseImportance (id);	
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "DateTimeSent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString ();	
					// Unlike the numeric and boolean fields, date elements are passed to
					// Util.ParseDateTime even when their text is empty.
					dateTimeSent = Util.ParseDateTime (value);
				}
				else if (reader.IsStartElement () && reader.LocalName == "HasAttachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString ();	
					if (value != null && value.Length > 0) 
					{
						// Boolean.Parse accepts true or false in any letter case, but throws
						// FormatException on the xs:boolean forms 1 and 0.
						hasAttachments = Boolean.Parse (value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "InReplyTo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					inReplyTo = reader.ReadString ();	
				}
				else if (reader.IsStartElement () && reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString();
					reminderDueBy = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement () && reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString();
					if (value != null && value.Length > 0) 
					{
						reminderIsSet = Boolean.Parse(value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string id = reader.ReadString();
					if (id != null && id.Length > 0) 
					{
						// Same empty-text guard and parse exceptions as Size.
						reminderMinutesBeforeStart = Int32.Parse(id);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "FileAs" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					fileAs = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "FileAsMapping" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString();
					
					if (value != null && value.Length > 0) 
					{
						// EnumUtil.ParseFileAsMapping is called here with a string and in ToXml
						// with the enum, converting in the two directions.
						fileAsMapping = EnumUtil.ParseFileAsMapping (value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "GivenName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					givenName = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "DisplayName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					// A PR_DISPLAY_NAME extended property can overwrite this value, and the
					// reverse is also true; whichever appears later in the document wins.
					displayName = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "Initials" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					initials = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "MiddleName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					middleName = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "Nickname" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					nickname = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "CompleteName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					completeName = new CompleteName(reader);
				}
				else if (reader.IsStartElement () && reader.LocalName == "CompanyName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					companyName = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "PhoneNumbers" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// Each Entry child carries its phone kind in the Key attribute and the number
					// as text.
					while (true) 
					{
						if (reader.IsStartElement())
						{
							if (reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
							{
								// Key must be read before ReadString, because ReadString moves the
								// reader off the start tag, and the attribute is then no longer
								// available on the current node.
								string key = reader.GetAttribute("Key");
								string value = reader.ReadString();

								// Empty values are skipped, so an earlier value survives. An entry
								// with an unknown or missing key matches no branch, because
								// GetAttribute returns null for a missing key, and its value is
								// dropped.
								if (key == "AssistantPhone" && value != null && value.Length > 0) 
								{
									assistantPhone = value;
								}
								else if (key == "BusinessFax" && value != null && value.Length > 0)
								{
									businessFax = value;
								}
								else if (key == "BusinessPhone" && value != null && value.Length > 0)
								{
									businessPhone = value;
								}
								else if (key == "BusinessPhone2" && value != null && value.Length > 0)
								{
									businessPhone2 = value;
								}
								else if (key == "Callback" && value != null && value.Length > 0)
								{
									// The Callback key fills callbackPhone; ToXml writes it back
									// under the same key.
									callbackPhone = value;
								}
								else if (key == "CarPhone" && value != null && value.Length > 0)
								{
									carPhone = value;
								}
								else if (key == "CompanyPhone" && value != null && value.Length > 0)
								{
									companyPhone = value;
								}
								else if (key == "HomeFax" && value != null && value.Length > 0)
								{
									homeFax = value;
								}
								else if (key == "HomePhone" && value != null && value.Length > 0)
								{
									homePhone = value;
								}
								else if (key == "HomePhone2" && value != null && value.Length > 0)
								{
									homePhone2 = value;
								}
								else if (key == "Isdn" && value != null && value.Length > 0)
								{
									isdn = value;
								}
								else if (key == "MobilePhone" && value != null && value.Length > 0)
								{
									mobilePhone = value;
								}
								else if (key == "OtherFax" && value != null && value.Length > 0)
								{
									otherFax = value;
								}
								else if (key == "OtherTelephone" && value != null && value.Length > 0)
								{
									// OtherTelephone is the key for otherPhone in both directions.
									otherPhone = value;
								}
								else if (key == "Pager" && value != null && value.Length > 0)
								{
									pager = value;
								}
								else if (key == "PrimaryPhone" && value != null && value.Length > 0)
								{
									primaryPhone = value;
								}
								else if (key == "RadioPhone" && value != null && value.Length > 0)
								{
									radioPhone = value;
								}
								else if (key == "Telex" && value != null && value.Length > 0)
								{
									telex = value;
								}
								else if (key == "TtyTddPhone" && value != null && value.Length > 0)
								{
									ttyTddPhone = value;
								}
							}
						}

						// The PhoneNumbers exit test mirrors the Attachments one, so an empty
						// PhoneNumbers element ends the loop on the first pass.
						if (reader.LocalName == "PhoneNumbers" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read ();
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "PhysicalAddresses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// Address entries contain child elements rather than text, so each recognised
					// key gets an inner loop that reads the entry's five parts until the Entry end
					// tag.
					while (true) 
					{
						if (reader.IsStartElement())
						{
							if (reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
							{
								// Only Home, Business and Other are handled. An entry with another
								// key is stepped through by this outer loop, whose branches do not
								// look at Street, City and the like, so its parts are not stored.
								string key = reader.GetAttribute("Key");

								if (key == "Home")
								{
									while (true) 
									{
										// Address parts are stored even when empty, unlike phone
										// numbers. An empty Street element therefore sets the
										// field to an empty string, and ToXml will emit that
										// element again.
										if (reader.IsStartElement() && reader.LocalName == "Street" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											homeAddressStreet = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "City" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											homeAddressCity = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "State" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											homeAddressState = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "CountryOrRegion" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											homeAddressCountry = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "PostalCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											homeAddressPostalCode = reader.ReadString();
										}
										
										// The inner loop stops on this entry's end tag or on an
										// empty Entry element. The outer loop then performs its
										// own exit check and Read from that position.
										if (reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
										{
											break;
										}
										
										reader.Read ();
									}
								}
								else if (key == "Business")
								{
									// Same structure as the Home loop, writing the five business
									// fields.
									while (true) 
									{
										if (reader.IsStartElement() && reader.LocalName == "Street" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											businessAddressStreet = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "City" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											businessAddressCity = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "State" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											businessAddressState = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "CountryOrRegion" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											businessAddressCountry = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "PostalCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											businessAddressPostalCode = reader.ReadString();
										}
										
										if (reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
										{
											break;
										}
										
										reader.Read ();
									}
								}
								else if (key == "Other")
								{
									// Same structure again, writing the five other-address fields.
									while (true) 
									{
										if (reader.IsStartElement() && reader.LocalName == "Street" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											otherAddressStreet = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "City" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											otherAddressCity = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "State" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											otherAddressState = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "CountryOrRegion" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											otherAddressCountry = reader.ReadString();
										}
										else if (reader.IsStartElement() && reader.LocalName == "PostalCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
										{
											otherAddressPostalCode = reader.ReadString();
										}
										
										if (reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
										{
											break;
										}
										
										reader.Read ();
									}
								}
							}
						}

						// Leaves the PhysicalAddresses loop at its end tag or when the element is
						// empty.
						if (reader.LocalName == "PhysicalAddresses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read ();
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "AssistantName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					assistantName = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "Birthday" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString();
					// Birthday text is parsed as given; ToXml later writes it back converted to
					// UTC.
					birthday = Util.ParseDateTime (value);
				}
				else if (reader.IsStartElement () && reader.LocalName == "BusinessHomePage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					businessHomePage = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "Children" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// Children uses the same loop as Categories: every String child is appended,
					// empty text included.
					while(true) 
					{
						if(reader.IsStartElement())
						{
							if(reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
							{
								string child = reader.ReadString();
								children.Add(child);
							}
						}

						if(reader.LocalName == "Children" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" &&  (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "Companies" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// Companies follows the same pattern, appending to the list created with the
					// object.
					while (true) 
					{
						if (reader.IsStartElement())
						{
							if (reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
							{
								string company = reader.ReadString();
								companies.Add (company);
							}
						}
						
						if (reader.LocalName == "Companies" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read ();
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "Department" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					department = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "Generation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					generation = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "ImAddresses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// Entries keyed ImAddress1 to ImAddress3 fill the three address fields; other
					// keys and empty values are ignored.
					while(true) 
					{
						if(reader.IsStartElement())
						{
							if(reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
							{
								// Read before ReadString for the same reason as in the
								// PhoneNumbers loop.
								string key = reader.GetAttribute("Key");
								string value = reader.ReadString();

								if (key == "ImAddress1" && value != null && value.Length > 0) 
								{
									instantMessengerAddress1 = value;
								}
								else if (key == "ImAddress2" && value != null && value.Length > 0) 
								{
									instantMessengerAddress2 = value;
								}
								else if (key == "ImAddress3" && value != null && value.Length > 0) 
								{
									instantMessengerAddress3 = value;
								}
							}
						}

						if(reader.LocalName == "ImAddresses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" &&  (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "JobTitle" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					jobTitle = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "Manager" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					manager = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "Mileage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					mileage = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "OfficeLocation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					officeLocation = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "PostalAddressIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					string value = reader.ReadString();
					// The element text is passed on unconditionally, including an empty string.
					selectedMailingAddress = global::EnumStrings.GetSelectedMailingAddress(value);
				}
				else if (reader.IsStartElement () && reader.LocalName == "Profession" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					profession = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "SpouseName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					spouseName = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "Surname" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					surname = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "WeddingAnniversary" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString();
					weddingAnniversary = Util.ParseDateTime (value);
				}
				else if (reader.IsStartElement () && reader.LocalName == "Alias" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					alias = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "DirectoryId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					directoryId = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "ManagerMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// Built by Mailbox's reader constructor and exposed only through the get-only
					// ManagerMailbox property.
					managerMailbox = new Mailbox(reader);
				}
				else if (reader.IsStartElement () && reader.LocalName == "MSExchangeCertificate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString();
					if (value != null && value.Length > 0) 
					{
						// Same base64 handling as photo and userSMIMECertificate: empty text
						// leaves null, and invalid text throws.
						msExchangeCertificate = Convert.FromBase64String (value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "Notes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					notes = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "PhoneticFullName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					phoneticFullName = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "PhoneticFirstName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					phoneticFirstName = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "PhoneticLastName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{	
					phoneticLastName = reader.ReadString();
				}
				else if (reader.IsStartElement () && reader.LocalName == "Photo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString();
					if (value != null && value.Length > 0) 
					{
						// The photo bytes are decoded once here and kept as an array.
						photo = Convert.FromBase64String (value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "UserSMIMECertificate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString();
					if (value != null && value.Length > 0) 
					{
						userSMIMECertificate = Convert.FromBase64String (value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "EmailAddresses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// Entries keyed EmailAddress1 to EmailAddress3 fill only the address fields;
					// display names, display-as values and types arrive only through extended
					// properties.
					while (true) 
					{
						if (reader.IsStartElement())
						{
							if (reader.LocalName == "Entry" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
							{
								string key = reader.GetAttribute("Key");
								string value = reader.ReadString();

								if (key == "EmailAddress1" && value != null && value.Length > 0) 
								{
									email1Address = value;
								}
								else if (key == "EmailAddress2" && value != null && value.Length > 0)
								{
									email2Address = value;
								}
								else if (key == "EmailAddress3" && value != null && value.Length > 0)
								{
									email3Address = value;
								}
							}
						}

						if (reader.LocalName == "EmailAddresses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read ();
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "IsAssociated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString ();	
					if (value != null && value.Length > 0) 
					{
						isAssociated = Boolean.Parse (value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "WebClientReadFormQueryString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					webClientReadFormQueryString = reader.ReadString ();	
				}
				else if (reader.IsStartElement () && reader.LocalName == "WebClientEditFormQueryString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					webClientEditFormQueryString = reader.ReadString ();	
				}
				else if (reader.IsStartElement () && reader.LocalName == "ConversationId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// ConversationId reuses the ItemId reader constructor, with its own element
					// name passed in.
					conversationId = new ItemId (reader, "ConversationId");
				}
				else if (reader.IsStartElement () && reader.LocalName == "Culture" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					culture = reader.ReadString ();	
				}
				else if (reader.IsStartElement () && reader.LocalName == "UniqueBody" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// UniqueBody and TextBody reuse the Body reader constructor, with the element
					// name passed in.
					uniqueBody = new Body(reader, "UniqueBody");
				}
				else if (reader.IsStartElement () && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					effectiveRights = new EffectiveRights (reader);
				}
				else if (reader.IsStartElement () && reader.LocalName == "LastModifiedName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					lastModifierName = reader.ReadString ();	
				}
				else if (reader.IsStartElement () && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString ();	
					lastModifiedTime = Util.ParseDateTime (value);
				}
				else if (reader.IsStartElement () && reader.LocalName == "Flag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					flag = new Flag (reader);
				}
				else if (reader.IsStartElement () && reader.LocalName == "StoreEntryId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					storeEntryId = reader.ReadString ();	
				}
				else if (reader.IsStartElement () && reader.LocalName == "PolicyTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// PolicyTag is stored in retentionTag; ToXml writes it back under the
					// PolicyTag name.
					retentionTag = new RetentionTag (reader);
				}
				else if (reader.IsStartElement () && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					archiveTag = new RetentionTag (reader);
				}
				else if (reader.IsStartElement () && reader.LocalName == "DateTimeCreated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString ();	
					createdTime = Util.ParseDateTime (value);
				}
				else if (reader.IsStartElement () && reader.LocalName == "Preview" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					preview = reader.ReadString ();	
				}
				else if (reader.IsStartElement () && reader.LocalName == "IconIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString ();	
					if (value != null && value.Length > 0) 
					{
						iconIndex = ExchangeEnumStrings.ParseIconIndex (value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "FlagIcon" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString ();	
					if (value != null && value.Length > 0) 
					{
						// FlagIcon goes through the same icon-index converter as IconIndex, with
						// the same empty-text guard.
						flagIcon = ExchangeEnumStrings.ParseIconIndex (value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "IsClutter" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString ();	
					if (value != null && value.Length > 0) 
					{
						isClutter = Boolean.Parse (value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "HasBlockedImages" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString ();	
					if (value != null && value.Length > 0) 
					{
						hasBlockedImages = Boolean.Parse (value);
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "TextBody" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					textBody = new Body (reader, "TextBody");
				}
				else if (reader.IsStartElement () && reader.LocalName == "InferenceClassification" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					string value = reader.ReadString ();	
					if (value != null && value.Length > 0) 
					{
						inferenceClassification = value;
					}
				}
				else if (reader.IsStartElement () && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types") 
				{
					// The ExtendedProperty reader constructor decides whether the path is a tag or
					// a named id. The branches below copy selected values into typed fields before
					// the property itself is kept.
					ExtendedProperty extendedProperty = new ExtendedProperty (reader);

					if (extendedProperty.PropertyPath is PropertyTag) 
					{
						PropertyTag tag = (PropertyTag)extendedProperty.PropertyPath;

						// A tag matches only when both its number and its type agree with the
						// MapiPropertyTag constant, so the same tag number with another type is
						// not mapped.
						if (tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && tag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
						{
							displayName = extendedProperty.Value;
						}
						else if (tag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && tag.Type == MapiPropertyTag.PR_ENTRYID.Type)
						{
							entryId = extendedProperty.Value;
						}
						else if (tag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && tag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
						{
							searchKey = extendedProperty.Value;
						}
						else if (tag.Tag == MapiPropertyTag.PR_HTML.Tag && tag.Type == MapiPropertyTag.PR_HTML.Type)
						{
							// If an HTML Body element was already read, its text wins over this
							// property. Otherwise the value is treated as base64 UTF-8 bytes; for
							// example, PGI+ decodes to the three bytes of <b>, so bodyHtmlText
							// becomes <b>. The first path applies only when Body precedes this
							// property in the document.
							if (body != null && body.Type == BodyType.Html) 
							{
								bodyHtmlText = body.Text;
							}
							else
							{
								string html = extendedProperty.Value;
								
								if (html != null && html.Length > 0) 
								{
									byte[] bytes = Convert.FromBase64String (html);
									bodyHtmlText = System.Text.Encoding.UTF8.GetString (bytes, 0, bytes.Length);	
								}
							}
						}
						else if (tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
						{
							bodyPlainText = extendedProperty.Value;
						}
						else if (tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
						{
							comment = extendedProperty.Value;
						}
						else if (tag.Tag == MapiPropertyTag.PR_GENDER.Tag && tag.Type == MapiPropertyTag.PR_GENDER.Type)
						{
							string id = extendedProperty.Value;
							if (id != null && id.Length > 0)
							{
								// Empty values are skipped; the conversion itself is done by
								// EnumUtil.ParseGender.
								gender = EnumUtil.ParseGender (extendedProperty.Value);
							}
						}
						else if (tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME_PREFIX.Tag && tag.Type == MapiPropertyTag.PR_DISPLAY_NAME_PREFIX.Type)
						{
							title = extendedProperty.Value;
						}
					}
					else if (extendedProperty.PropertyPath is PropertyId) 
					{
						PropertyId propertyId = (PropertyId)extendedProperty.PropertyPath;

						// Named properties match on id, Address property set and string type
						// together. A property with the same id in another set or with another
						// type is kept but not mapped.
						if (propertyId.Id == 32794 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							homeAddress = extendedProperty.Value;
						}
						else if (propertyId.Id == 32795 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							businessAddress = extendedProperty.Value;
						}
						else if (propertyId.Id == 32796 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							otherAddress = extendedProperty.Value;
						}
						else if (propertyId.Id == 32899 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							// This can overwrite email1Address taken from an EmailAddresses entry
							// read earlier, and a later entry can overwrite it in turn.
							email1Address = extendedProperty.Value;
						}
						else if (propertyId.Id == 32915 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email2Address = extendedProperty.Value;
						}
						else if (propertyId.Id == 32931 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email3Address = extendedProperty.Value;
						}
						else if (propertyId.Id == 32900 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email1DisplayName = extendedProperty.Value;
						}
						else if (propertyId.Id == 32916 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email2DisplayName = extendedProperty.Value;
						}
						else if (propertyId.Id == 32932 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email3DisplayName = extendedProperty.Value;
						}
						else if (propertyId.Id == 32896 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email1DisplayAs = extendedProperty.Value;
						}
						else if (propertyId.Id == 32912 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email2DisplayAs = extendedProperty.Value;
						}
						else if (propertyId.Id == 32928 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email3DisplayAs = extendedProperty.Value;
						}
						else if (propertyId.Id == 32898 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email1Type = extendedProperty.Value;
						}
						else if (propertyId.Id == 32914 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email2Type = extendedProperty.Value;
						}
						else if (propertyId.Id == 32930 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.String)
						{
							email3Type = extendedProperty.Value;
						}
						else if (propertyId.Id == 32789 && propertyId.Set == StandardPropertySet.Address && propertyId.Type == MapiPropertyType.Boolean)
						{
							string hasPictureValue = extendedProperty.Value;

							if (hasPictureValue != null && hasPictureValue.Length > 0)
							{
								hasPicture = Boolean.Parse (hasPictureValue);	
							}
						}
					}
					
					// Every extended property is kept, mapped or not. ToXml re-emits the whole
					// list after the properties it builds from fields.
					extendedProperties.Add (extendedProperty);
				}

				// Closing test for the whole item. It also fires on the first pass for an empty
				// Contact element.
				if (reader.LocalName == "Contact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read ();
			}
		}

		/// <summary>
		/// Builds the Contact fragment by string concatenation in a fixed order. First come the
		/// item fields, then the extended properties built from fields, the kept extendedProperties
		/// list, flag and tags, creation time, and finally the contact elements. String values go
		/// through Util.EscapeXml, while enum text comes from the converters and is not escaped.
		/// </summary>
		internal override string ToXml ()
		{
			// Despite its name, this variable accumulates the entire output, closing tag included.
			string prefix = "<exchange:Contact>";
			
			// MIME content comes first and is rendered by its own ToXml.
			if (mimeContent != null) 
			{
				prefix += mimeContent.ToXml ();
			}
			
			if (itemClass != null) 
			{
				prefix +="<exchange:ItemClass>" + Util.EscapeXml (itemClass) + "</exchange:ItemClass>";
			}
			
			if (subject != null) 
			{
				prefix +="<exchange:Subject>" + Util.EscapeXml (subject) + "</exchange:Subject>";
			}

			// None is the omit marker for both sensitivity and importance.
			if (sensitivity != Sensitivity.None) 
			{
				prefix +="<exchange:Sensitivity>" + EnumConverter.FormatSensitivity (sensitivity) + "</exchange:Sensitivity>";
			}

			if (body != null) 
			{
				prefix += body.ToXml ();
			}
			
			// Null entries are skipped, so a list holding only nulls still produces an empty
			// Categories element.
			if (categories.Count > 0) 
			{
				prefix +="<exchange:Categories>";
				
				for (int i = 0; i < categories.Count; i++) 
				{
					if (categories[i] != null) 
					{
						prefix +="<exchange:String>" + Util.EscapeXml(categories[i]) + "</exchange:String>"; 
					}
				}
				
				prefix +="</exchange:Categories>";
			}
			
			if (importance != Importance.None) 
			{
				prefix +="<exchange:Importance>" + EnumConverter.FormatImportance(importance) + "</exchange:Importance>";
			}

			// displayName is sent as the PR_DISPLAY_NAME extended property rather than as a
			// DisplayName element.
			if (displayName != null) 
			{
				ExtendedProperty displayNameProperty = new ExtendedProperty (MapiPropertyTag.PR_DISPLAY_NAME, displayName);
				prefix += displayNameProperty.ToString ();
			}

			// comment enters only through PR_COMMENT and leaves the same way.
			if (comment != null) 
			{
				ExtendedProperty commentProperty = new ExtendedProperty (MapiPropertyTag.PR_COMMENT, comment);
				prefix += commentProperty.ToString ();
			}

			// Each email field is emitted separately, so setting Email1Address alone sends exactly
			// one property.
			if (email1Address != null) 
			{
				ExtendedProperty email1AddressProperty = new ExtendedProperty (ContactPropertyPath.Email1Address, email1Address);
				prefix += email1AddressProperty.ToString ();
			}

			if (email2Address != null) 
			{
				ExtendedProperty email2AddressProperty = new ExtendedProperty (ContactPropertyPath.Email2Address, email2Address);
				prefix += email2AddressProperty.ToString ();
			}

			if (email3Address != null) 
			{
				ExtendedProperty email3AddressProperty = new ExtendedProperty (ContactPropertyPath.Email3Address, email3Address);
				prefix += email3AddressProperty.ToString ();
			}

			if (email1DisplayName != null) 
			{
				ExtendedProperty email1DisplayNameProperty = new ExtendedProperty (ContactPropertyPath.Email1DisplayName, email1DisplayName);
				prefix += email1DisplayNameProperty.ToString ();
			}

			if (email2DisplayName != null) 
			{
				ExtendedProperty email2DisplayNameProperty = new ExtendedProperty (ContactPropertyPath.Email2DisplayName, email2DisplayName);
				prefix += email2DisplayNameProperty.ToString ();
			}

			if (email3DisplayName != null) 
			{
				ExtendedProperty email3DisplayNameProperty = new ExtendedProperty (ContactPropertyPath.Email3DisplayName, email3DisplayName);
				prefix += email3DisplayNameProperty.ToString ();
			}

			if (email1DisplayAs != null) 
			{
				ExtendedProperty email1DisplayAsProperty = new ExtendedProperty (ContactPropertyPath.Email1DisplayAs, email1DisplayAs);
				prefix += email1DisplayAsProperty.ToString ();
			}

			if (email2DisplayAs != null) 
			{
				ExtendedProperty email2DisplayAsProperty = new ExtendedProperty (ContactPropertyPath.Email2DisplayAs, email2DisplayAs);
				prefix += email2DisplayAsProperty.ToString ();
			}

			if (email3DisplayAs != null) 
			{
				ExtendedProperty email3DisplayAsProperty = new ExtendedProperty (ContactPropertyPath.Email3DisplayAs, email3DisplayAs);
				prefix += email3DisplayAsProperty.ToString ();
			}

			if (email1Type != null) 
			{
				ExtendedProperty email1TypeProperty = new ExtendedProperty (ContactPropertyPath.Email1Type, email1Type);
				prefix += email1TypeProperty.ToString ();
			}

			if (email2Type != null) 
			{
				ExtendedProperty email2TypeProperty = new ExtendedProperty (ContactPropertyPath.Email2Type, email2Type);
				prefix += email2TypeProperty.ToString ();
			}

			if (email3Type != null) 
			{
				ExtendedProperty email3TypeProperty = new ExtendedProperty (ContactPropertyPath.Email3Type, email3Type);
				prefix += email3TypeProperty.ToString ();
			}

			// Only a true value is sent, and it is sent as the fixed string "true".
			if (hasPicture) 
			{
				ExtendedProperty hasPictureProperty = new ExtendedProperty (ContactPropertyPath.HasPicture, "true");
				prefix += hasPictureProperty.ToString ();
			}

			if (gender != Gender.None) 
			{
				// The gender text comes from EnumStrings.GetGender, not from the EnumUtil parser
				// used when reading.
				ExtendedProperty genderProperty = new ExtendedProperty (ContactPropertyPath.Gender, global::EnumStrings.GetGender (gender));
				prefix += genderProperty.ToString ();
			}

			if (title != null) 
			{
				ExtendedProperty titleProperty = new ExtendedProperty (ContactPropertyPath.Title, title);
				prefix += titleProperty.ToString ();
			}
			
			// Kept and caller-added extended properties follow the ones built from fields, in list
			// order.
			for (int i=0; i < extendedProperties.Count; i++) 
			{
				prefix += extendedProperties[i].ToString ();
			}

			// The flag renders itself with its own ToXml.
			if (flag != null) 
			{
				prefix += flag.ToXml ();
			}

			if (retentionTag != null) 
			{
				// Both tag objects render themselves under the element name passed here, so one
				// type serves both PolicyTag and ArchiveTag.
				prefix += retentionTag.ToXml ("PolicyTag");
			}

			if (archiveTag != null) 
			{
				prefix += archiveTag.ToXml ("ArchiveTag");
			}

			// Creation time is converted to UTC and formatted with millisecond precision and a Z
			// suffix, inside a CreateTimeZone element that carries the offset PT0H.
			if (createdTime != DateTime.MinValue) 
			{
				prefix +="<exchange:CreateTimeZone offset = \"PT0H\">";
				prefix += createdTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
				prefix +="</exchange:CreateTimeZone>";
			}

			if (fileAs != null) 
			{
				prefix +="<exchange:FileAs>" + Util.EscapeXml (fileAs) + "</exchange:FileAs>";
			}

			if (fileAsMapping != FileAsMapping.None) 
			{
				// The enum overload of ParseFileAsMapping supplies the element text.
				prefix +="<exchange:FileAsMapping>" + EnumUtil.ParseFileAsMapping (fileAsMapping) + "</exchange:FileAsMapping>";
			}
			
			if (givenName != null) 
			{
				prefix +="<exchange:GivenName>" + Util.EscapeXml (givenName) + "</exchange:GivenName>";
			}
			
			if (initials != null) 
			{
				prefix +="<exchange:Initials>" + Util.EscapeXml (initials) + "</exchange:Initials>";
			}
			
			if (middleName != null) 
			{
				prefix +="<exchange:MiddleName>" + Util.EscapeXml (middleName) + "</exchange:MiddleName>";
			}
			
			if (nickname != null) 
			{
				prefix +="<exchange:Nickname>" + Util.EscapeXml (nickname) + "</exchange:Nickname>";
			}
			
			if (companyName != null) 
			{
				prefix +="<exchange:CompanyName>" + Util.EscapeXml (companyName) + "</exchange:CompanyName>";
			}

			// The wrapper is written only if at least one of the fifteen parts is set. For
			// example, with only businessAddressCity set to Oslo, the output is PhysicalAddresses
			// containing one Business Entry with just City Oslo.
			if (homeAddressStreet != null || homeAddressCity != null || homeAddressState != null || homeAddressCountry != null || homeAddressPostalCode != null || businessAddressStreet != null || businessAddressCity != null || businessAddressState != null || businessAddressCountry != null || businessAddressPostalCode != null || otherAddressStreet != null || otherAddressCity != null || otherAddressState != null || otherAddressCountry != null || otherAddressPostalCode != null) 
			{
				prefix +="<exchange:PhysicalAddresses>";

				// Each key's Entry appears only when one of its own five parts is set. Its
				// children are written in the order Street, City, State, CountryOrRegion,
				// PostalCode.
				if (homeAddressStreet != null || homeAddressCity != null || homeAddressState != null || homeAddressCountry != null || homeAddressPostalCode != null) 
				{
					prefix +="<exchange:Entry Key=\"Home\">";
					
					if (homeAddressStreet != null) 
					{
						prefix +="<exchange:Street>" + Util.EscapeXml (homeAddressStreet) + "</exchange:Street>";
					}
					
					if (homeAddressCity != null) 
					{
						prefix +="<exchange:City>" + Util.EscapeXml (homeAddressCity) + "</exchange:City>";
					}
					
					if (homeAddressState != null) 
					{
						prefix +="<exchange:State>" + Util.EscapeXml (homeAddressState) + "</exchange:State>";
					}
					
					if (homeAddressCountry != null) 
					{
						prefix +="<exchange:CountryOrRegion>" + Util.EscapeXml (homeAddressCountry) + "</exchange:CountryOrRegion>";
					}
					
					if (homeAddressPostalCode != null) 
					{
						prefix +="<exchange:PostalCode>" + Util.EscapeXml (homeAddressPostalCode) + "</exchange:PostalCode>";
					}
					
					prefix +="</exchange:Entry>";
				}

				if (businessAddressStreet != null || businessAddressCity != null || businessAddressState != null || businessAddressCountry != null || businessAddressPostalCode != null) 
				{
					prefix +="<exchange:Entry Key=\"Business\">";
					
					if (businessAddressStreet != null) 
					{
						prefix +="<exchange:Street>" + Util.EscapeXml (businessAddressStreet) + "</exchange:Street>";
					}
					
					if (businessAddressCity != null) 
					{
						prefix +="<exchange:City>" + Util.EscapeXml (businessAddressCity) + "</exchange:City>";
					}
					
					if (businessAddressState != null)
					{
						prefix +="<exchange:State>" + Util.EscapeXml (businessAddressState) + "</exchange:State>";
					}
					
					if (businessAddressCountry != null) 
					{
						prefix +="<exchange:CountryOrRegion>" + Util.EscapeXml (businessAddressCountry) + "</exchange:CountryOrRegion>";
					}
					
					if (businessAddressPostalCode != null) 
					{
						prefix +="<exchange:PostalCode>" + Util.EscapeXml (businessAddressPostalCode) + "</exchange:PostalCode>";
					}
					
					prefix +="</exchange:Entry>";
				}

				if(otherAddressStreet != null || otherAddressCity != null || otherAddressState != null || otherAddressCountry != null || otherAddressPostalCode != null) 
				{
					prefix +="<exchange:Entry Key=\"Other\">";
					
					if (otherAddressStreet != null) 
					{
						prefix +="<exchange:Street>" + Util.EscapeXml (otherAddressStreet) + "</exchange:Street>";
					}
					
					if (otherAddressCity != null) 
					{
						prefix +="<exchange:City>" + Util.EscapeXml (otherAddressCity) + "</exchange:City>";
					}
					
					if (otherAddressState != null) 
					{
						prefix +="<exchange:State>" + Util.EscapeXml (otherAddressState) + "</exchange:State>";
					}
					
					if (otherAddressCountry != null) 
					{
						prefix +="<exchange:CountryOrRegion>" + Util.EscapeXml (otherAddressCountry) + "</exchange:CountryOrRegion>";
					}
					
					if (otherAddressPostalCode != null) 
					{
						prefix +="<exchange:PostalCode>" + Util.EscapeXml (otherAddressPostalCode) + "</exchange:PostalCode>";
					}
					
					prefix +="</exchange:Entry>";
				}
				
				prefix +="</exchange:PhysicalAddresses>";
			}

			// The condition lists all nineteen phone fields, so the PhoneNumbers wrapper never
			// appears without at least one entry inside it.
			if (assistantPhone != null || businessFax != null || businessPhone != null || businessPhone2 != null || callbackPhone != null || carPhone != null || companyPhone != null || homeFax != null || homePhone != null || homePhone2 != null || isdn != null || mobilePhone != null || otherFax != null || otherPhone != null || pager != null || primaryPhone != null || radioPhone != null || telex != null || ttyTddPhone != null) 
			{
				prefix +="<exchange:PhoneNumbers>";

				if (assistantPhone != null) 
				{
					// Key attributes are literal and values are escaped. The keys mirror exactly
					// those ParseElement accepts, so a parsed number is written back under the key
					// it came from.
					prefix +="<exchange:Entry Key=\"AssistantPhone\">" + Util.EscapeXml (assistantPhone) + "</exchange:Entry>";
				}
				
				if (businessFax != null) 
				{
					prefix +="<exchange:Entry Key=\"BusinessFax\">" + Util.EscapeXml (businessFax) + "</exchange:Entry>";
				}
				
				if (businessPhone != null) 
				{
					prefix +="<exchange:Entry Key=\"BusinessPhone\">" + Util.EscapeXml (businessPhone) + "</exchange:Entry>";
				}
				
				if (businessPhone2 != null) 
				{
					prefix +="<exchange:Entry Key=\"BusinessPhone2\">" + Util.EscapeXml (businessPhone2) + "</exchange:Entry>";
				}
				
				if (callbackPhone != null) 
				{
					prefix +="<exchange:Entry Key=\"Callback\">" + Util.EscapeXml (callbackPhone) + "</exchange:Entry>";
				}
				
				if (carPhone != null) 
				{
					prefix +="<exchange:Entry Key=\"CarPhone\">" + Util.EscapeXml (carPhone) + "</exchange:Entry>";
				}
				
				if (companyPhone != null) 
				{
					prefix +="<exchange:Entry Key=\"CompanyPhone\">" + Util.EscapeXml (companyPhone) + "</exchange:Entry>";
				}
				
				if (homeFax != null) 
				{
					prefix +="<exchange:Entry Key=\"HomeFax\">" + Util.EscapeXml (homeFax) + "</exchange:Entry>";
				}
				
				if (homePhone != null) 
				{
					prefix +="<exchange:Entry Key=\"HomePhone\">" + Util.EscapeXml (homePhone) + "</exchange:Entry>";
				}
				
				if (homePhone2 != null) 
				{
					prefix +="<exchange:Entry Key=\"HomePhone2\">" + Util.EscapeXml (homePhone2) + "</exchange:Entry>";
				}
				
				if (isdn != null) 
				{
					prefix +="<exchange:Entry Key=\"Isdn\">" + Util.EscapeXml (isdn) + "</exchange:Entry>";
				}
				
				if (mobilePhone != null) 
				{
					prefix +="<exchange:Entry Key=\"MobilePhone\">" + Util.EscapeXml (mobilePhone) + "</exchange:Entry>";
				}
				
				if (otherFax != null) 
				{
					prefix +="<exchange:Entry Key=\"OtherFax\">" + Util.EscapeXml (otherFax) + "</exchange:Entry>";
				}
				
				if (otherPhone != null) 
				{
					prefix +="<exchange:Entry Key=\"OtherTelephone\">" + Util.EscapeXml (otherPhone) + "</exchange:Entry>";
				}
				
				if (pager != null) 
				{
					prefix +="<exchange:Entry Key=\"Pager\">" + Util.EscapeXml (pager) + "</exchange:Entry>";
				}
				
				if (primaryPhone != null) 
				{
					prefix +="<exchange:Entry Key=\"PrimaryPhone\">" + Util.EscapeXml (primaryPhone) + "</exchange:Entry>";
				}
				
				if (radioPhone != null) 
				{
					prefix +="<exchange:Entry Key=\"RadioPhone\">" + Util.EscapeXml (radioPhone) + "</exchange:Entry>";
				}
				
				if (telex != null) 
				{
					prefix +="<exchange:Entry Key=\"Telex\">" + Util.EscapeXml (telex) + "</exchange:Entry>";
				}
				
				if (ttyTddPhone != null) 
				{
					prefix +="<exchange:Entry Key=\"TtyTddPhone\">" + Util.EscapeXml (ttyTddPhone) + "</exchange:Entry>";
				}

				prefix +="</exchange:PhoneNumbers>";
			}
			
			if (assistantName != null) 
			{
				prefix +="<exchange:AssistantName>" + Util.EscapeXml (assistantName) + "</exchange:AssistantName>";
			}
			
			if (birthday != DateTime.MinValue) 
			{
				// A Local birthday of 1990-05-01 00:00 on a machine at UTC+2 is written as
				// 1990-04-30T22:00:00.000Z. ToUniversalTime treats an Unspecified value as local
				// and leaves a Utc value unchanged.
				prefix +="<exchange:Birthday>" + birthday.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "</exchange:Birthday>";
			}
			
			if (businessHomePage != null) 
			{
				prefix +="<exchange:BusinessHomePage>" + Util.EscapeXml (businessHomePage) + "</exchange:BusinessHomePage>";
			}
			
			// Null names are skipped, as in Categories.
			if (children.Count > 0) 
			{
				prefix +="<exchange:Children>";
				
				for (int i = 0; i < children.Count; i++) 
				{
					if (children[i] != null) 
					{
						prefix +="<exchange:String>" + Util.EscapeXml(children[i]) + "</exchange:String>"; 
					}
				}
				
				prefix +="</exchange:Children>";
			}
			
			// Same rule for companies: an empty wrapper is possible only when every entry is null.
			if (companies.Count > 0) 
			{
				prefix +="<exchange:Companies>";
				
				for (int i = 0; i < companies.Count; i++) 
				{
					if (companies[i] != null) 
					{
						prefix +="<exchange:String>" + Util.EscapeXml (companies[i]) + "</exchange:String>"; 
					}
				}
				
				prefix +="</exchange:Companies>";
			}
			
			if (department != null) 
			{
				prefix +="<exchange:Department>" + Util.EscapeXml (department) + "</exchange:Department>";
			}
			
			if (generation != null) 
			{
				prefix +="<exchange:Generation>" + Util.EscapeXml (generation) + "</exchange:Generation>";
			}
			
			// Any of the three IM fields being non-null produces the wrapper, and only the
			// non-null entries go inside.
			if(instantMessengerAddress1 != null || instantMessengerAddress2 != null || instantMessengerAddress3 != null) 
			{
				prefix +="<exchange:ImAddresses>";

				if (instantMessengerAddress1 != null) 
				{
					prefix +="<exchange:Entry Key=\"ImAddress1\">" + Util.EscapeXml (instantMessengerAddress1) + "</exchange:Entry>";
				}

				if (instantMessengerAddress2 != null) 
				{
					prefix +="<exchange:Entry Key=\"ImAddress2\">" + Util.EscapeXml (instantMessengerAddress2) + "</exchange:Entry>";
				}

				if (instantMessengerAddress3 != null) 
				{
					prefix +="<exchange:Entry Key=\"ImAddress3\">" + Util.EscapeXml (instantMessengerAddress3) + "</exchange:Entry>";
				}

				prefix +="</exchange:ImAddresses>";
			}
			
			if (jobTitle != null) 
			{
				prefix +="<exchange:JobTitle>" + Util.EscapeXml (jobTitle) + "</exchange:JobTitle>";
			}
			
			if (manager != null) 
			{
				prefix +="<exchange:Manager>" + Util.EscapeXml (manager) + "</exchange:Manager>";
			}
			
			if (mileage != null) 
			{
				prefix +="<exchange:Mileage>" + Util.EscapeXml (mileage) + "</exchange:Mileage>";
			}
			
			if (officeLocation != null) 
			{
				prefix +="<exchange:OfficeLocation>" + Util.EscapeXml (officeLocation) + "</exchange:OfficeLocation>";
			}
			
			if (selectedMailingAddress != SelectedMailingAddress.None) 
			{
				// The enum text comes from EnumStrings.GetSelectedMailingAddress, the counterpart
				// of the call in ParseElement.
				prefix +="<exchange:PostalAddressIndex>" + global::EnumStrings.GetSelectedMailingAddress(selectedMailingAddress) + "</exchange:PostalAddressIndex>";
			}
			
			if (profession != null) 
			{
				prefix +="<exchange:Profession>" + Util.EscapeXml (profession) + "</exchange:Profession>";
			}
			
			if (spouseName != null) 
			{
				prefix +="<exchange:SpouseName>" + Util.EscapeXml (spouseName) + "</exchange:SpouseName>";
			}
			
			if (surname != null) 
			{
				prefix +="<exchange:Surname>" + Util.EscapeXml (surname) + "</exchange:Surname>";
			}
			
			if (weddingAnniversary != DateTime.MinValue) 
			{
				// Formatted in the same UTC, millisecond, Z-suffixed form as Birthday.
				prefix +="<exchange:WeddingAnniversary>" + weddingAnniversary.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "</exchange:WeddingAnniversary>";
			}

			// The closing tag is appended last, so every optional part above must be appended
			// before this point.
			prefix += "</exchange:Contact>";
			
			return prefix;
		}

		public override string ToString ()
		{
			// Returns the subject whenever it is not null, including an empty string.
			if (subject != null)
			{
				return subject;
			}

			// With no subject, the base implementation supplies the text.
			return base.ToString ();
		}

		/// <summary>
		/// Gets or sets the file as value. File as is a name used by the messaging system to store and organize contacts within a list.
		/// </summary>
		public string FileAs 
		{
			get 
			{ 
				// Null means ToXml sends no FileAs element.
				return fileAs;
			}

			set
			{
				fileAs =  value;
			}
		}

		/// <summary>
		/// Gets or sets the file as mapping value.
		/// </summary>
		public FileAsMapping FileAsMapping
		{
			get 
			{ 
				// Setting None removes FileAsMapping from the ToXml output.
				return fileAsMapping;
			}

			set
			{
				fileAsMapping =  value;
			}
		}

		/// <summary>
		/// Gets or sets the given name value.
		/// </summary>
		public string GivenName 
		{
			get 
			{ 
				// Null omits GivenName; any other value is escaped on write.
				return givenName;
			}

			set
			{
				givenName =  value;
			}
		}

		/// <summary>
		/// Gets or sets the initials value.
		/// </summary>
		public string Initials 
		{
			get 
			{ 
				return initials;
			}

			set
			{
				initials =  value;
			}
		}

		/// <summary>
		/// Gets or sets the middle name value.
		/// </summary>
		public string MiddleName 
		{
			get 
			{ 
				return middleName;
			}

			set
			{
				middleName =  value;
			}
		}

		/// <summary>
		/// Gets or sets the nickname value.
		/// </summary>
		public string Nickname 
		{
			get 
			{ 
				return nickname;
			}

			set
			{
				nickname =  value;
			}
		}

		/// <summary>
		/// Gets or sets a complete name object that specifies each element within a fully structured name.
		/// </summary>
		public CompleteName CompleteName 
		{
			get 
			{ 
				// Only parsing fills this from a response; a value set here is not written by
				// ToXml.
				return completeName;
			}

			set
			{
				completeName =  value;
			}
		}

		/// <summary>
		/// Gets or sets the company name value.
		/// </summary>
		public string CompanyName 
		{
			get 
			{ 
				return companyName;
			}

			set
			{
				companyName =  value;
			}
		}

		/// <summary>
		/// Gets or sets the home address value.
		/// </summary>
		public string HomeAddress 
		{
			get 
			{ 
				// Filled from an Address-set extended property when parsing. ToXml emits no
				// element for this field, so a value set through the setter is not sent by it.
				return homeAddress;
			}

			set
			{
				homeAddress =  value;
			}
		}

		/// <summary>
		/// Gets or sets the business address value.
		/// </summary>
		public string BusinessAddress 
		{
			get 
			{ 
				// Same as HomeAddress, for the business address.
				return businessAddress;
			}

			set
			{
				businessAddress =  value;
			}
		}

		/// <summary>
		/// Gets or sets the other address value.
		/// </summary>
		public string OtherAddress 
		{
			get 
			{ 
				// Same as HomeAddress, for the other address.
				return otherAddress;
			}

			set
			{
				otherAddress =  value;
			}
		}

		/// <summary>
		/// Gets or sets the home physical address street value.
		/// </summary>
		public string HomeAddressStreet 
		{
			get 
			{ 
				// Any non-null home part makes ToXml write the Home entry, including parts that
				// are empty strings.
				return homeAddressStreet;
			}

			set
			{
				homeAddressStreet =  value;
			}
		}

		/// <summary>
		/// Gets or sets the home physical address city value.
		/// </summary>
		public string HomeAddressCity 
		{
			get 
			{ 
				return homeAddressCity;
			}

			set
			{
				homeAddressCity =  value;
			}
		}

		/// <summary>
		/// Gets or sets the home physical address state value.
		/// </summary>
		public string HomeAddressState 
		{
			get 
			{ 
				return homeAddressState;
			}

			set
			{
				homeAddressState =  value;
			}
		}

		/// <summary>
		/// Gets or sets the home physical address country value.
		/// </summary>
		public string HomeAddressCountry 
		{
			get 
			{ 
				return homeAddressCountry;
			}

			set
			{
				homeAddressCountry =  value;
			}
		}

		/// <summary>
		/// Gets or sets the home physical address postal code value.
		/// </summary>
		public string HomeAddressPostalCode 
		{
			get 
			{ 
				return homeAddressPostalCode;
			}

			set
			{
				homeAddressPostalCode =  value;
			}
		}

		/// <summary>
		/// Gets or sets the business physical address street value.
		/// </summary>
		public string BusinessAddressStreet 
		{
			get 
			{ 
				// Any non-null business part makes ToXml write the Business entry.
				return businessAddressStreet;
			}

			set
			{
				businessAddressStreet =  value;
			}
		}

		/// <summary>
		/// Gets or sets the business physical address city value.
		/// </summary>
		public string BusinessAddressCity 
		{
			get 
			{ 
				return businessAddressCity;
			}

			set
			{
				businessAddressCity =  value;
			}
		}

		/// <summary>
		/// Gets or sets the business physical address state value.
		/// </summary>
		public string BusinessAddressState 
		{
			get 
			{ 
				return businessAddressState;
			}

			set
			{
				businessAddressState =  value;
			}
		}

		/// <summary>
		/// Gets or sets the business address country value.
		/// </summary>
		public string BusinessAddressCountry 
		{
			get 
			{ 
				return businessAddressCountry;
			}

			set
			{
				businessAddressCountry =  value;
			}
		}

		/// <summary>
		/// Gets or sets the business physical address postal code value.
		/// </summary>
		public string BusinessAddressPostalCode 
		{
			get 
			{ 
				return businessAddressPostalCode;
			}

			set
			{
				businessAddressPostalCode =  value;
			}
		}

		/// <summary>
		/// Gets or sets the other physical address street value.
		/// </summary>
		public string OtherAddressStreet 
		{
			get 
			{ 
				// Any non-null other-address part makes ToXml write the Other entry.
				return otherAddressStreet;
			}

			set
			{
				otherAddressStreet =  value;
			}
		}

		/// <summary>
		/// Gets or sets the other physical address city value.
		/// </summary>
		public string OtherAddressCity 
		{
			get 
			{ 
				return otherAddressCity;
			}

			set
			{
				otherAddressCity =  value;
			}
		}

		/// <summary>
		/// Gets or sets the other physical address state value.
		/// </summary>
		public string OtherAddressState 
		{
			get 
			{ 
				return otherAddressState;
			}

			set
			{
				otherAddressState =  value;
			}
		}

		/// <summary>
		/// Gets or sets the other physical address country value.
		/// </summary>
		public string OtherAddressCountry 
		{
			get 
			{ 
				return otherAddressCountry;
			}

			set
			{
				otherAddressCountry =  value;
			}
		}

		/// <summary>
		/// Gets or sets the other physical address postal code value.
		/// </summary>
		public string OtherAddressPostalCode 
		{
			get 
			{ 
				return otherAddressPostalCode;
			}

			set
			{
				otherAddressPostalCode =  value;
			}
		}

		/// <summary>
		/// Gets or sets the assistant phone value.
		/// </summary>
		public string AssistantPhone 
		{
			get 
			{ 
				// Parsing stores only non-empty values here, but the setter accepts an empty
				// string, which ToXml still writes as an AssistantPhone entry with no text.
				return assistantPhone;
			}

			set
			{
				assistantPhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the business fax value.
		/// </summary>
		public string BusinessFax 
		{
			get 
			{ 
				return businessFax;
			}

			set
			{
				businessFax =  value;
			}
		}

		/// <summary>
		/// Gets or sets the business phone value.
		/// </summary>
		public string BusinessPhone 
		{
			get 
			{ 
				return businessPhone;
			}

			set
			{
				businessPhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the business phone 2 value.
		/// </summary>
		public string BusinessPhone2 
		{
			get 
			{ 
				return businessPhone2;
			}

			set
			{
				businessPhone2 =  value;
			}
		}

		/// <summary>
		/// Gets or sets the callback phone value.
		/// </summary>
		public string CallbackPhone 
		{
			get 
			{ 
				// Read and written under the Key Callback.
				return callbackPhone;
			}

			set
			{
				callbackPhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the car phone value.
		/// </summary>
		public string CarPhone 
		{
			get 
			{ 
				return carPhone;
			}

			set
			{
				carPhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the company phone value.
		/// </summary>
		public string CompanyPhone 
		{
			get 
			{ 
				return companyPhone;
			}

			set
			{
				companyPhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the home fax value.
		/// </summary>
		public string HomeFax 
		{
			get 
			{ 
				return homeFax;
			}

			set
			{
				homeFax =  value;
			}
		}

		/// <summary>
		/// Gets or sets the home phone value.
		/// </summary>
		public string HomePhone 
		{
			get 
			{ 
				return homePhone;
			}

			set
			{
				homePhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the home phone 2 value.
		/// </summary>
		public string HomePhone2 
		{
			get 
			{ 
				return homePhone2;
			}

			set
			{
				homePhone2 =  value;
			}
		}

		/// <summary>
		/// Gets or sets the isdn value.
		/// </summary>
		public string Isdn 
		{
			get 
			{ 
				return isdn;
			}

			set
			{
				isdn =  value;
			}
		}

		/// <summary>
		/// Gets or sets the mobile phone value.
		/// </summary>
		public string MobilePhone 
		{
			get 
			{ 
				return mobilePhone;
			}

			set
			{
				mobilePhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the other fax value.
		/// </summary>
		public string OtherFax 
		{
			get 
			{ 
				return otherFax;
			}

			set
			{
				otherFax =  value;
			}
		}

		/// <summary>
		/// Gets or sets the other phone value.
		/// </summary>
		public string OtherPhone 
		{
			get 
			{ 
				// Read and written under the Key OtherTelephone.
				return otherPhone;
			}

			set
			{
				otherPhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the pager value.
		/// </summary>
		public string Pager 
		{
			get 
			{ 
				return pager;
			}

			set
			{
				pager =  value;
			}
		}

		/// <summary>
		/// Gets or sets the primary phone value.
		/// </summary>
		public string PrimaryPhone 
		{
			get 
			{ 
				return primaryPhone;
			}

			set
			{
				primaryPhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the radio phone value.
		/// </summary>
		public string RadioPhone 
		{
			get 
			{ 
				return radioPhone;
			}

			set
			{
				radioPhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the telex value.
		/// </summary>
		public string Telex 
		{
			get 
			{ 
				return telex;
			}

			set
			{
				telex =  value;
			}
		}

		/// <summary>
		/// Gets or sets the tty/tty phone value.
		/// </summary>
		public string TtyTddPhone 
		{
			get 
			{ 
				return ttyTddPhone;
			}

			set
			{
				ttyTddPhone =  value;
			}
		}

		/// <summary>
		/// Gets or sets the assistant name value.
		/// </summary>
		public string AssistantName 
		{
			get 
			{ 
				return assistantName;
			}

			set
			{
				assistantName =  value;
			}
		}

		/// <summary>
		/// Gets or sets the birthday value.
		/// </summary>
		public DateTime Birthday 
		{
			get 
			{ 
				// MinValue, the default, means no Birthday element is written; other values are
				// converted to UTC on write.
				return birthday;
			}

			set
			{
				birthday =  value;
			}
		}

		/// <summary>
		/// Gets or sets the business home page.
		/// </summary>
		public string BusinessHomePage 
		{
			get 
			{ 
				return businessHomePage;
			}

			set
			{
				businessHomePage =  value;
			}
		}

		/// <summary>
		/// Gets the children names of the contact's children.
		/// </summary>
		public IList<string> Children 
		{
			get 
			{ 
				// Returns the list created with the contact, so names are added to it directly;
				// null items are skipped when written.
				return children;
			}
		}

		/// <summary>
		/// Gets the companies list.
		/// </summary>
		public IList<string> Companies 
		{
			get 
			{ 
				// Same behaviour as Children: the returned list is the one ToXml reads.
				return companies;
			}
		}
		
		/// <summary>
		/// Gets or sets the department value.
		/// </summary>
		public string Department 
		{
			get 
			{ 
				return department;
			}

			set
			{
				department =  value;
			}
		}

		/// <summary>
		/// Gets or sets the generation value.
		/// </summary>
		public string Generation 
		{
			get 
			{ 
				return generation;
			}

			set
			{
				generation =  value;
			}
		}

		/// <summary>
		/// Gets or sets the instant messenger address 1 value.
		/// </summary>
		public string InstantMessengerAddress1 
		{
			get 
			{ 
				// If any of the three IM addresses is non-null, ToXml writes the ImAddresses
				// wrapper.
				return instantMessengerAddress1;
			}

			set
			{
				instantMessengerAddress1 =  value;
			}
		}

		/// <summary>
		/// Gets or sets the instant messenger address 2 value.
		/// </summary>
		public string InstantMessengerAddress2 
		{
			get 
			{ 
				return instantMessengerAddress2;
			}

			set
			{
				instantMessengerAddress2 =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the instant messenger address 3 value.
		/// </summary>
		public string InstantMessengerAddress3 
		{
			get 
			{ 
				return instantMessengerAddress3;
			}

			set
			{
				instantMessengerAddress3 =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the job title value.
		/// </summary>
		public string JobTitle 
		{
			get 
			{ 
				return jobTitle;
			}

			set
			{
				jobTitle =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the manager value.
		/// </summary>
		public string Manager 
		{
			get 
			{ 
				return manager;
			}

			set
			{
				manager =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the mileage value.
		/// </summary>
		public string Mileage 
		{
			get 
			{ 
				return mileage;
			}

			set
			{
				mileage =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the office location value.
		/// </summary>
		public string OfficeLocation 
		{
			get 
			{ 
				return officeLocation;
			}

			set
			{
				officeLocation =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the selected physical address. 
		/// </summary>
		public SelectedMailingAddress SelectedMailingAddress 
		{
			get 
			{ 
				// None means ToXml omits PostalAddressIndex.
				return selectedMailingAddress;
			}

			set
			{
				selectedMailingAddress =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the profession value.
		/// </summary>
		public string Profession 
		{
			get 
			{ 
				return profession;
			}

			set
			{
				profession =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the spouse name value.
		/// </summary>
		public string SpouseName 
		{
			get 
			{ 
				return spouseName;
			}

			set
			{
				spouseName =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the surname value.
		/// </summary>
		public string Surname 
		{
			get 
			{ 
				return surname;
			}

			set
			{
				surname =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the wedding anniversary value.
		/// </summary>
		public DateTime WeddingAnniversary 
		{
			get 
			{ 
				// Written like Birthday, and omitted when it is DateTime.MinValue.
				return weddingAnniversary;
			}

			set
			{
				weddingAnniversary =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 1 address value.
		/// </summary>
		public string Email1Address 
		{
			get 
			{ 
				// Written as an extended property, not as an EmailAddresses entry. During parsing
				// either source can set it, and the later one wins.
				return email1Address;
			}

			set
			{
				email1Address =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 2 address value.
		/// </summary>
		public string Email2Address 
		{
			get 
			{ 
				return email2Address;
			}

			set
			{
				email2Address =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 3 address value.
		/// </summary>
		public string Email3Address 
		{
			get 
			{ 
				return email3Address;
			}

			set
			{
				email3Address =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 1 display name value.
		/// </summary>
		public string Email1DisplayName 
		{
			get 
			{ 
				// Read only from an Address-set extended property and written back as one.
				return email1DisplayName;
			}

			set
			{
				email1DisplayName =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 2 display name value.
		/// </summary>
		public string Email2DisplayName 
		{
			get 
			{ 
				return email2DisplayName;
			}

			set
			{
				email2DisplayName =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 3 display name value.
		/// </summary>
		public string Email3DisplayName 
		{
			get 
			{ 
				return email3DisplayName;
			}

			set
			{
				email3DisplayName =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 1 display as value.
		/// </summary>
		public string Email1DisplayAs 
		{
			get 
			{ 
				// Same extended-property round trip as the display name.
				return email1DisplayAs;
			}

			set
			{
				email1DisplayAs =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 2 display as value.
		/// </summary>
		public string Email2DisplayAs 
		{
			get 
			{ 
				return email2DisplayAs;
			}

			set
			{
				email2DisplayAs =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 3 display as value.
		/// </summary>
		public string Email3DisplayAs 
		{
			get 
			{ 
				return email3DisplayAs;
			}

			set
			{
				email3DisplayAs =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 1 type value.
		/// </summary>
		public string Email1Type 
		{
			get 
			{ 
				// Same extended-property round trip; the text is passed through as given.
				return email1Type;
			}

			set
			{
				email1Type =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 2 type value.
		/// </summary>
		public string Email2Type 
		{
			get 
			{ 
				return email2Type;
			}

			set
			{
				email2Type =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the email 3 type value.
		/// </summary>
		public string Email3Type 
		{
			get 
			{ 
				return email3Type;
			}

			set
			{
				email3Type =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets a value that indicates whether the contact has a picture.
		/// </summary>
		public bool HasPicture 
		{
			get 
			{ 
				// Setting false stops ToXml from sending the property at all, rather than sending
				// false.
				return hasPicture;
			}

			set
			{
				hasPicture =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the gender value.
		/// </summary>
		public Gender Gender 
		{
			get 
			{ 
				// None means no gender property is written.
				return gender;
			}

			set
			{
				gender =  value;
			}
		}
		
		/// <summary>
		/// Gets or sets the title value.
		/// </summary>
		public string Title 
		{
			get 
			{ 
				// Read from PR_DISPLAY_NAME_PREFIX and written through ContactPropertyPath.Title.
				return title;
			}

			set
			{
				title =  value;
			}
		}
		
		/// <summary>
		/// Gets the user mailbox alias.
		/// </summary>
		public string Alias 
		{
			get 
			{ 
				// Get-only, so it is set only when a parsed response contains an Alias element.
				return alias;
			}
		}
		
		/// <summary>
		/// Gets the directory object id value.
		/// </summary>
		public string DirectoryId 
		{
			get 
			{ 
				// Get-only; null unless the parsed response contained DirectoryId.
				return directoryId;
			}
		}
		
		/// <summary>
		/// Gets the manager mailbox.
		/// </summary>
		public Mailbox ManagerMailbox 
		{
			get 
			{ 
				// Null unless the parsed response had a ManagerMailbox element.
				return managerMailbox;
			}
		}
		
		/// <summary>
		/// Gets the direct reports mailbox list.
		/// </summary>
		public IList<Mailbox> DirectReports 
		{
			get 
			{ 
				// Returns the list instance created with the contact.
				return directReports;
			}
		}
		
		/// <summary>
		/// Gets the exchange certificate.
		/// </summary>
		public byte[] MSExchangeCertificate 
		{
			get 
			{ 
				// Returns the decoded array itself, not a copy, so changing its bytes changes the
				// contact's data.
				return msExchangeCertificate;
			}
		}
		
		/// <summary>
		/// Gets the notes.
		/// </summary>
		public string Notes 
		{
			get 
			{ 
				// Raw Notes text, or an empty string when the element was present but empty.
				return notes;
			}
		}
		
		/// <summary>
		/// Gets the phonetic full name value.
		/// </summary>
		public string PhoneticFullName 
		{
			get 
			{ 
				// Like the other phonetic names, this is text from the response and is never
				// written by ToXml.
				return phoneticFullName;
			}
		}
		
		/// <summary>
		/// Gets the phonetic first name value.
		/// </summary>
		public string PhoneticFirstName 
		{
			get 
			{ 
				return phoneticFirstName;
			}
		}
		
		/// <summary>
		/// Gets the phonetic last name value.
		/// </summary>
		public string PhoneticLastName 
		{
			get 
			{ 
				return phoneticLastName;
			}
		}

		/// <summary>
		/// Gets the photo.
		/// </summary>
		public byte[] Photo 
		{
			get 
			{ 
				// Null when the Photo element was absent or empty; otherwise the decoded bytes,
				// returned without copying.
				return photo;
			}
		}

		/// <summary>
		/// Gets the user SMIME certificate.
		/// </summary>
		public byte[] UserSMIMECertificate 
		{
			get 
			{ 
				// Null when absent or empty; otherwise the decoded bytes, returned without copying
				// like Photo.
				return userSMIMECertificate;
			}
		}
	}
}
