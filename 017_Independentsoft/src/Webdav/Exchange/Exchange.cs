/*
 * Builds WebDAV request bodies and supplies fixed names for WebDAV methods and item properties.
 * SearchMethod and UnlockMethod turn their arguments into XML strings whose elements carry the "D"
 * prefix, bound to the "DAV:" namespace on each root element. The other method classes in the
 * Methods namespace hold only a static method-name string. The Properties namespace holds
 * read-only PropertyName fields, each pairing a namespace URI with a local name.
 * AppointmentProperty derives from ItemProperty, so both the item fields and the calendar fields
 * can be reached through the AppointmentProperty type name. No state is shared between the two
 * namespaces, and no call order is needed: every body method is a pure string builder.
 */
using System;
using de;

namespace Independentsoft.Webdav.Exchange
{
    namespace Methods
    {
        /// <summary>
        /// Builds SEARCH request bodies whose search is given as an SQL string. The three
        /// GenerateRequestBody overloads each end in the four-argument version, so every output is
        /// built by that one method.
        /// </summary>
        public class SearchMethod : WebdavMethod
        {
            public SearchMethod()
            {
            }
        
            /// <summary>
            /// Equivalent to calling the four-argument overload with contentState, resourceTag and
            /// range all null, which yields only the searchrequest root wrapping the sql element.
            /// For example, "SELECT x" gives &lt;D:searchrequest
            /// xmlns:D="DAV:"&gt;&lt;D:sql&gt;&lt;![CDATA[SELECT
            /// x]]&gt;&lt;/D:sql&gt;&lt;/D:searchrequest&gt;.
            /// </summary>
            public string GenerateRequestBody(string sqlQuery)
            {
                return GenerateRequestBody(sqlQuery, null);
            }
        
            /// <summary>
            /// Adds an incremental-results state to the query but passes null for resource tags and
            /// range, so no fetchproperty or range text appears in the body.
            /// </summary>
            public string GenerateRequestBody(string sqlQuery, string contentState)
            {
                return GenerateRequestBody(sqlQuery, contentState, null, null);
            }
            
            /// <summary>
            /// Appends the parts of the body in a fixed order: options, then sql, then the range
            /// text, then the closing root tag. The string is built by repeated concatenation, so
            /// each step returns a new string. The result is returned as text and is not sent by
            /// this method.
            /// </summary>
            public string GenerateRequestBody(string sqlQuery, string contentState, string[] resourceTag, Range range)
            {
                // The body starts empty, and every later step appends to it. The root opening tag
                // comes first and the closing tag last, which keeps the element nesting valid.
                string body = "";
        
                body = body + "<D:searchrequest xmlns:D=\"DAV:\">";
        
                // The options element is written only when contentState is not null. An empty
                // contentState still counts, so it produces an empty incrementalresults element.
                // Resource tags are read only inside this branch, so they are dropped whenever
                // contentState is null.
                if (contentState != null)
                {
                    body = body + "<D:options>";
                    // The state value goes through WebdavUtil.EscapeXml before it is inserted,
                    // because it is placed in element text and not in a CDATA section.
                    body = body + "<D:incrementalresults>" + WebdavUtil.EscapeXml(contentState) + "</D:incrementalresults>";

                    // A null array and a zero-length array both skip fetchproperty. With
                    // contentState "s" and tags {"a","b"}, the options part becomes
                    // <D:options><D:incrementalresults>s</D:incrementalresults><D:fetchproperty><D:prop><D:resourcetag>a</D:resourcetag></D:prop><D:prop><D:resourcetag>b</D:resourcetag></D:prop></D:fetchproperty></D:options>.
                    if (resourceTag != null && resourceTag.Length > 0)
                    {
                        body = body + "<D:fetchproperty>";
                        
                        // Each tag gets its own prop wrapper, in array order. Each tag value is
                        // escaped on its own.
                        for (int i = 0; i < resourceTag.Length; i++)
                        {
                            body = body + "<D:prop><D:resourcetag>" + WebdavUtil.EscapeXml(resourceTag[i]) + "</D:resourcetag></D:prop>";
                        }
                        
                        body = body + "</D:fetchproperty>";
                    }

                    body = body + "</D:options>";
                }
        
                // The query text is placed inside a CDATA section and not passed through
                // EscapeXml, so characters such as < and & in the SQL stay as written. In C#,
                // concatenating a null sqlQuery adds nothing, which leaves an empty CDATA section.
                body = body + "<D:sql><![CDATA[" + sqlQuery + "]]></D:sql>";
        
                // The range element text comes entirely from Range.ToString and is placed after
                // the sql element. A null range adds nothing.
                if (range != null)
                {
                    body = body + range.ToString();
                }
        
                // The closing root tag must come last so that the options, sql and range parts all
                // sit inside searchrequest.
                body = body + "</D:searchrequest>";
                return body;
            }
            
            /// <summary>
            /// Read-only static name string for this method class. Being static, it is read through
            /// the type name and not through an instance.
            /// </summary>
            public static readonly string MethodName = "SEARCH";
        }
        
        /// <summary>
        /// Carries only a constructor and a method name. No request body is built for it in this
        /// file.
        /// </summary>
        public class SubscribeMethod : WebdavMethod
        {
            public SubscribeMethod()
            {
            }
            
            public static readonly string MethodName = "SUBSCRIBE";
        }
        
        /// <summary>
        /// Builds an UNLOCK body that reports a transaction status rather than a lock token.
        /// </summary>
        public class UnlockMethod : WebdavMethod
        {
            public UnlockMethod() : base()
            {
            }
            /// <summary>
            /// Produces a transactioninfo root holding one transactionstatus element. Nothing here
            /// checks the enum value; the text for it comes from EnumParser.
            /// </summary>
            public string GenerateRequestBody(TransactionStatus transactionStatus)
            {
                string body = "";
        
                body = body + "<D:transactioninfo xmlns:D=\"DAV:\">";
                // The status text from EnumParser.ToTransactionStatus is inserted without
                // EscapeXml, unlike the values in SearchMethod.
                body = body + "<D:transactionstatus>" + EnumParser.ToTransactionStatus(transactionStatus) + "</D:transactionstatus>";
                body = body + "</D:transactioninfo>";
                // The body always has exactly these three parts in this order.
                return body;
            }
            
            public static readonly string MethodName = "UNLOCK";
        }
        
        /// <summary>
        /// Like SubscribeMethod, this holds only a constructor and a name string.
        /// </summary>
        public class UnsubscribeMethod : WebdavMethod
        {
            public UnsubscribeMethod()
            {
            }
            
            public static readonly string MethodName = "UNSUBSCRIBE";
        }
        
        /// <summary>
        /// Holds only a constructor and a name. The method name contains hyphens and is kept
        /// exactly as written.
        /// </summary>
        public class XMSEnumattsMethod : WebdavMethod
        {
            public XMSEnumattsMethod()
            {
            }
           
            public static readonly string MethodName = "X-MS-ENUMATTS";
        }
    }
    
    namespace Properties
    {
        /// <summary>
        /// Read-only PropertyName constants for general item properties. Each is built from a
        /// namespace URI and a local name, and both are fixed when the type is first initialized.
        /// </summary>
        public class ItemProperty
        {
            /// <summary>
            /// Most fields in this class use the "DAV:" namespace, the same URI the method bodies
            /// bind to the D prefix.
            /// </summary>
            public static readonly PropertyName MessageClass = new PropertyName("DAV:", "messageclass");
            public static readonly PropertyName Subject = new PropertyName("DAV:", "subject");
            public static readonly PropertyName Body = new PropertyName("DAV:", "body");
            public static readonly PropertyName Size = new PropertyName("DAV:", "size");
            public static readonly PropertyName Abstract = new PropertyName("DAV:", "abstract");
            public static readonly PropertyName ChildCount = new PropertyName("DAV:", "childcount");
            public static readonly PropertyName Comment = new PropertyName("DAV:", "comment");
            public static readonly PropertyName ContentClass = new PropertyName("DAV:", "contentclass");
            public static readonly PropertyName ContentState = new PropertyName("DAV:", "contentstate");
            public static readonly PropertyName ContentTag = new PropertyName("DAV:", "contenttag");
            public static readonly PropertyName CreationDate = new PropertyName("DAV:", "creationdate");
            public static readonly PropertyName DefaultDocument = new PropertyName("DAV:", "defaultdocument");
            public static readonly PropertyName DisplayName = new PropertyName("DAV:", "displayname");
            public static readonly PropertyName MailExpiryDate = new PropertyName("DAV:", "mailexpirydate");
            public static readonly PropertyName ContentLanguage = new PropertyName("DAV:", "contentlanguage");
            public static readonly PropertyName ContentLength = new PropertyName("DAV:", "contentlength");
            public static readonly PropertyName ContentType = new PropertyName("DAV:", "contenttype");
            public static readonly PropertyName ETag = new PropertyName("DAV:", "etag");
            public static readonly PropertyName LastModified = new PropertyName("DAV:", "lastmodified");
            public static readonly PropertyName HasChildren = new PropertyName("DAV:", "haschildren");
            public static readonly PropertyName HasSubfolders = new PropertyName("DAV:", "hassubfolders");
            public static readonly PropertyName HRef = new PropertyName("DAV:", "href");
            public static readonly PropertyName ID = new PropertyName("DAV:", "id");
            public static readonly PropertyName IsCollection = new PropertyName("DAV:", "iscollection");
            public static readonly PropertyName IsFolder = new PropertyName("DAV:", "isfolder");
            public static readonly PropertyName IsHidden = new PropertyName("DAV:", "ishidden");
            public static readonly PropertyName Associated = new PropertyName("DAV:", "isassociated");
            public static readonly PropertyName IsReadOnly = new PropertyName("DAV:", "isreadonly");
            public static readonly PropertyName IsRoot = new PropertyName("DAV:", "isroot");
            public static readonly PropertyName IsStructuredDocument = new PropertyName("DAV:", "isstructureddocument");
            public static readonly PropertyName IsVersioned = new PropertyName("DAV:", "isversioned");
            public static readonly PropertyName LastAccessed = new PropertyName("DAV:", "lastaccessed");
            public static readonly PropertyName LockDiscovery = new PropertyName("DAV:", "lockdiscovery");
            public static readonly PropertyName MergedFrom = new PropertyName("DAV:", "mergedfrom");
            public static readonly PropertyName Noaging = new PropertyName("DAV:", "noaging");
            public static readonly PropertyName NoSubfolders = new PropertyName("DAV:", "nosubfolders");
            /// <summary>
            /// The field name and the local name differ here, so searching by the field name will
            /// not find the wire name.
            /// </summary>
            public static readonly PropertyName SecurityDescriptor = new PropertyName("DAV:", "x-directory-file-security-descriptor");
            public static readonly PropertyName ObjectCount = new PropertyName("DAV:", "objectcount");
            public static readonly PropertyName ParentName = new PropertyName("DAV:", "parentname");
            public static readonly PropertyName PermanentUrl = new PropertyName("DAV:", "permanenturl");
            public static readonly PropertyName Read = new PropertyName("DAV:", "read");
            public static readonly PropertyName ResourceTag = new PropertyName("DAV:", "resourcetag");
            public static readonly PropertyName ResourceType = new PropertyName("DAV:", "resourcetype");
            public static readonly PropertyName SupportedLock = new PropertyName("DAV:", "supportedlock");
            public static readonly PropertyName UID = new PropertyName("DAV:", "uid");
            /// <summary>
            /// The local name contains a colon and is passed to PropertyName as a single string.
            /// </summary>
            public static readonly PropertyName ReplicationUID = new PropertyName("DAV:", "x-ews-replica:uid");
            public static readonly PropertyName VisibleCount = new PropertyName("DAV:", "visiblecount");
            public static readonly PropertyName Sensitivity = new PropertyName("DAV:", "sensitivity");
            public static readonly PropertyName Keywords = new PropertyName("DAV:", "keywords");
            /// <summary>
            /// This is the first field in the class that uses a namespace other than "DAV:".
            /// </summary>
            public static readonly PropertyName Contacts = new PropertyName("urn:schemas:contacts:", "contacts");
            /// <summary>
            /// From here on, several fields use hexadecimal-style local names under the proptag or
            /// id namespace URIs. These names are kept exactly as they appear, since they are
            /// matched as given.
            /// </summary>
            public static readonly PropertyName BillingInformation = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x831f001e");
            /// <summary>
            /// The local name is in hexadecimal form while the namespace is "DAV:", unlike its
            /// neighbours under the proptag URI.
            /// </summary>
            public static readonly PropertyName MileAge = new PropertyName("DAV:", "x8534000b");
            public static readonly PropertyName HtmlDescription = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x1013001e");
            public static readonly PropertyName EntryID = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0fff0102");
            /// <summary>
            /// Namespace URIs of this id form include a braced GUID followed by a trailing slash.
            /// Any change to either part produces a different PropertyName.
            /// </summary>
            public static readonly PropertyName IsPrivate = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/", "x00008506");
            public static readonly PropertyName RtfBody = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x10090102");
        }
        
        /// <summary>
        /// Adds calendar-related constants on top of the inherited item constants. Static fields
        /// are not copied by inheritance, but C# allows them to be reached through the derived type
        /// name, so AppointmentProperty.Subject refers to the same object as ItemProperty.Subject.
        /// </summary>
        public class AppointmentProperty : ItemProperty
        {
            /// <summary>
            /// Most calendar fields use the calendarheader URN namespace, with local names such as
            /// dtstart and dtend that differ from the field names.
            /// </summary>
            public static readonly PropertyName AllDayEvent = new PropertyName("urn:schemas:calendarheader:", "alldayevent");
            public static readonly PropertyName BusyStatus = new PropertyName("urn:schemas:calendarheader:", "busystatus");
            public static readonly PropertyName Companies = new PropertyName("DAV:", "x8539101e");
            public static readonly PropertyName Contact = new PropertyName("urn:schemas:calendarheader:", "contact");
            public static readonly PropertyName ContactUrl = new PropertyName("urn:schemas:calendarheader:", "contacturl");
            public static readonly PropertyName Created = new PropertyName("urn:schemas:calendarheader:", "created");
            public static readonly PropertyName DescriptionUrl = new PropertyName("urn:schemas:calendarheader:", "descriptionurl");
            public static readonly PropertyName EndDate = new PropertyName("urn:schemas:calendarheader:", "dtend");
            public static readonly PropertyName StampDate = new PropertyName("urn:schemas:calendarheader:", "dtstamp");
            public static readonly PropertyName StartDate = new PropertyName("urn:schemas:calendarheader:", "dtstart");
            public static readonly PropertyName Duration = new PropertyName("urn:schemas:calendarheader:", "duration");
            public static readonly PropertyName ExceptionDate = new PropertyName("urn:schemas:calendarheader:", "exdate");
            public static readonly PropertyName ExceptionRule = new PropertyName("urn:schemas:calendarheader:", "exrule");
            public static readonly PropertyName GeographicalLatitude = new PropertyName("urn:schemas:calendarheader:", "geolatitude");
            public static readonly PropertyName GeographicalLongitude = new PropertyName("urn:schemas:calendarheader:", "geolongitude");
            /// <summary>
            /// This field uses the "DAV:" namespace while the fields around it use the
            /// calendarheader namespace.
            /// </summary>
            public static readonly PropertyName HasAttachment = new PropertyName("DAV:", "hasattachment");
            public static readonly PropertyName InstanceType = new PropertyName("urn:schemas:calendarheader:", "instancetype");
            public static readonly PropertyName IsMeetingRequest = new PropertyName("urn:schemas:calendarheader:", "ismeetingrequest");
            /// <summary>
            /// Its local name matches the one in ItemProperty.LastModified, but its namespace
            /// differs, so the two name different properties.
            /// </summary>
            public static readonly PropertyName LastModifiedTimeStamp = new PropertyName("urn:schemas:calendarheader:", "lastmodified");
            public static readonly PropertyName Location = new PropertyName("urn:schemas:calendarheader:", "location");
            public static readonly PropertyName LocationUrl = new PropertyName("urn:schemas:calendarheader:", "locationurl");
            public static readonly PropertyName MeetingStatus = new PropertyName("urn:schemas:calendarheader:", "meetingstatus");
            public static readonly PropertyName Method = new PropertyName("urn:schemas:calendarheader:", "method");
            public static readonly PropertyName NormalizedSubject = new PropertyName("urn:schemas:calendarheader:", "normalizedsubject");
            public static readonly PropertyName Priority = new PropertyName("urn:schemas:calendarheader:", "priority");
            public static readonly PropertyName RecurrenceDate = new PropertyName("urn:schemas:calendarheader:", "rdate");
            public static readonly PropertyName RecurrenceID = new PropertyName("urn:schemas:calendarheader:", "recurrenceid");
            public static readonly PropertyName RecurrenceIDRange = new PropertyName("urn:schemas:calendarheader:", "recurrenceidrange");
            public static readonly PropertyName ReminderOffset = new PropertyName("urn:schemas:calendarheader:", "reminderoffset");
            public static readonly PropertyName ReplyTime = new PropertyName("urn:schemas:calendarheader:", "replytime");
            public static readonly PropertyName Resources = new PropertyName("urn:schemas:calendarheader:", "resources");
            public static readonly PropertyName ResponseRequested = new PropertyName("urn:schemas:calendarheader:", "responserequested");
            public static readonly PropertyName ResponseStatus = new PropertyName("urn:schemas:calendarheader:", "responsestatus");
            public static readonly PropertyName RecurrenceRule = new PropertyName("urn:schemas:calendarheader:", "rrule");
            public static readonly PropertyName Sequence = new PropertyName("urn:schemas:calendarheader:", "sequence");
            /// <summary>
            /// AsciiSubject and UnicodeSubject differ only in the last character of their local
            /// names, so that character must be kept when editing.
            /// </summary>
            public static readonly PropertyName AsciiSubject = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0037001e");
            public static readonly PropertyName UnicodeSubject = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0037001f");
            public static readonly PropertyName TextDescription = new PropertyName("urn:schemas:httpmail:", "textdescription");
            public static readonly PropertyName TimeZone = new PropertyName("urn:schemas:calendarheader:", "timezone");
            public static readonly PropertyName TimeZoneID = new PropertyName("urn:schemas:calendarheader:", "timezoneid");
            public static readonly PropertyName Transparent = new PropertyName("urn:schemas:calendarheader:", "transparent");
            /// <summary>
            /// The local name "uid" is also used by ItemProperty.UID, but here it sits in the
            /// calendarheader namespace.
            /// </summary>
            public static readonly PropertyName CalendarUID = new PropertyName("urn:schemas:calendarheader:", "uid");
            public static readonly PropertyName SenderName = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0c1a001e");
            public static readonly PropertyName AllAttendees = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x8238001e");
            public static readonly PropertyName Importance = new PropertyName("DAV:", "x00170003");
            /// <summary>
            /// The local name extends Importance's local name with a path suffix. It is stored as
            /// one local-name string, not as a separate attribute.
            /// </summary>
            public static readonly PropertyName ImportanceLevel = new PropertyName("DAV:", "x00170003/@i:dt");
            /// <summary>
            /// ReminderTime, ReminderSet, ReminderOverrideDefault, ReminderPlaySound,
            /// ReminderSoundFile, Label, ClipStart and ClipEnd share one id namespace URI and
            /// differ only in local name.
            /// </summary>
            public static readonly PropertyName ReminderTime = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/", "x00008502");
            public static readonly PropertyName ReminderSet = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/", "x00008503");
            public static readonly PropertyName ReminderOverrideDefault = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/", "x0000850D");
            /// <summary>
            /// The namespace and local name are the same as those of ReminderSet.
            /// </summary>
            public static readonly PropertyName ReminderPlaySound = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/", "x00008503");
            /// <summary>
            /// The namespace and local name are the same as those of ReminderSet and
            /// ReminderPlaySound.
            /// </summary>
            public static readonly PropertyName ReminderSoundFile = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/", "x00008503");
            /// <summary>
            /// To, Bcc and Cc share the proptag namespace, and their local names differ only in one
            /// hex digit.
            /// </summary>
            public static readonly PropertyName To = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0e04001f");
            public static readonly PropertyName Bcc = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0e02001f");
            public static readonly PropertyName Cc = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0e03001f");
            public static readonly PropertyName IsRecurring = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/", "x00008223");
            public static readonly PropertyName Label = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/", "x00008214");
            public static readonly PropertyName IsOrganizer = new PropertyName("http://schemas.microsoft.com/mapi/proptag/", "x0c17000b");
            /// <summary>
            /// The field name and the local name differ here: the local name comes from the
            /// httpmail namespace, not the calendar one.
            /// </summary>
            public static readonly PropertyName Organizer = new PropertyName("urn:schemas:httpmail:", "fromemail");
            public static readonly PropertyName ClipStart = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/", "x00008516");
            public static readonly PropertyName ClipEnd = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/", "x00008517");
            public static readonly PropertyName MeetingBusyStatus = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/", "x00008205");
            public static readonly PropertyName OwnerAppointmentID = new PropertyName("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/", "x00008542");
            /// <summary>
            /// This is the only field here whose id namespace URI contains this braced GUID.
            /// </summary>
            public static readonly PropertyName AllowNewTimeProposal = new PropertyName("http://schemas.microsoft.com/mapi/id/{6ED8DA90-450B-101B-98DA-00AA003F1305}/", "x00008257");
        }        
    }
}
