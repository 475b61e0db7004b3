/*
 * Builds an in-memory Msg message from one Exchange item. It asks the server for a fixed, long
 * list of MAPI properties plus any extended properties the caller supplies, then copies each value
 * that came back into the matching field of the new message. Every scalar read goes through the
 * single Item returned by GetItem, so the request list must be complete before that call. A second
 * request fetches recipients when the item is a Message or an Appointment, and a third fetches
 * attachment contents. Values arrive as text and are converted per property: base64 decoding,
 * bool.Parse, long.Parse, PropertyHelper.ParseDateTime, or string comparison for enumerations.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// Returns a new message and never returns null. Any exception from GetItem, GetMessage,
        /// GetAppointment, GetAttachments or a parse call propagates, so no partly filled message
        /// is returned. extendedPropertyPaths must be non-null because its Count is read twice. An
        /// empty list adds nothing to the request and skips the final copy loop. Each caller path
        /// is used twice: first as part of the request, and later as the key for reading the value
        /// back.
        /// </summary>
        private Independentsoft.Msg.Message GetItemMessageFile(ItemId itemId, IList<ExtendedPropertyPath> extendedPropertyPaths)
        {
            // Each PropertyId pairs a numeric id with a property set and a MAPI type. The same
            // instance is added to the request below and later used as the key into
            // item.ExtendedProperties. The declared type must agree with the parse applied in its
            // read block. String values are copied as text, Integer values go through long.Parse,
            // SystemTime values through PropertyHelper.ParseDateTime and Boolean values through
            // bool.Parse. A type changed here needs its read block changed to match.
            PropertyId outlookVersion = new PropertyId(34132, StandardPropertySet.Common, MapiPropertyType.String);

            PropertyId outlookInternalVersion = new PropertyId(34130, StandardPropertySet.Common, MapiPropertyType.Integer);
            PropertyId commonStartTime = new PropertyId(34070, StandardPropertySet.Common, MapiPropertyType.SystemTime);
            PropertyId commonEndTime = new PropertyId(34071, StandardPropertySet.Common, MapiPropertyType.SystemTime);
            PropertyId flagDueBy = new PropertyId(34144, StandardPropertySet.Common, MapiPropertyType.SystemTime);
            // isRecurring is the first id taken from the Appointment set instead of Common. The
            // set, not only the number, decides which property is meant, so moving an id to
            // another set names a different property.
            PropertyId isRecurring = new PropertyId(33315, StandardPropertySet.Appointment, MapiPropertyType.Boolean);
            PropertyId reminderTime = new PropertyId(34050, StandardPropertySet.Common, MapiPropertyType.SystemTime);
            PropertyId reminderMinutesBeforeStart = new PropertyId(34049, StandardPropertySet.Common, MapiPropertyType.Integer);
            // companies is declared StringArray, so its values come back as a list and are read
            // through Values rather than Value further down.
            PropertyId companies = new PropertyId(34105, StandardPropertySet.Common, MapiPropertyType.StringArray);
            // The unindexed path is built from a ch.hgy string and only joins the request list; no
            // block below indexes item.ExtendedProperties with it.
            UnindexedPropertyPath unindexedPath = new UnindexedPropertyPath(ch.hgy(31907));
            PropertyId billingInformation = new PropertyId(34101, StandardPropertySet.Common, MapiPropertyType.String);
            PropertyId mileage = new PropertyId(34100, StandardPropertySet.Common, MapiPropertyType.String);
            PropertyId reminderSoundFile = new PropertyId(34079, StandardPropertySet.Common, MapiPropertyType.String);

            PropertyId isPrivate = new PropertyId(34054, StandardPropertySet.Common, MapiPropertyType.Boolean);
            PropertyId isReminderSet = new PropertyId(34051, StandardPropertySet.Common, MapiPropertyType.Boolean);
            PropertyId reminderOverrideDefault = new PropertyId(34076, StandardPropertySet.Common, MapiPropertyType.Boolean);
            PropertyId reminderPlaySound = new PropertyId(34078, StandardPropertySet.Common, MapiPropertyType.Boolean);
            PropertyId appointmentStartTime = new PropertyId(33293, StandardPropertySet.Appointment, MapiPropertyType.SystemTime);
            PropertyId appointmentEndTime = new PropertyId(33294, StandardPropertySet.Appointment, MapiPropertyType.SystemTime);
            PropertyId isAllDayEvent = new PropertyId(33301, StandardPropertySet.Appointment, MapiPropertyType.Boolean);
            PropertyId location = new PropertyId(33288, StandardPropertySet.Appointment, MapiPropertyType.String);
            PropertyId busyStatus = new PropertyId(33285, StandardPropertySet.Appointment, MapiPropertyType.Integer);
            PropertyId meetingStatus = new PropertyId(33303, StandardPropertySet.Appointment, MapiPropertyType.Integer);
            PropertyId responseStatus = new PropertyId(33304, StandardPropertySet.Appointment, MapiPropertyType.Integer);
            PropertyId recurrenceType = new PropertyId(33329, StandardPropertySet.Appointment, MapiPropertyType.Integer);

            // CustomPropertyId takes its set as a string from ch.hgy instead of a
            // StandardPropertySet value. Several ids share a set argument. appointmentMessageClass
            // and appointmentGuid share ch.hgy(66232), the five note properties share
            // ch.hgy(28252), and the five journal properties share ch.hgy(28279). Editing one of
            // those arguments therefore splits a group.
            CustomPropertyId appointmentMessageClass = new CustomPropertyId(36, ch.hgy(66232), MapiPropertyType.String);
            PropertyId timeZone = new PropertyId(33332, StandardPropertySet.Appointment, MapiPropertyType.String);
            PropertyId recurrencePatternDescription = new PropertyId(33330, StandardPropertySet.Appointment, MapiPropertyType.String);
            // appointmentGuid has id 34078, the same number as reminderPlaySound, yet the two are
            // distinct properties. One lives in a custom set and the other in
            // StandardPropertySet.Common, and both are requested and read independently.
            CustomPropertyId appointmentGuid = new CustomPropertyId(34078, ch.hgy(66232), MapiPropertyType.BinaryArray);
            PropertyId label = new PropertyId(33300, StandardPropertySet.Appointment, MapiPropertyType.Integer);
            PropertyId duration = new PropertyId(33299, StandardPropertySet.Appointment, MapiPropertyType.Integer);
            PropertyId taskStartDate = new PropertyId(33028, StandardPropertySet.Task, MapiPropertyType.SystemTime);
            PropertyId taskDueDate = new PropertyId(33029, StandardPropertySet.Task, MapiPropertyType.SystemTime);
            PropertyId owner = new PropertyId(33055, StandardPropertySet.Task, MapiPropertyType.String);
            PropertyId delegator = new PropertyId(33057, StandardPropertySet.Task, MapiPropertyType.String);
            // percentComplete is the only Double id in the list. Its read block parses it with the
            // invariant culture and scales it by 100.
            PropertyId percentComplete = new PropertyId(33026, StandardPropertySet.Task, MapiPropertyType.Double);
            PropertyId actualWork = new PropertyId(33040, StandardPropertySet.Task, MapiPropertyType.Integer);

            PropertyId totalWork = new PropertyId(33041, StandardPropertySet.Task, MapiPropertyType.Integer);
            PropertyId isTeamTask = new PropertyId(33027, StandardPropertySet.Task, MapiPropertyType.Boolean);
            PropertyId isComplete = new PropertyId(33052, StandardPropertySet.Task, MapiPropertyType.Boolean);
            PropertyId dateCompleted = new PropertyId(33039, StandardPropertySet.Task, MapiPropertyType.SystemTime);
            PropertyId taskStatus = new PropertyId(33025, StandardPropertySet.Task, MapiPropertyType.Integer);
            PropertyId taskOwnership = new PropertyId(33065, StandardPropertySet.Task, MapiPropertyType.Integer);
            PropertyId taskDelegationState = new PropertyId(33066, StandardPropertySet.Task, MapiPropertyType.Integer);
            // The note geometry ids 35586 to 35589 are Integer and become longs through
            // long.Parse. noteColor is also Integer, but it is later matched as text against
            // ch.hgy strings rather than parsed.
            CustomPropertyId noteWidth = new CustomPropertyId(35586, ch.hgy(28252), MapiPropertyType.Integer);
            CustomPropertyId noteHeight = new CustomPropertyId(35587, ch.hgy(28252), MapiPropertyType.Integer);
            CustomPropertyId noteLeft = new CustomPropertyId(35588, ch.hgy(28252), MapiPropertyType.Integer);
            CustomPropertyId noteTop = new CustomPropertyId(35589, ch.hgy(28252), MapiPropertyType.Integer);
            CustomPropertyId noteColor = new CustomPropertyId(35584, ch.hgy(28252), MapiPropertyType.Integer);

            // The journal times, type, description and duration all use one custom set. The type
            // and description are String, the duration is Integer and the two times are
            // SystemTime, which decides the conversion each one gets below.
            CustomPropertyId journalStartTime = new CustomPropertyId(34566, ch.hgy(28279), MapiPropertyType.SystemTime);
            CustomPropertyId journalEndTime = new CustomPropertyId(34568, ch.hgy(28279), MapiPropertyType.SystemTime);
            CustomPropertyId journalType = new CustomPropertyId(34560, ch.hgy(28279), MapiPropertyType.String);
            CustomPropertyId journalTypeDescription = new CustomPropertyId(34578, ch.hgy(28279), MapiPropertyType.String);
            CustomPropertyId journalDuration = new CustomPropertyId(34567, ch.hgy(28279), MapiPropertyType.Integer);
            // Contact ids from the Address set start here. selectedMailingAddress is an Integer
            // mapped to an enumeration by text comparison, contactHasPicture is parsed with
            // bool.Parse, and the rest are strings or binary entry ids.
            PropertyId selectedMailingAddress = new PropertyId(32802, StandardPropertySet.Address, MapiPropertyType.Integer);
            PropertyId contactHasPicture = new PropertyId(32789, StandardPropertySet.Address, MapiPropertyType.Boolean);
            PropertyId fileAs = new PropertyId(32773, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId instantMessengerAddress = new PropertyId(32866, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId internetFreeBusyAddress = new PropertyId(32984, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId businessAddress = new PropertyId(32795, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId homeAddress = new PropertyId(32794, StandardPropertySet.Address, MapiPropertyType.String);

            PropertyId otherAddress = new PropertyId(32796, StandardPropertySet.Address, MapiPropertyType.String);
            // The three e-mail slots use evenly spaced ids: slot 2 is slot 1 plus 16, and slot 3
            // is slot 1 plus 32. The addresses are 32899, 32915 and 32931. Display names (32900,
            // 32916, 32932), display-as values (32896, 32912, 32928), types (32898, 32914, 32930)
            // and entry ids (32901, 32917, 32933) keep the same step, so an id that breaks the
            // pattern stands out.
            PropertyId email1Address = new PropertyId(32899, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId email2Address = new PropertyId(32915, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId email3Address = new PropertyId(32931, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId email1DisplayName = new PropertyId(32900, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId email2DisplayName = new PropertyId(32916, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId email3DisplayName = new PropertyId(32932, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId email1DisplayAs = new PropertyId(32896, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId email2DisplayAs = new PropertyId(32912, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId email3DisplayAs = new PropertyId(32928, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId email1Type = new PropertyId(32898, StandardPropertySet.Address, MapiPropertyType.String);
            PropertyId email2Type = new PropertyId(32914, StandardPropertySet.Address, MapiPropertyType.String);

            PropertyId email3Type = new PropertyId(32930, StandardPropertySet.Address, MapiPropertyType.String);
            // The three entry-id properties are Binary. Their values arrive as base64 text and are
            // decoded into byte arrays when copied.
            PropertyId email1EntryId = new PropertyId(32901, StandardPropertySet.Address, MapiPropertyType.Binary);
            PropertyId email2EntryId = new PropertyId(32917, StandardPropertySet.Address, MapiPropertyType.Binary);
            PropertyId email3EntryId = new PropertyId(32933, StandardPropertySet.Address, MapiPropertyType.Binary);

            // Collects every property to fetch in one request. Reads below are done by key, not by
            // position, so the order of the Add calls does not affect which field receives which
            // value. Adding a property takes both an entry here and a read block further down. A
            // read block on its own only looks up a key and requests nothing.
            IList<PropertyPath> propertyPaths = new List<PropertyPath>();
            // Standard MAPI tags come first, largely in the same order as their read blocks below:
            // envelope text, bodies, identifiers, times, attribute flags, enumerations and the
            // identity groups.
            propertyPaths.Add(MapiPropertyTag.PR_MESSAGE_CLASS);
            propertyPaths.Add(MapiPropertyTag.PR_SUBJECT);
            propertyPaths.Add(MapiPropertyTag.PR_SUBJECT_PREFIX);
            propertyPaths.Add(MapiPropertyTag.PR_CONVERSATION_TOPIC);
            propertyPaths.Add(MapiPropertyTag.PR_DISPLAY_BCC);
            propertyPaths.Add(MapiPropertyTag.PR_DISPLAY_CC);
            propertyPaths.Add(MapiPropertyTag.PR_DISPLAY_TO);

            propertyPaths.Add(MapiPropertyTag.PR_REPLY_RECIPIENT_NAMES);
            propertyPaths.Add(MapiPropertyTag.PR_NORMALIZED_SUBJECT);
            // Body content is requested in three forms. PR_BODY is plain text, while
            // PR_RTF_COMPRESSED and PR_HTML are binary and are decoded from base64 into byte
            // arrays by their read blocks.
            propertyPaths.Add(MapiPropertyTag.PR_BODY);
            propertyPaths.Add(MapiPropertyTag.PR_RTF_COMPRESSED);
            propertyPaths.Add(MapiPropertyTag.PR_SEARCH_KEY);
            propertyPaths.Add(MapiPropertyTag.PR_ENTRYID);
            propertyPaths.Add(MapiPropertyTag.PR_CREATION_TIME);
            propertyPaths.Add(MapiPropertyTag.PR_LAST_MODIFICATION_TIME);
            propertyPaths.Add(MapiPropertyTag.PR_MESSAGE_DELIVERY_TIME);
            propertyPaths.Add(MapiPropertyTag.PR_CLIENT_SUBMIT_TIME);
            propertyPaths.Add(MapiPropertyTag.PR_CREATOR_NAME);
            propertyPaths.Add(MapiPropertyTag.PR_LAST_MODIFIER_NAME);

            propertyPaths.Add(MapiPropertyTag.PR_INTERNET_MESSAGE_ID);
            propertyPaths.Add(MapiPropertyTag.PR_CONVERSATION_INDEX);
            propertyPaths.Add(MapiPropertyTag.PR_ATTR_HIDDEN);
            propertyPaths.Add(MapiPropertyTag.PR_ATTR_READONLY);
            propertyPaths.Add(MapiPropertyTag.PR_ATTR_SYSTEM);
            propertyPaths.Add(MapiPropertyTag.PR_HASATTACH);
            propertyPaths.Add(MapiPropertyTag.PR_RTF_IN_SYNC);
            propertyPaths.Add(MapiPropertyTag.PR_READ_RECEIPT_REQUESTED);
            propertyPaths.Add(MapiPropertyTag.PR_ORIGINATOR_DELIVERY_REPORT_REQUESTED);
            propertyPaths.Add(MapiPropertyTag.PR_HTML);
            propertyPaths.Add(MapiPropertyTag.PR_SENSITIVITY);
            propertyPaths.Add(MapiPropertyTag.PR_IMPORTANCE);

            propertyPaths.Add(MapiPropertyTag.PR_PRIORITY);
            propertyPaths.Add(MapiPropertyTag.PR_FLAG_ICON);
            propertyPaths.Add(MapiPropertyTag.PR_FLAG_STATUS);
            // Each identity group is requested as the same five tags: address type, e-mail
            // address, entry id, name and search key. The groups are received-representing,
            // received-by, sender and sent-representing.
            propertyPaths.Add(MapiPropertyTag.PR_RCVD_REPRESENTING_ADDRTYPE);
            propertyPaths.Add(MapiPropertyTag.PR_RCVD_REPRESENTING_EMAIL_ADDRESS);
            propertyPaths.Add(MapiPropertyTag.PR_RCVD_REPRESENTING_ENTRYID);
            propertyPaths.Add(MapiPropertyTag.PR_RCVD_REPRESENTING_NAME);
            propertyPaths.Add(MapiPropertyTag.PR_RCVD_REPRESENTING_SEARCH_KEY);
            propertyPaths.Add(MapiPropertyTag.PR_RECEIVED_BY_ADDRTYPE);
            propertyPaths.Add(MapiPropertyTag.PR_RECEIVED_BY_EMAIL_ADDRESS);
            propertyPaths.Add(MapiPropertyTag.PR_RECEIVED_BY_ENTRYID);
            propertyPaths.Add(MapiPropertyTag.PR_RECEIVED_BY_NAME);

            propertyPaths.Add(MapiPropertyTag.PR_RECEIVED_BY_SEARCH_KEY);
            propertyPaths.Add(MapiPropertyTag.PR_SENDER_ADDRTYPE);
            propertyPaths.Add(MapiPropertyTag.PR_SENDER_EMAIL_ADDRESS);
            propertyPaths.Add(MapiPropertyTag.PR_SENDER_ENTRYID);
            propertyPaths.Add(MapiPropertyTag.PR_SENDER_NAME);
            propertyPaths.Add(MapiPropertyTag.PR_SENDER_SEARCH_KEY);
            propertyPaths.Add(MapiPropertyTag.PR_SENT_REPRESENTING_ADDRTYPE);
            propertyPaths.Add(MapiPropertyTag.PR_SENT_REPRESENTING_EMAIL_ADDRESS);
            propertyPaths.Add(MapiPropertyTag.PR_SENT_REPRESENTING_ENTRYID);
            propertyPaths.Add(MapiPropertyTag.PR_SENT_REPRESENTING_NAME);
            propertyPaths.Add(MapiPropertyTag.PR_SENT_REPRESENTING_SEARCH_KEY);
            propertyPaths.Add(MapiPropertyTag.PR_TRANSPORT_MESSAGE_HEADERS);

            propertyPaths.Add(MapiPropertyTag.PR_LAST_VERB_EXECUTED);
            propertyPaths.Add(MapiPropertyTag.PR_LAST_VERB_EXECUTION_TIME);
            propertyPaths.Add(MapiPropertyTag.PR_MESSAGE_FLAGS);
            propertyPaths.Add(MapiPropertyTag.PR_MESSAGE_CODEPAGE);
            propertyPaths.Add(MapiPropertyTag.PR_INTERNET_CPID);
            // The named and custom ids declared above are appended in declaration order up to the
            // journal ids. The contact tags are inserted next, and the Address-set ids come last.
            propertyPaths.Add(outlookVersion);
            propertyPaths.Add(outlookInternalVersion);
            propertyPaths.Add(commonStartTime);
            propertyPaths.Add(commonEndTime);
            propertyPaths.Add(flagDueBy);
            propertyPaths.Add(isRecurring);
            propertyPaths.Add(reminderTime);

            propertyPaths.Add(reminderMinutesBeforeStart);
            propertyPaths.Add(companies);
            propertyPaths.Add(unindexedPath);
            propertyPaths.Add(billingInformation);
            propertyPaths.Add(mileage);
            propertyPaths.Add(reminderSoundFile);
            propertyPaths.Add(isPrivate);
            propertyPaths.Add(isReminderSet);
            propertyPaths.Add(reminderOverrideDefault);
            propertyPaths.Add(reminderPlaySound);
            propertyPaths.Add(appointmentStartTime);
            propertyPaths.Add(appointmentEndTime);

            propertyPaths.Add(isAllDayEvent);
            propertyPaths.Add(location);
            propertyPaths.Add(busyStatus);
            propertyPaths.Add(meetingStatus);
            propertyPaths.Add(responseStatus);
            propertyPaths.Add(recurrenceType);
            propertyPaths.Add(appointmentMessageClass);
            propertyPaths.Add(timeZone);
            propertyPaths.Add(recurrencePatternDescription);
            propertyPaths.Add(appointmentGuid);
            propertyPaths.Add(label);
            propertyPaths.Add(duration);

            propertyPaths.Add(taskStartDate);
            propertyPaths.Add(taskDueDate);
            propertyPaths.Add(owner);
            propertyPaths.Add(delegator);
            propertyPaths.Add(percentComplete);
            propertyPaths.Add(actualWork);
            propertyPaths.Add(totalWork);
            propertyPaths.Add(isTeamTask);
            propertyPaths.Add(isComplete);
            propertyPaths.Add(dateCompleted);
            propertyPaths.Add(taskStatus);
            propertyPaths.Add(taskOwnership);

            propertyPaths.Add(taskDelegationState);
            propertyPaths.Add(noteWidth);
            propertyPaths.Add(noteHeight);
            propertyPaths.Add(noteLeft);
            propertyPaths.Add(noteTop);
            propertyPaths.Add(noteColor);
            propertyPaths.Add(journalStartTime);
            propertyPaths.Add(journalEndTime);
            propertyPaths.Add(journalType);
            propertyPaths.Add(journalTypeDescription);
            propertyPaths.Add(journalDuration);
            // The contact tags sit between the journal ids and the Address-set ids, and their read
            // blocks below follow the same sequence.
            propertyPaths.Add(MapiPropertyTag.PR_BIRTHDAY);

            propertyPaths.Add(MapiPropertyTag.PR_CHILDRENS_NAMES);
            propertyPaths.Add(MapiPropertyTag.PR_ASSISTANT);
            propertyPaths.Add(MapiPropertyTag.PR_ASSISTANT_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_BUSINESS_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_BUSINESS2_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_BUSINESS_FAX_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_BUSINESS_HOME_PAGE);
            propertyPaths.Add(MapiPropertyTag.PR_CALLBACK_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_CAR_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_CELLULAR_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_COMPANY_MAIN_PHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_COMPUTER_NETWORK_NAME);

            propertyPaths.Add(MapiPropertyTag.PR_CUSTOMER_ID);
            propertyPaths.Add(MapiPropertyTag.PR_DEPARTMENT_NAME);
            propertyPaths.Add(MapiPropertyTag.PR_DISPLAY_NAME);
            propertyPaths.Add(MapiPropertyTag.PR_DISPLAY_NAME_PREFIX);
            propertyPaths.Add(MapiPropertyTag.PR_FTP_SITE);
            propertyPaths.Add(MapiPropertyTag.PR_GENERATION);
            propertyPaths.Add(MapiPropertyTag.PR_GIVEN_NAME);
            propertyPaths.Add(MapiPropertyTag.PR_GOVERNMENT_ID_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_HOBBIES);
            propertyPaths.Add(MapiPropertyTag.PR_HOME2_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_HOME_ADDRESS_CITY);
            propertyPaths.Add(MapiPropertyTag.PR_HOME_ADDRESS_COUNTRY);

            propertyPaths.Add(MapiPropertyTag.PR_HOME_ADDRESS_POSTAL_CODE);
            propertyPaths.Add(MapiPropertyTag.PR_HOME_ADDRESS_POST_OFFICE_BOX);
            propertyPaths.Add(MapiPropertyTag.PR_HOME_ADDRESS_STATE_OR_PROVINCE);
            propertyPaths.Add(MapiPropertyTag.PR_HOME_ADDRESS_STREET);
            propertyPaths.Add(MapiPropertyTag.PR_HOME_FAX_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_HOME_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_INITIALS);
            propertyPaths.Add(MapiPropertyTag.PR_ISDN_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_MANAGER_NAME);
            propertyPaths.Add(MapiPropertyTag.PR_MIDDLE_NAME);
            propertyPaths.Add(MapiPropertyTag.PR_NICKNAME);
            propertyPaths.Add(MapiPropertyTag.PR_OFFICE_LOCATION);

            propertyPaths.Add(MapiPropertyTag.PR_OTHER_ADDRESS_CITY);
            propertyPaths.Add(MapiPropertyTag.PR_OTHER_ADDRESS_COUNTRY);
            propertyPaths.Add(MapiPropertyTag.PR_OTHER_ADDRESS_POSTAL_CODE);
            propertyPaths.Add(MapiPropertyTag.PR_OTHER_ADDRESS_STATE_OR_PROVINCE);
            propertyPaths.Add(MapiPropertyTag.PR_OTHER_ADDRESS_STREET);
            propertyPaths.Add(MapiPropertyTag.PR_OTHER_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_PAGER_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_POSTAL_ADDRESS);
            propertyPaths.Add(MapiPropertyTag.PR_BUSINESS_ADDRESS_COUNTRY);
            propertyPaths.Add(MapiPropertyTag.PR_BUSINESS_ADDRESS_CITY);
            propertyPaths.Add(MapiPropertyTag.PR_BUSINESS_ADDRESS_POSTAL_CODE);
            propertyPaths.Add(MapiPropertyTag.PR_BUSINESS_ADDRESS_POST_OFFICE_BOX);

            propertyPaths.Add(MapiPropertyTag.PR_BUSINESS_ADDRESS_STATE_OR_PROVINCE);

            propertyPaths.Add(MapiPropertyTag.PR_BUSINESS_ADDRESS_STREET);
            propertyPaths.Add(MapiPropertyTag.PR_PRIMARY_FAX_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_PRIMARY_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_PROFESSION);
            propertyPaths.Add(MapiPropertyTag.PR_RADIO_TELEPHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_SPOUSE_NAME);
            propertyPaths.Add(MapiPropertyTag.PR_SURNAME);
            propertyPaths.Add(MapiPropertyTag.PR_TELEX_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_TITLE);
            propertyPaths.Add(MapiPropertyTag.PR_TTYTDD_PHONE_NUMBER);
            propertyPaths.Add(MapiPropertyTag.PR_WEDDING_ANNIVERSARY);

            propertyPaths.Add(selectedMailingAddress);
            propertyPaths.Add(contactHasPicture);
            propertyPaths.Add(fileAs);
            propertyPaths.Add(instantMessengerAddress);
            propertyPaths.Add(internetFreeBusyAddress);
            propertyPaths.Add(businessAddress);
            propertyPaths.Add(homeAddress);
            propertyPaths.Add(otherAddress);
            propertyPaths.Add(email1Address);
            propertyPaths.Add(email2Address);
            propertyPaths.Add(email3Address);
            propertyPaths.Add(email1DisplayName);

            propertyPaths.Add(email2DisplayName);
            propertyPaths.Add(email3DisplayName);
            propertyPaths.Add(email1DisplayAs);
            propertyPaths.Add(email2DisplayAs);
            propertyPaths.Add(email3DisplayAs);
            propertyPaths.Add(email1Type);
            propertyPaths.Add(email2Type);
            propertyPaths.Add(email3Type);
            propertyPaths.Add(email1EntryId);
            propertyPaths.Add(email2EntryId);
            propertyPaths.Add(email3EntryId);
            // item.Attachments, which the last section reads, is the list that the attachment
            // request at the end starts from.
            propertyPaths.Add(ItemPropertyPath.Attachments);

            propertyPaths.Add(ItemPropertyPath.HasAttachments);

            // Caller paths go after all built-in ones, and the list is not checked for duplicates,
            // so a path already present is added a second time.
            for (int i = 0; i < extendedPropertyPaths.Count; i++)
            {
                propertyPaths.Add(extendedPropertyPaths[i]);
            }

            // One GetItem call with this shape is the only request for scalar properties. Every
            // block below reads from the returned item, which is used without a null check. Any
            // exception from the request propagates before a message object exists.
            ItemShape shape = new ItemShape(propertyPaths);
            Item item = GetItem(itemId, shape);
            // The message starts from the Msg constructor's defaults. A field whose property is
            // absent from the item, or whose text matches no branch, keeps that default.
            Independentsoft.Msg.Message message = new Independentsoft.Msg.Message();

            // Each block relies on the indexer returning null for a property the item lacks.
            // String properties are assigned without further checks, so an empty string is copied
            // as empty and a null Value is copied as null.
            if (item.ExtendedProperties[MapiPropertyTag.PR_MESSAGE_CLASS] != null)
            {
                message.MessageClass = item.ExtendedProperties[MapiPropertyTag.PR_MESSAGE_CLASS].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SUBJECT] != null)
            {
                message.Subject = item.ExtendedProperties[MapiPropertyTag.PR_SUBJECT].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SUBJECT_PREFIX] != null)
            {
                message.SubjectPrefix = item.ExtendedProperties[MapiPropertyTag.PR_SUBJECT_PREFIX].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_CONVERSATION_TOPIC] != null)
            {
                message.ConversationTopic = item.ExtendedProperties[MapiPropertyTag.PR_CONVERSATION_TOPIC].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_DISPLAY_BCC] != null)
            {
                message.DisplayBcc = item.ExtendedProperties[MapiPropertyTag.PR_DISPLAY_BCC].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_DISPLAY_CC] != null)
            {
                message.DisplayCc = item.ExtendedProperties[MapiPropertyTag.PR_DISPLAY_CC].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_DISPLAY_TO] != null)
            {
                message.DisplayTo = item.ExtendedProperties[MapiPropertyTag.PR_DISPLAY_TO].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_REPLY_RECIPIENT_NAMES] != null)
            {
                message.ReplyTo = item.ExtendedProperties[MapiPropertyTag.PR_REPLY_RECIPIENT_NAMES].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_NORMALIZED_SUBJECT] != null)
            {
                message.NormalizedSubject = item.ExtendedProperties[MapiPropertyTag.PR_NORMALIZED_SUBJECT].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BODY] != null)
            {
                message.Body = item.ExtendedProperties[MapiPropertyTag.PR_BODY].Value;
            }

            // Binary properties pass three checks before decoding: the property exists, its Value
            // is not null, and the text is not empty. An empty value therefore leaves
            // RtfCompressed unset instead of assigning a zero-length array.
            // Convert.FromBase64String turns the text into bytes; for example, "QUJD" becomes the
            // three bytes 0x41 0x42 0x43. Text that is not valid base64 throws FormatException.
            if (item.ExtendedProperties[MapiPropertyTag.PR_RTF_COMPRESSED] != null && item.ExtendedProperties[MapiPropertyTag.PR_RTF_COMPRESSED].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_RTF_COMPRESSED].Value.Length > 0)
            {
                message.RtfCompressed = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_RTF_COMPRESSED].Value);
            }

            // The search key and the entry id below use the same three-step guard and base64
            // decode as the compressed RTF.
            if (item.ExtendedProperties[MapiPropertyTag.PR_SEARCH_KEY] != null && item.ExtendedProperties[MapiPropertyTag.PR_SEARCH_KEY].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_SEARCH_KEY].Value.Length > 0)
            {
                message.SearchKey = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_SEARCH_KEY].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_ENTRYID] != null && item.ExtendedProperties[MapiPropertyTag.PR_ENTRYID].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_ENTRYID].Value.Length > 0)
            {
                message.EntryId = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_ENTRYID].Value);
            }

            // Time properties are converted by PropertyHelper.ParseDateTime. The Value null check keeps a present but
            // empty property from reaching the converter.
            if (item.ExtendedProperties[MapiPropertyTag.PR_CREATION_TIME] != null && item.ExtendedProperties[MapiPropertyTag.PR_CREATION_TIME].Value != null)
            {
                message.CreationTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[MapiPropertyTag.PR_CREATION_TIME].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_LAST_MODIFICATION_TIME] != null && item.ExtendedProperties[MapiPropertyTag.PR_LAST_MODIFICATION_TIME].Value != null)
            {
                message.LastModificationTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[MapiPropertyTag.PR_LAST_MODIFICATION_TIME].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_MESSAGE_DELIVERY_TIME] != null && item.ExtendedProperties[MapiPropertyTag.PR_MESSAGE_DELIVERY_TIME].Value != null)
            {
                message.MessageDeliveryTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[MapiPropertyTag.PR_MESSAGE_DELIVERY_TIME].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_CLIENT_SUBMIT_TIME] != null && item.ExtendedProperties[MapiPropertyTag.PR_CLIENT_SUBMIT_TIME].Value != null)
            {
                message.ClientSubmitTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[MapiPropertyTag.PR_CLIENT_SUBMIT_TIME].Value);
            }

            // The creator and last-modifier names are copied as text, with no link to the identity
            // groups read later.
            if (item.ExtendedProperties[MapiPropertyTag.PR_CREATOR_NAME] != null)
            {
                message.CreatorName = item.ExtendedProperties[MapiPropertyTag.PR_CREATOR_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_LAST_MODIFIER_NAME] != null)
            {
                message.LastModifierName = item.ExtendedProperties[MapiPropertyTag.PR_LAST_MODIFIER_NAME].Value;
            }

            // The internet message id is copied as text with no parsing or validation.
            if (item.ExtendedProperties[MapiPropertyTag.PR_INTERNET_MESSAGE_ID] != null)
            {
                message.InternetMessageId = item.ExtendedProperties[MapiPropertyTag.PR_INTERNET_MESSAGE_ID].Value;
            }

            // The conversation index stays binary. It is decoded from base64 with the same guard
            // as the other binary properties, so empty text leaves it unset.
            if (item.ExtendedProperties[MapiPropertyTag.PR_CONVERSATION_INDEX] != null && item.ExtendedProperties[MapiPropertyTag.PR_CONVERSATION_INDEX].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_CONVERSATION_INDEX].Value.Length > 0)
            {
                message.ConversationIndex = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_CONVERSATION_INDEX].Value);
            }

            // Boolean properties go straight to bool.Parse once the property exists. bool.Parse
            // accepts "true" or "false" in any letter case and ignores surrounding whitespace, so
            // "True" gives true. Any other text throws FormatException, and the whole conversion
            // stops without returning a message.
            if (item.ExtendedProperties[MapiPropertyTag.PR_ATTR_HIDDEN] != null)
            {
                message.IsHidden = bool.Parse(item.ExtendedProperties[MapiPropertyTag.PR_ATTR_HIDDEN].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_ATTR_READONLY] != null)
            {
                message.IsReadOnly = bool.Parse(item.ExtendedProperties[MapiPropertyTag.PR_ATTR_READONLY].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_ATTR_SYSTEM] != null)
            {
                message.IsSystem = bool.Parse(item.ExtendedProperties[MapiPropertyTag.PR_ATTR_SYSTEM].Value);
            }

            // The RTF sync flag is parsed the same way and only records the value. Nothing in this
            // method compares it with the RTF or plain bodies.
            if (item.ExtendedProperties[MapiPropertyTag.PR_RTF_IN_SYNC] != null)
            {
                message.RtfInSync = bool.Parse(item.ExtendedProperties[MapiPropertyTag.PR_RTF_IN_SYNC].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_READ_RECEIPT_REQUESTED] != null)
            {
                message.ReadReceiptRequested = bool.Parse(item.ExtendedProperties[MapiPropertyTag.PR_READ_RECEIPT_REQUESTED].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_ORIGINATOR_DELIVERY_REPORT_REQUESTED] != null)
            {
                message.DeliveryReportRequested = bool.Parse(item.ExtendedProperties[MapiPropertyTag.PR_ORIGINATOR_DELIVERY_REPORT_REQUESTED].Value);
            }

            // PR_HTML is stored in BodyHtml as bytes, not as a string, so no character set is
            // applied here.
            if (item.ExtendedProperties[MapiPropertyTag.PR_HTML] != null && item.ExtendedProperties[MapiPropertyTag.PR_HTML].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_HTML].Value.Length > 0)
            {
                message.BodyHtml = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_HTML].Value);
            }

            // Enumerated properties are matched as text. Value is compared with strings from
            // ch.hgy using string equality, which is ordinal and case-sensitive, and the first
            // equal branch sets the field. A value equal to none of them leaves the field at its
            // default. The same ch.hgy argument is reused across properties with different
            // meanings. For example, the string from ch.hgy(2686) gives Personal here, Normal
            // importance, High priority and a Purple flag icon, so each mapping must be read
            // within its own block.
            if (item.ExtendedProperties[MapiPropertyTag.PR_SENSITIVITY] != null)
            {
                if (item.ExtendedProperties[MapiPropertyTag.PR_SENSITIVITY].Value == ch.hgy(2686))
                {
                    message.Sensitivity = Independentsoft.Msg.Sensitivity.Personal;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_SENSITIVITY].Value == ch.hgy(9808))
                {
                    message.Sensitivity = Independentsoft.Msg.Sensitivity.Private;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_SENSITIVITY].Value == ch.hgy(9834))
                {
                    message.Sensitivity = Independentsoft.Msg.Sensitivity.Confidential;
                }
            }

            // Importance has three branches. The string from ch.hgy(20450), which selects Low
            // here, is not tested for sensitivity above, so that value leaves Sensitivity at its
            // default.
            if (item.ExtendedProperties[MapiPropertyTag.PR_IMPORTANCE] != null)
            {
                if (item.ExtendedProperties[MapiPropertyTag.PR_IMPORTANCE].Value == ch.hgy(20450))
                {
                    message.Importance = Independentsoft.Msg.Importance.Low;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_IMPORTANCE].Value == ch.hgy(2686))
                {
                    message.Importance = Independentsoft.Msg.Importance.Normal;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_IMPORTANCE].Value == ch.hgy(9808))
                {
                    message.Importance = Independentsoft.Msg.Importance.High;
                }
            }

            // Priority shifts the mapping: ch.hgy(14847), ch.hgy(20450) and ch.hgy(2686) give Low,
            // Normal and High. The string that selects Normal importance therefore selects High
            // priority.
            if (item.ExtendedProperties[MapiPropertyTag.PR_PRIORITY] != null)
            {
                if (item.ExtendedProperties[MapiPropertyTag.PR_PRIORITY].Value == ch.hgy(14847))
                {
                    message.Priority = Independentsoft.Msg.Priority.Low;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_PRIORITY].Value == ch.hgy(20450))
                {
                    message.Priority = Independentsoft.Msg.Priority.Normal;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_PRIORITY].Value == ch.hgy(2686))
                {
                    message.Priority = Independentsoft.Msg.Priority.High;
                }
            }

            // Flag icon has six branches that use six different strings. ch.hgy(14380), which
            // selects Red here, selects Yearly for the recurrence type further down.
            if (item.ExtendedProperties[MapiPropertyTag.PR_FLAG_ICON] != null)
            {
                if (item.ExtendedProperties[MapiPropertyTag.PR_FLAG_ICON].Value == ch.hgy(2686))
                {
                    message.FlagIcon = Independentsoft.Msg.FlagIcon.Purple;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_FLAG_ICON].Value == ch.hgy(9808))
                {
                    message.FlagIcon = Independentsoft.Msg.FlagIcon.Orange;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_FLAG_ICON].Value == ch.hgy(9834))
                {
                    message.FlagIcon = Independentsoft.Msg.FlagIcon.Green;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_FLAG_ICON].Value == ch.hgy(9810))
                {
                    message.FlagIcon = Independentsoft.Msg.FlagIcon.Yellow;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_FLAG_ICON].Value == ch.hgy(9812))
                {
                    message.FlagIcon = Independentsoft.Msg.FlagIcon.Blue;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_FLAG_ICON].Value == ch.hgy(14380))
                {
                    message.FlagIcon = Independentsoft.Msg.FlagIcon.Red;
                }
            }

            // Flag status has only two branches. Any other value, including one that matches a
            // later flag-icon string such as ch.hgy(9834), leaves FlagStatus unchanged.
            if (item.ExtendedProperties[MapiPropertyTag.PR_FLAG_STATUS] != null)
            {
                if (item.ExtendedProperties[MapiPropertyTag.PR_FLAG_STATUS].Value == ch.hgy(2686))
                {
                    message.FlagStatus = Independentsoft.Msg.FlagStatus.Complete;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_FLAG_STATUS].Value == ch.hgy(9808))
                {
                    message.FlagStatus = Independentsoft.Msg.FlagStatus.Marked;
                }
            }

            // The received-representing identity is copied as five fields. The address type,
            // e-mail address and name are copied as text, while the entry id and search key are
            // decoded from base64 with the empty-text guard.
            if (item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_ADDRTYPE] != null)
            {
                message.ReceivedRepresentingAddressType = item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_ADDRTYPE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_EMAIL_ADDRESS] != null)
            {
                message.ReceivedRepresentingEmailAddress = item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_EMAIL_ADDRESS].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_ENTRYID] != null && item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_ENTRYID].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_ENTRYID].Value.Length > 0)
            {
                message.ReceivedRepresentingEntryId = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_ENTRYID].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_NAME] != null)
            {
                message.ReceivedRepresentingName = item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_SEARCH_KEY] != null && item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_SEARCH_KEY].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_SEARCH_KEY].Value.Length > 0)
            {
                message.ReceivedRepresentingSearchKey = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_RCVD_REPRESENTING_SEARCH_KEY].Value);
            }

            // The received-by identity follows the same five-field pattern. Each field is filled
            // independently, so an identity with some fields missing is kept as it is.
            if (item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_ADDRTYPE] != null)
            {
                message.ReceivedByAddressType = item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_ADDRTYPE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_EMAIL_ADDRESS] != null)
            {
                message.ReceivedByEmailAddress = item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_EMAIL_ADDRESS].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_ENTRYID] != null && item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_ENTRYID].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_ENTRYID].Value.Length > 0)
            {
                message.ReceivedByEntryId = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_ENTRYID].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_NAME] != null)
            {
                message.ReceivedByName = item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_SEARCH_KEY] != null && item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_SEARCH_KEY].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_SEARCH_KEY].Value.Length > 0)
            {
                message.ReceivedBySearchKey = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_RECEIVED_BY_SEARCH_KEY].Value);
            }

            // The sender identity uses the same pattern. Its fields are independent of the
            // sent-representing ones below, and neither group is filled from the other when a
            // value is missing.
            if (item.ExtendedProperties[MapiPropertyTag.PR_SENDER_ADDRTYPE] != null)
            {
                message.SenderAddressType = item.ExtendedProperties[MapiPropertyTag.PR_SENDER_ADDRTYPE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SENDER_EMAIL_ADDRESS] != null)
            {
                message.SenderEmailAddress = item.ExtendedProperties[MapiPropertyTag.PR_SENDER_EMAIL_ADDRESS].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SENDER_ENTRYID] != null && item.ExtendedProperties[MapiPropertyTag.PR_SENDER_ENTRYID].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_SENDER_ENTRYID].Value.Length > 0)
            {
                message.SenderEntryId = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_SENDER_ENTRYID].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SENDER_NAME] != null)
            {
                message.SenderName = item.ExtendedProperties[MapiPropertyTag.PR_SENDER_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SENDER_SEARCH_KEY] != null && item.ExtendedProperties[MapiPropertyTag.PR_SENDER_SEARCH_KEY].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_SENDER_SEARCH_KEY].Value.Length > 0)
            {
                message.SenderSearchKey = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_SENDER_SEARCH_KEY].Value);
            }

            // The sent-representing identity is again five independent fields, with the same text
            // and base64 handling as the three groups above.
            if (item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_ADDRTYPE] != null)
            {
                message.SentRepresentingAddressType = item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_ADDRTYPE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_EMAIL_ADDRESS] != null)
            {
                message.SentRepresentingEmailAddress = item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_EMAIL_ADDRESS].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_ENTRYID] != null && item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_ENTRYID].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_ENTRYID].Value.Length > 0)
            {
                message.SentRepresentingEntryId = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_ENTRYID].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_NAME] != null)
            {
                message.SentRepresentingName = item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_SEARCH_KEY] != null && item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_SEARCH_KEY].Value != null && item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_SEARCH_KEY].Value.Length > 0)
            {
                message.SentRepresentingSearchKey = System.Convert.FromBase64String(item.ExtendedProperties[MapiPropertyTag.PR_SENT_REPRESENTING_SEARCH_KEY].Value);
            }

            // The transport headers are kept as one string, and no header is parsed here.
            if (item.ExtendedProperties[MapiPropertyTag.PR_TRANSPORT_MESSAGE_HEADERS] != null)
            {
                message.TransportMessageHeaders = item.ExtendedProperties[MapiPropertyTag.PR_TRANSPORT_MESSAGE_HEADERS].Value;
            }

            // The last verb executed maps three strings, ch.hgy(10157), ch.hgy(10153) and
            // ch.hgy(10133), to ReplyToSender, ReplyToAll and Forward. No other mapping in this
            // method uses these strings.
            if (item.ExtendedProperties[MapiPropertyTag.PR_LAST_VERB_EXECUTED] != null)
            {
                if (item.ExtendedProperties[MapiPropertyTag.PR_LAST_VERB_EXECUTED].Value == ch.hgy(10157))
                {
                    message.LastVerbExecuted = Independentsoft.Msg.LastVerbExecuted.ReplyToSender;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_LAST_VERB_EXECUTED].Value == ch.hgy(10153))
                {
                    message.LastVerbExecuted = Independentsoft.Msg.LastVerbExecuted.ReplyToAll;
                }
                else if (item.ExtendedProperties[MapiPropertyTag.PR_LAST_VERB_EXECUTED].Value == ch.hgy(10133))
                {
                    message.LastVerbExecuted = Independentsoft.Msg.LastVerbExecuted.Forward;
                }
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_LAST_VERB_EXECUTION_TIME] != null && item.ExtendedProperties[MapiPropertyTag.PR_LAST_VERB_EXECUTION_TIME].Value != null)
            {
                message.LastVerbExecutionTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[MapiPropertyTag.PR_LAST_VERB_EXECUTION_TIME].Value);
            }

            // Integer properties are converted with long.Parse once both the property and its
            // Value exist. long.Parse uses the current culture's number format, so "42" gives 42.
            // Text with a decimal point throws FormatException, and a number outside the long
            // range throws OverflowException.
            if (item.ExtendedProperties[MapiPropertyTag.PR_MESSAGE_CODEPAGE] != null && item.ExtendedProperties[MapiPropertyTag.PR_MESSAGE_CODEPAGE].Value != null)
            {
                message.MessageCodePage = long.Parse(item.ExtendedProperties[MapiPropertyTag.PR_MESSAGE_CODEPAGE].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_INTERNET_CPID] != null && item.ExtendedProperties[MapiPropertyTag.PR_INTERNET_CPID].Value != null)
            {
                message.InternetCodePage = long.Parse(item.ExtendedProperties[MapiPropertyTag.PR_INTERNET_CPID].Value);
            }

            // outlookVersion is a String id and is copied as text; outlookInternalVersion below is
            // Integer and is parsed as a long.
            if (item.ExtendedProperties[outlookVersion] != null)
            {
                message.OutlookVersion = item.ExtendedProperties[outlookVersion].Value;
            }

            if (item.ExtendedProperties[outlookInternalVersion] != null && item.ExtendedProperties[outlookInternalVersion].Value != null)
            {
                message.OutlookInternalVersion = long.Parse(item.ExtendedProperties[outlookInternalVersion].Value);
            }

            if (item.ExtendedProperties[commonStartTime] != null && item.ExtendedProperties[commonStartTime].Value != null)
            {
                message.CommonStartTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[commonStartTime].Value);
            }

            if (item.ExtendedProperties[commonEndTime] != null && item.ExtendedProperties[commonEndTime].Value != null)
            {
                message.CommonEndTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[commonEndTime].Value);
            }

            if (item.ExtendedProperties[flagDueBy] != null && item.ExtendedProperties[flagDueBy].Value != null)
            {
                message.FlagDueBy = PropertyHelper.ParseDateTime(item.ExtendedProperties[flagDueBy].Value);
            }

            // isRecurring only records the flag. The recurrence fields further down are filled
            // from their own properties whether it is true or false.
            if (item.ExtendedProperties[isRecurring] != null)
            {
                message.IsRecurring = bool.Parse(item.ExtendedProperties[isRecurring].Value);
            }

            if (item.ExtendedProperties[reminderTime] != null && item.ExtendedProperties[reminderTime].Value != null)
            {
                message.ReminderTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[reminderTime].Value);
            }

            // The minute count is kept as the server's number, so "15" becomes 15. It is not
            // converted to a time span and has no link to ReminderTime.
            if (item.ExtendedProperties[reminderMinutesBeforeStart] != null && item.ExtendedProperties[reminderMinutesBeforeStart].Value != null)
            {
                message.ReminderMinutesBeforeStart = long.Parse(item.ExtendedProperties[reminderMinutesBeforeStart].Value);
            }

            // companies is multi-valued, so Values is used and checked for null separately. Each
            // string is appended to message.Companies in server order, and an empty list adds
            // nothing.
            if (item.ExtendedProperties[companies] != null && item.ExtendedProperties[companies].Values != null)
            {
                foreach (string company in item.ExtendedProperties[companies].Values)
                {
                    message.Companies.Add(company);
                }
            }

            // Categories come from the item's own Categories property rather than from
            // ExtendedProperties. They are appended in order in the same way as companies.
            if (item.Categories != null)
            {
                foreach (string category in item.Categories)
                {
                    message.Categories.Add(category);
                }
            }

            // Billing information, mileage and the reminder sound file are free text copied
            // unchanged. Mileage stays a string and is not parsed as a number.
            if (item.ExtendedProperties[billingInformation] != null)
            {
                message.BillingInformation = item.ExtendedProperties[billingInformation].Value;
            }

            if (item.ExtendedProperties[mileage] != null)
            {
                message.Mileage = item.ExtendedProperties[mileage].Value;
            }

            if (item.ExtendedProperties[reminderSoundFile] != null)
            {
                message.ReminderSoundFile = item.ExtendedProperties[reminderSoundFile].Value;
            }

            // The private flag and the three reminder flags use bool.Parse like the attribute
            // flags above. ReminderOverrideDefault and ReminderPlaySound do not depend on
            // IsReminderSet and are set even when it is false.
            if (item.ExtendedProperties[isPrivate] != null)
            {
                message.IsPrivate = bool.Parse(item.ExtendedProperties[isPrivate].Value);
            }

            if (item.ExtendedProperties[isReminderSet] != null)
            {
                message.IsReminderSet = bool.Parse(item.ExtendedProperties[isReminderSet].Value);
            }

            if (item.ExtendedProperties[reminderOverrideDefault] != null)
            {
                message.ReminderOverrideDefault = bool.Parse(item.ExtendedProperties[reminderOverrideDefault].Value);
            }

            if (item.ExtendedProperties[reminderPlaySound] != null)
            {
                message.ReminderPlaySound = bool.Parse(item.ExtendedProperties[reminderPlaySound].Value);
            }

            // The appointment start and end are separate from CommonStartTime and CommonEndTime.
            // Both pairs are copied when present, and nothing ties one pair to the other or checks
            // that start precedes end.
            if (item.ExtendedProperties[appointmentStartTime] != null && item.ExtendedProperties[appointmentStartTime].Value != null)
            {
                message.AppointmentStartTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[appointmentStartTime].Value);
            }

            if (item.ExtendedProperties[appointmentEndTime] != null && item.ExtendedProperties[appointmentEndTime].Value != null)
            {
                message.AppointmentEndTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[appointmentEndTime].Value);
            }

            // The all-day flag is parsed with bool.Parse and does not alter the start or end times
            // just read.
            if (item.ExtendedProperties[isAllDayEvent] != null)
            {
                message.IsAllDayEvent = bool.Parse(item.ExtendedProperties[isAllDayEvent].Value);
            }

            if (item.ExtendedProperties[location] != null)
            {
                message.Location = item.ExtendedProperties[location].Value;
            }

            // Busy status maps four strings: ch.hgy(20450) to Free, ch.hgy(2686) to Tentative,
            // ch.hgy(9808) to Busy and ch.hgy(9834) to OutOfOffice. Any other value leaves
            // BusyStatus unchanged.
            if (item.ExtendedProperties[busyStatus] != null)
            {
                if (item.ExtendedProperties[busyStatus].Value == ch.hgy(20450))
                {
                    message.BusyStatus = Independentsoft.Msg.BusyStatus.Free;
                }
                else if (item.ExtendedProperties[busyStatus].Value == ch.hgy(2686))
                {
                    message.BusyStatus = Independentsoft.Msg.BusyStatus.Tentative;
                }
                else if (item.ExtendedProperties[busyStatus].Value == ch.hgy(9808))
                {
                    message.BusyStatus = Independentsoft.Msg.BusyStatus.Busy;
                }
                else if (item.ExtendedProperties[busyStatus].Value == ch.hgy(9834))
                {
                    message.BusyStatus = Independentsoft.Msg.BusyStatus.OutOfOffice;
                }
            }

            // Meeting status tests five strings but not ch.hgy(9808), so that value leaves
            // MeetingStatus at its default. ch.hgy(9834) gives Received, ch.hgy(9810) gives
            // CanceledOrganizer and ch.hgy(9812) gives Canceled.
            if (item.ExtendedProperties[meetingStatus] != null)
            {
                if (item.ExtendedProperties[meetingStatus].Value == ch.hgy(20450))
                {
                    message.MeetingStatus = Independentsoft.Msg.MeetingStatus.NonMeeting;
                }
                else if (item.ExtendedProperties[meetingStatus].Value == ch.hgy(2686))
                {
                    message.MeetingStatus = Independentsoft.Msg.MeetingStatus.Meeting;
                }
                else if (item.ExtendedProperties[meetingStatus].Value == ch.hgy(9834))
                {
                    message.MeetingStatus = Independentsoft.Msg.MeetingStatus.Received;
                }
                else if (item.ExtendedProperties[meetingStatus].Value == ch.hgy(9810))
                {
                    message.MeetingStatus = Independentsoft.Msg.MeetingStatus.CanceledOrganizer;
                }
                else if (item.ExtendedProperties[meetingStatus].Value == ch.hgy(9812))
                {
                    message.MeetingStatus = Independentsoft.Msg.MeetingStatus.Canceled;
                }
            }

            // Response status starts at ch.hgy(2686) for Organized and runs to ch.hgy(9812) for
            // NotResponded. ch.hgy(20450) is not tested, so that value leaves ResponseStatus
            // unchanged.
            if (item.ExtendedProperties[responseStatus] != null)
            {
                if (item.ExtendedProperties[responseStatus].Value == ch.hgy(2686))
                {
                    message.ResponseStatus = Independentsoft.Msg.ResponseStatus.Organized;
                }
                else if (item.ExtendedProperties[responseStatus].Value == ch.hgy(9808))
                {
                    message.ResponseStatus = Independentsoft.Msg.ResponseStatus.Tentative;
                }
                else if (item.ExtendedProperties[responseStatus].Value == ch.hgy(9834))
                {
                    message.ResponseStatus = Independentsoft.Msg.ResponseStatus.Accepted;
                }
                else if (item.ExtendedProperties[responseStatus].Value == ch.hgy(9810))
                {
                    message.ResponseStatus = Independentsoft.Msg.ResponseStatus.Declined;
                }
                else if (item.ExtendedProperties[responseStatus].Value == ch.hgy(9812))
                {
                    message.ResponseStatus = Independentsoft.Msg.ResponseStatus.NotResponded;
                }
            }

            // Recurrence type uses six strings and omits ch.hgy(9810) and ch.hgy(20450).
            // ch.hgy(9814), which selects YearNth, appears only in this block.
            if (item.ExtendedProperties[recurrenceType] != null)
            {
                if (item.ExtendedProperties[recurrenceType].Value == ch.hgy(2686))
                {
                    message.RecurrenceType = Independentsoft.Msg.RecurrenceType.Daily;
                }
                else if (item.ExtendedProperties[recurrenceType].Value == ch.hgy(9808))
                {
                    message.RecurrenceType = Independentsoft.Msg.RecurrenceType.Weekly;
                }
                else if (item.ExtendedProperties[recurrenceType].Value == ch.hgy(9834))
                {
                    message.RecurrenceType = Independentsoft.Msg.RecurrenceType.Monthly;
                }
                else if (item.ExtendedProperties[recurrenceType].Value == ch.hgy(9812))
                {
                    message.RecurrenceType = Independentsoft.Msg.RecurrenceType.MonthNth;
                }
                else if (item.ExtendedProperties[recurrenceType].Value == ch.hgy(14380))
                {
                    message.RecurrenceType = Independentsoft.Msg.RecurrenceType.Yearly;
                }
                else if (item.ExtendedProperties[recurrenceType].Value == ch.hgy(9814))
                {
                    message.RecurrenceType = Independentsoft.Msg.RecurrenceType.YearNth;
                }
            }

            // The appointment message class, time zone and recurrence description are copied as
            // text. The time zone string is not used to adjust any of the times read above.
            if (item.ExtendedProperties[appointmentMessageClass] != null)
            {
                message.AppointmentMessageClass = item.ExtendedProperties[appointmentMessageClass].Value;
            }

            if (item.ExtendedProperties[timeZone] != null)
            {
                message.TimeZone = item.ExtendedProperties[timeZone].Value;
            }

            if (item.ExtendedProperties[recurrencePatternDescription] != null)
            {
                message.RecurrencePatternDescription = item.ExtendedProperties[recurrencePatternDescription].Value;
            }

            // The appointment GUID is decoded from base64 into message.Guid behind the binary
            // guard, so empty text leaves it unset.
            if (item.ExtendedProperties[appointmentGuid] != null && item.ExtendedProperties[appointmentGuid].Value != null && item.ExtendedProperties[appointmentGuid].Value.Length > 0)
            {
                message.Guid = System.Convert.FromBase64String(item.ExtendedProperties[appointmentGuid].Value);
            }

            // Label and duration are Integer ids and go through long.Parse. A duration of "30"
            // becomes 30 with no unit conversion.
            if (item.ExtendedProperties[label] != null && item.ExtendedProperties[label].Value != null)
            {
                message.Label = long.Parse(item.ExtendedProperties[label].Value);
            }

            if (item.ExtendedProperties[duration] != null && item.ExtendedProperties[duration].Value != null)
            {
                message.Duration = long.Parse(item.ExtendedProperties[duration].Value);
            }

            // The task start and due dates are read independently of the appointment and common
            // times, and are not checked against each other.
            if (item.ExtendedProperties[taskStartDate] != null && item.ExtendedProperties[taskStartDate].Value != null)
            {
                message.TaskStartDate = PropertyHelper.ParseDateTime(item.ExtendedProperties[taskStartDate].Value);
            }

            if (item.ExtendedProperties[taskDueDate] != null && item.ExtendedProperties[taskDueDate].Value != null)
            {
                message.TaskDueDate = PropertyHelper.ParseDateTime(item.ExtendedProperties[taskDueDate].Value);
            }

            // Owner and delegator are names copied as text. They do not affect TaskOwnership or
            // TaskDelegationState, which come from their own properties.
            if (item.ExtendedProperties[owner] != null)
            {
                message.Owner = item.ExtendedProperties[owner].Value;
            }

            if (item.ExtendedProperties[delegator] != null)
            {
                message.Delegator = item.ExtendedProperties[delegator].Value;
            }

            // Percent complete arrives as a fraction and is scaled to a percentage. With the
            // invariant culture a dot is always the decimal separator, so "0.25" parses to 0.25
            // and becomes 25, and "1" becomes 100. Unlike the long.Parse blocks, the current
            // culture plays no part here.
            if (item.ExtendedProperties[percentComplete] != null && item.ExtendedProperties[percentComplete].Value != null)
            {
                message.PercentComplete = double.Parse(item.ExtendedProperties[percentComplete].Value, CultureInfo.InvariantCulture) * 100;
            }

            // Actual and total work are parsed as longs with no unit conversion and no check that
            // actual is at most total.
            if (item.ExtendedProperties[actualWork] != null && item.ExtendedProperties[actualWork].Value != null)
            {
                message.ActualWork = long.Parse(item.ExtendedProperties[actualWork].Value);
            }

            if (item.ExtendedProperties[totalWork] != null && item.ExtendedProperties[totalWork].Value != null)
            {
                message.TotalWork = long.Parse(item.ExtendedProperties[totalWork].Value);
            }

            // The team-task and completion flags use bool.Parse. IsComplete is not cross-checked
            // against DateCompleted or TaskStatus.
            if (item.ExtendedProperties[isTeamTask] != null)
            {
                message.IsTeamTask = bool.Parse(item.ExtendedProperties[isTeamTask].Value);
            }

            if (item.ExtendedProperties[isComplete] != null)
            {
                message.IsComplete = bool.Parse(item.ExtendedProperties[isComplete].Value);
            }

            if (item.ExtendedProperties[dateCompleted] != null && item.ExtendedProperties[dateCompleted].Value != null)
            {
                message.DateCompleted = PropertyHelper.ParseDateTime(item.ExtendedProperties[dateCompleted].Value);
            }

            // Task status maps five strings, from ch.hgy(20450) for NotStarted through
            // ch.hgy(9810) for Deferred. Any other value leaves TaskStatus unchanged.
            if (item.ExtendedProperties[taskStatus] != null)
            {
                if (item.ExtendedProperties[taskStatus].Value == ch.hgy(20450))
                {
                    message.TaskStatus = Independentsoft.Msg.TaskStatus.NotStarted;
                }
                else if (item.ExtendedProperties[taskStatus].Value == ch.hgy(2686))
                {
                    message.TaskStatus = Independentsoft.Msg.TaskStatus.InProgress;
                }
                else if (item.ExtendedProperties[taskStatus].Value == ch.hgy(9808))
                {
                    message.TaskStatus = Independentsoft.Msg.TaskStatus.Completed;
                }
                else if (item.ExtendedProperties[taskStatus].Value == ch.hgy(9834))
                {
                    message.TaskStatus = Independentsoft.Msg.TaskStatus.WaitingOnOthers;
                }
                else if (item.ExtendedProperties[taskStatus].Value == ch.hgy(9810))
                {
                    message.TaskStatus = Independentsoft.Msg.TaskStatus.Deferred;
                }
            }

            // Task ownership maps only three strings: ch.hgy(20450) to New, ch.hgy(2686) to
            // Delegated and ch.hgy(9808) to Own.
            if (item.ExtendedProperties[taskOwnership] != null)
            {
                if (item.ExtendedProperties[taskOwnership].Value == ch.hgy(20450))
                {
                    message.TaskOwnership = Independentsoft.Msg.TaskOwnership.New;
                }
                else if (item.ExtendedProperties[taskOwnership].Value == ch.hgy(2686))
                {
                    message.TaskOwnership = Independentsoft.Msg.TaskOwnership.Delegated;
                }
                else if (item.ExtendedProperties[taskOwnership].Value == ch.hgy(9808))
                {
                    message.TaskOwnership = Independentsoft.Msg.TaskOwnership.Own;
                }
            }

            // Delegation state uses the same five strings as task status, in the same order. They
            // map to Owned, OwnNew, Accepted, Declined and NoMatch.
            if (item.ExtendedProperties[taskDelegationState] != null)
            {
                if (item.ExtendedProperties[taskDelegationState].Value == ch.hgy(20450))
                {
                    message.TaskDelegationState = Independentsoft.Msg.TaskDelegationState.Owned;
                }
                else if (item.ExtendedProperties[taskDelegationState].Value == ch.hgy(2686))
                {
                    message.TaskDelegationState = Independentsoft.Msg.TaskDelegationState.OwnNew;
                }
                else if (item.ExtendedProperties[taskDelegationState].Value == ch.hgy(9808))
                {
                    message.TaskDelegationState = Independentsoft.Msg.TaskDelegationState.Accepted;
                }
                else if (item.ExtendedProperties[taskDelegationState].Value == ch.hgy(9834))
                {
                    message.TaskDelegationState = Independentsoft.Msg.TaskDelegationState.Declined;
                }
                else if (item.ExtendedProperties[taskDelegationState].Value == ch.hgy(9810))
                {
                    message.TaskDelegationState = Independentsoft.Msg.TaskDelegationState.NoMatch;
                }
            }

            // Note width, height, left and top are four separate long.Parse calls. A missing one
            // leaves only that field at its default.
            if (item.ExtendedProperties[noteWidth] != null && item.ExtendedProperties[noteWidth].Value != null)
            {
                message.NoteWidth = long.Parse(item.ExtendedProperties[noteWidth].Value);
            }

            if (item.ExtendedProperties[noteHeight] != null && item.ExtendedProperties[noteHeight].Value != null)
            {
                message.NoteHeight = long.Parse(item.ExtendedProperties[noteHeight].Value);
            }

            if (item.ExtendedProperties[noteLeft] != null && item.ExtendedProperties[noteLeft].Value != null)
            {
                message.NoteLeft = long.Parse(item.ExtendedProperties[noteLeft].Value);
            }

            if (item.ExtendedProperties[noteTop] != null && item.ExtendedProperties[noteTop].Value != null)
            {
                message.NoteTop = long.Parse(item.ExtendedProperties[noteTop].Value);
            }

            // Note color is an Integer id matched as text. ch.hgy(20450) gives Blue, and
            // ch.hgy(2686), ch.hgy(9808), ch.hgy(9834) and ch.hgy(9810) give Green, Pink, Yellow
            // and White.
            if (item.ExtendedProperties[noteColor] != null)
            {
                if (item.ExtendedProperties[noteColor].Value == ch.hgy(20450))
                {
                    message.NoteColor = Independentsoft.Msg.NoteColor.Blue;
                }
                else if (item.ExtendedProperties[noteColor].Value == ch.hgy(2686))
                {
                    message.NoteColor = Independentsoft.Msg.NoteColor.Green;
                }
                else if (item.ExtendedProperties[noteColor].Value == ch.hgy(9808))
                {
                    message.NoteColor = Independentsoft.Msg.NoteColor.Pink;
                }
                else if (item.ExtendedProperties[noteColor].Value == ch.hgy(9834))
                {
                    message.NoteColor = Independentsoft.Msg.NoteColor.Yellow;
                }
                else if (item.ExtendedProperties[noteColor].Value == ch.hgy(9810))
                {
                    message.NoteColor = Independentsoft.Msg.NoteColor.White;
                }
            }

            if (item.ExtendedProperties[journalStartTime] != null && item.ExtendedProperties[journalStartTime].Value != null)
            {
                message.JournalStartTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[journalStartTime].Value);
            }

            if (item.ExtendedProperties[journalEndTime] != null && item.ExtendedProperties[journalEndTime].Value != null)
            {
                message.JournalEndTime = PropertyHelper.ParseDateTime(item.ExtendedProperties[journalEndTime].Value);
            }

            // The journal type and its description are copied as text. The journal duration below
            // is parsed from its own property and is not worked out from the start and end times.
            if (item.ExtendedProperties[journalType] != null)
            {
                message.JournalType = item.ExtendedProperties[journalType].Value;
            }

            if (item.ExtendedProperties[journalTypeDescription] != null)
            {
                message.JournalTypeDescription = item.ExtendedProperties[journalTypeDescription].Value;
            }

            if (item.ExtendedProperties[journalDuration] != null && item.ExtendedProperties[journalDuration].Value != null)
            {
                message.JournalDuration = long.Parse(item.ExtendedProperties[journalDuration].Value);
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BIRTHDAY] != null && item.ExtendedProperties[MapiPropertyTag.PR_BIRTHDAY].Value != null)
            {
                message.Birthday = PropertyHelper.ParseDateTime(item.ExtendedProperties[MapiPropertyTag.PR_BIRTHDAY].Value);
            }

            // Children's names are multi-valued and read through Values. Each name is appended to
            // message.ChildrenNames in server order.
            if (item.ExtendedProperties[MapiPropertyTag.PR_CHILDRENS_NAMES] != null)
            {
                foreach (string childName in item.ExtendedProperties[MapiPropertyTag.PR_CHILDRENS_NAMES].Values)
                {
                    message.ChildrenNames.Add(childName);
                }
            }

            // From here to the wedding anniversary, each contact tag is copied as text into one
            // field. Field names such as AssistentName are the Msg names as they stand.
            if (item.ExtendedProperties[MapiPropertyTag.PR_ASSISTANT] != null)
            {
                message.AssistentName = item.ExtendedProperties[MapiPropertyTag.PR_ASSISTANT].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_ASSISTANT_TELEPHONE_NUMBER] != null)
            {
                message.AssistentPhone = item.ExtendedProperties[MapiPropertyTag.PR_ASSISTANT_TELEPHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_TELEPHONE_NUMBER] != null)
            {
                message.BusinessPhone = item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_TELEPHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS2_TELEPHONE_NUMBER] != null)
            {
                message.BusinessPhone2 = item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS2_TELEPHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_FAX_NUMBER] != null)
            {
                message.BusinessFax = item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_FAX_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_HOME_PAGE] != null)
            {
                message.BusinessHomePage = item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_HOME_PAGE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_CALLBACK_TELEPHONE_NUMBER] != null)
            {
                message.CallbackPhone = item.ExtendedProperties[MapiPropertyTag.PR_CALLBACK_TELEPHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_CAR_TELEPHONE_NUMBER] != null)
            {
                message.CarPhone = item.ExtendedProperties[MapiPropertyTag.PR_CAR_TELEPHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_CELLULAR_TELEPHONE_NUMBER] != null)
            {
                message.CellularPhone = item.ExtendedProperties[MapiPropertyTag.PR_CELLULAR_TELEPHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_COMPANY_MAIN_PHONE_NUMBER] != null)
            {
                message.CompanyMainPhone = item.ExtendedProperties[MapiPropertyTag.PR_COMPANY_MAIN_PHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_COMPUTER_NETWORK_NAME] != null)
            {
                message.ComputerNetworkName = item.ExtendedProperties[MapiPropertyTag.PR_COMPUTER_NETWORK_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_CUSTOMER_ID] != null)
            {
                message.CustomerId = item.ExtendedProperties[MapiPropertyTag.PR_CUSTOMER_ID].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_DEPARTMENT_NAME] != null)
            {
                message.DepartmentName = item.ExtendedProperties[MapiPropertyTag.PR_DEPARTMENT_NAME].Value;
            }

            // PR_DISPLAY_NAME fills DisplayName independently of the subject and of the To, Cc and
            // Bcc display strings copied earlier.
            if (item.ExtendedProperties[MapiPropertyTag.PR_DISPLAY_NAME] != null)
            {
                message.DisplayName = item.ExtendedProperties[MapiPropertyTag.PR_DISPLAY_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_DISPLAY_NAME_PREFIX] != null)
            {
                message.DisplayNamePrefix = item.ExtendedProperties[MapiPropertyTag.PR_DISPLAY_NAME_PREFIX].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_FTP_SITE] != null)
            {
                message.FtpSite = item.ExtendedProperties[MapiPropertyTag.PR_FTP_SITE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_GENERATION] != null)
            {
                message.Generation = item.ExtendedProperties[MapiPropertyTag.PR_GENERATION].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_GIVEN_NAME] != null)
            {
                message.GivenName = item.ExtendedProperties[MapiPropertyTag.PR_GIVEN_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_GOVERNMENT_ID_NUMBER] != null)
            {
                message.GovernmentId = item.ExtendedProperties[MapiPropertyTag.PR_GOVERNMENT_ID_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_HOBBIES] != null)
            {
                message.Hobbies = item.ExtendedProperties[MapiPropertyTag.PR_HOBBIES].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_HOME2_TELEPHONE_NUMBER] != null)
            {
                message.HomePhone2 = item.ExtendedProperties[MapiPropertyTag.PR_HOME2_TELEPHONE_NUMBER].Value;
            }

            // Home, other and business addresses are copied as separate parts. This method does
            // not join them into the combined HomeAddress, OtherAddress or BusinessAddress fields,
            // which come from their own Address-set properties further down.
            if (item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_CITY] != null)
            {
                message.HomeAddressCity = item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_CITY].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_COUNTRY] != null)
            {
                message.HomeAddressCountry = item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_COUNTRY].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_POSTAL_CODE] != null)
            {
                message.HomeAddressPostalCode = item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_POSTAL_CODE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_POST_OFFICE_BOX] != null)
            {
                message.HomeAddressPostOfficeBox = item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_POST_OFFICE_BOX].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_STATE_OR_PROVINCE] != null)
            {
                message.HomeAddressState = item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_STATE_OR_PROVINCE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_STREET] != null)
            {
                message.HomeAddressStreet = item.ExtendedProperties[MapiPropertyTag.PR_HOME_ADDRESS_STREET].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_HOME_FAX_NUMBER] != null)
            {
                message.HomeFax = item.ExtendedProperties[MapiPropertyTag.PR_HOME_FAX_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_HOME_TELEPHONE_NUMBER] != null)
            {
                message.HomePhone = item.ExtendedProperties[MapiPropertyTag.PR_HOME_TELEPHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_INITIALS] != null)
            {
                message.Initials = item.ExtendedProperties[MapiPropertyTag.PR_INITIALS].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_ISDN_NUMBER] != null)
            {
                message.Isdn = item.ExtendedProperties[MapiPropertyTag.PR_ISDN_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_MANAGER_NAME] != null)
            {
                message.ManagerName = item.ExtendedProperties[MapiPropertyTag.PR_MANAGER_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_MIDDLE_NAME] != null)
            {
                message.MiddleName = item.ExtendedProperties[MapiPropertyTag.PR_MIDDLE_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_NICKNAME] != null)
            {
                message.Nickname = item.ExtendedProperties[MapiPropertyTag.PR_NICKNAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_OFFICE_LOCATION] != null)
            {
                message.OfficeLocation = item.ExtendedProperties[MapiPropertyTag.PR_OFFICE_LOCATION].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_OTHER_ADDRESS_CITY] != null)
            {
                message.OtherAddressCity = item.ExtendedProperties[MapiPropertyTag.PR_OTHER_ADDRESS_CITY].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_OTHER_ADDRESS_COUNTRY] != null)
            {
                message.OtherAddressCountry = item.ExtendedProperties[MapiPropertyTag.PR_OTHER_ADDRESS_COUNTRY].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_OTHER_ADDRESS_POSTAL_CODE] != null)
            {
                message.OtherAddressPostalCode = item.ExtendedProperties[MapiPropertyTag.PR_OTHER_ADDRESS_POSTAL_CODE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_OTHER_ADDRESS_STATE_OR_PROVINCE] != null)
            {
                message.OtherAddressState = item.ExtendedProperties[MapiPropertyTag.PR_OTHER_ADDRESS_STATE_OR_PROVINCE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_OTHER_ADDRESS_STREET] != null)
            {
                message.OtherAddressStreet = item.ExtendedProperties[MapiPropertyTag.PR_OTHER_ADDRESS_STREET].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_OTHER_TELEPHONE_NUMBER] != null)
            {
                message.OtherPhone = item.ExtendedProperties[MapiPropertyTag.PR_OTHER_TELEPHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_PAGER_TELEPHONE_NUMBER] != null)
            {
                message.Pager = item.ExtendedProperties[MapiPropertyTag.PR_PAGER_TELEPHONE_NUMBER].Value;
            }

            // PostalAddress is its own property and is not picked from the three address groups.
            // SelectedMailingAddress below records that choice separately.
            if (item.ExtendedProperties[MapiPropertyTag.PR_POSTAL_ADDRESS] != null)
            {
                message.PostalAddress = item.ExtendedProperties[MapiPropertyTag.PR_POSTAL_ADDRESS].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_COUNTRY] != null)
            {
                message.BusinessAddressCountry = item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_COUNTRY].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_CITY] != null)
            {
                message.BusinessAddressCity = item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_CITY].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_POSTAL_CODE] != null)
            {
                message.BusinessAddressPostalCode = item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_POSTAL_CODE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_POST_OFFICE_BOX] != null)
            {
                message.BusinessAddressPostOfficeBox = item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_POST_OFFICE_BOX].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_STATE_OR_PROVINCE] != null)
            {
                message.BusinessAddressState = item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_STATE_OR_PROVINCE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_STREET] != null)
            {
                message.BusinessAddressStreet = item.ExtendedProperties[MapiPropertyTag.PR_BUSINESS_ADDRESS_STREET].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_PRIMARY_FAX_NUMBER] != null)
            {
                message.PrimaryFax = item.ExtendedProperties[MapiPropertyTag.PR_PRIMARY_FAX_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_PRIMARY_TELEPHONE_NUMBER] != null)
            {
                message.PrimaryPhone = item.ExtendedProperties[MapiPropertyTag.PR_PRIMARY_TELEPHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_PROFESSION] != null)
            {
                message.Profession = item.ExtendedProperties[MapiPropertyTag.PR_PROFESSION].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_RADIO_TELEPHONE_NUMBER] != null)
            {
                message.RadioPhone = item.ExtendedProperties[MapiPropertyTag.PR_RADIO_TELEPHONE_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SPOUSE_NAME] != null)
            {
                message.SpouseName = item.ExtendedProperties[MapiPropertyTag.PR_SPOUSE_NAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_SURNAME] != null)
            {
                message.Surname = item.ExtendedProperties[MapiPropertyTag.PR_SURNAME].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_TELEX_NUMBER] != null)
            {
                message.Telex = item.ExtendedProperties[MapiPropertyTag.PR_TELEX_NUMBER].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_TITLE] != null)
            {
                message.Title = item.ExtendedProperties[MapiPropertyTag.PR_TITLE].Value;
            }

            if (item.ExtendedProperties[MapiPropertyTag.PR_TTYTDD_PHONE_NUMBER] != null)
            {
                message.TtyTddPhone = item.ExtendedProperties[MapiPropertyTag.PR_TTYTDD_PHONE_NUMBER].Value;
            }

            // The wedding anniversary goes through PropertyHelper.ParseDateTime after a presence
            // check on the property.
            if (item.ExtendedProperties[MapiPropertyTag.PR_WEDDING_ANNIVERSARY] != null)
            {
                message.WeddingAnniversary = PropertyHelper.ParseDateTime(item.ExtendedProperties[MapiPropertyTag.PR_WEDDING_ANNIVERSARY].Value);
            }

            // Selected mailing address maps three strings: ch.hgy(2686) to Home, ch.hgy(9808) to
            // Business and ch.hgy(9834) to Other. ch.hgy(20450) is not tested.
            if (item.ExtendedProperties[selectedMailingAddress] != null)
            {
                if (item.ExtendedProperties[selectedMailingAddress].Value == ch.hgy(2686))
                {
                    message.SelectedMailingAddress = Independentsoft.Msg.SelectedMailingAddress.Home;
                }
                else if (item.ExtendedProperties[selectedMailingAddress].Value == ch.hgy(9808))
                {
                    message.SelectedMailingAddress = Independentsoft.Msg.SelectedMailingAddress.Business;
                }
                else if (item.ExtendedProperties[selectedMailingAddress].Value == ch.hgy(9834))
                {
                    message.SelectedMailingAddress = Independentsoft.Msg.SelectedMailingAddress.Other;
                }
            }

            // Only the flag is recorded; no picture data is fetched or attached here.
            if (item.ExtendedProperties[contactHasPicture] != null)
            {
                message.ContactHasPicture = bool.Parse(item.ExtendedProperties[contactHasPicture].Value);
            }

            // The file-as name, instant messenger address and free/busy address are plain text
            // copies.
            if (item.ExtendedProperties[fileAs] != null)
            {
                message.FileAs = item.ExtendedProperties[fileAs].Value;
            }

            if (item.ExtendedProperties[instantMessengerAddress] != null)
            {
                message.InstantMessengerAddress = item.ExtendedProperties[instantMessengerAddress].Value;
            }

            if (item.ExtendedProperties[internetFreeBusyAddress] != null)
            {
                message.InternetFreeBusyAddress = item.ExtendedProperties[internetFreeBusyAddress].Value;
            }

            // The combined business, home and other addresses are single strings from the Address
            // set. They are kept alongside the separate parts copied earlier.
            if (item.ExtendedProperties[businessAddress] != null)
            {
                message.BusinessAddress = item.ExtendedProperties[businessAddress].Value;
            }

            if (item.ExtendedProperties[homeAddress] != null)
            {
                message.HomeAddress = item.ExtendedProperties[homeAddress].Value;
            }

            if (item.ExtendedProperties[otherAddress] != null)
            {
                message.OtherAddress = item.ExtendedProperties[otherAddress].Value;
            }

            // The three e-mail slots are copied field by field. A slot with an address but no
            // display name keeps the display name at its default, and nothing fills one field from
            // another.
            if (item.ExtendedProperties[email1Address] != null)
            {
                message.Email1Address = item.ExtendedProperties[email1Address].Value;
            }

            if (item.ExtendedProperties[email2Address] != null)
            {
                message.Email2Address = item.ExtendedProperties[email2Address].Value;
            }

            if (item.ExtendedProperties[email3Address] != null)
            {
                message.Email3Address = item.ExtendedProperties[email3Address].Value;
            }

            if (item.ExtendedProperties[email1DisplayName] != null)
            {
                message.Email1DisplayName = item.ExtendedProperties[email1DisplayName].Value;
            }

            if (item.ExtendedProperties[email2DisplayName] != null)
            {
                message.Email2DisplayName = item.ExtendedProperties[email2DisplayName].Value;
            }

            if (item.ExtendedProperties[email3DisplayName] != null)
            {
                message.Email3DisplayName = item.ExtendedProperties[email3DisplayName].Value;
            }

            if (item.ExtendedProperties[email1DisplayAs] != null)
            {
                message.Email1DisplayAs = item.ExtendedProperties[email1DisplayAs].Value;
            }

            if (item.ExtendedProperties[email2DisplayAs] != null)
            {
                message.Email2DisplayAs = item.ExtendedProperties[email2DisplayAs].Value;
            }

            if (item.ExtendedProperties[email3DisplayAs] != null)
            {
                message.Email3DisplayAs = item.ExtendedProperties[email3DisplayAs].Value;
            }

            // The e-mail types are copied as text and are independent of the fixed address type
            // that recipients receive later.
            if (item.ExtendedProperties[email1Type] != null)
            {
                message.Email1Type = item.ExtendedProperties[email1Type].Value;
            }

            if (item.ExtendedProperties[email2Type] != null)
            {
                message.Email2Type = item.ExtendedProperties[email2Type].Value;
            }

            if (item.ExtendedProperties[email3Type] != null)
            {
                message.Email3Type = item.ExtendedProperties[email3Type].Value;
            }

            // Entry ids for the three slots are decoded from base64 behind the empty-text guard.
            // The recipient entry ids further down are instead derived from the address.
            if (item.ExtendedProperties[email1EntryId] != null && item.ExtendedProperties[email1EntryId].Value != null && item.ExtendedProperties[email1EntryId].Value.Length > 0)
            {
                message.Email1EntryId = System.Convert.FromBase64String(item.ExtendedProperties[email1EntryId].Value);
            }

            if (item.ExtendedProperties[email2EntryId] != null && item.ExtendedProperties[email2EntryId].Value != null && item.ExtendedProperties[email2EntryId].Value.Length > 0)
            {
                message.Email2EntryId = System.Convert.FromBase64String(item.ExtendedProperties[email2EntryId].Value);
            }

            if (item.ExtendedProperties[email3EntryId] != null && item.ExtendedProperties[email3EntryId].Value != null && item.ExtendedProperties[email3EntryId].Value.Length > 0)
            {
                message.Email3EntryId = System.Convert.FromBase64String(item.ExtendedProperties[email3EntryId].Value);
            }

            // Every caller-supplied path is copied into message.ExtendedProperties. A path the
            // item lacks, or whose Value is null, is skipped, so an absent property adds no entry
            // rather than an empty one.
            for (int i = 0; i < extendedPropertyPaths.Count; i++)
            {
                ExtendedPropertyPath path = extendedPropertyPaths[i];

                if (item.ExtendedProperties[path] == null || item.ExtendedProperties[path].Value == null)
                {
                    continue;
                }

                string value = item.ExtendedProperties[path].Value;

                // The runtime type of the path picks the branch. Numbered ids (PropertyId,
                // CustomPropertyId) build an ExtendedPropertyId, and named ones (PropertyName,
                // CustomPropertyName) build an ExtendedPropertyName. A path of any other kind
                // matches no branch and is dropped without error.
                if (path is PropertyId)
                {
                    PropertyId propertyId = (PropertyId)path;
                    Independentsoft.Msg.ExtendedPropertyId tag = new Independentsoft.Msg.ExtendedPropertyId();
                    // The numeric id is carried over unchanged, so the written property keeps the
                    // number the server was asked for.
                    tag.Id = propertyId.Id;
                    // For a standard set, PropertyHelper.GetPropertySetGuid turns the set into the GUID bytes the message
                    // format needs.
                    tag.Guid = PropertyHelper.GetPropertySetGuid(propertyId.Set);
                    // PropertyHelper.GetPropertyType turns the Exchange-side MapiPropertyType into
                    // the type value the Msg tag stores. The same Type also picks the conversion
                    // below.
                    tag.Type = PropertyHelper.GetPropertyType(propertyId.Type);

                    // The text value is converted to a .NET value by the declared type.
                    // Convert.ToBoolean accepts "True" or "False" in any case. Convert.ToInt16
                    // accepts -32768 to 32767, so "40000" throws OverflowException. The integer,
                    // double and date conversions use the current culture.
                    if (propertyId.Type == MapiPropertyType.Boolean)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToBoolean(value)));
                    }
                    else if (propertyId.Type == MapiPropertyType.Short)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt16(value)));
                    }
                    else if (propertyId.Type == MapiPropertyType.Integer)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt32(value)));
                    }
                    else if (propertyId.Type == MapiPropertyType.Long)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt64(value)));
                    }
                    else if (propertyId.Type == MapiPropertyType.Float || propertyId.Type == MapiPropertyType.Double)
                    {
                        // Float and Double both become a double, so a Float property is stored at
                        // double precision.
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToDouble(value)));
                    }
                    else if (propertyId.Type == MapiPropertyType.SystemTime || propertyId.Type == MapiPropertyType.ApplicationTime)
                    {
                        // Both time types use Convert.ToDateTime with the current culture, not the
                        // PropertyHelper.ParseDateTime used for the built-in time properties.
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToDateTime(value)));
                    }
                    else
                    {
                        // Every other type, including strings, binary values and arrays, is passed
                        // on as the raw text from the server. Binary text stays base64 here and is
                        // not decoded.
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, value));
                    }
                }
                else if (path is CustomPropertyId)
                {
                    CustomPropertyId customPropertyId = (CustomPropertyId)path;
                    Independentsoft.Msg.ExtendedPropertyId tag = new Independentsoft.Msg.ExtendedPropertyId();
                    tag.Id = customPropertyId.Id;
                    // A custom set is a GUID string parsed by System.Guid, which throws
                    // FormatException on text that is not a GUID. ToByteArray stores the first
                    // three fields little-endian, so "01234567-89ab-cdef-0123-456789abcdef"
                    // becomes 67 45 23 01 ab 89 ef cd 01 23 45 67 89 ab cd ef.
                    tag.Guid = new System.Guid(customPropertyId.Set).ToByteArray();
                    tag.Type = PropertyHelper.GetPropertyType(customPropertyId.Type);

                    if (customPropertyId.Type == MapiPropertyType.Boolean)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToBoolean(value)));
                    }
                    else if (customPropertyId.Type == MapiPropertyType.Short)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt16(value)));
                    }
                    else if (customPropertyId.Type == MapiPropertyType.Integer)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt32(value)));
                    }
                    else if (customPropertyId.Type == MapiPropertyType.Long)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt64(value)));
                    }
                    else if (customPropertyId.Type == MapiPropertyType.Float || customPropertyId.Type == MapiPropertyType.Double)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToDouble(value)));
                    }
                    else if (customPropertyId.Type == MapiPropertyType.SystemTime || customPropertyId.Type == MapiPropertyType.ApplicationTime)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToDateTime(value)));
                    }
                    else
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, value));
                    }
                }
                else if (path is PropertyName)
                {
                    PropertyName propertyName = (PropertyName)path;
                    // Named properties carry a name string instead of a number. The GUID for a
                    // standard set comes from PropertyHelper.GetPropertySetGuid, as it does for
                    // numbered ids.
                    Independentsoft.Msg.ExtendedPropertyName tag = new Independentsoft.Msg.ExtendedPropertyName();
                    tag.Name = propertyName.Name;
                    tag.Guid = PropertyHelper.GetPropertySetGuid(propertyName.Set);
                    tag.Type = PropertyHelper.GetPropertyType(propertyName.Type);

                    // These type-driven conversions repeat the numbered-id branch exactly, so a
                    // change to one conversion has to be made in all four branches.
                    if (propertyName.Type == MapiPropertyType.Boolean)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToBoolean(value)));
                    }
                    else if (propertyName.Type == MapiPropertyType.Short)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt16(value)));
                    }
                    else if (propertyName.Type == MapiPropertyType.Integer)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt32(value)));
                    }
                    else if (propertyName.Type == MapiPropertyType.Long)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt64(value)));
                    }
                    else if (propertyName.Type == MapiPropertyType.Float || propertyName.Type == MapiPropertyType.Double)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToDouble(value)));
                    }
                    else if (propertyName.Type == MapiPropertyType.SystemTime || propertyName.Type == MapiPropertyType.ApplicationTime)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToDateTime(value)));
                    }
                    else
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, value));
                    }
                }
                else if (path is CustomPropertyName)
                {
                    CustomPropertyName customPropertyName = (CustomPropertyName)path;
                    Independentsoft.Msg.ExtendedPropertyName tag = new Independentsoft.Msg.ExtendedPropertyName();
                    tag.Name = customPropertyName.Name;
                    // Custom named sets use the same Guid parse and byte order as custom numbered
                    // ids.
                    tag.Guid = new System.Guid(customPropertyName.Set).ToByteArray();
                    tag.Type = PropertyHelper.GetPropertyType(customPropertyName.Type);

                    if (customPropertyName.Type == MapiPropertyType.Boolean)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToBoolean(value)));
                    }
                    else if (customPropertyName.Type == MapiPropertyType.Short)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt16(value)));
                    }
                    else if (customPropertyName.Type == MapiPropertyType.Integer)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt32(value)));
                    }
                    else if (customPropertyName.Type == MapiPropertyType.Long)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToInt64(value)));
                    }
                    else if (customPropertyName.Type == MapiPropertyType.Float || customPropertyName.Type == MapiPropertyType.Double)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToDouble(value)));
                    }
                    else if (customPropertyName.Type == MapiPropertyType.SystemTime || customPropertyName.Type == MapiPropertyType.ApplicationTime)
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, System.Convert.ToDateTime(value)));
                    }
                    else
                    {
                        message.ExtendedProperties.Add(new Independentsoft.Msg.ExtendedProperty(tag, value));
                    }
                }
            }

            // Recipients are added for only two item kinds. This branch needs a Message item whose
            // class equals neither ch.hgy(4243) nor ch.hgy(4224). MessageClass is the value copied
            // from PR_MESSAGE_CLASS, or the Msg default if that property was absent. A Message
            // whose class matches one of those strings falls through to the Appointment test.
            // Message here is the Exchange item type, not Independentsoft.Msg.Message.
            if (message.MessageClass != ch.hgy(4243) && message.MessageClass != ch.hgy(4224) && item is Message)
            {
                // A second request, GetMessage, fetches the recipient collections by the item's
                // id. The first request only carried the To, Cc and Bcc display strings.
                Message exchangeMessage = GetMessage(item.ItemId);

                // Each recipient's display name and address are copied from the server mailbox.
                // Every one gets the same fixed address type, and an entry id derived by PropertyHelper.GetAddressEntryId
                // from the email address.
                for (int i = 0; i < exchangeMessage.ToRecipients.Count; i++)
                {
                    Mailbox mailbox = exchangeMessage.ToRecipients[i];
                    Independentsoft.Msg.Recipient recipient = new Independentsoft.Msg.Recipient();
                    recipient.DisplayName = mailbox.Name;
                    // The same fixed address type from ch.hgy(66181) is used in all six recipient
                    // loops, whatever address each mailbox holds.
                    recipient.AddressType = ch.hgy(66181);
                    recipient.RecipientType = Independentsoft.Msg.RecipientType.To;
                    recipient.EmailAddress = mailbox.EmailAddress;
                    recipient.EntryId = PropertyHelper.GetAddressEntryId(mailbox.EmailAddress);
                    message.Recipients.Add(recipient);
                }

                // Cc recipients are added after all To recipients, so message.Recipients holds To,
                // then Cc, then Bcc, each in its list's own order.
                for (int i = 0; i < exchangeMessage.CcRecipients.Count; i++)
                {
                    Mailbox mailbox = exchangeMessage.CcRecipients[i];
                    Independentsoft.Msg.Recipient recipient = new Independentsoft.Msg.Recipient();
                    recipient.DisplayName = mailbox.Name;
                    recipient.AddressType = ch.hgy(66181);
                    recipient.RecipientType = Independentsoft.Msg.RecipientType.Cc;
                    recipient.EmailAddress = mailbox.EmailAddress;
                    recipient.EntryId = PropertyHelper.GetAddressEntryId(mailbox.EmailAddress);
                    message.Recipients.Add(recipient);
                }

                // Bcc recipients are added last, with RecipientType.Bcc.
                for (int i = 0; i < exchangeMessage.BccRecipients.Count; i++)
                {
                    Mailbox mailbox = exchangeMessage.BccRecipients[i];
                    Independentsoft.Msg.Recipient recipient = new Independentsoft.Msg.Recipient();
                    recipient.DisplayName = mailbox.Name;
                    recipient.AddressType = ch.hgy(66181);
                    recipient.RecipientType = Independentsoft.Msg.RecipientType.Bcc;
                    recipient.EmailAddress = mailbox.EmailAddress;
                    recipient.EntryId = PropertyHelper.GetAddressEntryId(mailbox.EmailAddress);
                    message.Recipients.Add(recipient);
                }
            }
            else if (item is Appointment)
            {
                // For an appointment, a second request, GetAppointment, returns the attendee lists
                // by the item's id.
                Appointment appointment = GetAppointment(item.ItemId);

                // Attendee roles map to recipient types: required attendees become To, optional
                // attendees become Cc and resources become Bcc.
                for (int i = 0; i < appointment.RequiredAttendees.Count; i++)
                {
                    Attendee attendee = appointment.RequiredAttendees[i];

                    // An attendee that is null, or whose mailbox is null, is skipped, so the
                    // recipient count can be smaller than the attendee count.
                    if (attendee != null && attendee.Mailbox != null)
                    {
                        Independentsoft.Msg.Recipient recipient = new Independentsoft.Msg.Recipient();
                        recipient.DisplayName = attendee.Mailbox.Name;
                        recipient.AddressType = ch.hgy(66181);
                        recipient.RecipientType = Independentsoft.Msg.RecipientType.To;
                        recipient.EmailAddress = attendee.Mailbox.EmailAddress;
                        recipient.EntryId = PropertyHelper.GetAddressEntryId(attendee.Mailbox.EmailAddress);
                        message.Recipients.Add(recipient);
                    }
                }

                for (int i = 0; i < appointment.OptionalAttendees.Count; i++)
                {
                    Attendee attendee = appointment.OptionalAttendees[i];

                    if (attendee != null && attendee.Mailbox != null)
                    {
                        Independentsoft.Msg.Recipient recipient = new Independentsoft.Msg.Recipient();
                        recipient.DisplayName = attendee.Mailbox.Name;
                        recipient.AddressType = ch.hgy(66181);
                        recipient.RecipientType = Independentsoft.Msg.RecipientType.Cc;
                        recipient.EmailAddress = attendee.Mailbox.EmailAddress;
                        recipient.EntryId = PropertyHelper.GetAddressEntryId(attendee.Mailbox.EmailAddress);
                        message.Recipients.Add(recipient);
                    }
                }

                for (int i = 0; i < appointment.Resources.Count; i++)
                {
                    Attendee attendee = appointment.Resources[i];

                    if (attendee != null && attendee.Mailbox != null)
                    {
                        Independentsoft.Msg.Recipient recipient = new Independentsoft.Msg.Recipient();
                        recipient.DisplayName = attendee.Mailbox.Name;
                        recipient.AddressType = ch.hgy(66181);
                        recipient.RecipientType = Independentsoft.Msg.RecipientType.Bcc;
                        recipient.EmailAddress = attendee.Mailbox.EmailAddress;
                        recipient.EntryId = PropertyHelper.GetAddressEntryId(attendee.Mailbox.EmailAddress);
                        message.Recipients.Add(recipient);
                    }
                }
            }

            // Attachments are copied only when the item lists at least one. HasAttachment is set
            // to true here even if every item attachment is later skipped for lack of content, and
            // is left at its default otherwise.
            if (item.Attachments != null && item.Attachments.Count > 0)
            {
                message.HasAttachment = true;
                IList<AttachmentInfo> attachmentInfos = item.Attachments;
                AttachmentShape attachmentShape = new AttachmentShape(true);
                // A third request fetches the attachments named by the infos the item listed.
                // AttachmentShape is built with true, and the loop then reads file content and
                // item MIME content from the results.
                IList<Attachment> attachments = GetAttachments(attachmentInfos, attachmentShape);

                for (int i = 0; i < attachments.Count; i++)
                {
                    // File attachments copy their bytes as they are. The single Name fills
                    // DisplayName, FileName and LongFileName alike, and the content type becomes
                    // the MIME tag.
                    if (attachments[i] is FileAttachment)
                    {
                        FileAttachment fileAttachment = (FileAttachment)attachments[i];
                        Independentsoft.Msg.Attachment msgAttachment = new Independentsoft.Msg.Attachment();
                        msgAttachment.Data = fileAttachment.Content;
                        msgAttachment.DisplayName = fileAttachment.Name;
                        msgAttachment.FileName = fileAttachment.Name;
                        msgAttachment.LongFileName = fileAttachment.Name;
                        msgAttachment.ContentId = fileAttachment.ContentId;
                        msgAttachment.ContentLocation = fileAttachment.ContentLocation;
                        msgAttachment.MimeTag = fileAttachment.ContentType;
                        message.Attachments.Add(msgAttachment);
                    }
                    else
                    {
                        // Any attachment that is not a FileAttachment is treated as an
                        // ItemAttachment and written out as MIME text. It is skipped if the
                        // attachment, its item or its MIME content is null.
                        ItemAttachment itemAttachment = (ItemAttachment)attachments[i];

                        if (itemAttachment != null && itemAttachment.Item != null && itemAttachment.Item.MimeContent != null)
                        {
                            // The MIME text is turned back into bytes using the character set the
                            // server reported, or UTF-8 when none is given. Encoding.GetEncoding
                            // throws ArgumentException for a name it does not know.
                            Encoding encoding = Encoding.UTF8;

                            if (itemAttachment.Item.MimeContent.CharacterSet != null)
                            {
                                encoding = Encoding.GetEncoding(itemAttachment.Item.MimeContent.CharacterSet);
                            }

                            // data stays null when the MIME text is null, and the attachment is
                            // then left out.
                            byte[] data = null;

                            if (itemAttachment.Item.MimeContent.Text != null)
                            {
                                data = encoding.GetBytes(itemAttachment.Item.MimeContent.Text);
                            }

                            if (data != null)
                            {
                                // The file name is the attachment name with a fixed ch.hgy suffix
                                // appended, and then every occurrence of one ch.hgy string
                                // replaced by another. DisplayName keeps the unmodified name.
                                string fileName = itemAttachment.Name + ch.hgy(19537);
                                fileName = fileName.Replace(ch.hgy(18587), ch.hgy(18524));

                                Independentsoft.Msg.Attachment msgAttachment = new Independentsoft.Msg.Attachment();
                                msgAttachment.Data = data;
                                msgAttachment.DisplayName = itemAttachment.Name;
                                msgAttachment.FileName = fileName;
                                msgAttachment.LongFileName = fileName;
                                msgAttachment.ContentId = itemAttachment.ContentId;
                                msgAttachment.ContentLocation = itemAttachment.ContentLocation;
                                msgAttachment.MimeTag = itemAttachment.ContentType;
                                message.Attachments.Add(msgAttachment);
                            }
                        }
                    }
                }
            }

            // Nothing in this method writes the message anywhere; the caller receives the filled
            // object.
            return message;
        }
    }
}
