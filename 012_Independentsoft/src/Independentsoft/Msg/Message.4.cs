/*
 * Serializes a message, with its recipients and attachments, into a list of compound-storage
 * directory entries. The top-level property stream is a MemoryStream holding a short header
 * followed by 16-byte records. Variable-length values such as strings, binaries and multi-values
 * go into streams of their own, and their record holds only a size. Named properties are
 * registered in the shared namedProperties list, and an entry's position in that list fixes the
 * high word of its tag, so the order of calls decides the tags, including calls made while
 * recursing into embedded messages. Recipients and attachments each get a substorage with its own
 * property stream, and the helpers skip null, false, zero and minimum-date values so that absent
 * data writes nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Independentsoft.IO.StructuredStorage;
using StorageStream = Independentsoft.IO.StructuredStorage.Stream;
using CompoundStorage = Independentsoft.IO.StructuredStorage.Storage;

namespace Independentsoft.Msg {
    public partial class Message {
        /// <summary>
        /// Sixteen-byte property-set key, passed where the StandardPropertySet values go, for the
        /// two named properties with ids 36 and 3 below. Each read builds a new array, so a caller
        /// that modifies the result can't change what later reads return.
        /// </summary>
        private static byte[] MeetingPropertySet {
            get { return new byte[] { 144, 218, 216, 110, 11, 69, 27, 16, 152, 218, 0, 170, 0, 63, 19, 5 }; }
        }

        /// <summary>
        /// namedProperties is both input and output. Entries already in it keep their index, new
        /// named properties are appended, and every named tag written here is derived from an
        /// entry's index, so the list must be persisted in exactly this order. The method also
        /// writes to instance state: the charset, flags and codepage fields, storeSupportMasks, and
        /// each attachment's RecordKey.
        /// </summary>
        private DirectoryEntryList BuildMessageStorage(ref IList<PropertyValue> namedProperties) {
            // Byte length of aap(34587) under defaultEncoding, added to every single-string size
            // record. It depends on the encoding, so a single-byte encoding and a UTF-16 encoding
            // give different lengths for the same string.
            int terminatorLength = defaultEncoding.GetBytes(StringTable.aap(34587)).Length;
            DirectoryEntryList entries = new DirectoryEntryList();
            // Collects every top-level record, header first. Records are appended in call order,
            // and the stream is only turned into a directory entry once the extended properties
            // are done.
            MemoryStream properties = new MemoryStream();

            byte[] reserved = BitConverter.GetBytes(0u);
            byte[] recipientCount = BitConverter.GetBytes(recipients.Count);
            byte[] attachmentCount = BitConverter.GetBytes(attachments.Count);

            // The header is two zero words followed by the recipient count and the attachment
            // count, then both counts again. For example, 2 recipients and 1 attachment put 2, 1,
            // 2, 1 into bytes 8 to 23.
            properties.Write(reserved, 0, 4);
            properties.Write(reserved, 0, 4);
            properties.Write(recipientCount, 0, 4);
            properties.Write(attachmentCount, 0, 4);
            properties.Write(recipientCount, 0, 4);
            properties.Write(attachmentCount, 0, 4);

            // A top-level message gets 8 more zero bytes, making a 32-byte header against 24 bytes
            // for an embedded one. isEmbedded is read only here, so it must be set before the
            // build starts.
            if (!isEmbedded) {
                properties.Write(reserved, 0, 4);
                properties.Write(reserved, 0, 4);
            }

            // A Unicode encoding overrides the charset suffix, the flags, the codepage text and
            // the codepage before any string is written. Every later string tag then ORs in 31
            // (1703936 | 31 = 1703967), and the multi-string tags OR in 4127. Any other encoding
            // leaves these fields at whatever values they already hold.
            if (defaultEncoding is UnicodeEncoding) {
                defaultCharsetText = StringTable.aap(34561);
                defaultFlagsValue = 31u;
                defaultCodepageText = StringTable.aap(34566);
                defaultCodepage = 4127u;
                // The Contains check stops the mask being added again when the same message is
                // built more than once.
                if (!storeSupportMasks.Contains(StoreSupportMask.Unicode)) {
                    storeSupportMasks.Add(StoreSupportMask.Unicode);
                }
            } else {
                // Removing the mask for non-Unicode encodings keeps the flags written below from
                // advertising Unicode when strings are encoded otherwise.
                storeSupportMasks.Remove(StoreSupportMask.Unicode);
            }

            // The list of masks is folded into one Integer32 bit field by MsgEnumMapper.
            if (storeSupportMasks != null) {
                WriteFixedProperty(properties, 873267203u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.StoreSupportMasksToFlags(storeSupportMasks)), true);
            }

            // Each string gets a stream named with the defaultCharsetText suffix and a size
            // record. The helper returns early on null, so unset fields add neither.
            AddStringProperty(entries, properties, StringTable.aap(34502), 1703936u, messageClassText, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33763), 3604480u, subject, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33780), 3997696u, body, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33733), 7340032u, bodyHtml, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33750), 235012096u, categories, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33703), 235077632u, conversationTopic, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33004), 235143168u, conversationIndex, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33021), 7602176u, internetMessageId, terminatorLength);

            // inReplyTo yields both a string and a binary value built by
            // MimeCodec.BuildPropertyStream. The guard keeps the binary from being built at all
            // when there is no value.
            if (inReplyTo != null) {
                AddStringProperty(entries, properties, StringTable.aap(32974), 5242880u, inReplyTo, terminatorLength);
                AddBinaryProperty(entries, properties, StringTable.aap(39156), 5177602u, MimeCodec.BuildPropertyStream(inReplyTo));
            }

            AddStringProperty(entries, properties, StringTable.aap(32991), 236781568u, normalizedSubject, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(32928), 268435456u, bodyText, terminatorLength);
            // Binary values are stored as-is. The tag passed in already carries its own type bits,
            // and defaultFlagsValue is not ORed in.
            AddBinaryProperty(entries, properties, StringTable.aap(32883), 269025538u, rtfCompressed);
            AddBinaryProperty(entries, properties, StringTable.aap(32856), 806027522u, bodyBinary);
            AddBinaryProperty(entries, properties, StringTable.aap(32813), 1709310210u, changeKeyData);
            AddBinaryProperty(entries, properties, StringTable.aap(32818), 268370178u, entryIdData);
            AddBinaryProperty(entries, properties, StringTable.aap(32775), 4587778u, iconData);
            AddBinaryProperty(entries, properties, StringTable.aap(34519), 5439746u, readReceiptSearchKeyData);

            // Times at or below DateTime.MinValue, which includes the default value, are skipped.
            // Creation and last-modification times are written with writable false, and the rest
            // below with true.
            WriteTimeProperty(properties, 805765184u, creationTime, false);
            WriteTimeProperty(properties, 805830720u, lastModificationTime, false);
            // Both clientSubmitTime and clientSubmitTimeValue are written, each under its own tag,
            // whenever it is set.
            WriteTimeProperty(properties, 235274304u, clientSubmitTime, true);
            WriteTimeProperty(properties, 3735616u, clientSubmitTimeValue, true);
            WriteTimeProperty(properties, 983104u, deferredDeliveryTimeValue, true);
            WriteTimeProperty(properties, 4718656u, providerSubmitTimeValue, true);
            WriteTimeProperty(properties, 3276864u, reportTimeValue, true);
            WriteTimeProperty(properties, 276955200u, lastVerbExecutionTimeValue, true);

            AddStringProperty(entries, properties, StringTable.aap(34492), 268500992u, reportTextValue, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(34445), 1073217536u, creatorNameValue, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(34462), 1073348608u, displayTo, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33135), 271908864u, displayCc, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33606), 272760832u, displayBcc, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33623), 272171008u, internetReferencesValue, terminatorLength);

            // For these integer fields zero means unset, so a value of 0 can't be stored.
            if (flagsValue > 0u) {
                WriteFixedProperty(properties, 1073545219u, PropertyType.Integer32, BitConverter.GetBytes(flagsValue), true);
            }
            if (iconIndex > 0u) {
                WriteFixedProperty(properties, 276824067u, PropertyType.Integer32, BitConverter.GetBytes(iconIndex), true);
            }
            if (responseFlagsValue > 0u) {
                WriteFixedProperty(properties, 235405315u, PropertyType.Integer32, BitConverter.GetBytes(responseFlagsValue), true);
            }
            // The null check lets the flags list be missing, and an empty list writes nothing
            // rather than a zero bit field.
            if (messageFlags != null && messageFlags.Count > 0) {
                WriteFixedProperty(properties, 235339779u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.MessageFlagsToBits(messageFlags)), true);
            }
            if (accessLevel > 0u) {
                WriteFixedProperty(properties, 1071513603u, PropertyType.Integer32, BitConverter.GetBytes(accessLevel), true);
            }

            AddBinaryProperty(entries, properties, StringTable.aap(33592), 7405826u, conversationIndex2);

            // Booleans are recorded only when true, so an absent record reads back as false.
            WriteBooleanProperty(properties, 284426251u, isHidden);
            WriteBooleanProperty(properties, 284557323u, hasAttachmentsFlag);
            WriteBooleanProperty(properties, 284491787u, isDraft);
            WriteBooleanProperty(properties, 284295179u, disableFullFidelity);
            // This flag is computed from attachments.Count instead of a field, so it agrees with
            // the header counts. hasAttachmentsFlag is written separately, under another tag, two
            // lines above.
            WriteBooleanProperty(properties, 236650507u, attachments.Count > 0);
            WriteBooleanProperty(properties, 236912651u, isDeliveryReceiptRequested);
            WriteBooleanProperty(properties, 2686987u, isReadReceiptRequested);
            WriteBooleanProperty(properties, 2293771u, deliveryReportRequested);

            AddBinaryProperty(entries, properties, StringTable.aap(33549), 269680898u, bodyHtml2);

            // Enum values equal to None (or the default) are omitted. The others are converted by
            // MsgEnumMapper into the stored code.
            if (sensitivity != Sensitivity.None) {
                WriteFixedProperty(properties, 3538947u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.SensitivityToCode(sensitivity)), true);
            }
            // lastVerbExecuted and flagIcon are compared with default(...) instead of a None
            // member.
            if (lastVerbExecuted != default(LastVerbExecuted)) {
                WriteFixedProperty(properties, 276889603u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.LastVerbExecutedToCode(lastVerbExecuted)), true);
            }
            if (importance != Importance.None) {
                WriteFixedProperty(properties, 1507331u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.ImportanceToCode(importance)), true);
            }
            if (priority != Priority.None) {
                WriteFixedProperty(properties, 2490371u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.PriorityToCode(priority)), true);
            }
            if (flagIcon != default(FlagIcon)) {
                WriteFixedProperty(properties, 278200323u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.FlagIconToCode(flagIcon)), true);
            }
            if (flagStatus != FlagStatus.None) {
                WriteFixedProperty(properties, 277872643u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.FlagStatusToCode(flagStatus)), true);
            }
            if (objectType != ObjectType.None) {
                WriteFixedProperty(properties, 268304387u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(objectType)), true);
            }

            AddStringProperty(entries, properties, StringTable.aap(40184), 7798784u, flagRequest, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40137), 7864320u, receivedRepresentingEmailAddress, terminatorLength);
            AddBinaryProperty(entries, properties, StringTable.aap(40154), 4391170u, attachmentTableData);
            AddStringProperty(entries, properties, StringTable.aap(40111), 4456448u, displayNameText, terminatorLength);
            AddBinaryProperty(entries, properties, StringTable.aap(40112), 5374210u, receivedRepresentingSearchKey);
            AddStringProperty(entries, properties, StringTable.aap(40746), 7667712u, ownerName, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40763), 7733248u, ownerEmail, terminatorLength);
            AddBinaryProperty(entries, properties, StringTable.aap(40716), 4129026u, ownerData);
            AddStringProperty(entries, properties, StringTable.aap(40721), 4194304u, phoneticText, terminatorLength);
            AddBinaryProperty(entries, properties, StringTable.aap(40930), 5308674u, phoneticData);
            AddStringProperty(entries, properties, StringTable.aap(40951), 203292672u, nickname, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40920), 203358208u, givenNameText, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40873), 1560346624u, senderSmtpAddress, terminatorLength);
            AddBinaryProperty(entries, properties, StringTable.aap(40890), 202965250u, initialsData);
            AddStringProperty(entries, properties, StringTable.aap(40847), 203030528u, middleNameText, terminatorLength);
            AddBinaryProperty(entries, properties, StringTable.aap(33672), 203227394u, middleNameData);
            AddStringProperty(entries, properties, StringTable.aap(33693), 6553600u, senderFromAddressType, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33390), 6619136u, departmentText, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33407), 1560412160u, companyText, terminatorLength);
            AddBinaryProperty(entries, properties, StringTable.aap(33344), 4260098u, logoData);
            AddStringProperty(entries, properties, StringTable.aap(33029), 4325376u, locationText, terminatorLength);
            AddBinaryProperty(entries, properties, StringTable.aap(33046), 3866882u, photoData);
            AddStringProperty(entries, properties, StringTable.aap(33275), 8192000u, homePhoneText, terminatorLength);

            // From here on, named tags come from GetNamedPropertyTag, and a new entry takes index
            // namedProperties.Count at the moment it is registered. Moving a call earlier or later
            // therefore renumbers every newly registered property after it. Null strings return
            // before registering, so they don't consume an index.
            AddNamedStringProperty(entries, properties, namedProperties, 34132u, StandardPropertySet.Common, lastVerbText, terminatorLength);
            if (lastVerbValue > 0u) {
                // Named fixed values pass both a PropertyType and a numeric type code for the
                // tag's low word. Callers pair 3 with Integer32, 5 with Floating64, 11 with
                // Boolean and 64 with Time.
                WriteNamedFixedProperty(properties, namedProperties, 34130u, StandardPropertySet.Common, PropertyType.Integer32, 3u, BitConverter.GetBytes(lastVerbValue));
            }
            // Named times follow the same minimum-date rule as WriteTimeProperty and are written
            // as tick counts with type code 64.
            WriteNamedTimeProperty(properties, namedProperties, 34070u, StandardPropertySet.Common, commonStartTime);
            WriteNamedTimeProperty(properties, namedProperties, 34071u, StandardPropertySet.Common, commonEndTime);
            WriteNamedTimeProperty(properties, namedProperties, 34144u, StandardPropertySet.Common, dueTime);

            // A named multi-string is written only when its list is non-empty. Its tag's low word
            // is defaultCodepage, not defaultFlagsValue.
            if (categoryList.Count > 0) {
                AddNamedMultiStringProperty(entries, properties, namedProperties, CreateNamedProperty(34105u, StandardPropertySet.Common, PropertyIdKind.Id), categoryList);
            }
            if (contactNames.Count > 0) {
                AddNamedMultiStringProperty(entries, properties, namedProperties, CreateNamedProperty(34106u, StandardPropertySet.Common, PropertyIdKind.Id), contactNames);
            }
            // This entry is identified by the name aap(36651) in the PublicStrings set rather than
            // by a numeric id, so it is built by hand instead of through CreateNamedProperty.
            if (ignoredList.Count > 0) {
                PropertyValue ignoredProperty = new PropertyValue();
                ignoredProperty.Name = StringTable.aap(36651);
                ignoredProperty.Data = StandardPropertySet.PublicStrings;
                ignoredProperty.Type = PropertyIdKind.Name;
                AddNamedMultiStringProperty(entries, properties, namedProperties, ignoredProperty, ignoredList);
            }

            AddNamedStringProperty(entries, properties, namedProperties, 34101u, StandardPropertySet.Common, billingInformation, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 34100u, StandardPropertySet.Common, mileage, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 34176u, StandardPropertySet.Common, internetAccountName, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 34079u, StandardPropertySet.Common, locationNames, terminatorLength);

            WriteNamedBooleanProperty(properties, namedProperties, 34054u, StandardPropertySet.Common, isPrivate);
            WriteNamedBooleanProperty(properties, namedProperties, 34076u, StandardPropertySet.Common, isResponseRequested);
            WriteNamedBooleanProperty(properties, namedProperties, 34078u, StandardPropertySet.Common, isPrivate2);

            // Appointment start and end are named properties, unlike the plain-tag creation and
            // modification times above.
            WriteNamedTimeProperty(properties, namedProperties, 33293u, StandardPropertySet.Appointment, appointmentStartTime);
            WriteNamedTimeProperty(properties, namedProperties, 33294u, StandardPropertySet.Appointment, appointmentEndTime);

            AddNamedStringProperty(entries, properties, namedProperties, 33288u, StandardPropertySet.Appointment, contactName, terminatorLength);
            // This string uses the local MeetingPropertySet key instead of a StandardPropertySet
            // value. The guid binary below does the same.
            AddNamedStringProperty(entries, properties, namedProperties, 36u, MeetingPropertySet, appointmentMessageClass, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 33332u, StandardPropertySet.Appointment, contactPhone, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 33330u, StandardPropertySet.Appointment, contactUrl, terminatorLength);

            if (busyStatus != BusyStatus.None) {
                WriteNamedFixedProperty(properties, namedProperties, 33285u, StandardPropertySet.Appointment, PropertyType.Integer32, 3u, BitConverter.GetBytes(MsgEnumMapper.BusyStatusToCode(busyStatus)));
            }
            if (meetingStatus != MeetingStatus.None) {
                WriteNamedFixedProperty(properties, namedProperties, 33303u, StandardPropertySet.Appointment, PropertyType.Integer32, 3u, BitConverter.GetBytes(MsgEnumMapper.MeetingStatusToCode(meetingStatus)));
            }
            if (responseStatus != ResponseStatus.None) {
                WriteNamedFixedProperty(properties, namedProperties, 33304u, StandardPropertySet.Appointment, PropertyType.Integer32, 3u, BitConverter.GetBytes(MsgEnumMapper.ResponseStatusToCode(responseStatus)));
            }
            if (recurrenceType != RecurrenceType.None) {
                WriteNamedFixedProperty(properties, namedProperties, 33329u, StandardPropertySet.Appointment, PropertyType.Integer32, 3u, BitConverter.GetBytes(MsgEnumMapper.RecurrenceTypeToCode(recurrenceType)));
            }

            // A null guid is skipped before registration. A set guid is registered with type code
            // 258 and its size recorded under Integer32.
            AddNamedBinaryProperty(entries, properties, namedProperties, 3u, MeetingPropertySet, guid);

            // label is compared with -1, so 0 is a real value that gets written, unlike the other
            // integers here, which need to be above zero.
            if (label > -1) {
                WriteNamedFixedProperty(properties, namedProperties, 33300u, StandardPropertySet.Appointment, PropertyType.Integer32, 3u, BitConverter.GetBytes(label));
            }
            if (duration > 0u) {
                WriteNamedFixedProperty(properties, namedProperties, 33299u, StandardPropertySet.Appointment, PropertyType.Integer32, 3u, BitConverter.GetBytes(duration));
            }

            AddNamedStringProperty(entries, properties, namedProperties, 33055u, StandardPropertySet.Task, owner, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 33057u, StandardPropertySet.Task, delegator, terminatorLength);

            // The percentage is stored as a fraction in an 8-byte double: 75 becomes 0.75. Values
            // of zero or below are skipped. percentComplete further down is stored unscaled as an
            // Integer32.
            if (percentComplete2 > 0d) {
                WriteNamedFixedProperty(properties, namedProperties, 33026u, StandardPropertySet.Task, PropertyType.Floating64, 5u, BitConverter.GetBytes(percentComplete2 / 100d));
            }
            if (actualWork > 0u) {
                WriteNamedFixedProperty(properties, namedProperties, 33040u, StandardPropertySet.Task, PropertyType.Integer32, 3u, BitConverter.GetBytes(actualWork));
            }
            if (taskSize > 0u) {
                WriteNamedFixedProperty(properties, namedProperties, 33041u, StandardPropertySet.Task, PropertyType.Integer32, 3u, BitConverter.GetBytes(taskSize));
            }

            // Task and appointment flags are spread over three property sets. Each is written only
            // when true and registered only then.
            WriteNamedBooleanProperty(properties, namedProperties, 33027u, StandardPropertySet.Task, isTaskComplete);
            WriteNamedBooleanProperty(properties, namedProperties, 33052u, StandardPropertySet.Task, isComplete);
            WriteNamedBooleanProperty(properties, namedProperties, 33315u, StandardPropertySet.Appointment, isAllDayEvent);
            WriteNamedBooleanProperty(properties, namedProperties, 33301u, StandardPropertySet.Appointment, isAllDayEvent2);
            WriteNamedBooleanProperty(properties, namedProperties, 34051u, StandardPropertySet.Common, isMeeting);

            WriteNamedTimeProperty(properties, namedProperties, 34050u, StandardPropertySet.Common, dateCompletedTime);

            // This integer percentage shares the Common set with dateCompletedTime just above.
            if (percentComplete > 0u) {
                WriteNamedFixedProperty(properties, namedProperties, 34049u, StandardPropertySet.Common, PropertyType.Integer32, 3u, BitConverter.GetBytes(percentComplete));
            }

            WriteNamedTimeProperty(properties, namedProperties, 33028u, StandardPropertySet.Task, occurrenceStartTime);
            WriteNamedTimeProperty(properties, namedProperties, 33029u, StandardPropertySet.Task, occurrenceEndTime);
            WriteNamedTimeProperty(properties, namedProperties, 33039u, StandardPropertySet.Task, dateCompleted);

            if (taskStatus != TaskStatus.None) {
                WriteNamedFixedProperty(properties, namedProperties, 33025u, StandardPropertySet.Task, PropertyType.Integer32, 3u, BitConverter.GetBytes(MsgEnumMapper.TaskStatusToCode(taskStatus)));
            }
            if (taskOwnership != TaskOwnership.None) {
                WriteNamedFixedProperty(properties, namedProperties, 33065u, StandardPropertySet.Task, PropertyType.Integer32, 3u, BitConverter.GetBytes(MsgEnumMapper.TaskOwnershipToCode(taskOwnership)));
            }
            if (taskDelegationState != TaskDelegationState.None) {
                WriteNamedFixedProperty(properties, namedProperties, 33066u, StandardPropertySet.Task, PropertyType.Integer32, 3u, BitConverter.GetBytes(MsgEnumMapper.TaskDelegationStateToCode(taskDelegationState)));
            }

            // The note geometry values are written only when positive, so a note positioned at 0
            // records no value.
            if (noteTop > 0u) {
                WriteNamedFixedProperty(properties, namedProperties, 35589u, StandardPropertySet.Note, PropertyType.Integer32, 3u, BitConverter.GetBytes(noteTop));
            }
            if (noteLeft > 0u) {
                WriteNamedFixedProperty(properties, namedProperties, 35588u, StandardPropertySet.Note, PropertyType.Integer32, 3u, BitConverter.GetBytes(noteLeft));
            }
            if (noteHeight > 0u) {
                WriteNamedFixedProperty(properties, namedProperties, 35587u, StandardPropertySet.Note, PropertyType.Integer32, 3u, BitConverter.GetBytes(noteHeight));
            }
            if (noteWidth > 0u) {
                WriteNamedFixedProperty(properties, namedProperties, 35586u, StandardPropertySet.Note, PropertyType.Integer32, 3u, BitConverter.GetBytes(noteWidth));
            }
            if (noteColor != NoteColor.None) {
                WriteNamedFixedProperty(properties, namedProperties, 35584u, StandardPropertySet.Note, PropertyType.Integer32, 3u, BitConverter.GetBytes(MsgEnumMapper.NoteColorToCode(noteColor)));
            }

            WriteNamedTimeProperty(properties, namedProperties, 34566u, StandardPropertySet.Journal, journalStartTime);
            WriteNamedTimeProperty(properties, namedProperties, 34568u, StandardPropertySet.Journal, journalEndTime);

            AddNamedStringProperty(entries, properties, namedProperties, 34560u, StandardPropertySet.Journal, journalType, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 34578u, StandardPropertySet.Journal, journalTypeDescription, terminatorLength);

            if (journalDuration > 0u) {
                WriteNamedFixedProperty(properties, namedProperties, 34567u, StandardPropertySet.Journal, PropertyType.Integer32, 3u, BitConverter.GetBytes(journalDuration));
            }

            // birthday is a plain-tag time written with writable false, unlike the named times
            // above.
            WriteTimeProperty(properties, 977403968u, birthday, false);

            if (childrenNames.Count > 0) {
                // Here the stream name ends in defaultCodepageText and the tag ORs in
                // defaultCodepage. Under Unicode that makes 978845696 | 4127 = 978849823.
                AddMultiStringProperty(entries, properties, StringTable.aap(34542) + defaultCodepageText, 978845696u | defaultCodepage, childrenNames);
            }

            AddStringProperty(entries, properties, StringTable.aap(33228), 976224256u, assistentName, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33245), 976093184u, assistentPhone, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40441), 974848000u, businessPhone2, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40394), 975437824u, businessFax, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40411), 978386944u, businessHomePage, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40364), 973209600u, callbackPhone, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40381), 975044608u, carPhone, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(32945), 974913536u, cellularPhone, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(32898), 978780160u, companyMainPhone, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(32915), 974520320u, companyName, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33636), 977862656u, computerNetworkName, terminatorLength);

            // Each business-address part is written twice: once as a named Address property and
            // once as a plain-tag string. Both helpers skip null anyway, so the guard only makes
            // the pairing explicit.
            if (businessAddressCountry != null) {
                AddNamedStringProperty(entries, properties, namedProperties, 32841u, StandardPropertySet.Address, businessAddressCountry, terminatorLength);
                AddStringProperty(entries, properties, StringTable.aap(33513), 975568896u, businessAddressCountry, terminatorLength);
            }

            AddStringProperty(entries, properties, StringTable.aap(33653), 977928192u, assistantName, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40334), 974651392u, assistantPhone, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40351), 805371904u, displayName, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40032), 977600512u, displayNamePrefix, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40049), 978059264u, childrenNames2, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40002), 973406208u, generation, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40069), 973471744u, anniversaryText, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40086), 973537280u, birthdayText, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40807), 977469440u, hobbies, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40776), 976158720u, homePhone2, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40793), 978911232u, homeAddressCity, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40276), 978976768u, accountName, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40229), 979042304u, customerId, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40246), 979238912u, governmentId, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40199), 979107840u, homeAddressState, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40424), 979173376u, homeAddressStreet, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33198), 975503360u, callbackNumber, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33215), 973668352u, homePhone, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33152), 973733888u, carPhoneNumber, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33169), 976027648u, isdn, terminatorLength);

            if (businessAddressCity != null) {
                AddNamedStringProperty(entries, properties, namedProperties, 32838u, StandardPropertySet.Address, businessAddressCity, terminatorLength);
                AddStringProperty(entries, properties, StringTable.aap(33304), 975634432u, businessAddressCity, terminatorLength);
            }

            AddStringProperty(entries, properties, StringTable.aap(32866), 978190336u, managerName, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33423), 977534976u, businessPhoneNumber, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33424), 978255872u, business2PhoneNumber, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40289), 974716928u, businessFaxNumber, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40306), 973602816u, businessPhone, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40259), 979304448u, homePhone2Number, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33136), 979369984u, homeFaxNumber, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33089), 979435520u, otherAddressPostalCode, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33106), 979501056u, companyMainPhone2, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33059), 979566592u, otherAddressStreet, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33076), 975110144u, assistantPhoneNumber, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33365), 975241216u, pager, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33318), 978321408u, personalHomePage, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(33335), 974454784u, postalAddress, terminatorLength);

            if (businessAddressPostalCode != null) {
                AddNamedStringProperty(entries, properties, namedProperties, 32840u, StandardPropertySet.Address, businessAddressPostalCode, terminatorLength);
                AddStringProperty(entries, properties, StringTable.aap(33530), 975831040u, businessAddressPostalCode, terminatorLength);
            }

            AddStringProperty(entries, properties, StringTable.aap(33483), 975896576u, businessAddressPostOfficeBox, terminatorLength);

            if (businessAddressState != null) {
                AddNamedStringProperty(entries, properties, namedProperties, 32839u, StandardPropertySet.Address, businessAddressState, terminatorLength);
                AddStringProperty(entries, properties, StringTable.aap(33500), 975699968u, businessAddressState, terminatorLength);
            }

            if (businessAddressStreet != null) {
                AddNamedStringProperty(entries, properties, namedProperties, 32837u, StandardPropertySet.Address, businessAddressStreet, terminatorLength);
                AddStringProperty(entries, properties, StringTable.aap(33453), 975765504u, businessAddressStreet, terminatorLength);
            }

            AddStringProperty(entries, properties, StringTable.aap(33470), 975372288u, homeCountry, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40019), 974782464u, otherStreet, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(39972), 977666048u, otherCity, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(39989), 974979072u, otherState, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(39942), 977797120u, otherPostalCode, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(39959), 974192640u, otherCountry, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40848), 975962112u, jobTitle, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40545), 974585856u, companyNameText, terminatorLength);
            AddStringProperty(entries, properties, StringTable.aap(40562), 977993728u, officeLocation, terminatorLength);

            WriteTimeProperty(properties, 977338432u, lastModifiedDate, false);

            // Gender is the only enum code here tagged Integer16. The others are Integer32.
            if (gender != Gender.None) {
                WriteFixedProperty(properties, 978124802u, PropertyType.Integer16, BitConverter.GetBytes(MsgEnumMapper.GenderToCode(gender)), true);
            }
            // The selected mailing address is a named Address property, not a plain tag.
            if (selectedMailingAddress != SelectedMailingAddress.None) {
                WriteNamedFixedProperty(properties, namedProperties, 32802u, StandardPropertySet.Address, PropertyType.Integer32, 3u, BitConverter.GetBytes(MsgEnumMapper.SelectedMailingAddressToCode(selectedMailingAddress)));
            }

            WriteNamedBooleanProperty(properties, namedProperties, 32789u, StandardPropertySet.Address, contactHasPicture);

            AddNamedStringProperty(entries, properties, namedProperties, 32773u, StandardPropertySet.Address, bccNames, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32866u, StandardPropertySet.Address, ccNames, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32984u, StandardPropertySet.Address, internetFreeBusyAddress, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32795u, StandardPropertySet.Address, businessAddress, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32794u, StandardPropertySet.Address, homeAddress, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32796u, StandardPropertySet.Address, otherAddress, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32899u, StandardPropertySet.Address, email1Address, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32915u, StandardPropertySet.Address, email2Address, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32931u, StandardPropertySet.Address, email3Address, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32900u, StandardPropertySet.Address, email1DisplayName, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32916u, StandardPropertySet.Address, email2DisplayName, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32932u, StandardPropertySet.Address, email3DisplayName, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32896u, StandardPropertySet.Address, email1DisplayAs, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32912u, StandardPropertySet.Address, email2DisplayAs, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32928u, StandardPropertySet.Address, email3DisplayAs, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32898u, StandardPropertySet.Address, deferredDeliveryText, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32914u, StandardPropertySet.Address, email2Type, terminatorLength);
            AddNamedStringProperty(entries, properties, namedProperties, 32930u, StandardPropertySet.Address, email3Type, terminatorLength);

            // The three email entry ids are named binaries with type code 258, and null ids are
            // skipped.
            AddNamedBinaryProperty(entries, properties, namedProperties, 32901u, StandardPropertySet.Address, email1EntryId);
            AddNamedBinaryProperty(entries, properties, namedProperties, 32917u, StandardPropertySet.Address, email2EntryId);
            AddNamedBinaryProperty(entries, properties, namedProperties, 32933u, StandardPropertySet.Address, email3EntryId);

            // User-supplied extended properties come last, so each one that is new takes an index
            // after every built-in named property registered above.
            for (int propertyIndex = 0; propertyIndex < extendedProperties.Count; propertyIndex++) {
                var extendedProperty = extendedProperties[propertyIndex];

                // A null value is skipped before anything is registered, so it consumes no named
                // index.
                if (extendedProperty.Value == null) {
                    continue;
                }

                PropertyValue namedProperty = new PropertyValue();
                // The tag is either an ExtendedPropertyId, with a numeric id, or an
                // ExtendedPropertyName. Any other tag type makes the cast in the else branch
                // throw.
                ExtendedPropertyId propertyId = extendedProperty.Tag as ExtendedPropertyId;

                if (propertyId != null) {
                    namedProperty.Id = (uint)propertyId.Id;
                    namedProperty.Data = propertyId.Guid;
                    namedProperty.Type = PropertyIdKind.Id;
                } else {
                    // Name-kind entries carry the name string plus the set key in Data, mirroring
                    // the id-kind fields above.
                    ExtendedPropertyName propertyName = (ExtendedPropertyName)extendedProperty.Tag;
                    namedProperty.Name = propertyName.Name;
                    namedProperty.Data = propertyName.Guid;
                    namedProperty.Type = PropertyIdKind.Name;
                }

                // A property already in the list is skipped and its value is not written here. It
                // may have been registered above, by an earlier extended property, or by a message
                // built earlier with the same list.
                if (MimeCodec.IndexOfMatchingEntry(namedProperties, namedProperty) != -1) {
                    continue;
                }

                // The property is appended and the last index is taken, the same rule
                // GetNamedPropertyTag applies.
                namedProperties.Add(namedProperty);
                int namedIndex = namedProperties.Count - 1;
                PropertyType type = extendedProperty.Tag.Type;
                // Example: with 5 entries after the add, the index is 4, so (32768 + 4) << 16 =
                // 2147745792, ORed with MimeCodec's code for the type.
                uint tag = (uint)((32768 + namedIndex) << 16) | MimeCodec.GetPropertyTypeCode(type);

                // Fixed-size types, including default(PropertyType), fit inline in the 16-byte
                // record and need no stream.
                bool isFixedSize = type == PropertyType.Boolean || type == default(PropertyType) || type == PropertyType.Integer32 || type == PropertyType.Integer64 || type == PropertyType.Floating32 || type == PropertyType.Floating64 || type == PropertyType.FloatingTime || type == PropertyType.Time;
                bool isOtherMultiple = type == PropertyType.MultipleCurrency || type == PropertyType.MultipleFloating32 || type == PropertyType.MultipleFloating64 || type == PropertyType.MultipleFloatingTime || type == PropertyType.MultipleGuid || type == PropertyType.MultipleInteger16 || type == PropertyType.MultipleInteger32 || type == PropertyType.MultipleInteger64 || type == PropertyType.MultipleString || type == PropertyType.MultipleString8 || type == PropertyType.MultipleTime;

                // Fixed values are written from the caller's bytes as given. No width check is
                // done against the type here.
                if (isFixedSize) {
                    WriteFixedProperty(properties, tag, type, extendedProperty.Value, true);
                } else if (type == PropertyType.MultipleBinary) {
                    byte[] value = extendedProperty.Value;
                    string tagText = string.Format(StringTable.aap(34607), tag);
                    MemoryStream lengths = new MemoryStream();
                    // Example: count 2, offsets 12 and 15, total length 20. That gives items of 3
                    // and 5 bytes, and the lengths stream holds 3 and 5 as 8-byte longs.
                    int count = BitConverter.ToInt32(value, 0);
                    int[] offsets = new int[count + 1];

                    for (int offsetIndex = 0; offsetIndex < count; offsetIndex++) {
                        offsets[offsetIndex] = BitConverter.ToInt32(value, 4 + offsetIndex * 4);
                    }

                    // Setting the sentinel to value.Length lets the loop compute the last item's
                    // length the same way as the others.
                    offsets[count] = value.Length;

                    // Lengths here are written as 8-byte longs, whereas AddMultiStringProperty
                    // writes 4-byte uints.
                    for (int itemIndex = 0; itemIndex < offsets.Length - 1; itemIndex++) {
                        long length = offsets[itemIndex + 1] - offsets[itemIndex];
                        lengths.Write(BitConverter.GetBytes(length), 0, 8);
                        byte[] item = new byte[(int)length];
                        Array.Copy(value, offsets[itemIndex], item, 0, (int)length);
                        // An item stream name is the aap(34642) prefix, the formatted tag,
                        // aap(35193) and the formatted item index. The lengths stream uses the
                        // same prefix and tag without the suffix.
                        string itemName = StringTable.aap(34642) + tagText + StringTable.aap(35193) + string.Format(StringTable.aap(34607), itemIndex);
                        entries.Add(new StorageStream(itemName, item));
                    }

                    byte[] lengthData = lengths.ToArray();
                    entries.Add(new StorageStream(StringTable.aap(34642) + tagText, lengthData));
                    // The record holds the size of the lengths stream, 8 bytes per item, so two
                    // items give 16.
                    WriteSizedProperty(properties, tag, PropertyType.MultipleBinary, (uint)lengthData.Length);
                } else if (!isOtherMultiple) {
                    byte[] data = extendedProperty.Value;
                    bool isUnicode = defaultEncoding is UnicodeEncoding;

                    // Strings are re-encoded to defaultEncoding. String data is read as UTF-16 and
                    // String8 as UTF-8, and the tag's low bits are replaced with
                    // defaultFlagsValue. When no conversion applies, the tag keeps MimeCodec's
                    // type code.
                    if (data != null && type == PropertyType.String && !isUnicode) {
                        string text = System.Text.Encoding.Unicode.GetString(data, 0, data.Length);
                        data = defaultEncoding.GetBytes(text);
                        tag = (uint)((32768 + namedIndex) << 16) | defaultFlagsValue;
                    } else if (data != null && type == PropertyType.String8 && isUnicode) {
                        string text = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
                        data = defaultEncoding.GetBytes(text);
                        tag = (uint)((32768 + namedIndex) << 16) | defaultFlagsValue;
                    }

                    // The stream name is built from the final tag, so it must come after the tag
                    // rewrite above or the stream and the record would disagree.
                    entries.Add(new StorageStream(StringTable.aap(34642) + string.Format(StringTable.aap(34607), tag), data));

                    // The size record is typed Integer32 for Binary and Object and String8
                    // otherwise. The size comes from MimeCodec using the original type and the
                    // possibly re-encoded bytes.
                    PropertyType entryType = (type == PropertyType.Binary || type == PropertyType.Object) ? PropertyType.Integer32 : PropertyType.String8;
                    WriteSizedProperty(properties, tag, entryType, MimeCodec.GetPropertyValueSize(data, type, defaultEncoding));
                }
            }

            // The property stream is added only after all top-level records, including extended
            // ones, have been written to properties.
            entries.Add(new StorageStream(StringTable.aap(34634), properties.ToArray()));

            // Each recipient gets a substorage named by formatting aap(40540) with its index. The
            // same index is also written inside as an Integer32 property.
            for (int recipientIndex = 0; recipientIndex < recipients.Count; recipientIndex++) {
                CompoundStorage recipientStorage = new CompoundStorage(string.Format(StringTable.aap(40540), recipientIndex));
                Recipient recipient = recipients[recipientIndex];
                MemoryStream recipientProperties = new MemoryStream();
                // A recipient header is 8 zero bytes, shorter than the message header.
                recipientProperties.Write(new byte[8], 0, 8);

                WriteFixedProperty(recipientProperties, 805306371u, PropertyType.Integer32, BitConverter.GetBytes(recipientIndex), true);

                if (recipient.DisplayType != DisplayType.None) {
                    WriteFixedProperty(recipientProperties, 956301315u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.DisplayTypeToCode(recipient.DisplayType)), true);
                }
                if (recipient.ObjectType != ObjectType.None) {
                    WriteFixedProperty(recipientProperties, 268304387u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(recipient.ObjectType)), true);
                }
                if (recipient.RecipientType != RecipientType.None) {
                    WriteFixedProperty(recipientProperties, 202702851u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.RecipientTypeToCode(recipient.RecipientType)), true);
                }

                // The display name is written under two tags, and the guard keeps both out when
                // there is no name.
                if (recipient.DisplayName != null) {
                    AddStringProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(40351), 805371904u, recipient.DisplayName, terminatorLength);
                    AddStringProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(39129), 1609957376u, recipient.DisplayName, terminatorLength);
                }

                AddStringProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(40590), 805502976u, recipient.EmailAddress, terminatorLength);
                AddStringProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(40607), 805437440u, recipient.AddressType, terminatorLength);

                // The entry id is likewise written under two tags or not at all.
                if (recipient.EntryId != null) {
                    AddBinaryProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(32818), 268370178u, recipient.EntryId);
                    AddBinaryProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(39082), 1610023170u, recipient.EntryId);
                }

                AddBinaryProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(32856), 806027522u, recipient.SearchKey);
                AddBinaryProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(40647), 267780354u, recipient.InstanceKey);

                // Both recipient booleans appear only when true.
                WriteBooleanProperty(recipientProperties, 235864075u, recipient.Responsibility);
                WriteBooleanProperty(recipientProperties, 977272843u, recipient.SendRichInfo);

                // SendInternetEncoding is written only when positive.
                if (recipient.SendInternetEncoding > 0) {
                    WriteFixedProperty(recipientProperties, 980484099u, PropertyType.Integer32, BitConverter.GetBytes(recipient.SendInternetEncoding), true);
                }

                AddStringProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(40694), 972947456u, recipient.SmtpAddress, terminatorLength);
                AddStringProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(40637), 973012992u, recipient.DisplayName7Bit, terminatorLength);
                AddStringProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(40468), 975175680u, recipient.TransmitableDisplayName, terminatorLength);
                AddStringProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(40677), 1077739520u, recipient.OriginatingAddressType, terminatorLength);
                AddStringProperty(recipientStorage.DirectoryEntries, recipientProperties, StringTable.aap(40620), 1077805056u, recipient.OriginatingEmailAddress, terminatorLength);

                recipientStorage.DirectoryEntries.Add(new StorageStream(StringTable.aap(34634), recipientProperties.ToArray()));
                entries.Add(recipientStorage);
            }

            // Each attachment gets a substorage named by formatting aap(39264) with its index, and
            // its own property stream.
            for (int attachmentIndex = 0; attachmentIndex < attachments.Count; attachmentIndex++) {
                CompoundStorage attachmentStorage = new CompoundStorage(string.Format(StringTable.aap(39264), attachmentIndex));
                Attachment attachment = attachments[attachmentIndex];
                MemoryStream attachmentProperties = new MemoryStream();
                // An attachment header is also 8 zero bytes.
                attachmentProperties.Write(new byte[8], 0, 8);

                // The index is written twice under different tags. The first record is marked not
                // writable and the second writable.
                WriteFixedProperty(attachmentProperties, 237043715u, PropertyType.Integer32, BitConverter.GetBytes(attachmentIndex), false);
                WriteFixedProperty(attachmentProperties, 2147090435u, PropertyType.Integer32, BitConverter.GetBytes(attachmentIndex), true);

                // RecordKey is overwritten on every build with the four index bytes, changing the
                // attachment object itself, so any earlier key is replaced.
                attachment.RecordKey = BitConverter.GetBytes(attachmentIndex);
                AddBinaryProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39103), 267976962u, attachment.RecordKey);
                AddBinaryProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39179), 923730178u, attachment.AdditionalInfo);
                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39345), 923860992u, attachment.ContentBase, terminatorLength);
                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(38999), 923926528u, attachment.ContentId, terminatorLength);
                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39298), 923992064u, attachment.ContentLocation, terminatorLength);
                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(38982), 924188672u, attachment.ContentDisposition, terminatorLength);

                // What happens to Data depends on Method. An OLE attachment parses the bytes as a
                // compound file, and any other method stores them raw as a binary stream.
                if (attachment.Data != null) {
                    if (attachment.Method == AttachmentMethod.Ole) {
                        CompoundStorage objectStorage = new CompoundStorage(StringTable.aap(38968));
                        attachmentStorage.DirectoryEntries.Add(objectStorage);

                        // The parsed root's class id and its top-level directory entries are
                        // placed into a new substorage named aap(38968), which is registered
                        // before it is filled.
                        CompoundFile compoundFile = new CompoundFile(new MemoryStream(attachment.Data));
                        objectStorage.ClassIdBytes = compoundFile.Root.ClassId;

                        for (int entryIndex = 0; entryIndex < compoundFile.Root.DirectoryEntries.Count; entryIndex++) {
                            objectStorage.DirectoryEntries.Add(compoundFile.Root.DirectoryEntries[entryIndex]);
                        }

                        // OLE content is marked with an object record of kind 4. Embedded messages
                        // below use kind 1.
                        WriteObjectProperty(attachmentProperties, 4);
                    } else {
                        // For non-OLE methods the raw bytes become a binary stream with a size
                        // record.
                        AddBinaryProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39414), 922812674u, attachment.Data);
                    }
                }

                AddBinaryProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39184), 922878210u, attachment.Encoding);
                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39029), 922943488u, attachment.Extension, terminatorLength);
                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39139), 923009024u, attachment.FileName, terminatorLength);

                if (attachment.Flags != AttachmentFlags.None) {
                    WriteFixedProperty(attachmentProperties, 924057603u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.AttachmentFlagsToCode(attachment.Flags)), true);
                }

                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(38930), 923205632u, attachment.LongFileName, terminatorLength);
                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39012), 923598848u, attachment.LongPathName, terminatorLength);

                if (attachment.Method != AttachmentMethod.None) {
                    WriteFixedProperty(attachmentProperties, 923074563u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.AttachmentMethodToCode(attachment.Method)), true);
                }
                if (attachment.MimeSequence > 0L) {
                    WriteFixedProperty(attachmentProperties, 923795459u, PropertyType.Integer32, BitConverter.GetBytes(attachment.MimeSequence), true);
                }

                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39397), 923664384u, attachment.MimeTag, terminatorLength);
                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39315), 923271168u, attachment.PathName, terminatorLength);
                AddBinaryProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39387), 923336962u, attachment.Rendering);

                if (attachment.RenderingPosition > 0L) {
                    WriteFixedProperty(attachmentProperties, 923467779u, PropertyType.Integer32, BitConverter.GetBytes(attachment.RenderingPosition), true);
                }
                if (attachment.Size > 0L) {
                    WriteFixedProperty(attachmentProperties, 236978179u, PropertyType.Integer32, BitConverter.GetBytes(attachment.Size), true);
                }

                AddBinaryProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(38925), 923402498u, attachment.Tag);
                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(39328), 923533312u, attachment.TransportName, terminatorLength);
                AddStringProperty(attachmentStorage.DirectoryEntries, attachmentProperties, StringTable.aap(40351), 805371904u, attachment.DisplayName, terminatorLength);

                // Embedded messages are handled only for non-OLE attachments, so the aap(38968)
                // substorage name is never used twice in one attachment.
                if (attachment.EmbeddedMessage != null && attachment.Method != AttachmentMethod.Ole) {
                    // The recursion passes the same namedProperties, so named properties of
                    // embedded messages share one index space with the parent. The nested header
                    // length follows the embedded message's own isEmbedded field.
                    DirectoryEntryList embeddedEntries = attachment.EmbeddedMessage.BuildMessageStorage(ref namedProperties);
                    CompoundStorage messageStorage = new CompoundStorage(StringTable.aap(38968));

                    for (int entryIndex = 0; entryIndex < embeddedEntries.Count; entryIndex++) {
                        messageStorage.DirectoryEntries.Add(embeddedEntries[entryIndex]);
                    }

                    attachmentStorage.DirectoryEntries.Add(messageStorage);
                    // The object record for the embedded message has kind 1.
                    WriteObjectProperty(attachmentProperties, 1);
                }

                if (attachment.ObjectType != ObjectType.None) {
                    WriteFixedProperty(attachmentProperties, 268304387u, PropertyType.Integer32, BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(attachment.ObjectType)), true);
                }

                WriteBooleanProperty(attachmentProperties, 2147352587u, attachment.IsHidden);
                WriteBooleanProperty(attachmentProperties, 2147418123u, attachment.IsContactPhoto);

                WriteTimeProperty(attachmentProperties, 805765184u, attachment.CreationTime, false);
                WriteTimeProperty(attachmentProperties, 805830720u, attachment.LastModificationTime, false);

                // For an OLE attachment with DataObjectStorage set, that storage and
                // attachment.aes are added instead of the property stream, so nothing written to
                // attachmentProperties above reaches the output.
                if (attachment.DataObjectStorage != null && attachment.Method == AttachmentMethod.Ole) {
                    attachmentStorage.DirectoryEntries.Add(attachment.DataObjectStorage);
                    attachmentStorage.DirectoryEntries.Add(attachment.aes);
                } else {
                    // In every other case the property stream goes in last, after any value
                    // streams and substorages added above.
                    attachmentStorage.DirectoryEntries.Add(new StorageStream(StringTable.aap(34634), attachmentProperties.ToArray()));
                }

                entries.Add(attachmentStorage);
            }

            // The returned order is message value streams, then the top-level property stream,
            // then recipient storages, then attachment storages.
            return entries;
        }

        /// <summary>
        /// The string is encoded without a terminator, but the recorded size adds terminatorLength.
        /// For example, "abc" in a single-byte encoding gives a 3-byte stream and a size of 3 +
        /// terminatorLength. The tag is propertyId | defaultFlagsValue, and null writes nothing.
        /// </summary>
        private void AddStringProperty(DirectoryEntryList entries, MemoryStream properties, string streamName, uint propertyId, string value, int terminatorLength) {
            if (value == null) {
                return;
            }

            byte[] buffer = defaultEncoding.GetBytes(value);
            entries.Add(new StorageStream(streamName + defaultCharsetText, buffer));
            // Because defaultFlagsValue is ORed in, the property ids passed by callers carry zero
            // low bits.
            WriteSizedProperty(properties, propertyId | defaultFlagsValue, PropertyType.String8, (uint)(buffer.Length + terminatorLength));
        }

        /// <summary>
        /// The stream name and tag are used as given. An empty array still writes an empty stream
        /// and a zero-size record, and only null is skipped.
        /// </summary>
        private static void AddBinaryProperty(DirectoryEntryList entries, MemoryStream properties, string streamName, uint tag, byte[] value) {
            if (value == null) {
                return;
            }

            entries.Add(new StorageStream(streamName, value));
            WriteSizedProperty(properties, tag, PropertyType.Binary, (uint)value.Length);
        }

        /// <summary>
        /// Unlike single strings, each item's bytes include the encoded aap(34587). Item lengths go
        /// into a separate stream as 4-byte uints, and the record holds that stream's size. An
        /// empty list writes an empty lengths stream and a size of 0, so callers check Count first.
        /// </summary>
        private void AddMultiStringProperty(DirectoryEntryList entries, MemoryStream properties, string streamName, uint tag, IList<string> values) {
            MemoryStream lengths = new MemoryStream();

            for (int index = 0; index < values.Count; index++) {
                byte[] buffer = defaultEncoding.GetBytes(values[index] + StringTable.aap(34587));
                // The stored length includes the appended string. An item encoding to 5 bytes plus
                // a 2-byte terminator string records 7.
                lengths.Write(BitConverter.GetBytes((uint)buffer.Length), 0, 4);
                string itemName = streamName + StringTable.aap(35193) + string.Format(StringTable.aap(34607), index);
                entries.Add(new StorageStream(itemName, buffer));
            }

            byte[] lengthData = lengths.ToArray();
            entries.Add(new StorageStream(streamName, lengthData));
            WriteSizedProperty(properties, tag, PropertyType.MultipleString8, (uint)lengthData.Length);
        }

        /// <summary>
        /// The tag's low word is defaultCodepage, and the stream name is derived from the tag, so
        /// the named index must be settled before the name is built.
        /// </summary>
        private void AddNamedMultiStringProperty(DirectoryEntryList entries, MemoryStream properties, IList<PropertyValue> namedProperties, PropertyValue namedProperty, IList<string> values) {
            uint tag = GetNamedPropertyTag(namedProperties, namedProperty, defaultCodepage);
            AddMultiStringProperty(entries, properties, StringTable.aap(34642) + string.Format(StringTable.aap(34607), tag), tag, values);
        }

        /// <summary>
        /// Null returns before GetNamedPropertyTag, so absent values register no named entry. The
        /// stream name is the aap(34642) prefix plus the formatted tag, without the charset suffix
        /// used by AddStringProperty.
        /// </summary>
        private void AddNamedStringProperty(DirectoryEntryList entries, MemoryStream properties, IList<PropertyValue> namedProperties, uint id, byte[] propertySet, string value, int terminatorLength) {
            if (value == null) {
                return;
            }

            uint tag = GetNamedPropertyTag(namedProperties, CreateNamedProperty(id, propertySet, PropertyIdKind.Id), defaultFlagsValue);
            byte[] buffer = defaultEncoding.GetBytes(value);
            entries.Add(new StorageStream(StringTable.aap(34642) + string.Format(StringTable.aap(34607), tag), buffer));
            WriteSizedProperty(properties, tag, PropertyType.String8, (uint)(buffer.Length + terminatorLength));
        }

        /// <summary>
        /// Named binaries use type code 258 in the tag, and their size record is typed Integer32.
        /// </summary>
        private static void AddNamedBinaryProperty(DirectoryEntryList entries, MemoryStream properties, IList<PropertyValue> namedProperties, uint id, byte[] propertySet, byte[] value) {
            if (value == null) {
                return;
            }

            uint tag = GetNamedPropertyTag(namedProperties, CreateNamedProperty(id, propertySet, PropertyIdKind.Id), 258u);
            entries.Add(new StorageStream(StringTable.aap(34642) + string.Format(StringTable.aap(34607), tag), value));
            WriteSizedProperty(properties, tag, PropertyType.Integer32, (uint)value.Length);
        }

        /// <summary>
        /// The low word of the tag is typeCode, while type is passed separately to the record, so
        /// the caller must keep the two consistent. These records are always writable.
        /// </summary>
        private static void WriteNamedFixedProperty(MemoryStream properties, IList<PropertyValue> namedProperties, uint id, byte[] propertySet, PropertyType type, uint typeCode, byte[] value) {
            uint tag = GetNamedPropertyTag(namedProperties, CreateNamedProperty(id, propertySet, PropertyIdKind.Id), typeCode);
            WriteFixedProperty(properties, tag, type, value, true);
        }

        /// <summary>
        /// Only true is written, as the 4-byte int 1 with Boolean type code 11.
        /// </summary>
        private static void WriteNamedBooleanProperty(MemoryStream properties, IList<PropertyValue> namedProperties, uint id, byte[] propertySet, bool value) {
            if (!value) {
                return;
            }

            WriteNamedFixedProperty(properties, namedProperties, id, propertySet, PropertyType.Boolean, 11u, BitConverter.GetBytes(1));
        }

        /// <summary>
        /// Values at or below DateTime.MinValue are skipped before registration, so an unset time
        /// consumes no named index.
        /// </summary>
        private static void WriteNamedTimeProperty(MemoryStream properties, IList<PropertyValue> namedProperties, uint id, byte[] propertySet, DateTime value) {
            if (value.CompareTo(DateTime.MinValue) <= 0) {
                return;
            }

            WriteNamedFixedProperty(properties, namedProperties, id, propertySet, PropertyType.Time, 64u, BitConverter.GetBytes(ToFileTimeTicks(value)));
        }

        /// <summary>
        /// Data holds the property-set key and Type holds the id-or-name kind. The matching in
        /// GetNamedPropertyTag compares against objects built this way.
        /// </summary>
        private static PropertyValue CreateNamedProperty(uint id, byte[] propertySet, PropertyIdKind kind) {
            PropertyValue namedProperty = new PropertyValue();
            namedProperty.Id = id;
            namedProperty.Data = propertySet;
            namedProperty.Type = kind;
            return namedProperty;
        }

        /// <summary>
        /// MimeCodec.IndexOfMatchingEntry looks the property up, and a new one is appended.
        /// Example: 3 existing entries and a new string give index 3, so (32768 + 3) &lt;&lt; 16 =
        /// 2147680256, and ORing 31 gives 2147680287.
        /// </summary>
        private static uint GetNamedPropertyTag(IList<PropertyValue> namedProperties, PropertyValue namedProperty, uint typeCode) {
            int index = MimeCodec.IndexOfMatchingEntry(namedProperties, namedProperty);

            if (index == -1) {
                namedProperties.Add(namedProperty);
                index = namedProperties.Count - 1;
            }

            // The shift is done in int. For index 0, 32768 << 16 is negative as an int, and the
            // unchecked cast back to uint yields 2147483648.
            return (uint)((32768 + index) << 16) | typeCode;
        }

        /// <summary>
        /// Skipping at or below MinValue means a default DateTime is never written. Every other
        /// value becomes a Time record.
        /// </summary>
        private static void WriteTimeProperty(MemoryStream properties, uint tag, DateTime value, bool writable) {
            if (value.CompareTo(DateTime.MinValue) <= 0) {
                return;
            }

            WriteFixedProperty(properties, tag, PropertyType.Time, BitConverter.GetBytes(ToFileTimeTicks(value)), writable);
        }

        /// <summary>
        /// The value is converted to UTC, then ticks since the origin are counted in 100-nanosecond
        /// units, so one second after the origin is 10,000,000. Values of kind Unspecified are
        /// treated as local by ToUniversalTime.
        /// </summary>
        private static long ToFileTimeTicks(DateTime value) {
            DateTime origin = new DateTime(1601, 1, 1);
            return value.ToUniversalTime().Subtract(origin).Ticks;
        }

        /// <summary>
        /// False is never written. True is stored as BitConverter.GetBytes(1), four bytes.
        /// </summary>
        private static void WriteBooleanProperty(MemoryStream properties, uint tag, bool value) {
            if (!value) {
                return;
            }

            WriteFixedProperty(properties, tag, PropertyType.Boolean, BitConverter.GetBytes(1), true);
        }

        /// <summary>
        /// Builds a NamedProperty with afb set to the tag, afc to the type, afh to the value bytes
        /// and aff to writable. Only the first 16 bytes returned by wx() are written.
        /// </summary>
        private static void WriteFixedProperty(MemoryStream properties, uint tag, PropertyType type, byte[] value, bool writable) {
            NamedProperty property = new NamedProperty();
            property.afb = tag;
            property.afc = type;
            property.afh = value;
            property.afe = true;
            property.aff = writable;
            properties.Write(property.wx(), 0, 16);
        }

        /// <summary>
        /// Same as WriteFixedProperty, but afg carries the size of the external stream instead of
        /// afh carrying the value. The record is always writable.
        /// </summary>
        private static void WriteSizedProperty(MemoryStream properties, uint tag, PropertyType type, uint size) {
            NamedProperty property = new NamedProperty();
            property.afb = tag;
            property.afc = type;
            property.afg = size;
            property.afe = true;
            property.aff = true;
            properties.Write(property.wx(), 0, 16);
        }

        /// <summary>
        /// The tag is fixed at 922812429 with type Object and afg set to uint.MaxValue. Callers
        /// supply only objectKind, which is 4 for OLE and 1 for an embedded message.
        /// </summary>
        private static void WriteObjectProperty(MemoryStream properties, byte objectKind) {
            NamedProperty property = new NamedProperty();
            property.afb = 922812429u;
            property.afc = PropertyType.Object;
            property.afg = uint.MaxValue;
            property.afe = true;
            property.aff = true;
            byte[] buffer = property.wx();
            // Byte 12 of the serialized record is overwritten after wx() runs, so objectKind lands
            // there whatever wx() put in that position.
            buffer[12] = objectKind;
            properties.Write(buffer, 0, 16);
        }
    }
}
