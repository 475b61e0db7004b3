/*
 * Builds an Independentsoft.Msg.Message from one WebDAV resource. A fixed list of MAPI and named
 * properties, plus any extra names the caller passes, is fetched in a single GetProperties call.
 * Each returned Property is matched by name and namespace against that list in one long else-if
 * chain, then copied, base64-decoded, parsed or mapped through a value table onto the Message.
 * Returned names that match no built-in branch become string extended properties, but only if the
 * caller listed them. Then every attachment from GetAttachment is opened and added either as an
 * embedded message loaded by GetMessageFile or as a by-value file.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Globalization;
using Independentsoft.Msg;
using Independentsoft.Webdav;
using Independentsoft.Webdav.Exchange.Properties;

namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// Class that represent a WebDAV resource.
    /// </summary>
    public partial class Resource
    {
        /// <summary>
        /// Returns a new Message filled from the resource at href. propertyNames lists extra
        /// properties to fetch; an empty array fetches only the built-in list, and the array itself
        /// is read by its Length without a null check. Every branch only assigns when a matching
        /// property arrives, so anything the server leaves out keeps the value the Message
        /// constructor gave it. Only date parsing and opening an attachment stream are wrapped in
        /// try blocks. Exceptions from GetProperties, GetAttachment, GetMessageFile, long.Parse,
        /// double.Parse and Convert.FromBase64String end the whole call.
        /// </summary>
        private Independentsoft.Msg.Message ToMessage(string href, PropertyName[] propertyNames)
        {
            // Only href is checked up front, before any request list is built. propertyNames is
            // first touched at its Length when the request array is assembled below.
            if (href == null)
            {
                throw new ArgumentNullException("href");
            }

            // Each named property is rebuilt on every call from a Strings name and a namespace
            // constant. These locals do double duty: they go into the request array below, and
            // they are the keys the result loop compares against. The comparison uses the Name and
            // Namespace strings, not object identity, so a fresh instance still matches the
            // Property objects that GetProperties returns.
            PropertyName outlookVersionProperty = new PropertyName(Strings.outlookVersion, Strings.namespaceName);

            // The general names up to reminderSoundFile all use Strings.namespaceName, except
            // isRecurring, which uses signedPropertyNamespace, and keywords, which uses
            // publicStringsNamespace. A name is requested and compared under exactly the pair
            // built here. A name paired with a different namespace would therefore be fetched
            // under that pair, and its branch would fire only for results carrying that same
            // namespace.
            PropertyName outlookInternalVersionProperty = new PropertyName(Strings.outlookInternalVersion, Strings.namespaceName);
            PropertyName commonStartTimeProperty = new PropertyName(Strings.commonStartTime, Strings.namespaceName);
            PropertyName commonEndTimeProperty = new PropertyName(Strings.commonEndTime, Strings.namespaceName);
            PropertyName oofInternalTimeProperty = new PropertyName(Strings.oofInternalTime, Strings.namespaceName);
            PropertyName isRecurringProperty = new PropertyName(Strings.isRecurring, Strings.signedPropertyNamespace);
            PropertyName reminderTimeProperty = new PropertyName(Strings.reminderTime, Strings.namespaceName);
            PropertyName reminderMinutesBeforeStartProperty = new PropertyName(Strings.reminderMinutesBeforeStart, Strings.namespaceName);
            PropertyName companiesProperty = new PropertyName(Strings.companies, Strings.namespaceName);
            PropertyName keywordsProperty = new PropertyName(Strings.keywords, Strings.publicStringsNamespace);
            PropertyName billingInformationProperty = new PropertyName(Strings.billingInformation, Strings.namespaceName);
            PropertyName mileageProperty = new PropertyName(Strings.mileage, Strings.namespaceName);
            PropertyName reminderSoundFileProperty = new PropertyName(Strings.reminderSoundFile, Strings.namespaceName);

            // Four yes/no names. Their branches below only ever assign true, when the raw value
            // equals Strings.boolTrue. Any other value, and a missing property, leaves the Message
            // member as the constructor set it.
            PropertyName isPrivateProperty = new PropertyName(Strings.isPrivate, Strings.namespaceName);
            PropertyName isReminderSetProperty = new PropertyName(Strings.isReminderSet, Strings.namespaceName);
            PropertyName reminderOverrideDefaultProperty = new PropertyName(Strings.reminderOverrideDefault, Strings.namespaceName);
            PropertyName reminderPlaySoundProperty = new PropertyName(Strings.reminderPlaySound, Strings.namespaceName);

            // Calendar names. All are under signedPropertyNamespace except
            // appointmentMessageClass, which alone uses meetingNamespace. Start and end go through
            // the guarded date parse. Busy, meeting, response and recurrence values go through
            // value-to-enum tables in the loop.
            PropertyName appointmentStartTimeProperty = new PropertyName(Strings.appointmentStartTime, Strings.signedPropertyNamespace);
            PropertyName appointmentEndTimeProperty = new PropertyName(Strings.appointmentEndTime, Strings.signedPropertyNamespace);
            PropertyName isAllDayEventProperty = new PropertyName(Strings.isAllDayEvent, Strings.signedPropertyNamespace);
            PropertyName messageLocationProperty = new PropertyName(Strings.messageLocation, Strings.signedPropertyNamespace);
            PropertyName busyStatusProperty = new PropertyName(Strings.busyStatus, Strings.signedPropertyNamespace);
            PropertyName meetingStatusProperty = new PropertyName(Strings.meetingStatus, Strings.signedPropertyNamespace);
            PropertyName responseStatusProperty = new PropertyName(Strings.responseStatus, Strings.signedPropertyNamespace);
            PropertyName recurrenceTypeProperty = new PropertyName(Strings.recurrenceType, Strings.signedPropertyNamespace);
            PropertyName appointmentMessageClassProperty = new PropertyName(Strings.appointmentMessageClass, Strings.meetingNamespace);

            // timeZone, recurrencePatternDescription, label and duration use
            // signedPropertyNamespace, while guid uses meetingNamespace. In the loop, guid is
            // base64-decoded to bytes, label and duration are parsed with long.Parse, and the
            // other two are kept as decoded text.
            PropertyName timeZoneProperty = new PropertyName(Strings.timeZone, Strings.signedPropertyNamespace);
            PropertyName recurrencePatternDescriptionProperty = new PropertyName(Strings.recurrencePatternDescription, Strings.signedPropertyNamespace);
            PropertyName guidProperty = new PropertyName(Strings.guid, Strings.meetingNamespace);
            PropertyName labelProperty = new PropertyName(Strings.label, Strings.signedPropertyNamespace);
            PropertyName durationProperty = new PropertyName(Strings.duration, Strings.signedPropertyNamespace);

            // Task names, all in taskNamespace. percentComplete is multiplied by 100 after
            // parsing. The start, due and completion dates use the guarded date parse. Status,
            // ownership and delegation state go through their own value tables, and the two work
            // figures are parsed as whole numbers.
            PropertyName taskStartDateProperty = new PropertyName(Strings.taskStartDate, Strings.taskNamespace);
            PropertyName taskDueDateProperty = new PropertyName(Strings.taskDueDate, Strings.taskNamespace);
            PropertyName ownerProperty = new PropertyName(Strings.owner, Strings.taskNamespace);
            PropertyName delegatorProperty = new PropertyName(Strings.delegator, Strings.taskNamespace);
            PropertyName percentCompleteProperty = new PropertyName(Strings.percentComplete, Strings.taskNamespace);
            PropertyName actualWorkProperty = new PropertyName(Strings.actualWork, Strings.taskNamespace);
            PropertyName totalWorkProperty = new PropertyName(Strings.totalWork, Strings.taskNamespace);
            PropertyName isTeamTaskProperty = new PropertyName(Strings.isTeamTask, Strings.taskNamespace);
            PropertyName isCompleteProperty = new PropertyName(Strings.isComplete, Strings.taskNamespace);
            PropertyName dateCompletedProperty = new PropertyName(Strings.dateCompleted, Strings.taskNamespace);
            PropertyName taskStatusProperty = new PropertyName(Strings.taskStatus, Strings.taskNamespace);
            PropertyName taskOwnershipProperty = new PropertyName(Strings.taskOwnership, Strings.taskNamespace);
            PropertyName taskDelegationStateProperty = new PropertyName(Strings.taskDelegationState, Strings.taskNamespace);

            // Note names in noteNamespace. The four geometry values are parsed with long.Parse
            // after a null check. noteColor is mapped through a five-entry table to NoteColor.
            PropertyName noteWidthProperty = new PropertyName(Strings.noteWidth, Strings.noteNamespace);
            PropertyName noteHeightProperty = new PropertyName(Strings.noteHeight, Strings.noteNamespace);
            PropertyName noteLeftProperty = new PropertyName(Strings.noteLeft, Strings.noteNamespace);
            PropertyName noteTopProperty = new PropertyName(Strings.noteTop, Strings.noteNamespace);
            PropertyName noteColorProperty = new PropertyName(Strings.noteColor, Strings.noteNamespace);

            // Journal names in journalNamespace: two guarded dates, two text values, and one
            // integer duration that is parsed, not computed from the dates.
            PropertyName journalStartTimeProperty = new PropertyName(Strings.journalStartTime, Strings.journalNamespace);
            PropertyName journalEndTimeProperty = new PropertyName(Strings.journalEndTime, Strings.journalNamespace);
            PropertyName journalTypeProperty = new PropertyName(Strings.journalType, Strings.journalNamespace);
            PropertyName journalTypeDescriptionProperty = new PropertyName(Strings.journalTypeDescription, Strings.journalNamespace);
            PropertyName journalDurationProperty = new PropertyName(Strings.journalDuration, Strings.journalNamespace);

            // Contact names in contactNamespace. The three numbered email groups each carry an
            // address, display name, display-as text, type and entry id. Only the entry ids are
            // base64 binary; the rest are copied from DecodedValue.
            PropertyName selectedMailingAddressProperty = new PropertyName(Strings.selectedMailingAddress, Strings.contactNamespace);
            PropertyName contactHasPictureProperty = new PropertyName(Strings.contactHasPicture, Strings.contactNamespace);
            PropertyName fileAsProperty = new PropertyName(Strings.fileAs, Strings.contactNamespace);
            PropertyName instantMessengerAddressProperty = new PropertyName(Strings.instantMessengerAddress, Strings.contactNamespace);
            PropertyName internetFreeBusyAddressProperty = new PropertyName(Strings.internetFreeBusyAddress, Strings.contactNamespace);
            PropertyName businessAddressProperty = new PropertyName(Strings.businessAddress, Strings.contactNamespace);
            PropertyName homeAddressProperty = new PropertyName(Strings.homeAddress, Strings.contactNamespace);
            PropertyName otherAddressProperty = new PropertyName(Strings.otherAddress, Strings.contactNamespace);
            PropertyName email1AddressProperty = new PropertyName(Strings.email1Address, Strings.contactNamespace);
            PropertyName email2AddressProperty = new PropertyName(Strings.email2Address, Strings.contactNamespace);
            PropertyName email3AddressProperty = new PropertyName(Strings.email3Address, Strings.contactNamespace);
            PropertyName email1DisplayNameProperty = new PropertyName(Strings.email1DisplayName, Strings.contactNamespace);
            PropertyName email2DisplayNameProperty = new PropertyName(Strings.email2DisplayName, Strings.contactNamespace);
            PropertyName email3DisplayNameProperty = new PropertyName(Strings.email3DisplayName, Strings.contactNamespace);
            PropertyName email1DisplayAsProperty = new PropertyName(Strings.email1DisplayAs, Strings.contactNamespace);
            PropertyName email2DisplayAsProperty = new PropertyName(Strings.email2DisplayAs, Strings.contactNamespace);
            PropertyName email3DisplayAsProperty = new PropertyName(Strings.email3DisplayAs, Strings.contactNamespace);
            PropertyName email1TypeProperty = new PropertyName(Strings.email1Type, Strings.contactNamespace);
            PropertyName email2TypeProperty = new PropertyName(Strings.email2Type, Strings.contactNamespace);
            PropertyName email3TypeProperty = new PropertyName(Strings.email3Type, Strings.contactNamespace);
            PropertyName email1EntryIdProperty = new PropertyName(Strings.email1EntryId, Strings.contactNamespace);
            PropertyName email2EntryIdProperty = new PropertyName(Strings.email2EntryId, Strings.contactNamespace);
            PropertyName email3EntryIdProperty = new PropertyName(Strings.email3EntryId, Strings.contactNamespace);

            // The built-in request list. It holds MAPI tags first, then the named properties built
            // above, then contact MAPI tags, the contact named properties, and the To and Cc
            // message properties. Order here has no effect on matching, because the loop matches
            // by name and namespace. A returned property with no branch of its own reaches the
            // final else in the loop and is kept only if propertyNames also names it.
            PropertyName[] getProperties = new PropertyName[]
            {
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MESSAGE_CLASS,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SUBJECT,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SUBJECT_PREFIX,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CONVERSATION_TOPIC,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_BCC,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_CC,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_TO,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_REPLY_RECIPIENT_NAMES,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_NORMALIZED_SUBJECT,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BODY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RTF_COMPRESSED,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SEARCH_KEY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ENTRYID,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CREATION_TIME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_MODIFICATION_TIME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MESSAGE_DELIVERY_TIME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CLIENT_SUBMIT_TIME,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CREATOR_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_MODIFIER_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_INTERNET_MESSAGE_ID,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CONVERSATION_INDEX,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ATTR_HIDDEN,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ATTR_READONLY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ATTR_SYSTEM,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HASATTACH,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RTF_IN_SYNC,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_READ_RECEIPT_REQUESTED,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ORIGINATOR_DELIVERY_REPORT_REQUESTED,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HTML,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENSITIVITY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_IMPORTANCE,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PRIORITY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_FLAG_ICON,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_FLAG_STATUS,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_ADDRTYPE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_EMAIL_ADDRESS,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_ENTRYID,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_SEARCH_KEY,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_ADDRTYPE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_EMAIL_ADDRESS,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_ENTRYID,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_SEARCH_KEY,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_ADDRTYPE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_EMAIL_ADDRESS,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_ENTRYID,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_SEARCH_KEY,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_ADDRTYPE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_EMAIL_ADDRESS,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_ENTRYID,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_SEARCH_KEY,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TRANSPORT_MESSAGE_HEADERS,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_VERB_EXECUTED,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_VERB_EXECUTION_TIME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MESSAGE_FLAGS,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MESSAGE_CODEPAGE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_INTERNET_CPID,

                outlookVersionProperty,
                outlookInternalVersionProperty,
                commonStartTimeProperty,
                commonEndTimeProperty,
                oofInternalTimeProperty,
                isRecurringProperty,
                reminderTimeProperty,
                reminderMinutesBeforeStartProperty,
                companiesProperty,
                keywordsProperty,
                billingInformationProperty,
                mileageProperty,
                reminderSoundFileProperty,


                isPrivateProperty,
                isReminderSetProperty,
                reminderOverrideDefaultProperty,
                reminderPlaySoundProperty,

                appointmentStartTimeProperty,
                appointmentEndTimeProperty,
                isAllDayEventProperty,
                messageLocationProperty,
                busyStatusProperty,
                meetingStatusProperty,
                responseStatusProperty,
                recurrenceTypeProperty,
                appointmentMessageClassProperty,

                timeZoneProperty,
                recurrencePatternDescriptionProperty,
                guidProperty,
                labelProperty,
                durationProperty,

                taskStartDateProperty,
                taskDueDateProperty,
                ownerProperty,
                delegatorProperty,
                percentCompleteProperty,
                actualWorkProperty,
                totalWorkProperty,
                isTeamTaskProperty,
                isCompleteProperty,
                dateCompletedProperty,
                taskStatusProperty,
                taskOwnershipProperty,
                taskDelegationStateProperty,

                noteWidthProperty,
                noteHeightProperty,
                noteLeftProperty,
                noteTopProperty,
                noteColorProperty,

                journalStartTimeProperty,
                journalEndTimeProperty,
                journalTypeProperty,
                journalTypeDescriptionProperty,
                journalDurationProperty,

                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BIRTHDAY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CHILDRENS_NAMES,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ASSISTANT,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ASSISTANT_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS2_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_FAX_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_HOME_PAGE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CALLBACK_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CAR_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CELLULAR_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_COMPANY_MAIN_PHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_COMPUTER_NETWORK_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CUSTOMER_ID,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DEPARTMENT_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_NAME_PREFIX,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_FTP_SITE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_GENERATION,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_GIVEN_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_GOVERNMENT_ID_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOBBIES,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME2_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_CITY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_COUNTRY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_POSTAL_CODE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_POST_OFFICE_BOX,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_STATE_OR_PROVINCE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_STREET,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_FAX_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_INITIALS,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ISDN_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MANAGER_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MIDDLE_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_NICKNAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OFFICE_LOCATION,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_CITY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_COUNTRY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_POSTAL_CODE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_STATE_OR_PROVINCE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_STREET,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PAGER_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_POSTAL_ADDRESS,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_COUNTRY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_CITY,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_POSTAL_CODE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_POST_OFFICE_BOX,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_STATE_OR_PROVINCE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_STREET,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PRIMARY_FAX_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PRIMARY_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PROFESSION,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RADIO_TELEPHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SPOUSE_NAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SURNAME,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TELEX_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TITLE,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TTYTDD_PHONE_NUMBER,
                Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_WEDDING_ANNIVERSARY,
                
                selectedMailingAddressProperty,
                contactHasPictureProperty,               
                fileAsProperty,
                instantMessengerAddressProperty,
                internetFreeBusyAddressProperty,
                businessAddressProperty,
                homeAddressProperty,
                otherAddressProperty,
                email1AddressProperty,
                email2AddressProperty,
                email3AddressProperty,
                email1DisplayNameProperty,
                email2DisplayNameProperty,
                email3DisplayNameProperty,
                email1DisplayAsProperty,
                email2DisplayAsProperty,
                email3DisplayAsProperty,
                email1TypeProperty,
                email2TypeProperty,
                email3TypeProperty,
                email1EntryIdProperty,
                email2EntryIdProperty,
                email3EntryIdProperty,

                Independentsoft.Webdav.Exchange.Properties.MessageProperty.To,
                Independentsoft.Webdav.Exchange.Properties.MessageProperty.Cc
            };


            // allProperties starts as the built-in array itself, not a copy. When no extras are
            // passed, that same array is what goes to GetProperties.
            PropertyName[] allProperties = getProperties;

            // Extras are appended, never merged. A caller name that equals a built-in one appears
            // twice in allProperties. Any result carrying that name and namespace is still
            // consumed by the built-in branch, so it never turns into an extended property.
            if (propertyNames.Length > 0)
            {
                // Sized to hold both lists end to end. With N built-in names and two extras, the
                // array has N + 2 slots.
                allProperties = new PropertyName[getProperties.Length + propertyNames.Length];
                // The built-in names fill indices 0 through getProperties.Length - 1 in their
                // declared order.
                Array.Copy(getProperties, 0, allProperties, 0, getProperties.Length);
                // The extras follow from index getProperties.Length onward. With N built-in names,
                // the first extra lands at index N and the second at N + 1.
                Array.Copy(propertyNames, 0, allProperties, getProperties.Length, propertyNames.Length);
            }


            // One GetProperties call fetches every requested value for href. The loop below reads
            // only each returned Property's Name, Namespace, Value and DecodedValue, and visits
            // the results in the order this array holds them. That order matters for To and Cc,
            // which read DisplayTo and DisplayCc as already set.
            Property[] properties = GetProperties(href, allProperties);

            // The Message starts empty and is filled only by the loop and the attachment pass. The
            // collection members Companies, Keywords, ChildrenNames, Recipients,
            // ExtendedProperties and Attachments are only ever appended to here, never cleared or
            // replaced.
            Independentsoft.Msg.Message message = new Independentsoft.Msg.Message();

            // Each returned Property is tested against the branches in order, and the first
            // Name-and-Namespace match wins, so one property fills at most one member. Built-in
            // branches compare names case-sensitively with string ==. Only the final else compares
            // the caller's names case-insensitively. If the same property comes back twice, the
            // later one overwrites scalar members and adds again to collections.
            for (int i = 0; i < properties.Length; i++)
            {
                    if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MESSAGE_CLASS.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MESSAGE_CLASS.Namespace)
                    {
                        // Text members throughout this chain are copied from DecodedValue. Binary,
                        // numeric, date and coded values instead read the raw Value string, so the
                        // two accessors must not be swapped when a branch is edited.
                        message.MessageClass = properties[i].DecodedValue;
                    }

                    //SUBJECT

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SUBJECT.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SUBJECT.Namespace)
                    {
                        // Subject, subject prefix and conversation topic are each copied on their
                        // own. No branch rebuilds Subject from the prefix or derives the topic
                        // from the subject.
                        message.Subject = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SUBJECT_PREFIX.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SUBJECT_PREFIX.Namespace)
                    {
                        message.SubjectPrefix = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CONVERSATION_TOPIC.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CONVERSATION_TOPIC.Namespace)
                    {
                        message.ConversationTopic = properties[i].DecodedValue;
                    }

                    //DISPLAY_TO

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_BCC.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_BCC.Namespace)
                    {
                        // The three display strings are stored as plain text. DisplayTo and
                        // DisplayCc are also read later by the To and Cc branches, which pass them
                        // to Utility.ConvertToRecipient. They only have a value there if these
                        // branches ran earlier in the loop.
                        message.DisplayBcc = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_CC.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_CC.Namespace)
                    {
                        message.DisplayCc = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_TO.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_TO.Namespace)
                    {
                        message.DisplayTo = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_REPLY_RECIPIENT_NAMES.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_REPLY_RECIPIENT_NAMES.Namespace)
                    {
                        // PR_REPLY_RECIPIENT_NAMES fills ReplyTo as text only. No Recipient
                        // entries are created from it.
                        message.ReplyTo = properties[i].DecodedValue;
                    }

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BODY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BODY.Namespace)
                    {
                        // The plain-text body comes from DecodedValue. The RTF and HTML forms are
                        // stored separately below, and none of the three is derived from another.
                        message.Body = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RTF_COMPRESSED.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RTF_COMPRESSED.Namespace)
                    {
                        // Compressed RTF is kept only when the base64 text is longer than 16
                        // characters. With standard padding, 16 characters decode to 10 to 12
                        // bytes, so a payload of 12 bytes or fewer is skipped and RtfCompressed
                        // keeps its earlier value. The next valid length, 20 characters, carries
                        // 13 to 15 bytes and is kept.
                        if (properties[i].Value != null && properties[i].Value.Length > 16)
                        {
                            // Convert.FromBase64String throws FormatException on malformed text.
                            // Nothing in this method catches it, so one bad binary value ends the
                            // whole call, and the same holds for every base64 branch below.
                            message.RtfCompressed = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SEARCH_KEY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SEARCH_KEY.Namespace)
                    {
                        // Search key, entry id and the other binary identifiers skip both null and
                        // empty text. An empty response therefore leaves the byte array member
                        // untouched, rather than setting it to a zero-length array.
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            message.SearchKey = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ENTRYID.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ENTRYID.Namespace)
                    {
                        // The decoded bytes become EntryId as received. Nothing here checks their
                        // length or layout.
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            message.EntryId = Convert.FromBase64String(properties[i].Value);
                        }
                    }

                    //TIME PROPERTIES

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CREATION_TIME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CREATION_TIME.Namespace)
                    {
                        // Dates are parsed with the invariant culture, so the same server text
                        // reads the same way on any machine. The empty catch swallows a null Value
                        // (ArgumentNullException) and unreadable text (FormatException), leaving
                        // CreationTime as it was. Every DateTime.Parse in this method sits in the
                        // same kind of guard.
                        try
                        {
                            // With default styles, DateTime.Parse converts text carrying a UTC or
                            // offset marker to the machine's local time and returns a local Kind.
                            // Callers comparing these values across machines should keep that in
                            // mind.
                            message.CreationTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_MODIFICATION_TIME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_MODIFICATION_TIME.Namespace)
                    {
                        try
                        {
                            // Same guarded parse. A missing value and an unreadable one give the
                            // same result: LastModificationTime is left alone.
                            message.LastModificationTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MESSAGE_DELIVERY_TIME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MESSAGE_DELIVERY_TIME.Namespace)
                    {
                        try
                        {
                            // Delivery time follows the same rule. Since the catch is empty, a
                            // failed parse leaves no trace on the Message.
                            message.MessageDeliveryTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CLIENT_SUBMIT_TIME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CLIENT_SUBMIT_TIME.Namespace)
                    {
                        try
                        {
                            // Client submit time is parsed on its own and is not compared with the
                            // delivery or creation times.
                            message.ClientSubmitTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CREATOR_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CREATOR_NAME.Namespace)
                    {
                        // Creator and last-modifier names are decoded text, copied as received.
                        message.CreatorName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_MODIFIER_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_MODIFIER_NAME.Namespace)
                    {
                        message.LastModifierName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_INTERNET_MESSAGE_ID.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_INTERNET_MESSAGE_ID.Namespace)
                    {
                        // The internet message id is copied as decoded text, with no check of its
                        // form.
                        message.InternetMessageId = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CONVERSATION_INDEX.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CONVERSATION_INDEX.Namespace)
                    {
                        // The decoded bytes of this property are written to message.ConversationIndex,
                        // separately from the search key.
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            message.ConversationIndex = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ATTR_HIDDEN.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ATTR_HIDDEN.Namespace)
                    {
                        // Boolean attributes are compared with Strings.boolTrue by ordinal,
                        // case-sensitive string equality. Any other text, including null or a
                        // differently cased spelling, leaves IsHidden unchanged. No branch of this
                        // kind ever writes false.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.IsHidden = true;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ATTR_READONLY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ATTR_READONLY.Namespace)
                    {
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            // Read-only follows the same true-only rule as the hidden flag.
                            message.IsReadOnly = true;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ATTR_SYSTEM.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ATTR_SYSTEM.Namespace)
                    {
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            // System follows the same true-only rule. All three attribute flags
                            // are independent of each other.
                            message.IsSystem = true;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RTF_IN_SYNC.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RTF_IN_SYNC.Namespace)
                    {
                        // RtfInSync is set independently of whether RtfCompressed was kept above.
                        // It can therefore be true while the Message holds no RTF bytes.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.RtfInSync = true;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_READ_RECEIPT_REQUESTED.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_READ_RECEIPT_REQUESTED.Namespace)
                    {
                        // Read receipt requested is a true-only flag, read from the raw Value.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.ReadReceiptRequested = true;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ORIGINATOR_DELIVERY_REPORT_REQUESTED.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ORIGINATOR_DELIVERY_REPORT_REQUESTED.Namespace)
                    {
                        // PR_ORIGINATOR_DELIVERY_REPORT_REQUESTED feeds DeliveryReportRequested.
                        // The names differ, but the true-only rule is the same.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.DeliveryReportRequested = true;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HTML.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HTML.Namespace)
                    {
                        // HTML is checked only for null, so an empty string decodes to a
                        // zero-length array and BodyHtml becomes empty rather than staying unset.
                        // The bytes are kept as decoded from base64, with no conversion to text.
                        if (properties[i].Value != null)
                        {
                            message.BodyHtml = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENSITIVITY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENSITIVITY.Namespace)
                    {
                        // Sensitivity is read by exact match against Strings constants: boolTrue
                        // gives Personal, one gives Private, and two gives Confidential. Any other
                        // text leaves Sensitivity as the constructor set it. Each coded property
                        // below has its own table written out like this, so changing a shared
                        // Strings constant shifts every table that uses it.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.Sensitivity = Independentsoft.Msg.Sensitivity.Personal;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.Sensitivity = Independentsoft.Msg.Sensitivity.Private;
                        }
                        else if (properties[i].Value == Strings.two)
                        {
                            message.Sensitivity = Independentsoft.Msg.Sensitivity.Confidential;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_IMPORTANCE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_IMPORTANCE.Namespace)
                    {
                        // Importance table: zero gives Low, boolTrue gives Normal, and one gives
                        // High. Other text leaves Importance unchanged.
                        if (properties[i].Value == Strings.zero)
                        {
                            message.Importance = Independentsoft.Msg.Importance.Low;
                        }
                        else if (properties[i].Value == Strings.boolTrue)
                        {
                            message.Importance = Independentsoft.Msg.Importance.Normal;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.Importance = Independentsoft.Msg.Importance.High;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PRIORITY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PRIORITY.Namespace)
                    {
                        // Priority has its own table starting at minusOne: minusOne gives Low,
                        // zero gives Normal, and boolTrue gives High. Any other text leaves
                        // Priority unchanged.
                        if (properties[i].Value == Strings.minusOne)
                        {
                            message.Priority = Independentsoft.Msg.Priority.Low;
                        }
                        else if (properties[i].Value == Strings.zero)
                        {
                            message.Priority = Independentsoft.Msg.Priority.Normal;
                        }
                        else if (properties[i].Value == Strings.boolTrue)
                        {
                            message.Priority = Independentsoft.Msg.Priority.High;
                        }
                    }

                    //FLAG

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_FLAG_ICON.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_FLAG_ICON.Namespace)
                    {
                        // Flag colour table: boolTrue gives Purple, one Orange, two Green, three
                        // Yellow, four Blue and six Red. Only these six Strings constants are
                        // tested, so any other text leaves FlagIcon unchanged.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.FlagIcon = Independentsoft.Msg.FlagIcon.Purple;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.FlagIcon = Independentsoft.Msg.FlagIcon.Orange;
                        }
                        else if (properties[i].Value == Strings.two)
                        {
                            message.FlagIcon = Independentsoft.Msg.FlagIcon.Green;
                        }
                        else if (properties[i].Value == Strings.three)
                        {
                            message.FlagIcon = Independentsoft.Msg.FlagIcon.Yellow;
                        }
                        else if (properties[i].Value == Strings.four)
                        {
                            message.FlagIcon = Independentsoft.Msg.FlagIcon.Blue;
                        }
                        else if (properties[i].Value == Strings.six)
                        {
                            message.FlagIcon = Independentsoft.Msg.FlagIcon.Red;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_FLAG_STATUS.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_FLAG_STATUS.Namespace)
                    {
                        // Flag status: boolTrue gives Complete and one gives Marked. Other text
                        // leaves FlagStatus alone, and the status is not tied to FlagIcon.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.FlagStatus = Independentsoft.Msg.FlagStatus.Complete;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.FlagStatus = Independentsoft.Msg.FlagStatus.Marked;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MESSAGE_CODEPAGE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MESSAGE_CODEPAGE.Namespace)
                    {
                        // The code page is parsed with long.Parse only after a null-and-empty
                        // check. long.Parse uses the current culture and throws FormatException on
                        // non-integer text and OverflowException outside the long range. Neither
                        // is caught, so such a value ends the call.
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            message.MessageCodePage = long.Parse(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_INTERNET_CPID.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_INTERNET_CPID.Namespace)
                    {
                        // The internet code page uses the same guard and parse as the message code
                        // page. The two are stored separately and not reconciled.
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            message.InternetCodePage = long.Parse(properties[i].Value);
                        }
                    }

                    //RCVD_REPRESENTING

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_ADDRTYPE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_ADDRTYPE.Namespace)
                    {
                        // Received-representing is split into five parts, like the received-by,
                        // sender and sent-representing groups below. Address type, email address
                        // and name are decoded text. Entry id and search key are base64 and are
                        // decoded only when non-empty.
                        message.ReceivedRepresentingAddressType=properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_EMAIL_ADDRESS.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_EMAIL_ADDRESS.Namespace)
                    {
                        message.ReceivedRepresentingEmailAddress=properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_ENTRYID.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_ENTRYID.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // Same null-and-empty guard as the other identifiers. Malformed base64
                            // here ends the call.
                            message.ReceivedRepresentingEntryId = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_NAME.Namespace)
                    {
                        // The received-representing name is decoded text.
                        message.ReceivedRepresentingName=properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_SEARCH_KEY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RCVD_REPRESENTING_SEARCH_KEY.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // The received-representing search key is kept as decoded bytes under
                            // the same guard.
                            message.ReceivedRepresentingSearchKey = Convert.FromBase64String(properties[i].Value);
                        }
                    }

                    //RECEIVED_BY

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_ADDRTYPE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_ADDRTYPE.Namespace)
                    {
                        // Received-by repeats the same five-part pattern. Each part is its own
                        // branch, and none of them reads another part's value.
                        message.ReceivedByAddressType = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_EMAIL_ADDRESS.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_EMAIL_ADDRESS.Namespace)
                    {
                        message.ReceivedByEmailAddress = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_ENTRYID.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_ENTRYID.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // Received-by entry id: base64 bytes, skipped on null or empty text.
                            message.ReceivedByEntryId = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_NAME.Namespace)
                    {
                        message.ReceivedByName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_SEARCH_KEY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RECEIVED_BY_SEARCH_KEY.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // Received-by search key: same guard and decoding as its entry id.
                            message.ReceivedBySearchKey = Convert.FromBase64String(properties[i].Value);
                        }
                    }

                    //SENDER

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_ADDRTYPE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_ADDRTYPE.Namespace)
                    {
                        // Sender parts: the text parts are assigned as decoded and the binary
                        // parts decoded from base64. SenderEmailAddress is not checked against
                        // SenderAddressType.
                        message.SenderAddressType = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_EMAIL_ADDRESS.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_EMAIL_ADDRESS.Namespace)
                    {
                        message.SenderEmailAddress = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_ENTRYID.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_ENTRYID.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // Sender entry id uses the shared guard. An empty value leaves
                            // SenderEntryId unset.
                            message.SenderEntryId = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_NAME.Namespace)
                    {
                        message.SenderName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_SEARCH_KEY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENDER_SEARCH_KEY.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // Sender search key: decoded bytes under the same guard.
                            message.SenderSearchKey = Convert.FromBase64String(properties[i].Value);
                        }
                    }

                    //SENT_REPRESENTING

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_ADDRTYPE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_ADDRTYPE.Namespace)
                    {
                        // Sent-representing fills its own five members. It never copies into or
                        // from the sender members, so the two groups can differ on the same
                        // Message.
                        message.SentRepresentingAddressType = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_EMAIL_ADDRESS.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_EMAIL_ADDRESS.Namespace)
                    {
                        message.SentRepresentingEmailAddress = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_ENTRYID.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_ENTRYID.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // Sent-representing entry id: base64 bytes, skipped on null or empty
                            // text.
                            message.SentRepresentingEntryId = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_NAME.Namespace)
                    {
                        message.SentRepresentingName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_SEARCH_KEY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SENT_REPRESENTING_SEARCH_KEY.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // Sent-representing search key: decoded bytes under the same guard.
                            message.SentRepresentingSearchKey = Convert.FromBase64String(properties[i].Value);
                        }
                    }

                    //TRANSPORT_MESSAGE_HEADERS

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TRANSPORT_MESSAGE_HEADERS.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TRANSPORT_MESSAGE_HEADERS.Namespace)
                    {
                        // Transport headers are stored as one decoded text block. They are not
                        // split into individual headers here.
                        message.TransportMessageHeaders = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_VERB_EXECUTED.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_VERB_EXECUTED.Namespace)
                    {
                        // Last verb table: oneHundredOne gives ReplyToSender, oneHundredTwo gives
                        // ReplyToAll, and oneHundredThree gives Forward. Any other verb text
                        // leaves LastVerbExecuted unchanged.
                        if (properties[i].Value == Strings.oneHundredOne)
                        {
                            message.LastVerbExecuted = Independentsoft.Msg.LastVerbExecuted.ReplyToSender;
                        }
                        else if (properties[i].Value == Strings.oneHundredTwo)
                        {
                            message.LastVerbExecuted = Independentsoft.Msg.LastVerbExecuted.ReplyToAll;
                        }
                        else if (properties[i].Value == Strings.oneHundredThree)
                        {
                            message.LastVerbExecuted = Independentsoft.Msg.LastVerbExecuted.Forward;
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_VERB_EXECUTION_TIME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_LAST_VERB_EXECUTION_TIME.Namespace)
                    {
                        try
                        {
                            // The execution time is parsed on its own. It is kept even when no
                            // verb in the table above matched.
                            message.LastVerbExecutionTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == outlookVersionProperty.Name && properties[i].Namespace == outlookVersionProperty.Namespace)
                    {
                        // The Outlook version string is kept as decoded text.
                        message.OutlookVersion = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == outlookInternalVersionProperty.Name && properties[i].Namespace == outlookInternalVersionProperty.Namespace)
                    {
                        // This parse has no null or empty check and no try. A null Value throws
                        // ArgumentNullException and non-numeric text throws FormatException, and
                        // either one ends the whole call.
                        message.OutlookInternalVersion = long.Parse(properties[i].Value);
                    }
                    else if (properties[i].Name == commonStartTimeProperty.Name && properties[i].Namespace == commonStartTimeProperty.Namespace)
                    {
                        try
                        {
                            // Common start and end are parsed independently. Nothing checks that
                            // the end comes after the start.
                            message.CommonStartTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture); ;
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == commonEndTimeProperty.Name && properties[i].Namespace == commonEndTimeProperty.Namespace)
                    {
                        try
                        {
                            // Common end uses the same guarded invariant-culture parse.
                            message.CommonEndTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == oofInternalTimeProperty.Name && properties[i].Namespace == oofInternalTimeProperty.Namespace)
                    {
                        try
                        {
                            // The value requested as oofInternalTime is stored in FlagDueBy. Trace
                            // it under that member name.
                            message.FlagDueBy = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == isRecurringProperty.Name && properties[i].Namespace == isRecurringProperty.Namespace)
                    {
                        // IsRecurring is set only on boolTrue. It is not derived from
                        // recurrenceType, which has its own branch.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.IsRecurring = true;
                        }
                    }
                    else if (properties[i].Name == reminderTimeProperty.Name && properties[i].Namespace == reminderTimeProperty.Namespace)
                    {
                        try
                        {
                            // Reminder time is an absolute date. The minutes-before-start count
                            // below is a separate property, and neither is computed from the
                            // other.
                            message.ReminderTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture); ;
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == reminderMinutesBeforeStartProperty.Name && properties[i].Namespace == reminderMinutesBeforeStartProperty.Namespace)
                    {
                        // Parsed with no guard at all: a null or non-numeric value throws out of
                        // the call.
                        message.ReminderMinutesBeforeStart = long.Parse(properties[i].Value);
                    }
                    else if (properties[i].Name == companiesProperty.Name && properties[i].Namespace == companiesProperty.Namespace)
                    {
                        // Utility.ConvertToStringArray turns the raw multi-valued text into
                        // separate strings. Each one is appended to Companies in the order
                        // returned, existing entries are kept, and an empty array adds nothing.
                        string[] companies = Utility.ConvertToStringArray(properties[i].Value);

                        for (int j = 0; j < companies.Length; j++)
                        {
                            message.Companies.Add(companies[j]);
                        }
                    }
                    else if (properties[i].Name == keywordsProperty.Name && properties[i].Namespace == keywordsProperty.Namespace)
                    {
                        // Keywords come from publicStringsNamespace, not the general namespace
                        // used by companies, but are split and appended the same way.
                        string[] keywords = Utility.ConvertToStringArray(properties[i].Value);

                        for (int j = 0; j < keywords.Length; j++)
                        {
                            message.Keywords.Add(keywords[j]);
                        }
                    }
                    else if (properties[i].Name == billingInformationProperty.Name && properties[i].Namespace == billingInformationProperty.Namespace)
                    {
                        // Billing information is plain decoded text.
                        message.BillingInformation = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == mileageProperty.Name && properties[i].Namespace == mileageProperty.Namespace)
                    {
                        // Mileage stays a string and is not parsed as a number.
                        message.Mileage = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == reminderSoundFileProperty.Name && properties[i].Namespace == reminderSoundFileProperty.Namespace)
                    {
                        // The reminder sound file is stored as a text value; nothing here opens or
                        // checks it.
                        message.ReminderSoundFile = properties[i].DecodedValue;
                    }

                    else if (properties[i].Name == isPrivateProperty.Name && properties[i].Namespace == isPrivateProperty.Namespace)
                    {
                        // IsPrivate is separate from Sensitivity. Setting it here does not touch
                        // Sensitivity, or the reverse.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.IsPrivate = true;
                        }
                    }
                    else if (properties[i].Name == isReminderSetProperty.Name && properties[i].Namespace == isReminderSetProperty.Namespace)
                    {
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            // IsReminderSet is true-only. The reminder time and minutes are stored
                            // whether or not this flag is set.
                            message.IsReminderSet = true;
                        }
                    }
                    else if (properties[i].Name == reminderOverrideDefaultProperty.Name && properties[i].Namespace == reminderOverrideDefaultProperty.Namespace)
                    {
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            // Override-default and play-sound are independent of IsReminderSet.
                            // Each arrives as its own property.
                            message.ReminderOverrideDefault = true;
                        }
                    }
                    else if (properties[i].Name == reminderPlaySoundProperty.Name && properties[i].Namespace == reminderPlaySoundProperty.Namespace)
                    {
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            // Play-sound is true-only, like the other reminder flags.
                            message.ReminderPlaySound = true;
                        }
                    }

                    else if (properties[i].Name == appointmentStartTimeProperty.Name && properties[i].Namespace == appointmentStartTimeProperty.Namespace)
                    {
                        try
                        {
                            // Appointment start uses the guarded parse. The all-day flag below
                            // does not adjust it.
                            message.AppointmentStartTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture); ;
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == appointmentEndTimeProperty.Name && properties[i].Namespace == appointmentEndTimeProperty.Namespace)
                    {
                        try
                        {
                            // Appointment end is parsed independently of the start, with no check
                            // of their order.
                            message.AppointmentEndTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture); 
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == isAllDayEventProperty.Name && properties[i].Namespace == isAllDayEventProperty.Namespace)
                    {
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            // IsAllDayEvent is a true-only flag. It has no effect on the parsed
                            // times.
                            message.IsAllDayEvent = true;
                        }
                    }
                    else if (properties[i].Name == messageLocationProperty.Name && properties[i].Namespace == messageLocationProperty.Namespace)
                    {
                        // The messageLocation property lands in Location as decoded text.
                        message.Location = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == busyStatusProperty.Name && properties[i].Namespace == busyStatusProperty.Namespace)
                    {
                        // Busy status table: zero gives Free, boolTrue Tentative, one Busy, and
                        // two OutOfOffice. Other text leaves BusyStatus unchanged.
                        if (properties[i].Value == Strings.zero)
                        {
                            message.BusyStatus = Independentsoft.Msg.BusyStatus.Free;
                        }
                        else if (properties[i].Value == Strings.boolTrue)
                        {
                            message.BusyStatus = Independentsoft.Msg.BusyStatus.Tentative;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.BusyStatus = Independentsoft.Msg.BusyStatus.Busy;
                        }
                        else if (properties[i].Value == Strings.two)
                        {
                            message.BusyStatus = Independentsoft.Msg.BusyStatus.OutOfOffice;
                        }
                    }
                    else if (properties[i].Name == meetingStatusProperty.Name && properties[i].Namespace == meetingStatusProperty.Namespace)
                    {
                        // Meeting status table: zero gives NonMeeting, boolTrue Meeting, two
                        // Received, three CanceledOrganizer, and four Canceled. Only these five
                        // texts set a value; all other text leaves MeetingStatus unchanged.
                        if (properties[i].Value == Strings.zero)
                        {
                            message.MeetingStatus = Independentsoft.Msg.MeetingStatus.NonMeeting;
                        }
                        else if (properties[i].Value == Strings.boolTrue)
                        {
                            message.MeetingStatus = Independentsoft.Msg.MeetingStatus.Meeting;
                        }
                        else if (properties[i].Value == Strings.two)
                        {
                            message.MeetingStatus = Independentsoft.Msg.MeetingStatus.Received;
                        }
                        else if (properties[i].Value == Strings.three)
                        {
                            message.MeetingStatus = Independentsoft.Msg.MeetingStatus.CanceledOrganizer;
                        }
                        else if (properties[i].Value == Strings.four)
                        {
                            message.MeetingStatus = Independentsoft.Msg.MeetingStatus.Canceled;
                        }
                    }
                    else if (properties[i].Name == responseStatusProperty.Name && properties[i].Namespace == responseStatusProperty.Namespace)
                    {
                        // Response status table: boolTrue gives Organized, one Tentative, two
                        // Accepted, three Declined, and four NotResponded. Other text leaves
                        // ResponseStatus unchanged.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.ResponseStatus = Independentsoft.Msg.ResponseStatus.Organized;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.ResponseStatus = Independentsoft.Msg.ResponseStatus.Tentative;
                        }
                        else if (properties[i].Value == Strings.two)
                        {
                            message.ResponseStatus = Independentsoft.Msg.ResponseStatus.Accepted;
                        }
                        else if (properties[i].Value == Strings.three)
                        {
                            message.ResponseStatus = Independentsoft.Msg.ResponseStatus.Declined;
                        }
                        else if (properties[i].Value == Strings.four)
                        {
                            message.ResponseStatus = Independentsoft.Msg.ResponseStatus.NotResponded;
                        }
                    }
                    else if (properties[i].Name == recurrenceTypeProperty.Name && properties[i].Namespace == recurrenceTypeProperty.Namespace)
                    {
                        // Recurrence type table: zero gives Daily, boolTrue Weekly, one Monthly,
                        // two MonthNth, four Yearly, and six YearNth. For example, a value equal
                        // to Strings.four sets Yearly; a value matching none leaves RecurrenceType
                        // alone.
                        if (properties[i].Value == Strings.zero)
                        {
                            message.RecurrenceType = Independentsoft.Msg.RecurrenceType.Daily;
                        }
                        else if (properties[i].Value == Strings.boolTrue)
                        {
                            message.RecurrenceType = Independentsoft.Msg.RecurrenceType.Weekly;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.RecurrenceType = Independentsoft.Msg.RecurrenceType.Monthly;
                        }
                        else if (properties[i].Value == Strings.two)
                        {
                            message.RecurrenceType = Independentsoft.Msg.RecurrenceType.MonthNth;
                        }
                        else if (properties[i].Value == Strings.four)
                        {
                            message.RecurrenceType = Independentsoft.Msg.RecurrenceType.Yearly;
                        }
                        else if (properties[i].Value == Strings.six)
                        {
                            message.RecurrenceType = Independentsoft.Msg.RecurrenceType.YearNth;
                        }
                    }
                    else if (properties[i].Name == appointmentMessageClassProperty.Name && properties[i].Namespace == appointmentMessageClassProperty.Namespace)
                    {
                        // The appointment message class is stored apart from MessageClass and does
                        // not replace it.
                        message.AppointmentMessageClass = properties[i].DecodedValue;
                    }

                    else if (properties[i].Name == timeZoneProperty.Name && properties[i].Namespace == timeZoneProperty.Namespace)
                    {
                        // The time zone text is copied as decoded. None of the dates parsed in
                        // this method use it.
                        message.TimeZone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == recurrencePatternDescriptionProperty.Name && properties[i].Namespace == recurrencePatternDescriptionProperty.Namespace)
                    {
                        // The recurrence pattern description is kept as text. It is not built from
                        // RecurrenceType.
                        message.RecurrencePatternDescription = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == guidProperty.Name && properties[i].Namespace == guidProperty.Namespace)
                    {
                        // The meeting guid is checked only for null, so an empty string gives a
                        // zero-length Guid array. Malformed base64 throws and is not caught.
                        if (properties[i].Value != null)
                        {
                            message.Guid = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == labelProperty.Name && properties[i].Namespace == labelProperty.Namespace)
                    {
                        if (properties[i].Value != null)
                        {
                            // Label checks only for null before long.Parse, so empty text throws
                            // FormatException and ends the call.
                            message.Label = long.Parse(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == durationProperty.Name && properties[i].Namespace == durationProperty.Namespace)
                    {
                        if (properties[i].Value != null)
                        {
                            // Duration has the same null-only guard. It is a whole number, not
                            // derived from the appointment times.
                            message.Duration = long.Parse(properties[i].Value);
                        }
                    }

                    else if (properties[i].Name == taskStartDateProperty.Name && properties[i].Namespace == taskStartDateProperty.Namespace)
                    {
                        try
                        {
                            // Task start date uses the guarded parse. A failure leaves
                            // TaskStartDate as the constructor set it.
                            message.TaskStartDate = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == taskDueDateProperty.Name && properties[i].Namespace == taskDueDateProperty.Namespace)
                    {
                        try
                        {
                            // Task due date is parsed independently, with no check against the
                            // start date.
                            message.TaskDueDate = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == ownerProperty.Name && properties[i].Namespace == ownerProperty.Namespace)
                    {
                        // Owner is decoded text.
                        message.Owner = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == delegatorProperty.Name && properties[i].Namespace == delegatorProperty.Namespace)
                    {
                        // Delegator is decoded text, independent of Owner.
                        message.Delegator = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == percentCompleteProperty.Name && properties[i].Namespace == percentCompleteProperty.Namespace)
                    {
                        if (properties[i].Value != null)
                        {
                            // The parsed number is multiplied by 100. For example, 0.25 parses
                            // with the invariant culture to 0.25 and becomes 25, and 1 becomes
                            // 100. Only null is guarded, so empty or non-numeric text throws out
                            // of the call.
                            message.PercentComplete = double.Parse(properties[i].Value, CultureInfo.InvariantCulture)*100;
                        }
                    }
                    else if (properties[i].Name == actualWorkProperty.Name && properties[i].Namespace == actualWorkProperty.Namespace)
                    {
                        if (properties[i].Value != null)
                        {
                            // Actual work is parsed as a whole number with long.Parse in the
                            // current culture. Text with a decimal point makes it throw.
                            message.ActualWork = long.Parse(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == totalWorkProperty.Name && properties[i].Namespace == totalWorkProperty.Namespace)
                    {
                        if (properties[i].Value != null)
                        {
                            // Total work uses the same null-only guard and integer parse as actual
                            // work.
                            message.TotalWork = long.Parse(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == isTeamTaskProperty.Name && properties[i].Namespace == isTeamTaskProperty.Namespace)
                    {
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            // IsTeamTask is true-only.
                            message.IsTeamTask = true;
                        }
                    }
                    else if (properties[i].Name == isCompleteProperty.Name && properties[i].Namespace == isCompleteProperty.Namespace)
                    {
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            // IsComplete is set only from its own property. It is not inferred
                            // from PercentComplete or DateCompleted.
                            message.IsComplete = true;
                        }
                    }
                    else if (properties[i].Name == dateCompletedProperty.Name && properties[i].Namespace == dateCompletedProperty.Namespace)
                    {
                        try
                        {
                            // The completion date uses the guarded invariant-culture parse.
                            message.DateCompleted = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == taskStatusProperty.Name && properties[i].Namespace == taskStatusProperty.Namespace)
                    {
                        // Task status table: zero gives NotStarted, boolTrue InProgress, one
                        // Completed, two WaitingOnOthers, and three Deferred. Other text leaves
                        // TaskStatus unchanged.
                        if (properties[i].Value == Strings.zero)
                        {
                            message.TaskStatus = Independentsoft.Msg.TaskStatus.NotStarted;
                        }
                        else if (properties[i].Value == Strings.boolTrue)
                        {
                            message.TaskStatus = Independentsoft.Msg.TaskStatus.InProgress;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.TaskStatus = Independentsoft.Msg.TaskStatus.Completed;
                        }
                        else if (properties[i].Value == Strings.two)
                        {
                            message.TaskStatus = Independentsoft.Msg.TaskStatus.WaitingOnOthers;
                        }
                        else if (properties[i].Value == Strings.three)
                        {
                            message.TaskStatus = Independentsoft.Msg.TaskStatus.Deferred;
                        }
                    }
                    else if (properties[i].Name == taskOwnershipProperty.Name && properties[i].Namespace == taskOwnershipProperty.Namespace)
                    {
                        // Task ownership table: zero gives New, boolTrue Delegated, and one Own.
                        if (properties[i].Value == Strings.zero)
                        {
                            message.TaskOwnership = Independentsoft.Msg.TaskOwnership.New;
                        }
                        else if (properties[i].Value == Strings.boolTrue)
                        {
                            message.TaskOwnership = Independentsoft.Msg.TaskOwnership.Delegated;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.TaskOwnership = Independentsoft.Msg.TaskOwnership.Own;
                        }
                    }
                    else if (properties[i].Name == taskDelegationStateProperty.Name && properties[i].Namespace == taskDelegationStateProperty.Namespace)
                    {
                        // Delegation state table: zero gives Owned, boolTrue OwnNew, one Accepted,
                        // two Declined, and three NoMatch. Other text leaves TaskDelegationState
                        // unchanged.
                        if (properties[i].Value == Strings.zero)
                        {
                            message.TaskDelegationState = Independentsoft.Msg.TaskDelegationState.Owned;
                        }
                        else if (properties[i].Value == Strings.boolTrue)
                        {
                            message.TaskDelegationState = Independentsoft.Msg.TaskDelegationState.OwnNew;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.TaskDelegationState = Independentsoft.Msg.TaskDelegationState.Accepted;
                        }
                        else if (properties[i].Value == Strings.two)
                        {
                            message.TaskDelegationState = Independentsoft.Msg.TaskDelegationState.Declined;
                        }
                        else if (properties[i].Value == Strings.three)
                        {
                            message.TaskDelegationState = Independentsoft.Msg.TaskDelegationState.NoMatch;
                        }
                    }

                    else if (properties[i].Name == noteWidthProperty.Name && properties[i].Namespace == noteWidthProperty.Namespace)
                    {
                        if (properties[i].Value != null)
                        {
                            // The four note geometry values use long.Parse after a null check
                            // only, so empty text throws. Each is stored independently, with no
                            // range check.
                            message.NoteWidth = long.Parse(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == noteHeightProperty.Name && properties[i].Namespace == noteHeightProperty.Namespace)
                    {
                        if (properties[i].Value != null)
                        {
                            // Height uses the same null-only guard and parse as width.
                            message.NoteHeight = long.Parse(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == noteLeftProperty.Name && properties[i].Namespace == noteLeftProperty.Namespace)
                    {
                        if (properties[i].Value != null)
                        {
                            // Left position uses the same null-only guard and parse.
                            message.NoteLeft = long.Parse(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == noteTopProperty.Name && properties[i].Namespace == noteTopProperty.Namespace)
                    {
                        if (properties[i].Value != null)
                        {
                            // Top position uses the same null-only guard and parse.
                            message.NoteTop = long.Parse(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == noteColorProperty.Name && properties[i].Namespace == noteColorProperty.Namespace)
                    {
                        // Note colour table: zero gives Blue, boolTrue Green, one Pink, two
                        // Yellow, and three White. Other text leaves NoteColor unchanged.
                        if (properties[i].Value == Strings.zero)
                        {
                            message.NoteColor = Independentsoft.Msg.NoteColor.Blue;
                        }
                        else if (properties[i].Value == Strings.boolTrue)
                        {
                            message.NoteColor = Independentsoft.Msg.NoteColor.Green;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.NoteColor = Independentsoft.Msg.NoteColor.Pink;
                        }
                        else if (properties[i].Value == Strings.two)
                        {
                            message.NoteColor = Independentsoft.Msg.NoteColor.Yellow;
                        }
                        else if (properties[i].Value == Strings.three)
                        {
                            message.NoteColor = Independentsoft.Msg.NoteColor.White;
                        }
                    }

                    else if (properties[i].Name == journalStartTimeProperty.Name && properties[i].Namespace == journalStartTimeProperty.Namespace)
                    {
                        try
                        {
                            // Journal start and end are guarded dates. JournalDuration is read
                            // from its own property, not computed from them.
                            message.JournalStartTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == journalEndTimeProperty.Name && properties[i].Namespace == journalEndTimeProperty.Namespace)
                    {
                        try
                        {
                            // Journal end is parsed independently of the start.
                            message.JournalEndTime = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == journalTypeProperty.Name && properties[i].Namespace == journalTypeProperty.Namespace)
                    {
                        // The journal type is decoded text.
                        message.JournalType = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == journalTypeDescriptionProperty.Name && properties[i].Namespace == journalTypeDescriptionProperty.Namespace)
                    {
                        // The journal type description is decoded text, kept apart from the type.
                        message.JournalTypeDescription = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == journalDurationProperty.Name && properties[i].Namespace == journalDurationProperty.Namespace)
                    {
                        if (properties[i].Value != null)
                        {
                            // Journal duration has a null-only guard before long.Parse, as with
                            // the note values.
                            message.JournalDuration = long.Parse(properties[i].Value);
                        }
                    }

                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BIRTHDAY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BIRTHDAY.Namespace)
                    {
                        try
                        {
                            // Birthday uses the same guarded invariant-culture parse as the
                            // message dates.
                            message.Birthday = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CHILDRENS_NAMES.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CHILDRENS_NAMES.Namespace)
                    {
                        // Children's names are split by Utility.ConvertToStringArray, like
                        // companies and keywords.
                        string[] childrenNames = Utility.ConvertToStringArray(properties[i].Value);

                        foreach (string item in childrenNames)
                        {
                            // Each name is appended to ChildrenNames in order, and existing
                            // entries stay.
                            message.ChildrenNames.Add(item);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ASSISTANT.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ASSISTANT.Namespace)
                    {
                        // PR_ASSISTANT and its phone number fill AssistentName and AssistentPhone,
                        // the member names as spelled on Message.
                        message.AssistentName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ASSISTANT_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ASSISTANT_TELEPHONE_NUMBER.Namespace)
                    {
                        message.AssistentPhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_TELEPHONE_NUMBER.Namespace)
                    {
                        // From here to the wedding anniversary, each contact MAPI property has one
                        // branch that copies DecodedValue into a single Message member.
                        message.BusinessPhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS2_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS2_TELEPHONE_NUMBER.Namespace)
                    {
                        message.BusinessPhone2 = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_FAX_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_FAX_NUMBER.Namespace)
                    {
                        message.BusinessFax = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_HOME_PAGE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_HOME_PAGE.Namespace)
                    {
                        message.BusinessHomePage = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CALLBACK_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CALLBACK_TELEPHONE_NUMBER.Namespace)
                    {
                        message.CallbackPhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CAR_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CAR_TELEPHONE_NUMBER.Namespace)
                    {
                        message.CarPhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CELLULAR_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CELLULAR_TELEPHONE_NUMBER.Namespace)
                    {
                        message.CellularPhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_COMPANY_MAIN_PHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_COMPANY_MAIN_PHONE_NUMBER.Namespace)
                    {
                        message.CompanyMainPhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_COMPUTER_NETWORK_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_COMPUTER_NETWORK_NAME.Namespace)
                    {
                        message.ComputerNetworkName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CUSTOMER_ID.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_CUSTOMER_ID.Namespace)
                    {
                        message.CustomerId = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DEPARTMENT_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DEPARTMENT_NAME.Namespace)
                    {
                        message.DepartmentName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_NAME.Namespace)
                    {
                        // DisplayName is filled from PR_DISPLAY_NAME only. It is not assembled
                        // from GivenName, MiddleName and Surname.
                        message.DisplayName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_NAME_PREFIX.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_DISPLAY_NAME_PREFIX.Namespace)
                    {
                        message.DisplayNamePrefix = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_FTP_SITE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_FTP_SITE.Namespace)
                    {
                        message.FtpSite = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_GENERATION.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_GENERATION.Namespace)
                    {
                        message.Generation = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_GIVEN_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_GIVEN_NAME.Namespace)
                    {
                        message.GivenName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_GOVERNMENT_ID_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_GOVERNMENT_ID_NUMBER.Namespace)
                    {
                        message.GovernmentId = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOBBIES.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOBBIES.Namespace)
                    {
                        message.Hobbies = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME2_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME2_TELEPHONE_NUMBER.Namespace)
                    {
                        message.HomePhone2 = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_CITY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_CITY.Namespace)
                    {
                        // Home address parts are kept as separate members. They are not joined
                        // into HomeAddress, which has its own contact property further down.
                        message.HomeAddressCity = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_COUNTRY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_COUNTRY.Namespace)
                    {
                        message.HomeAddressCountry = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_POSTAL_CODE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_POSTAL_CODE.Namespace)
                    {
                        message.HomeAddressPostalCode = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_POST_OFFICE_BOX.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_POST_OFFICE_BOX.Namespace)
                    {
                        message.HomeAddressPostOfficeBox = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_STATE_OR_PROVINCE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_STATE_OR_PROVINCE.Namespace)
                    {
                        message.HomeAddressState = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_STREET.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_ADDRESS_STREET.Namespace)
                    {
                        message.HomeAddressStreet = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_FAX_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_FAX_NUMBER.Namespace)
                    {
                        message.HomeFax = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_HOME_TELEPHONE_NUMBER.Namespace)
                    {
                        message.HomePhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_INITIALS.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_INITIALS.Namespace)
                    {
                        message.Initials = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ISDN_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_ISDN_NUMBER.Namespace)
                    {
                        message.Isdn = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MANAGER_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MANAGER_NAME.Namespace)
                    {
                        message.ManagerName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MIDDLE_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_MIDDLE_NAME.Namespace)
                    {
                        message.MiddleName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_NICKNAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_NICKNAME.Namespace)
                    {
                        message.Nickname = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OFFICE_LOCATION.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OFFICE_LOCATION.Namespace)
                    {
                        message.OfficeLocation = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_CITY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_CITY.Namespace)
                    {
                        // Other-address parts follow the same separate-member layout as home.
                        // OtherAddress is filled from its own property.
                        message.OtherAddressCity = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_COUNTRY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_COUNTRY.Namespace)
                    {
                        message.OtherAddressCountry = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_POSTAL_CODE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_POSTAL_CODE.Namespace)
                    {
                        message.OtherAddressPostalCode = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_STATE_OR_PROVINCE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_STATE_OR_PROVINCE.Namespace)
                    {
                        message.OtherAddressState = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_STREET.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_ADDRESS_STREET.Namespace)
                    {
                        message.OtherAddressStreet = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_OTHER_TELEPHONE_NUMBER.Namespace)
                    {
                        message.OtherPhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PAGER_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PAGER_TELEPHONE_NUMBER.Namespace)
                    {
                        message.Pager = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_POSTAL_ADDRESS.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_POSTAL_ADDRESS.Namespace)
                    {
                        // PostalAddress comes straight from PR_POSTAL_ADDRESS. It is not derived
                        // from SelectedMailingAddress.
                        message.PostalAddress = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_COUNTRY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_COUNTRY.Namespace)
                    {
                        // Business address parts are stored separately. The combined
                        // BusinessAddress arrives as its own contact property.
                        message.BusinessAddressCountry = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_CITY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_CITY.Namespace)
                    {
                        message.BusinessAddressCity = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_POSTAL_CODE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_POSTAL_CODE.Namespace)
                    {
                        message.BusinessAddressPostalCode = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_POST_OFFICE_BOX.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_POST_OFFICE_BOX.Namespace)
                    {
                        message.BusinessAddressPostOfficeBox = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_STATE_OR_PROVINCE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_STATE_OR_PROVINCE.Namespace)
                    {
                        message.BusinessAddressState = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_STREET.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_BUSINESS_ADDRESS_STREET.Namespace)
                    {
                        message.BusinessAddressStreet = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PRIMARY_FAX_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PRIMARY_FAX_NUMBER.Namespace)
                    {
                        message.PrimaryFax = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PRIMARY_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PRIMARY_TELEPHONE_NUMBER.Namespace)
                    {
                        message.PrimaryPhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PROFESSION.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_PROFESSION.Namespace)
                    {
                        message.Profession = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RADIO_TELEPHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_RADIO_TELEPHONE_NUMBER.Namespace)
                    {
                        message.RadioPhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SPOUSE_NAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SPOUSE_NAME.Namespace)
                    {
                        message.SpouseName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SURNAME.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_SURNAME.Namespace)
                    {
                        message.Surname = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TELEX_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TELEX_NUMBER.Namespace)
                    {
                        message.Telex = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TITLE.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TITLE.Namespace)
                    {
                        message.Title = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TTYTDD_PHONE_NUMBER.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_TTYTDD_PHONE_NUMBER.Namespace)
                    {
                        message.TtyTddPhone = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_WEDDING_ANNIVERSARY.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MapiProperty.PR_WEDDING_ANNIVERSARY.Namespace)
                    {
                        try
                        {
                            // The wedding anniversary shares the guarded date parse used by every
                            // date in this method.
                            message.WeddingAnniversary = DateTime.Parse(properties[i].Value, CultureInfo.InvariantCulture); ;
                        }
                        catch
                        {
                        }
                    }

                    else if (properties[i].Name == selectedMailingAddressProperty.Name && properties[i].Namespace == selectedMailingAddressProperty.Namespace)
                    {
                        // Selected mailing address table: boolTrue gives Home, one Business, and
                        // two Other. Other text leaves it unchanged.
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            message.SelectedMailingAddress = Independentsoft.Msg.SelectedMailingAddress.Home;
                        }
                        else if (properties[i].Value == Strings.one)
                        {
                            message.SelectedMailingAddress = Independentsoft.Msg.SelectedMailingAddress.Business;
                        }
                        else if (properties[i].Value == Strings.two)
                        {
                            message.SelectedMailingAddress = Independentsoft.Msg.SelectedMailingAddress.Other;
                        }
                    }
                    else if (properties[i].Name == contactHasPictureProperty.Name && properties[i].Namespace == contactHasPictureProperty.Namespace)
                    {
                        if (properties[i].Value == Strings.boolTrue)
                        {
                            // ContactHasPicture is a true-only flag, like the others.
                            message.ContactHasPicture = true;
                        }
                    }               
                    else if (properties[i].Name == fileAsProperty.Name && properties[i].Namespace == fileAsProperty.Namespace)
                    {
                        // FileAs is decoded text.
                        message.FileAs = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == instantMessengerAddressProperty.Name && properties[i].Namespace == instantMessengerAddressProperty.Namespace)
                    {
                        // The instant messenger and free/busy addresses are copied as decoded
                        // text, with no check of their form.
                        message.InstantMessengerAddress = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == internetFreeBusyAddressProperty.Name && properties[i].Namespace == internetFreeBusyAddressProperty.Namespace)
                    {
                        message.InternetFreeBusyAddress = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == businessAddressProperty.Name && properties[i].Namespace == businessAddressProperty.Namespace)
                    {
                        // The three combined address blocks are copied as text, independently of
                        // the per-part members above.
                        message.BusinessAddress = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == homeAddressProperty.Name && properties[i].Namespace == homeAddressProperty.Namespace)
                    {
                        message.HomeAddress = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == otherAddressProperty.Name && properties[i].Namespace == otherAddressProperty.Namespace)
                    {
                        message.OtherAddress = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email1AddressProperty.Name && properties[i].Namespace == email1AddressProperty.Namespace)
                    {
                        // Email slots 1 to 3 are read independently. A slot can have an address
                        // without a display name or type, and nothing is copied between slots.
                        message.Email1Address = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email2AddressProperty.Name && properties[i].Namespace == email2AddressProperty.Namespace)
                    {
                        message.Email2Address = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email3AddressProperty.Name && properties[i].Namespace == email3AddressProperty.Namespace)
                    {
                        message.Email3Address = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email1DisplayNameProperty.Name && properties[i].Namespace == email1DisplayNameProperty.Namespace)
                    {
                        message.Email1DisplayName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email2DisplayNameProperty.Name && properties[i].Namespace == email2DisplayNameProperty.Namespace)
                    {
                        message.Email2DisplayName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email3DisplayNameProperty.Name && properties[i].Namespace == email3DisplayNameProperty.Namespace)
                    {
                        message.Email3DisplayName = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email1DisplayAsProperty.Name && properties[i].Namespace == email1DisplayAsProperty.Namespace)
                    {
                        message.Email1DisplayAs = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email2DisplayAsProperty.Name && properties[i].Namespace == email2DisplayAsProperty.Namespace)
                    {
                        message.Email2DisplayAs = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email3DisplayAsProperty.Name && properties[i].Namespace == email3DisplayAsProperty.Namespace)
                    {
                        message.Email3DisplayAs = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email1TypeProperty.Name && properties[i].Namespace == email1TypeProperty.Namespace)
                    {
                        message.Email1Type = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email2TypeProperty.Name && properties[i].Namespace == email2TypeProperty.Namespace)
                    {
                        message.Email2Type = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email3TypeProperty.Name && properties[i].Namespace == email3TypeProperty.Namespace)
                    {
                        message.Email3Type = properties[i].DecodedValue;
                    }
                    else if (properties[i].Name == email1EntryIdProperty.Name && properties[i].Namespace == email1EntryIdProperty.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // Each email entry id uses the null-and-empty guard before base64
                            // decoding, so an empty value leaves Email1EntryId, Email2EntryId or
                            // Email3EntryId unset.
                            message.Email1EntryId = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == email2EntryIdProperty.Name && properties[i].Namespace == email2EntryIdProperty.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            message.Email2EntryId = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == email3EntryIdProperty.Name && properties[i].Namespace == email3EntryIdProperty.Namespace)
                    {
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            message.Email3EntryId = Convert.FromBase64String(properties[i].Value);
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MessageProperty.To.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MessageProperty.To.Namespace)
                    {

                        // A null or empty To value adds no recipients.
                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // ConvertToRecipient receives the raw To value together with
                            // message.DisplayTo as it stands at this point in the loop. DisplayTo
                            // holds the decoded display string only if PR_DISPLAY_TO came earlier
                            // in the properties array. Otherwise whatever DisplayTo held at that
                            // moment is passed.
                            RecipientAddressCollection recipientList = Utility.ConvertToRecipient(properties[i].Value, message.DisplayTo);

                            // Each parsed address becomes one To recipient, appended after any
                            // already added. The order in Recipients therefore follows the order
                            // in which To and Cc appear in the properties array.
                            for (int k = 0; k < recipientList.Count; k++)
                            {
                                Independentsoft.Msg.Recipient recipient = new Independentsoft.Msg.Recipient();
                                // Every recipient gets AddressType Strings.email, whatever form
                                // the address takes. Its EntryId is computed from the address by
                                // Utility.ComputeEntryId, not taken from the server.
                                recipient.AddressType = Strings.email;
                                recipient.DisplayName = recipientList[k].DisplayName;
                                recipient.RecipientType = Independentsoft.Msg.RecipientType.To;
                                recipient.EmailAddress = recipientList[k].EmailAddress;
                                recipient.EntryId = Utility.ComputeEntryId(recipientList[k].EmailAddress);
                                message.Recipients.Add(recipient);
                            }
                        }
                    }
                    else if (properties[i].Name == Independentsoft.Webdav.Exchange.Properties.MessageProperty.Cc.Name && properties[i].Namespace == Independentsoft.Webdav.Exchange.Properties.MessageProperty.Cc.Namespace)
                    {

                        if (properties[i].Value != null && properties[i].Value.Length > 0)
                        {
                            // Cc mirrors To but passes message.DisplayCc as the second argument,
                            // under the same ordering rule. DisplayCc holds the decoded string
                            // only if PR_DISPLAY_CC was reached earlier in the loop.
                            RecipientAddressCollection recipientList = Utility.ConvertToRecipient(properties[i].Value, message.DisplayCc);

                            for (int k = 0; k < recipientList.Count; k++)
                            {
                                Independentsoft.Msg.Recipient recipient = new Independentsoft.Msg.Recipient();
                                recipient.AddressType = Strings.email;
                                recipient.DisplayName = recipientList[k].DisplayName;
                                // RecipientType Cc is the only difference from the To loop. No Bcc
                                // recipients are created in this method; DisplayBcc stays text
                                // only.
                                recipient.RecipientType = Independentsoft.Msg.RecipientType.Cc;
                                recipient.EmailAddress = recipientList[k].EmailAddress;
                                recipient.EntryId = Utility.ComputeEntryId(recipientList[k].EmailAddress);
                                message.Recipients.Add(recipient);
                            }
                        }
                    }
                    else
                    {
                        // Anything not taken by a built-in branch is compared with each
                        // caller-supplied name. Names match case-insensitively through ToLower,
                        // which uses the current culture, while namespaces must be exactly equal.
                        // A null name or namespace on either side skips the pair. If propertyNames
                        // holds two entries differing only in case, the property is added once per
                        // match.
                        for (int j = 0; j < propertyNames.Length; j++)
                        {
                            if(properties[i].Name!=null && propertyNames[j].Name!=null && properties[i].Name.ToLower() == propertyNames[j].Name.ToLower() && properties[i].Namespace != null && propertyNames[j].Namespace != null && properties[i].Namespace == propertyNames[j].Namespace)
                            {
                                Independentsoft.Msg.ExtendedPropertyName extendedPropertyName = new Independentsoft.Msg.ExtendedPropertyName();
                                // The extended property keeps the caller's spelling of the name,
                                // not the server's.
                                extendedPropertyName.Name = propertyNames[j].Name;
                                // Every extended property added here gets this same fixed Guid and
                                // the String type, whatever the value really holds. Numbers and
                                // dates are kept as their raw text.
                                extendedPropertyName.Guid = new byte[] { 41, 3, 2, 0, 0, 0, 0, 0, 192, 0, 0, 0, 0, 0, 0, 70 };
                                extendedPropertyName.Type = Independentsoft.Msg.PropertyType.String;
                                // The raw Value is passed rather than DecodedValue. Any decoding
                                // that the text branches above get from DecodedValue is therefore
                                // not applied here.
                                Independentsoft.Msg.ExtendedProperty extendedProperty = new Independentsoft.Msg.ExtendedProperty(extendedPropertyName, properties[i].Value);
                                message.ExtendedProperties.Add(extendedProperty);
                            }
                        }
                    }
            }

            // Attachments are fetched with a second call, after all properties are processed. Each
            // entry supplies an address, file name, display name, type, content id and position.
            Attachment[] resourceAttachments = GetAttachment(href);
             
            // An empty attachment array skips the loop, and the Message is returned with
            // properties only.
            for (int i = 0; i < resourceAttachments.Length; i++)
            {
                string address = resourceAttachments[i].Address;
                string fileName = resourceAttachments[i].FileName;

                if (fileName == null)
                {
                    // With no file name given, the name is taken from the address after its last
                    // Strings.slash, so an address ending in a/b/c.txt yields c.txt. With no
                    // slash, LastIndexOf gives -1, the +1 makes the start 0, and the whole address
                    // is used.
                    fileName = address.Substring((address.LastIndexOf(Strings.slash) + 1));
                }

                // Declared outside the try so that the using block below can own the stream once
                // it has opened.
                Stream inputStream = null;

                try
                {
                    // Any failure to open the stream, of any exception type, skips just this
                    // attachment. This applies to embedded items too, and the Message is still
                    // returned with the rest.
                    inputStream = GetInputStream(address);
                }
                catch
                {
                    continue;
                }

                // The using disposes the stream when this attachment is done, on both paths.
                // Anything that reads it must therefore do so before the block ends.
                using (inputStream)
                {
                    // Embedded items are not read from inputStream. Their content is fetched again
                    // by address through GetMessageFile, and the opened stream is simply disposed.
                    if (resourceAttachments[i].Type == AttachmentType.AttachEmbeddedItem)
                    {
                        Independentsoft.Msg.Attachment messageAttachment = new Independentsoft.Msg.Attachment();
                        messageAttachment.DisplayName = resourceAttachments[i].DisplayName;
                        // FileName and LongFileName are built from DisplayName plus
                        // Strings.dotMsg. The fileName worked out from the address is not used on
                        // this path.
                        messageAttachment.FileName = resourceAttachments[i].DisplayName + Strings.dotMsg;
                        messageAttachment.LongFileName = resourceAttachments[i].DisplayName + Strings.dotMsg;
                        messageAttachment.ContentId = resourceAttachments[i].ContentID;
                        // The server's Position becomes MimeSequence on both paths, and ContentID
                        // is carried over unchanged.
                        messageAttachment.MimeSequence = resourceAttachments[i].Position;
                        // The attachment is added before GetMessageFile runs. If that call throws,
                        // the exception is not caught and ends ToMessage.
                        message.Attachments.Add(messageAttachment);

                        // GetMessageFile loads the embedded item as a full Message from its
                        // address. It is then marked IsEmbedded and attached with method
                        // EmbeddedMessage.
                        Independentsoft.Msg.Message messageFile = GetMessageFile(address);
                        messageFile.IsEmbedded = true;

                        messageAttachment.EmbeddedMessage = messageFile;
                        messageAttachment.Method = Independentsoft.Msg.AttachmentMethod.EmbeddedMessage;
                        messageAttachment.ObjectType = Independentsoft.Msg.ObjectType.Attachment;
                    }
                    else
                    {
                        // By-value attachments are built from fileName and the open stream inside
                        // the using block. The resolved fileName is reused for DisplayName,
                        // FileName and LongFileName, so a caller-visible name always exists even
                        // when the server gave none.
                        Independentsoft.Msg.Attachment messageAttachment = new Independentsoft.Msg.Attachment(fileName, inputStream);
                        messageAttachment.DisplayName = fileName;
                        messageAttachment.FileName = fileName;
                        messageAttachment.LongFileName = fileName;
                        messageAttachment.ContentId = resourceAttachments[i].ContentID;
                        messageAttachment.MimeSequence = resourceAttachments[i].Position;
                        messageAttachment.Method = Independentsoft.Msg.AttachmentMethod.AttachByValue;
                        messageAttachment.ObjectType = Independentsoft.Msg.ObjectType.Attachment;
                        message.Attachments.Add(messageAttachment);
                    }
                }
            }

            // The Message is returned holding everything gathered above. Nothing here saves it or
            // sends it anywhere.
            return message;
        }
    }
}
