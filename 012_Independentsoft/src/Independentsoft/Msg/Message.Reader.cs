/*
 * Loads a message's properties from a structured-storage directory into the fields of Message,
 * then builds its recipients and attachments. ReadProperties first parses the fixed 16-byte
 * property entries of the properties stream into propertyEntries, pulling larger values from
 * sibling streams. It then settles the text encoding and the string type suffixes, which every
 * later string read depends on. Fixed-tag properties are looked up by formatted tag, named
 * properties through the names map, and many strings and binaries straight from streams. Recipient
 * and attachment substorages are read last, by index, and an attachment holding a suitable
 * substorage becomes an embedded Message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
	public partial class Message
	{
		/// <summary>
		/// Fills this message's fields from entryList, the directory entries of one message
		/// storage, and from names. names maps keys built by MessageUtil.CreateKey to the key
		/// prefixes used in propertyEntries. names may be null, and then every named-property block
		/// is skipped. The recipients, attachments and extendedProperties collections are used
		/// without null checks, so they must exist before the call. No field is reset to a default
		/// here, so a field keeps its prior value whenever its property is absent, malformed or
		/// fails to convert.
		/// </summary>
		private void ReadProperties(DirectoryEntryList entryList, IDictionary<string, string> names)
		{
			// Offset of the first 16-byte property entry. An embedded message has a 24-byte header
			// before its entries; a top-level message has 8 more bytes, and the offset is moved to
			// 32 below.
			int index = 24;

			// propertyEntries is rebuilt on each call and keyed by the formatted tag. Every
			// fixed-tag lookup below, every named-property lookup and the prefix search over
			// extended properties read from this one dictionary.
			propertyEntries = new Dictionary<string, PropertyEntry>();
			// The message's own properties stream. The cast throws if a Storage sits under this
			// name. A null result is handled as "no properties stream", which leaves both counts
			// at zero, so no recipients or attachments are read at the end.
			Stream messageStream = (Stream)entryList[StringTable.Get(34634)];

			// Both counts stay zero unless the header below supplies them, and zero makes the
			// recipient and attachment loops at the end do nothing.
			uint recipientCount = 0;
			uint attachmentCount = 0;

			if (messageStream != null)
			{
				// Header fields sit at fixed offsets: two reserved words at 0 and 4, the next
				// recipient and attachment ids at 8 and 12, and the recipient and attachment
				// counts at 16 and 20. BitConverter reads them in the machine's byte order. Each
				// read needs the buffer to hold at least its offset plus 4 bytes, or it throws.
				uint reserved = BitConverter.ToUInt32(messageStream.Buffer, 0);
				uint reserved2 = BitConverter.ToUInt32(messageStream.Buffer, 4);
				uint nextRecipientId = BitConverter.ToUInt32(messageStream.Buffer, 8);
				uint nextAttachmentId = BitConverter.ToUInt32(messageStream.Buffer, 12);
				// These two counts drive the recipient and attachment loops at the end of the
				// method. The attachment count can also grow there when attachment storages are
				// missing.
				recipientCount = BitConverter.ToUInt32(messageStream.Buffer, 16);
				attachmentCount = BitConverter.ToUInt32(messageStream.Buffer, 20);
			}

			// Only a top-level message carries the extra reserved words at offsets 24 and 28, so
			// its entries begin at 32 instead of 24. isEmbedded must match how this storage was
			// reached, or every entry is read 8 bytes off and all tags come out wrong.
			if (!isEmbedded)
			{
				if (messageStream != null)
				{
					uint reserved3 = BitConverter.ToUInt32(messageStream.Buffer, 24);
					uint reserved4 = BitConverter.ToUInt32(messageStream.Buffer, 28);
				}

				index = 32;
			}

			// Entries are parsed only when the buffer exists. Without it propertyEntries stays
			// empty, and every lookup below finds nothing.
			if (messageStream != null && messageStream.Buffer != null)
			{
				// Walks whole 16-byte entries, and the bound stops before a partial tail. For a
				// top-level buffer of 64 bytes the offsets are 32 and 48, giving two entries. With
				// 60 bytes only offset 32 qualifies, because 48 exceeds 60 − 16 = 44, and the last
				// 12 bytes are ignored.
				for (int offset = index; offset <= messageStream.Buffer.Length - 16; offset += 16)
				{
					byte[] data = new byte[16];
					// Each entry gets its own 16-byte copy, so PropertyEntry sees only that slice.
					Array.Copy(messageStream.Buffer, offset, data, 0, 16);

					PropertyEntry property = new PropertyEntry(data);

					// A nonzero Size means the value is held in a separate stream rather than in
					// the entry. Entries with Size zero keep whatever Value the PropertyEntry
					// constructor produced.
					if (property.Size > 0)
					{
						// The value stream's name is a fixed prefix followed by the tag, rendered
						// with the same format string as the dictionary key below. That shared
						// format is what lets stream names and keys correspond.
						string name = StringTable.Get(34642) + String.Format(StringTable.Get(34607), property.Tag);
						Stream propertyStream = (Stream)entryList[name];

						// A missing value stream is not an error. The entry is still added, with
						// its constructed Value.
						if (propertyStream != null)
						{
							// Empty buffers are skipped too, so a zero-length stream never
							// replaces Value with an empty array.
							if (propertyStream.Buffer != null && propertyStream.Buffer.Length > 0)
							{
								// The bytes are copied into a fresh array, so Value does not share
								// storage with the stream buffer.
								property.Value = new byte[propertyStream.Buffer.Length];
								Array.Copy(propertyStream.Buffer, 0, property.Value, 0, property.Value.Length);
							}
						}
					}

					// Every lookup below finds this entry under this key. Named properties append
					// a type suffix to their prefix, and the result must produce this same text to
					// match.
					string key = String.Format(StringTable.Get(34607), property.Tag);

					// When two entries share a tag, Add throws and the empty catch drops the later
					// one, so the first entry for a tag is kept.
					try
					{
						propertyEntries.Add(key, property);
					}
					catch (ArgumentException)
					{
					}
				}
			}

			// The first 4 bytes of this entry become internetCodePage. A Value shorter than 4
			// bytes makes BitConverter throw.
			PropertyEntry propertyAccessLevel = propertyEntries.ContainsKey(StringTable.Get(34598)) ? propertyEntries[StringTable.Get(34598)] : null;

			if (propertyAccessLevel != null && propertyAccessLevel.Value != null)
			{
				internetCodePage = BitConverter.ToUInt32(propertyAccessLevel.Value, 0);
			}

			// The first 4 bytes of this entry become messageCodePage, which takes priority over
			// internetCodePage when the encoding is chosen.
			PropertyEntry propertyFlagsValue = propertyEntries.ContainsKey(StringTable.Get(34623)) ? propertyEntries[StringTable.Get(34623)] : null;

			if (propertyFlagsValue != null && propertyFlagsValue.Value != null)
			{
				messageCodePage = BitConverter.ToUInt32(propertyFlagsValue.Value, 0);
			}

			// A nonzero message code page wins, and the internet code page is consulted only when
			// the message code page is zero. Code page 1200 is swapped for 65000 before the
			// lookup, so a stored 1200 also ends up as 65000 in the field itself.
			if (messageCodePage > 0)
			{
				messageCodePage = messageCodePage == 1200 ? 65000u : messageCodePage;

				// GetEncoding throws for code pages the runtime cannot supply. The empty catch
				// leaves messageEncoding at whatever it held before the call, and all later
				// decoding uses that prior encoding.
				try
				{
					messageEncoding = System.Text.Encoding.GetEncoding((int)messageCodePage);
				}
				catch
				{
				}
			}
			else if (internetCodePage > 0)
			{
				// Applies the same 1200-to-65000 swap to internetCodePage. This rewrites the field
				// that the HTML body decoding further down also reads.
				internetCodePage = internetCodePage == 1200 ? 65000u : internetCodePage;

				try
				{
					messageEncoding = System.Text.Encoding.GetEncoding((int)internetCodePage);
				}
				catch
				{
				}
			}

			// The store support mask is mapped to flags for storeSupportMasks. It also decides the
			// string format of every string property read after this point.
			PropertyEntry propertyStoreSupportMask = propertyEntries.ContainsKey(StringTable.Get(34568)) ? propertyEntries[StringTable.Get(34568)] : null;

			if (propertyStoreSupportMask != null && propertyStoreSupportMask.Value != null)
			{
				uint storeSupportMask = BitConverter.ToUInt32(propertyStoreSupportMask.Value, 0);
				storeSupportMasks = MsgEnumMapper.ToStoreSupportMasks(storeSupportMask);

				// When bit 0x40000 is set, strings are decoded with Encoding.Unicode (UTF-16)
				// whatever the code pages above chose. The suffixes appended to string and
				// multi-valued string names switch to table entries 34561 and 34566. The type
				// codes become 31 and 4127, and 4127 is 31 plus 4096. Without the bit, the
				// suffixes and codes stay as they were before the call.
				if ((storeSupportMask & 0x40000) == 0x40000)
				{
					messageEncoding = System.Text.Encoding.Unicode;
					stringTypeSuffix = StringTable.Get(34561);
					stringTypeCode = 31;
					multiValuedStringTypeSuffix = StringTable.Get(34566);
					multiValuedStringTypeCode = 4127;
				}
			}

			// Byte length of the terminator string in the final encoding, used to trim each
			// multi-valued string item. It is computed only after the encoding choice above,
			// because the byte count depends on the encoding in force.
			int terminationLength = messageEncoding.GetBytes(StringTable.Get(34587)).Length;

			// The time properties below share one conversion. The 8-byte value is split into low
			// and high 32-bit halves and recombined into a 64-bit count of 100-nanosecond
			// intervals. That count is added as ticks to 1 January 1601 and converted to local
			// time. The base DateTime has an unspecified Kind, so ToLocalTime treats it as UTC.
			PropertyEntry propertyCreationTime = propertyEntries.ContainsKey(StringTable.Get(34589)) ? propertyEntries[StringTable.Get(34589)] : null;

			if (propertyCreationTime != null && propertyCreationTime.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyCreationTime.Value, 0);
				uint high = BitConverter.ToUInt32(propertyCreationTime.Value, 4);

				// A high half of zero counts as no time at all. Values below 2^32 ticks, about 7
				// minutes after the base date, zero included, therefore leave the field unchanged.
				if (high > 0)
				{
					// Example: low = 16 and high = 1 give 4,294,967,296 + 16 = 4,294,967,312
					// ticks, about 429.5 seconds after midnight on 1 January 1601 UTC. The shift
					// is done on a long, so high values up to 0x7FFFFFFF keep all their bits.
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					try
					{
						// AddTicks throws when the result falls outside DateTime's range. The
						// catch swallows that, and creationTime keeps its earlier value.
						creationTime = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			// Same conversion, for lastModificationTime. The attachment loop at the end reads the
			// same tag into each attachment's LastModificationTime.
			PropertyEntry propertyLastModificationTime = propertyEntries.ContainsKey(StringTable.Get(34582)) ? propertyEntries[StringTable.Get(34582)] : null;

			if (propertyLastModificationTime != null && propertyLastModificationTime.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyLastModificationTime.Value, 0);
				uint high = BitConverter.ToUInt32(propertyLastModificationTime.Value, 4);

				if (high > 0)
				{
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					try
					{
						lastModificationTime = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			// This entry fills messageDeliveryTime and the next block fills clientSubmitTime. The
			// field assigned in each block, not the local's name, is what each tag feeds.
			PropertyEntry propertyClientSubmitTime = propertyEntries.ContainsKey(StringTable.Get(34799)) ? propertyEntries[StringTable.Get(34799)] : null;

			if (propertyClientSubmitTime != null && propertyClientSubmitTime.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyClientSubmitTime.Value, 0);
				uint high = BitConverter.ToUInt32(propertyClientSubmitTime.Value, 4);

				if (high > 0)
				{
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					try
					{
						messageDeliveryTime = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			PropertyEntry propertyClientSubmitTimeValue = propertyEntries.ContainsKey(StringTable.Get(34808)) ? propertyEntries[StringTable.Get(34808)] : null;

			if (propertyClientSubmitTimeValue != null && propertyClientSubmitTimeValue.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyClientSubmitTimeValue.Value, 0);
				uint high = BitConverter.ToUInt32(propertyClientSubmitTimeValue.Value, 4);

				if (high > 0)
				{
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					try
					{
						clientSubmitTime = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			// The next four blocks repeat the conversion for deferredDeliveryTime,
			// providerSubmitTime, reportTime and lastVerbExecutionTime. Each block is independent,
			// so a bad value in one leaves the others unaffected.
			PropertyEntry propertyDeferredDeliveryTime = propertyEntries.ContainsKey(StringTable.Get(34801)) ? propertyEntries[StringTable.Get(34801)] : null;

			if (propertyDeferredDeliveryTime != null && propertyDeferredDeliveryTime.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyDeferredDeliveryTime.Value, 0);
				uint high = BitConverter.ToUInt32(propertyDeferredDeliveryTime.Value, 4);

				if (high > 0)
				{
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					try
					{
						deferredDeliveryTime = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			PropertyEntry propertyProviderSubmitTime = propertyEntries.ContainsKey(StringTable.Get(34762)) ? propertyEntries[StringTable.Get(34762)] : null;

			if (propertyProviderSubmitTime != null && propertyProviderSubmitTime.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyProviderSubmitTime.Value, 0);
				uint high = BitConverter.ToUInt32(propertyProviderSubmitTime.Value, 4);

				if (high > 0)
				{
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					try
					{
						providerSubmitTime = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			PropertyEntry propertyReportTime = propertyEntries.ContainsKey(StringTable.Get(34755)) ? propertyEntries[StringTable.Get(34755)] : null;

			if (propertyReportTime != null && propertyReportTime.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyReportTime.Value, 0);
				uint high = BitConverter.ToUInt32(propertyReportTime.Value, 4);

				if (high > 0)
				{
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					try
					{
						reportTime = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			PropertyEntry propertyLastVerbExecutionTime = propertyEntries.ContainsKey(StringTable.Get(34780)) ? propertyEntries[StringTable.Get(34780)] : null;

			if (propertyLastVerbExecutionTime != null && propertyLastVerbExecutionTime.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyLastVerbExecutionTime.Value, 0);
				uint high = BitConverter.ToUInt32(propertyLastVerbExecutionTime.Value, 4);

				if (high > 0)
				{
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					try
					{
						lastVerbExecutionTime = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			// Plain 32-bit integers such as iconIndex are taken from the first 4 bytes of Value,
			// with no range check.
			PropertyEntry propertyIconIndex = propertyEntries.ContainsKey(StringTable.Get(34773)) ? propertyEntries[StringTable.Get(34773)] : null;

			if (propertyIconIndex != null && propertyIconIndex.Value != null)
			{
				iconIndex = BitConverter.ToUInt32(propertyIconIndex.Value, 0);
			}

			// This entry fills the size field.
			PropertyEntry propertyResponseFlags = propertyEntries.ContainsKey(StringTable.Get(34734)) ? propertyEntries[StringTable.Get(34734)] : null;

			if (propertyResponseFlags != null && propertyResponseFlags.Value != null)
			{
				size = BitConverter.ToUInt32(propertyResponseFlags.Value, 0);
			}

			// Flag and enum properties pass the raw 32-bit value to MsgEnumMapper, which turns it
			// into this library's enum type.
			PropertyEntry propertyMessageFlags = propertyEntries.ContainsKey(StringTable.Get(34727)) ? propertyEntries[StringTable.Get(34727)] : null;

			if (propertyMessageFlags != null && propertyMessageFlags.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyMessageFlags.Value, 0);
				messageFlags = MsgEnumMapper.ToMessageFlags(value);
			}

			// Booleans are read from the first 16 bits. Any nonzero value sets the field to true.
			// Zero leaves the field untouched rather than setting false, so a true value already
			// in the field survives.
			PropertyEntry propertyIsHidden = propertyEntries.ContainsKey(StringTable.Get(34736)) ? propertyEntries[StringTable.Get(34736)] : null;

			if (propertyIsHidden != null && propertyIsHidden.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyIsHidden.Value, 0);

				if (value > 0)
				{
					isHidden = true;
				}
			}

			// This boolean and the ones after it set isReadOnly, isSystem, disableFullFidelity,
			// hasAttachment, rtfInSync, readReceiptRequested and deliveryReportRequested in turn,
			// each from its own tag.
			PropertyEntry propertyHasAttachmentsFlag = propertyEntries.ContainsKey(StringTable.Get(34697)) ? propertyEntries[StringTable.Get(34697)] : null;

			if (propertyHasAttachmentsFlag != null && propertyHasAttachmentsFlag.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyHasAttachmentsFlag.Value, 0);

				if (value > 0)
				{
					isReadOnly = true;
				}
			}

			PropertyEntry propertyIsDraft = propertyEntries.ContainsKey(StringTable.Get(34690)) ? propertyEntries[StringTable.Get(34690)] : null;

			if (propertyIsDraft != null && propertyIsDraft.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyIsDraft.Value, 0);

				if (value > 0)
				{
					isSystem = true;
				}
			}

			PropertyEntry propertyDisableFullFidelity = propertyEntries.ContainsKey(StringTable.Get(34715)) ? propertyEntries[StringTable.Get(34715)] : null;

			if (propertyDisableFullFidelity != null && propertyDisableFullFidelity.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyDisableFullFidelity.Value, 0);

				if (value > 0)
				{
					disableFullFidelity = true;
				}
			}

			PropertyEntry propertyHasAttachment = propertyEntries.ContainsKey(StringTable.Get(34708)) ? propertyEntries[StringTable.Get(34708)] : null;

			if (propertyHasAttachment != null && propertyHasAttachment.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyHasAttachment.Value, 0);

				if (value > 0)
				{
					hasAttachment = true;
				}
			}

			PropertyEntry propertyDeliveryReceiptRequested = propertyEntries.ContainsKey(StringTable.Get(34413)) ? propertyEntries[StringTable.Get(34413)] : null;

			if (propertyDeliveryReceiptRequested != null && propertyDeliveryReceiptRequested.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyDeliveryReceiptRequested.Value, 0);

				if (value > 0)
				{
					rtfInSync = true;
				}
			}

			PropertyEntry propertyReadReceiptRequested = propertyEntries.ContainsKey(StringTable.Get(34406)) ? propertyEntries[StringTable.Get(34406)] : null;

			if (propertyReadReceiptRequested != null && propertyReadReceiptRequested.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyReadReceiptRequested.Value, 0);

				if (value > 0)
				{
					readReceiptRequested = true;
				}
			}

			PropertyEntry propertyDeliveryReportRequested = propertyEntries.ContainsKey(StringTable.Get(34431)) ? propertyEntries[StringTable.Get(34431)] : null;

			if (propertyDeliveryReportRequested != null && propertyDeliveryReportRequested.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyDeliveryReportRequested.Value, 0);

				if (value > 0)
				{
					deliveryReportRequested = true;
				}
			}

			// Sensitivity, last verb executed, importance, priority, flag icon, flag status and
			// object type are all 32-bit values mapped through MsgEnumMapper in the same way.
			PropertyEntry propertySensitivity = propertyEntries.ContainsKey(StringTable.Get(34376)) ? propertyEntries[StringTable.Get(34376)] : null;

			if (propertySensitivity != null && propertySensitivity.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertySensitivity.Value, 0);
				sensitivity = MsgEnumMapper.ToSensitivity(value);
			}

			PropertyEntry propertyLastVerbExecuted = propertyEntries.ContainsKey(StringTable.Get(34369)) ? propertyEntries[StringTable.Get(34369)] : null;

			if (propertyLastVerbExecuted != null && propertyLastVerbExecuted.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyLastVerbExecuted.Value, 0);
				lastVerbExecuted = MsgEnumMapper.ToLastVerbExecuted(value);
			}

			PropertyEntry propertyImportance = propertyEntries.ContainsKey(StringTable.Get(34394)) ? propertyEntries[StringTable.Get(34394)] : null;

			if (propertyImportance != null && propertyImportance.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyImportance.Value, 0);
				importance = MsgEnumMapper.ToImportance(value);
			}

			PropertyEntry propertyPriority = propertyEntries.ContainsKey(StringTable.Get(34387)) ? propertyEntries[StringTable.Get(34387)] : null;

			if (propertyPriority != null && propertyPriority.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyPriority.Value, 0);
				priority = MsgEnumMapper.ToPriority(value);
			}

			PropertyEntry propertyFlagIcon = propertyEntries.ContainsKey(StringTable.Get(34348)) ? propertyEntries[StringTable.Get(34348)] : null;

			if (propertyFlagIcon != null && propertyFlagIcon.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyFlagIcon.Value, 0);
				flagIcon = MsgEnumMapper.ToFlagIcon(value);
			}

			PropertyEntry propertyFlagStatus = propertyEntries.ContainsKey(StringTable.Get(34341)) ? propertyEntries[StringTable.Get(34341)] : null;

			if (propertyFlagStatus != null && propertyFlagStatus.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyFlagStatus.Value, 0);
				flagStatus = MsgEnumMapper.ToFlagStatus(value);
			}

			// The same object type tag is looked up again for recipients and attachments, each
			// time in that item's own property dictionary.
			PropertyEntry propertyObjectType = propertyEntries.ContainsKey(StringTable.Get(34366)) ? propertyEntries[StringTable.Get(34366)] : null;

			if (propertyObjectType != null && propertyObjectType.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyObjectType.Value, 0);
				objectType = MsgEnumMapper.ToObjectType(value);
			}

			// Named properties start here. CreateKey combines a numeric id with a property set
			// into a names key. The value stored under it is this message's prefix, and appending
			// a type suffix gives the propertyEntries key. If names lacks the key or maps it to
			// null, the property is skipped.
			string lastVerbTextEntryId = MessageUtil.CreateKey(34132, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(lastVerbTextEntryId) && names[lastVerbTextEntryId] != null)
			{
				// String-typed named properties append stringTypeSuffix, so the store support mask
				// must already have been applied. The value is decoded whole, without the
				// terminator trimming used for multi-valued items; this one fills outlookVersion.
				string key = names[lastVerbTextEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					outlookVersion = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string lastVerbValueEntryId = MessageUtil.CreateKey(34130, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(lastVerbValueEntryId) && names[lastVerbValueEntryId] != null)
			{
				// Keys with the 34359 suffix are read as unsigned 32-bit integers; this one fills
				// outlookInternalVersion.
				string key = names[lastVerbValueEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					outlookInternalVersion = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string commonStartEntryId = MessageUtil.CreateKey(34070, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(commonStartEntryId) && names[commonStartEntryId] != null)
			{
				// The 34316 suffix marks 64-bit time values, which go through the same 1601-based
				// conversion as the fixed-tag times above.
				string key = names[commonStartEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							commonStartTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string commonEndEntryId = MessageUtil.CreateKey(34071, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(commonEndEntryId) && names[commonEndEntryId] != null)
			{
				string key = names[commonEndEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							commonEndTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			// This named time fills flagDueBy.
			string dueTimeEntryId = MessageUtil.CreateKey(34144, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(dueTimeEntryId) && names[dueTimeEntryId] != null)
			{
				string key = names[dueTimeEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							flagDueBy = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			// Multi-valued strings append multiValuedStringTypeSuffix. The entry's Size gives the
			// item count, and each item lives in its own stream; this one fills companies.
			string categoryListEntryId = MessageUtil.CreateKey(34105, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(categoryListEntryId) && names[categoryListEntryId] != null)
			{
				string key = names[categoryListEntryId] + multiValuedStringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					// Size counts 4 bytes per item, so Size 12 gives 3 items, read from streams
					// indexed 0, 1 and 2. The list is created as soon as the entry exists, so it
					// may end up empty.
					uint count = property.Size / 4;
					companies = new List<string>();

					for (int i = 0; i < count; i++)
					{
						// Item stream name: the value-stream prefix, the property key, a separator
						// from table entry 35193, then the index rendered with the tag format.
						string streamName = StringTable.Get(34642) + key + StringTable.Get(35193) + String.Format(StringTable.Get(34607), i);
						Stream valueStream = (Stream)entryList[streamName];

						// Missing items and items shorter than the terminator are skipped. The
						// list can therefore hold fewer than count strings, and later items move
						// up in it.
						if (valueStream != null && valueStream.Buffer != null && valueStream.Buffer.Length >= terminationLength)
						{
							// The terminator bytes are cut off the end before decoding. For a
							// 10-byte item with terminationLength 2, bytes 0 to 7 are decoded.
							companies.Add(messageEncoding.GetString(valueStream.Buffer, 0, valueStream.Buffer.Length - terminationLength));
						}
					}
				}
			}

			// Same multi-valued read, filling contactNames.
			string contactNamesEntryId = MessageUtil.CreateKey(34106, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(contactNamesEntryId) && names[contactNamesEntryId] != null)
			{
				string key = names[contactNamesEntryId] + multiValuedStringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint count = property.Size / 4;
					contactNames = new List<string>();

					for (int i = 0; i < count; i++)
					{
						string streamName = StringTable.Get(34642) + key + StringTable.Get(35193) + String.Format(StringTable.Get(34607), i);
						Stream valueStream = (Stream)entryList[streamName];

						if (valueStream != null && valueStream.Buffer != null && valueStream.Buffer.Length >= terminationLength)
						{
							contactNames.Add(messageEncoding.GetString(valueStream.Buffer, 0, valueStream.Buffer.Length - terminationLength));
						}
					}
				}
			}

			// This key is built from a string name in the PublicStrings set rather than a numeric
			// id; the items fill keywords.
			string ignoredListEntryId = MessageUtil.CreateKey(StringTable.Get(36651), StandardPropertySet.PublicStrings);

			if (names != null && names.ContainsKey(ignoredListEntryId) && names[ignoredListEntryId] != null)
			{
				string key = names[ignoredListEntryId] + multiValuedStringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint count = property.Size / 4;
					keywords = new List<string>();

					for (int i = 0; i < count; i++)
					{
						string streamName = StringTable.Get(34642) + key + StringTable.Get(35193) + String.Format(StringTable.Get(34607), i);
						Stream valueStream = (Stream)entryList[streamName];
						int valueTerminationLength = terminationLength;

						if (valueStream != null && valueStream.Buffer != null && valueStream.Buffer.Length >= valueTerminationLength)
						{
							keywords.Add(messageEncoding.GetString(valueStream.Buffer, 0, valueStream.Buffer.Length - valueTerminationLength));
						}
					}
				}
			}

			// billingInformation, mileage, internetAccountName and reminderSoundFile follow as
			// whole-value string reads.
			string billingInformationEntryId = MessageUtil.CreateKey(34101, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(billingInformationEntryId) && names[billingInformationEntryId] != null)
			{
				string key = names[billingInformationEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					billingInformation = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string mileageEntryId = MessageUtil.CreateKey(34100, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(mileageEntryId) && names[mileageEntryId] != null)
			{
				string key = names[mileageEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					mileage = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string internetAccountNameEntryId = MessageUtil.CreateKey(34176, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(internetAccountNameEntryId) && names[internetAccountNameEntryId] != null)
			{
				string key = names[internetAccountNameEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					internetAccountName = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string locationNamesEntryId = MessageUtil.CreateKey(34079, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(locationNamesEntryId) && names[locationNamesEntryId] != null)
			{
				string key = names[locationNamesEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					reminderSoundFile = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			// Named booleans use the 34305 suffix and the same 16-bit rule: only a nonzero value
			// sets true. This one sets isPrivate, and the next two set reminderOverrideDefault and
			// reminderPlaySound.
			string isPrivateEntryId = MessageUtil.CreateKey(34054, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(isPrivateEntryId) && names[isPrivateEntryId] != null)
			{
				string key = names[isPrivateEntryId] + StringTable.Get(34305);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isPrivate = true;
					}
				}
			}

			string isResponseRequestedEntryId = MessageUtil.CreateKey(34076, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(isResponseRequestedEntryId) && names[isResponseRequestedEntryId] != null)
			{
				string key = names[isResponseRequestedEntryId] + StringTable.Get(34305);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						reminderOverrideDefault = true;
					}
				}
			}

			string isPrivate2EntryId = MessageUtil.CreateKey(34078, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(isPrivate2EntryId) && names[isPrivate2EntryId] != null)
			{
				string key = names[isPrivate2EntryId] + StringTable.Get(34305);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						reminderPlaySound = true;
					}
				}
			}

			// Appointment times come from the Appointment property set and fill
			// appointmentStartTime and appointmentEndTime.
			string appointmentStartEntryId = MessageUtil.CreateKey(33293, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(appointmentStartEntryId) && names[appointmentStartEntryId] != null)
			{
				string key = names[appointmentStartEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							appointmentStartTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string appointmentEndEntryId = MessageUtil.CreateKey(33294, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(appointmentEndEntryId) && names[appointmentEndEntryId] != null)
			{
				string key = names[appointmentEndEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							appointmentEndTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			// This appointment-set string fills location.
			string contactNameEntryId = MessageUtil.CreateKey(33288, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(contactNameEntryId) && names[contactNameEntryId] != null)
			{
				string key = names[contactNameEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					location = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			// Here the property set is passed as a raw 16-byte identifier instead of a
			// StandardPropertySet value. CreateKey must render it the same way as the keys in
			// names for the lookup to hit; the string fills appointmentMessageClass.
			string appointmentMessageClassEntryId = MessageUtil.CreateKey(36, new byte[] { 144, 218, 216, 110, 11, 69, 27, 16, 152, 218, 0, 170, 0, 63, 19, 5 });

			if (names != null && names.ContainsKey(appointmentMessageClassEntryId) && names[appointmentMessageClassEntryId] != null)
			{
				string key = names[appointmentMessageClassEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					appointmentMessageClass = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			// These two appointment strings fill timeZone and recurrencePatternDescription.
			string contactPhoneEntryId = MessageUtil.CreateKey(33332, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(contactPhoneEntryId) && names[contactPhoneEntryId] != null)
			{
				string key = names[contactPhoneEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					timeZone = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string contactUrlEntryId = MessageUtil.CreateKey(33330, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(contactUrlEntryId) && names[contactUrlEntryId] != null)
			{
				string key = names[contactUrlEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					recurrencePatternDescription = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string appointmentRecurrenceEntryId = MessageUtil.CreateKey(33302, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(appointmentRecurrenceEntryId) && names[appointmentRecurrenceEntryId] != null)
			{
				// The 34310 suffix marks binary values. The raw bytes are handed to
				// RecurrencePattern to parse.
				string key = names[appointmentRecurrenceEntryId] + StringTable.Get(34310);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					recurrencePattern = new RecurrencePattern(property.Value);
				}
			}

			string taskRecurrenceEntryId = MessageUtil.CreateKey(33046, StandardPropertySet.Task);

			// The task recurrence is read after the appointment one and assigns the same field.
			// When both exist, the task pattern replaces the appointment pattern.
			if (names != null && names.ContainsKey(taskRecurrenceEntryId) && names[taskRecurrenceEntryId] != null)
			{
				string key = names[taskRecurrenceEntryId] + StringTable.Get(34310);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					recurrencePattern = new RecurrencePattern(property.Value);
				}
			}

			// Busy status, meeting status, response status and recurrence type map their 32-bit
			// values through MsgEnumMapper.
			string busyStatusEntryId = MessageUtil.CreateKey(33285, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(busyStatusEntryId) && names[busyStatusEntryId] != null)
			{
				string key = names[busyStatusEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					busyStatus = MsgEnumMapper.ToBusyStatus(value);
				}
			}

			string meetingStatusEntryId = MessageUtil.CreateKey(33303, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(meetingStatusEntryId) && names[meetingStatusEntryId] != null)
			{
				string key = names[meetingStatusEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					meetingStatus = MsgEnumMapper.ToMeetingStatus(value);
				}
			}

			string responseStatusEntryId = MessageUtil.CreateKey(33304, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(responseStatusEntryId) && names[responseStatusEntryId] != null)
			{
				string key = names[responseStatusEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					responseStatus = MsgEnumMapper.ToResponseStatus(value);
				}
			}

			string recurrenceTypeEntryId = MessageUtil.CreateKey(33329, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(recurrenceTypeEntryId) && names[recurrenceTypeEntryId] != null)
			{
				string key = names[recurrenceTypeEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					recurrenceType = MsgEnumMapper.ToRecurrenceType(value);
				}
			}

			// guid takes the entry's byte array itself, not a copy, so it shares bytes with
			// propertyEntries.
			string guidEntryId = MessageUtil.CreateKey(3, new byte[] { 144, 218, 216, 110, 11, 69, 27, 16, 152, 218, 0, 170, 0, 63, 19, 5 });

			if (names != null && names.ContainsKey(guidEntryId) && names[guidEntryId] != null)
			{
				string key = names[guidEntryId] + StringTable.Get(34310);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					guid = property.Value;
				}
			}

			string labelEntryId = MessageUtil.CreateKey(33300, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(labelEntryId) && names[labelEntryId] != null)
			{
				string key = names[labelEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					// label is read as a signed 32-bit value, unlike the unsigned reads around it.
					label = BitConverter.ToInt32(property.Value, 0);
				}
			}

			string durationEntryId = MessageUtil.CreateKey(33299, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(durationEntryId) && names[durationEntryId] != null)
			{
				string key = names[durationEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					duration = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			// owner and delegator come from the Task property set as whole-value strings.
			string ownerEntryId = MessageUtil.CreateKey(33055, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(ownerEntryId) && names[ownerEntryId] != null)
			{
				string key = names[ownerEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					owner = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string delegatorEntryId = MessageUtil.CreateKey(33057, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(delegatorEntryId) && names[delegatorEntryId] != null)
			{
				string key = names[delegatorEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					delegator = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string percentComplete2EntryId = MessageUtil.CreateKey(33026, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(percentComplete2EntryId) && names[percentComplete2EntryId] != null)
			{
				string key = names[percentComplete2EntryId] + StringTable.Get(34331);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					percentComplete = BitConverter.ToDouble(property.Value, 0);
					// Stored as a fraction and scaled to a percentage: 0.25 becomes 25, and 1.0
					// becomes 100.
					percentComplete *= 100d;
				}
			}

			// actualWork and totalWork are unsigned 32-bit values from the Task set.
			string actualWorkEntryId = MessageUtil.CreateKey(33040, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(actualWorkEntryId) && names[actualWorkEntryId] != null)
			{
				string key = names[actualWorkEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					actualWork = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string taskSizeEntryId = MessageUtil.CreateKey(33041, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(taskSizeEntryId) && names[taskSizeEntryId] != null)
			{
				string key = names[taskSizeEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					totalWork = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			// This boolean and the next four set isTeamTask, isComplete, isRecurring,
			// isAllDayEvent and isReminderSet in turn.
			string isTaskCompleteEntryId = MessageUtil.CreateKey(33027, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(isTaskCompleteEntryId) && names[isTaskCompleteEntryId] != null)
			{
				string key = names[isTaskCompleteEntryId] + StringTable.Get(34305);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isTeamTask = true;
					}
				}
			}

			string isCompleteEntryId = MessageUtil.CreateKey(33052, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(isCompleteEntryId) && names[isCompleteEntryId] != null)
			{
				string key = names[isCompleteEntryId] + StringTable.Get(34305);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isComplete = true;
					}
				}
			}

			string isAllDayEventEntryId = MessageUtil.CreateKey(33315, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(isAllDayEventEntryId) && names[isAllDayEventEntryId] != null)
			{
				string key = names[isAllDayEventEntryId] + StringTable.Get(34305);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isRecurring = true;
					}
				}
			}

			string isAllDayEvent2EntryId = MessageUtil.CreateKey(33301, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(isAllDayEvent2EntryId) && names[isAllDayEvent2EntryId] != null)
			{
				string key = names[isAllDayEvent2EntryId] + StringTable.Get(34305);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isAllDayEvent = true;
					}
				}
			}

			string isMeetingEntryId = MessageUtil.CreateKey(34051, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(isMeetingEntryId) && names[isMeetingEntryId] != null)
			{
				string key = names[isMeetingEntryId] + StringTable.Get(34305);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isReminderSet = true;
					}
				}
			}

			// This time fills reminderTime, and the next block gives reminderMinutesBeforeStart as
			// an unsigned 32-bit count.
			string dateCompletedTimeEntryId = MessageUtil.CreateKey(34050, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(dateCompletedTimeEntryId) && names[dateCompletedTimeEntryId] != null)
			{
				string key = names[dateCompletedTimeEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							reminderTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string percentCompleteEntryId = MessageUtil.CreateKey(34049, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(percentCompleteEntryId) && names[percentCompleteEntryId] != null)
			{
				string key = names[percentCompleteEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					reminderMinutesBeforeStart = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			// Task start, due and completion dates use the Task property set and fill
			// taskStartDate, taskDueDate and dateCompleted.
			string occurrenceStartEntryId = MessageUtil.CreateKey(33028, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(occurrenceStartEntryId) && names[occurrenceStartEntryId] != null)
			{
				string key = names[occurrenceStartEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							taskStartDate = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string occurrenceEndEntryId = MessageUtil.CreateKey(33029, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(occurrenceEndEntryId) && names[occurrenceEndEntryId] != null)
			{
				string key = names[occurrenceEndEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							taskDueDate = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string dateCompletedEntryId = MessageUtil.CreateKey(33039, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(dateCompletedEntryId) && names[dateCompletedEntryId] != null)
			{
				string key = names[dateCompletedEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							dateCompleted = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			// Task status, ownership and delegation state map their 32-bit values through
			// MsgEnumMapper.
			string taskStatusEntryId = MessageUtil.CreateKey(33025, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(taskStatusEntryId) && names[taskStatusEntryId] != null)
			{
				string key = names[taskStatusEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					taskStatus = MsgEnumMapper.ToTaskStatus(value);
				}
			}

			string taskOwnershipEntryId = MessageUtil.CreateKey(33065, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(taskOwnershipEntryId) && names[taskOwnershipEntryId] != null)
			{
				string key = names[taskOwnershipEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					taskOwnership = MsgEnumMapper.ToTaskOwnership(value);
				}
			}

			string taskDelegationStateEntryId = MessageUtil.CreateKey(33066, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(taskDelegationStateEntryId) && names[taskDelegationStateEntryId] != null)
			{
				string key = names[taskDelegationStateEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					taskDelegationState = MsgEnumMapper.ToTaskDelegationState(value);
				}
			}

			// Note position and size come from the Note property set as four unsigned 32-bit
			// values, and the color is mapped to an enum.
			string noteTopEntryId = MessageUtil.CreateKey(35589, StandardPropertySet.Note);

			if (names != null && names.ContainsKey(noteTopEntryId) && names[noteTopEntryId] != null)
			{
				string key = names[noteTopEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					noteTop = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string noteLeftEntryId = MessageUtil.CreateKey(35588, StandardPropertySet.Note);

			if (names != null && names.ContainsKey(noteLeftEntryId) && names[noteLeftEntryId] != null)
			{
				string key = names[noteLeftEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					noteLeft = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string noteHeightEntryId = MessageUtil.CreateKey(35587, StandardPropertySet.Note);

			if (names != null && names.ContainsKey(noteHeightEntryId) && names[noteHeightEntryId] != null)
			{
				string key = names[noteHeightEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					noteHeight = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string noteWidthEntryId = MessageUtil.CreateKey(35586, StandardPropertySet.Note);

			if (names != null && names.ContainsKey(noteWidthEntryId) && names[noteWidthEntryId] != null)
			{
				string key = names[noteWidthEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					noteWidth = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string noteColorEntryId = MessageUtil.CreateKey(35584, StandardPropertySet.Note);

			if (names != null && names.ContainsKey(noteColorEntryId) && names[noteColorEntryId] != null)
			{
				string key = names[noteColorEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					noteColor = MsgEnumMapper.ToNoteColor(value);
				}
			}

			// Journal start and end times, type and description strings, and a 32-bit duration
			// come from the Journal property set.
			string journalStartEntryId = MessageUtil.CreateKey(34566, StandardPropertySet.Journal);

			if (names != null && names.ContainsKey(journalStartEntryId) && names[journalStartEntryId] != null)
			{
				string key = names[journalStartEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							journalStartTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string journalEndEntryId = MessageUtil.CreateKey(34568, StandardPropertySet.Journal);

			if (names != null && names.ContainsKey(journalEndEntryId) && names[journalEndEntryId] != null)
			{
				string key = names[journalEndEntryId] + StringTable.Get(34316);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint low = BitConverter.ToUInt32(property.Value, 0);
					uint high = BitConverter.ToUInt32(property.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							journalEndTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string journalTypeEntryId = MessageUtil.CreateKey(34560, StandardPropertySet.Journal);

			if (names != null && names.ContainsKey(journalTypeEntryId) && names[journalTypeEntryId] != null)
			{
				string key = names[journalTypeEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					journalType = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string journalTypeDescriptionEntryId = MessageUtil.CreateKey(34578, StandardPropertySet.Journal);

			if (names != null && names.ContainsKey(journalTypeDescriptionEntryId) && names[journalTypeDescriptionEntryId] != null)
			{
				string key = names[journalTypeDescriptionEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					journalTypeDescription = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string journalDurationEntryId = MessageUtil.CreateKey(34567, StandardPropertySet.Journal);

			if (names != null && names.ContainsKey(journalDurationEntryId) && names[journalDurationEntryId] != null)
			{
				string key = names[journalDurationEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					journalDuration = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			// Fixed-tag properties read straight from propertyEntries resume here; birthday uses
			// the same 1601-based conversion.
			PropertyEntry propertyBirthday = propertyEntries.ContainsKey(StringTable.Get(34320)) ? propertyEntries[StringTable.Get(34320)] : null;

			if (propertyBirthday != null && propertyBirthday.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyBirthday.Value, 0);
				uint high = BitConverter.ToUInt32(propertyBirthday.Value, 4);

				if (high > 0)
				{
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					try
					{
						birthday = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			// The fixed tag here already carries multiValuedStringTypeSuffix, so this lookup
			// depends on the mask handling above, just as the named multi-valued reads do.
			PropertyEntry propertyChildrenNames = propertyEntries.ContainsKey(StringTable.Get(34537) + multiValuedStringTypeSuffix) ? propertyEntries[StringTable.Get(34537) + multiValuedStringTypeSuffix] : null;

			if (propertyChildrenNames != null && propertyChildrenNames.Value != null)
			{
				// Count and trimming work as for companies: Size / 4 items, and each missing or
				// too-short item is skipped.
				uint count = propertyChildrenNames.Size / 4;
				childrenNames = new List<string>();

				for (int i = 0; i < count; i++)
				{
					// Unlike the named multi-valued reads, these item stream names are built from
					// table entry 34542 plus the suffix, not from the key used for the lookup.
					string streamName = StringTable.Get(34542) + multiValuedStringTypeSuffix + StringTable.Get(35193) + String.Format(StringTable.Get(34607), i);
					Stream valueStream = (Stream)entryList[streamName];

					if (valueStream != null && valueStream.Buffer != null && valueStream.Buffer.Length >= terminationLength)
					{
						childrenNames.Add(messageEncoding.GetString(valueStream.Buffer, 0, valueStream.Buffer.Length - terminationLength));
					}
				}
			}

			// This entry fills weddingAnniversary.
			PropertyEntry propertyLastModifiedDate = propertyEntries.ContainsKey(StringTable.Get(34559)) ? propertyEntries[StringTable.Get(34559)] : null;

			if (propertyLastModifiedDate != null && propertyLastModifiedDate.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyLastModifiedDate.Value, 0);
				uint high = BitConverter.ToUInt32(propertyLastModifiedDate.Value, 4);

				if (high > 0)
				{
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					try
					{
						weddingAnniversary = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			PropertyEntry propertyGender = propertyEntries.ContainsKey(StringTable.Get(34504)) ? propertyEntries[StringTable.Get(34504)] : null;

			if (propertyGender != null && propertyGender.Value != null)
			{
				// Gender is read as a signed 16-bit value before it is mapped.
				short value = BitConverter.ToInt16(propertyGender.Value, 0);
				gender = MsgEnumMapper.ToGender(value);
			}

			// Contact fields from the Address property set follow. selectedMailingAddress is
			// mapped from a 32-bit value, and contactHasPicture is a 16-bit boolean.
			string selectedMailingAddressEntryId = MessageUtil.CreateKey(32802, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(selectedMailingAddressEntryId) && names[selectedMailingAddressEntryId] != null)
			{
				string key = names[selectedMailingAddressEntryId] + StringTable.Get(34359);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					selectedMailingAddress = MsgEnumMapper.ToSelectedMailingAddress(value);
				}
			}

			string contactHasPictureEntryId = MessageUtil.CreateKey(32789, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(contactHasPictureEntryId) && names[contactHasPictureEntryId] != null)
			{
				string key = names[contactHasPictureEntryId] + StringTable.Get(34305);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						contactHasPicture = true;
					}
				}
			}

			// The string blocks from here on fill fileAs, instantMessengerAddress,
			// internetFreeBusyAddress, the business, home and other addresses, and the three
			// e-mail addresses, display names, display-as texts and types.
			string bccNamesEntryId = MessageUtil.CreateKey(32773, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(bccNamesEntryId) && names[bccNamesEntryId] != null)
			{
				string key = names[bccNamesEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					fileAs = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string ccNamesEntryId = MessageUtil.CreateKey(32866, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(ccNamesEntryId) && names[ccNamesEntryId] != null)
			{
				string key = names[ccNamesEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					instantMessengerAddress = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string internetFreeBusyAddressEntryId = MessageUtil.CreateKey(32984, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(internetFreeBusyAddressEntryId) && names[internetFreeBusyAddressEntryId] != null)
			{
				string key = names[internetFreeBusyAddressEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					internetFreeBusyAddress = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressEntryId = MessageUtil.CreateKey(32795, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressEntryId) && names[businessAddressEntryId] != null)
			{
				string key = names[businessAddressEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddress = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			// The business address parts set here can be replaced further down. Fixed-tag string
			// streams that assign the same fields run after this section.
			string businessAddressStreetEntryId = MessageUtil.CreateKey(32837, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressStreetEntryId) && names[businessAddressStreetEntryId] != null)
			{
				string key = names[businessAddressStreetEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddressStreet = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressCityEntryId = MessageUtil.CreateKey(32838, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressCityEntryId) && names[businessAddressCityEntryId] != null)
			{
				string key = names[businessAddressCityEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddressCity = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressStateEntryId = MessageUtil.CreateKey(32839, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressStateEntryId) && names[businessAddressStateEntryId] != null)
			{
				string key = names[businessAddressStateEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddressState = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressPostalCodeEntryId = MessageUtil.CreateKey(32840, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressPostalCodeEntryId) && names[businessAddressPostalCodeEntryId] != null)
			{
				string key = names[businessAddressPostalCodeEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddressPostalCode = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressCountryEntryId = MessageUtil.CreateKey(32841, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressCountryEntryId) && names[businessAddressCountryEntryId] != null)
			{
				string key = names[businessAddressCountryEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddressCountry = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string homeAddressEntryId = MessageUtil.CreateKey(32794, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(homeAddressEntryId) && names[homeAddressEntryId] != null)
			{
				string key = names[homeAddressEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					homeAddress = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string otherAddressEntryId = MessageUtil.CreateKey(32796, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(otherAddressEntryId) && names[otherAddressEntryId] != null)
			{
				string key = names[otherAddressEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					otherAddress = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email1AddressEntryId = MessageUtil.CreateKey(32899, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email1AddressEntryId) && names[email1AddressEntryId] != null)
			{
				string key = names[email1AddressEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email1Address = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email2AddressEntryId = MessageUtil.CreateKey(32915, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email2AddressEntryId) && names[email2AddressEntryId] != null)
			{
				string key = names[email2AddressEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email2Address = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email3AddressEntryId = MessageUtil.CreateKey(32931, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email3AddressEntryId) && names[email3AddressEntryId] != null)
			{
				string key = names[email3AddressEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email3Address = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email1DisplayNameEntryId = MessageUtil.CreateKey(32900, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email1DisplayNameEntryId) && names[email1DisplayNameEntryId] != null)
			{
				string key = names[email1DisplayNameEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email1DisplayName = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email2DisplayNameEntryId = MessageUtil.CreateKey(32916, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email2DisplayNameEntryId) && names[email2DisplayNameEntryId] != null)
			{
				string key = names[email2DisplayNameEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email2DisplayName = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email3DisplayNameEntryId = MessageUtil.CreateKey(32932, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email3DisplayNameEntryId) && names[email3DisplayNameEntryId] != null)
			{
				string key = names[email3DisplayNameEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email3DisplayName = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email1DisplayAsEntryId = MessageUtil.CreateKey(32896, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email1DisplayAsEntryId) && names[email1DisplayAsEntryId] != null)
			{
				string key = names[email1DisplayAsEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email1DisplayAs = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email2DisplayAsEntryId = MessageUtil.CreateKey(32912, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email2DisplayAsEntryId) && names[email2DisplayAsEntryId] != null)
			{
				string key = names[email2DisplayAsEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email2DisplayAs = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email3DisplayAsEntryId = MessageUtil.CreateKey(32928, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email3DisplayAsEntryId) && names[email3DisplayAsEntryId] != null)
			{
				string key = names[email3DisplayAsEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email3DisplayAs = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			// This entry fills email1Type.
			string deferredDeliveryTextEntryId = MessageUtil.CreateKey(32898, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(deferredDeliveryTextEntryId) && names[deferredDeliveryTextEntryId] != null)
			{
				string key = names[deferredDeliveryTextEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email1Type = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email2TypeEntryId = MessageUtil.CreateKey(32914, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email2TypeEntryId) && names[email2TypeEntryId] != null)
			{
				string key = names[email2TypeEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email2Type = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email3TypeEntryId = MessageUtil.CreateKey(32930, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email3TypeEntryId) && names[email3TypeEntryId] != null)
			{
				string key = names[email3TypeEntryId] + stringTypeSuffix;
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email3Type = messageEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			// The three e-mail entry ids take the binary entries' byte arrays directly, without
			// copying.
			string email1EntryIdPropertyId = MessageUtil.CreateKey(32901, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email1EntryIdPropertyId) && names[email1EntryIdPropertyId] != null)
			{
				string key = names[email1EntryIdPropertyId] + StringTable.Get(34310);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email1EntryId = property.Value;
				}
			}

			string email2EntryIdPropertyId = MessageUtil.CreateKey(32917, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email2EntryIdPropertyId) && names[email2EntryIdPropertyId] != null)
			{
				string key = names[email2EntryIdPropertyId] + StringTable.Get(34310);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email2EntryId = property.Value;
				}
			}

			string email3EntryIdPropertyId = MessageUtil.CreateKey(32933, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email3EntryIdPropertyId) && names[email3EntryIdPropertyId] != null)
			{
				string key = names[email3EntryIdPropertyId] + StringTable.Get(34310);
				PropertyEntry property = propertyEntries.ContainsKey(key) ? propertyEntries[key] : null;

				if (property != null && property.Value != null)
				{
					email3EntryId = property.Value;
				}
			}

			// Each item in extendedProperties is matched against names. A key is built from the
			// tag's numeric id or string name together with its property set GUID.
			for (int i = 0; i < extendedProperties.Count; i++)
			{
				string extendedEntryId = null;

				// A tag that is not an ExtendedPropertyId is cast to ExtendedPropertyName, and any
				// other tag type makes that cast throw.
				if (extendedProperties[i].Tag is ExtendedPropertyId)
				{
					ExtendedPropertyId tagId = (ExtendedPropertyId)extendedProperties[i].Tag;
					extendedEntryId = MessageUtil.CreateKey((uint)tagId.Id, tagId.Guid);
				}
				else
				{
					ExtendedPropertyName tagName = (ExtendedPropertyName)extendedProperties[i].Tag;
					extendedEntryId = MessageUtil.CreateKey(tagName.Name, tagName.Guid);
				}

				if (names != null && names.ContainsKey(extendedEntryId) && names[extendedEntryId] != null)
				{
					string prefix = names[extendedEntryId];

					// Every propertyEntries key that begins with the prefix counts as a value of
					// this property, whatever its suffix. StartsWith here compares
					// culture-sensitively. When several keys match, each one assigns Type and
					// Value in turn, so the last match in the dictionary's enumeration order wins.
					foreach (string propertyKey in propertyEntries.Keys)
					{
						if (propertyKey.StartsWith(prefix))
						{
							PropertyEntry property = propertyEntries[propertyKey];
							// The property's type is taken from the stored entry rather than
							// declared in advance, and it picks the branch below.
							extendedProperties[i].Tag.Type = property.Type;

							if (extendedProperties[i].Tag.Type == PropertyType.MultipleBinary)
							{
								// The prefix variable itself grows. Any later keys in this
								// enumeration are compared against the longer prefix, and the
								// longer prefix also forms the item stream names below.
								prefix += StringTable.Get(34497);

								if (property != null && property.Value != null)
								{
									// Each value counts 8 bytes in Size, so Size 16 means item
									// streams 0 and 1.
									uint valueCount = property.Size / 8;
									List<byte[]> values = new List<byte[]>();

									for (int j = 0; j < valueCount; j++)
									{
										string streamName = StringTable.Get(34642) + prefix + StringTable.Get(35193) + String.Format(StringTable.Get(34607), j);
										Stream valueStream = (Stream)entryList[streamName];

										// Item buffers are taken whole, with no terminator
										// trimming, and missing items are skipped. The count
										// written below therefore covers only the streams found.
										if (valueStream != null && valueStream.Buffer != null)
										{
											values.Add(valueStream.Buffer);
										}
									}

									// When no items were found, Value is left as it was.
									if (values.Count > 0)
									{
										System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
										// Packed layout: a 4-byte item count, then one 4-byte
										// offset per item measured from the start of the blob,
										// then the item bytes back to back.
										byte[] countBytes = BitConverter.GetBytes(values.Count);
										memoryStream.Write(countBytes, 0, 4);

										int valueOffset = 0;

										for (int j = 0; j < values.Count; j++)
										{
											// Offsets start after the count and the offset table.
											// For items of 3 and 5 bytes the table ends at 4 + 2 ×
											// 4 = 12, so the offsets are 12 and 15, and the whole
											// blob is 20 bytes.
											byte[] offsetBytes = BitConverter.GetBytes(4 + values.Count * 4 + valueOffset);
											memoryStream.Write(offsetBytes, 0, offsetBytes.Length);
											valueOffset += values[j].Length;
										}

										for (int j = 0; j < values.Count; j++)
										{
											memoryStream.Write(values[j], 0, values[j].Length);
										}

										extendedProperties[i].Value = memoryStream.ToArray();
									}
								}
							}
							else
							{
								// Other types take the entry's array itself, so the extended
								// property and propertyEntries share the same bytes.
								extendedProperties[i].Value = property.Value;
							}
						}
					}
				}
			}

			// Fixed-tag values stored as whole streams follow. String streams are found with
			// stringTypeSuffix and decoded whole with messageEncoding. Binary streams have no
			// suffix and are kept as the stream buffer itself. A missing stream leaves its field
			// as it was.
			Stream messageClassStream = (Stream)entryList[StringTable.Get(34502) + stringTypeSuffix];

			if (messageClassStream != null && messageClassStream.Buffer != null)
			{
				messageClass = messageEncoding.GetString(messageClassStream.Buffer, 0, messageClassStream.Buffer.Length);
			}

			Stream subjectStream = (Stream)entryList[StringTable.Get(33763) + stringTypeSuffix];

			if (subjectStream != null && subjectStream.Buffer != null)
			{
				subject = messageEncoding.GetString(subjectStream.Buffer, 0, subjectStream.Buffer.Length);
			}

			Stream bodyStream = (Stream)entryList[StringTable.Get(33780) + stringTypeSuffix];

			if (bodyStream != null && bodyStream.Buffer != null)
			{
				// This stream fills subjectPrefix. Throughout this section the field assigned, not
				// the local's name, tells which value each stream supplies.
				subjectPrefix = messageEncoding.GetString(bodyStream.Buffer, 0, bodyStream.Buffer.Length);
			}

			Stream bodyHtmlStream = (Stream)entryList[StringTable.Get(33733) + stringTypeSuffix];

			if (bodyHtmlStream != null && bodyHtmlStream.Buffer != null)
			{
				conversationTopic = messageEncoding.GetString(bodyHtmlStream.Buffer, 0, bodyHtmlStream.Buffer.Length);
			}

			Stream categoriesStream = (Stream)entryList[StringTable.Get(33750) + stringTypeSuffix];

			if (categoriesStream != null && categoriesStream.Buffer != null)
			{
				displayBcc = messageEncoding.GetString(categoriesStream.Buffer, 0, categoriesStream.Buffer.Length);
			}

			Stream conversationTopicStream = (Stream)entryList[StringTable.Get(33703) + stringTypeSuffix];

			if (conversationTopicStream != null && conversationTopicStream.Buffer != null)
			{
				displayCc = messageEncoding.GetString(conversationTopicStream.Buffer, 0, conversationTopicStream.Buffer.Length);
			}

			Stream conversationIndexStream = (Stream)entryList[StringTable.Get(33004) + stringTypeSuffix];

			if (conversationIndexStream != null && conversationIndexStream.Buffer != null)
			{
				displayTo = messageEncoding.GetString(conversationIndexStream.Buffer, 0, conversationIndexStream.Buffer.Length);
			}

			Stream internetMessageIdStream = (Stream)entryList[StringTable.Get(33021) + stringTypeSuffix];

			if (internetMessageIdStream != null && internetMessageIdStream.Buffer != null)
			{
				originalDisplayTo = messageEncoding.GetString(internetMessageIdStream.Buffer, 0, internetMessageIdStream.Buffer.Length);
			}

			Stream inReplyToStream = (Stream)entryList[StringTable.Get(32974) + stringTypeSuffix];

			if (inReplyToStream != null && inReplyToStream.Buffer != null)
			{
				replyTo = messageEncoding.GetString(inReplyToStream.Buffer, 0, inReplyToStream.Buffer.Length);
			}

			Stream normalizedSubjectStream = (Stream)entryList[StringTable.Get(32991) + stringTypeSuffix];

			if (normalizedSubjectStream != null && normalizedSubjectStream.Buffer != null)
			{
				normalizedSubject = messageEncoding.GetString(normalizedSubjectStream.Buffer, 0, normalizedSubjectStream.Buffer.Length);
			}

			Stream bodyTextStream = (Stream)entryList[StringTable.Get(32928) + stringTypeSuffix];

			if (bodyTextStream != null && bodyTextStream.Buffer != null)
			{
				// body is decoded in full with messageEncoding, so any terminator bytes in the
				// stream stay in the string.
				body = messageEncoding.GetString(bodyTextStream.Buffer, 0, bodyTextStream.Buffer.Length);
			}

			Stream rtfCompressedStream = (Stream)entryList[StringTable.Get(32883)];

			if (rtfCompressedStream != null && rtfCompressedStream.Buffer != null)
			{
				// rtfCompressed keeps the raw buffer, and no decompression happens here.
				rtfCompressed = rtfCompressedStream.Buffer;
			}

			Stream bodyBinaryStream = (Stream)entryList[StringTable.Get(32856)];

			if (bodyBinaryStream != null && bodyBinaryStream.Buffer != null)
			{
				searchKey = bodyBinaryStream.Buffer;
			}

			Stream changeKeyStream = (Stream)entryList[StringTable.Get(32813)];

			if (changeKeyStream != null && changeKeyStream.Buffer != null)
			{
				changeKey = changeKeyStream.Buffer;
			}

			Stream entryIdStream = (Stream)entryList[StringTable.Get(32818)];

			if (entryIdStream != null && entryIdStream.Buffer != null)
			{
				entryId = entryIdStream.Buffer;
			}

			Stream iconStream = (Stream)entryList[StringTable.Get(32775)];

			if (iconStream != null && iconStream.Buffer != null)
			{
				readReceiptEntryId = iconStream.Buffer;
			}

			Stream readReceiptSearchKeyStream = (Stream)entryList[StringTable.Get(34519)];

			if (readReceiptSearchKeyStream != null && readReceiptSearchKeyStream.Buffer != null)
			{
				readReceiptSearchKey = readReceiptSearchKeyStream.Buffer;
			}

			Stream reportTextStream = (Stream)entryList[StringTable.Get(34492) + stringTypeSuffix];

			if (reportTextStream != null && reportTextStream.Buffer != null)
			{
				reportText = messageEncoding.GetString(reportTextStream.Buffer, 0, reportTextStream.Buffer.Length);
			}

			Stream creatorNameStream = (Stream)entryList[StringTable.Get(34445) + stringTypeSuffix];

			if (creatorNameStream != null && creatorNameStream.Buffer != null)
			{
				creatorName = messageEncoding.GetString(creatorNameStream.Buffer, 0, creatorNameStream.Buffer.Length);
			}

			Stream displayToStream = (Stream)entryList[StringTable.Get(34462) + stringTypeSuffix];

			if (displayToStream != null && displayToStream.Buffer != null)
			{
				lastModifierName = messageEncoding.GetString(displayToStream.Buffer, 0, displayToStream.Buffer.Length);
			}

			Stream displayCcStream = (Stream)entryList[StringTable.Get(33135) + stringTypeSuffix];

			if (displayCcStream != null && displayCcStream.Buffer != null)
			{
				internetMessageId = messageEncoding.GetString(displayCcStream.Buffer, 0, displayCcStream.Buffer.Length);
			}

			Stream displayBccStream = (Stream)entryList[StringTable.Get(33606) + stringTypeSuffix];

			if (displayBccStream != null && displayBccStream.Buffer != null)
			{
				inReplyTo = messageEncoding.GetString(displayBccStream.Buffer, 0, displayBccStream.Buffer.Length);
			}

			Stream internetReferencesStream = (Stream)entryList[StringTable.Get(33623) + stringTypeSuffix];

			if (internetReferencesStream != null && internetReferencesStream.Buffer != null)
			{
				internetReferences = messageEncoding.GetString(internetReferencesStream.Buffer, 0, internetReferencesStream.Buffer.Length);
			}

			Stream conversationIndex2Stream = (Stream)entryList[StringTable.Get(33592)];

			if (conversationIndex2Stream != null && conversationIndex2Stream.Buffer != null)
			{
				conversationIndex = conversationIndex2Stream.Buffer;
			}

			// Both HTML streams are fetched first. The binary one is preferred and kept as is; the
			// string one is used only when the binary one is absent.
			Stream bodyHtmlBinaryStream = (Stream)entryList[StringTable.Get(33549)];
			Stream bodyHtmlTextStream = (Stream)entryList[StringTable.Get(33554) + stringTypeSuffix];

			if (bodyHtmlBinaryStream != null && bodyHtmlBinaryStream.Buffer != null)
			{
				bodyHtml = bodyHtmlBinaryStream.Buffer;
			}
			else if (bodyHtmlTextStream != null && bodyHtmlTextStream.Buffer != null)
			{
				// In this branch the string variant is decoded and re-encoded, so bodyHtml ends up
				// as bytes in whichever encoding is chosen below.
				System.Text.Encoding htmlEncoding = null;

				try
				{
					// Unknown code pages throw and leave htmlEncoding null. Code page zero is
					// excluded by the positive-value test that follows, so it falls through to the
					// other cases.
					htmlEncoding = System.Text.Encoding.GetEncoding((int)internetCodePage);
				}
				catch
				{
				}

				// First choice: the internet code page, when it is positive and supported. The
				// decode-then-encode round trip turns bytes the encoding cannot map into
				// replacement characters.
				if (internetCodePage > 0 && htmlEncoding != null)
				{
					string htmlText = htmlEncoding.GetString(bodyHtmlTextStream.Buffer, 0, bodyHtmlTextStream.Buffer.Length);
					bodyHtml = htmlEncoding.GetBytes(htmlText);
				}
				else if (Utf8Validator.ValidateBytes(bodyHtmlTextStream.Buffer, bodyHtmlTextStream.Buffer.Length))
				{
					// Second choice: bytes that pass Utf8Validator are treated as UTF-8.
					System.Text.Encoding utf8Encoding = System.Text.Encoding.UTF8;
					string utf8Text = utf8Encoding.GetString(bodyHtmlTextStream.Buffer, 0, bodyHtmlTextStream.Buffer.Length);
					bodyHtml = utf8Encoding.GetBytes(utf8Text);
				}
				else
				{
					// Last choice: the text is decoded with messageEncoding only to search it for
					// a charset marker, with UTF-7 as the fallback when none is usable.
					string text = messageEncoding.GetString(bodyHtmlTextStream.Buffer, 0, bodyHtmlTextStream.Buffer.Length);
					System.Text.Encoding charsetEncoding = System.Text.Encoding.UTF7;
					int charsetStart = text.IndexOf(StringTable.Get(40515));

					// A marker at index 0 is ignored just like a missing one, because only
					// positions above zero pass this test.
					if (charsetStart > 0)
					{
						int charsetEnd = text.IndexOf(StringTable.Get(36125), charsetStart);

						if (charsetEnd != -1)
						{
							// The name starts 8 characters after the marker's start and runs up to
							// the terminator found after it. With the marker at 100 and the
							// terminator at 115, the substring covers characters 108 through 114,
							// length 7.
							string charset = text.Substring(charsetStart + 8, charsetEnd - charsetStart - 8);
							try
							{
								// An unknown charset name throws and is swallowed, keeping UTF-7.
								charsetEncoding = System.Text.Encoding.GetEncoding(charset);
							}
							catch
							{
							}
						}
					}

					// The whole buffer is decoded again with the chosen encoding and re-encoded
					// with it, so bodyHtml holds bytes in that charset.
					text = charsetEncoding.GetString(bodyHtmlTextStream.Buffer, 0, bodyHtmlTextStream.Buffer.Length);
					bodyHtml = charsetEncoding.GetBytes(text);
				}
			}

			// The received-representing and received-by groups mix string streams, decoded with
			// messageEncoding, with entry id and search key streams kept as raw buffers.
			Stream flagRequestStream = (Stream)entryList[StringTable.Get(40184) + stringTypeSuffix];

			if (flagRequestStream != null && flagRequestStream.Buffer != null)
			{
				receivedRepresentingAddressType = messageEncoding.GetString(flagRequestStream.Buffer, 0, flagRequestStream.Buffer.Length);
			}

			Stream receivedRepresentingEmailStream = (Stream)entryList[StringTable.Get(40137) + stringTypeSuffix];

			if (receivedRepresentingEmailStream != null && receivedRepresentingEmailStream.Buffer != null)
			{
				receivedRepresentingEmailAddress = messageEncoding.GetString(receivedRepresentingEmailStream.Buffer, 0, receivedRepresentingEmailStream.Buffer.Length);
			}

			Stream attachmentTableStream = (Stream)entryList[StringTable.Get(40154)];

			if (attachmentTableStream != null && attachmentTableStream.Buffer != null)
			{
				receivedRepresentingEntryId = attachmentTableStream.Buffer;
			}

			Stream displayNameTextStream = (Stream)entryList[StringTable.Get(40111) + stringTypeSuffix];

			if (displayNameTextStream != null && displayNameTextStream.Buffer != null)
			{
				receivedRepresentingName = messageEncoding.GetString(displayNameTextStream.Buffer, 0, displayNameTextStream.Buffer.Length);
			}

			Stream receivedRepresentingSearchKeyStream = (Stream)entryList[StringTable.Get(40112)];

			if (receivedRepresentingSearchKeyStream != null && receivedRepresentingSearchKeyStream.Buffer != null)
			{
				receivedRepresentingSearchKey = receivedRepresentingSearchKeyStream.Buffer;
			}

			Stream ownerNameStream = (Stream)entryList[StringTable.Get(40746) + stringTypeSuffix];

			if (ownerNameStream != null && ownerNameStream.Buffer != null)
			{
				receivedByAddressType = messageEncoding.GetString(ownerNameStream.Buffer, 0, ownerNameStream.Buffer.Length);
			}

			Stream ownerEmailStream = (Stream)entryList[StringTable.Get(40763) + stringTypeSuffix];

			if (ownerEmailStream != null && ownerEmailStream.Buffer != null)
			{
				receivedByEmailAddress = messageEncoding.GetString(ownerEmailStream.Buffer, 0, ownerEmailStream.Buffer.Length);
			}

			Stream ownerDataStream = (Stream)entryList[StringTable.Get(40716)];

			if (ownerDataStream != null && ownerDataStream.Buffer != null)
			{
				receivedByEntryId = ownerDataStream.Buffer;
			}

			Stream phoneticTextStream = (Stream)entryList[StringTable.Get(40721) + stringTypeSuffix];

			if (phoneticTextStream != null && phoneticTextStream.Buffer != null)
			{
				receivedByName = messageEncoding.GetString(phoneticTextStream.Buffer, 0, phoneticTextStream.Buffer.Length);
			}

			Stream phoneticDataStream = (Stream)entryList[StringTable.Get(40930)];

			if (phoneticDataStream != null && phoneticDataStream.Buffer != null)
			{
				receivedBySearchKey = phoneticDataStream.Buffer;
			}

			// The sender and sent-representing groups follow the same pattern of strings plus raw
			// entry id and search key buffers.
			Stream nicknameStream = (Stream)entryList[StringTable.Get(40951) + stringTypeSuffix];

			if (nicknameStream != null && nicknameStream.Buffer != null)
			{
				senderAddressType = messageEncoding.GetString(nicknameStream.Buffer, 0, nicknameStream.Buffer.Length);
			}

			Stream givenNameStream = (Stream)entryList[StringTable.Get(40920) + stringTypeSuffix];

			if (givenNameStream != null && givenNameStream.Buffer != null)
			{
				senderEmailAddress = messageEncoding.GetString(givenNameStream.Buffer, 0, givenNameStream.Buffer.Length);
			}

			Stream senderSmtpAddressStream = (Stream)entryList[StringTable.Get(40873) + stringTypeSuffix];

			if (senderSmtpAddressStream != null && senderSmtpAddressStream.Buffer != null)
			{
				senderSmtpAddress = messageEncoding.GetString(senderSmtpAddressStream.Buffer, 0, senderSmtpAddressStream.Buffer.Length);
			}

			Stream initialsStream = (Stream)entryList[StringTable.Get(40890)];

			if (initialsStream != null && initialsStream.Buffer != null)
			{
				senderEntryId = initialsStream.Buffer;
			}

			Stream middleNameTextStream = (Stream)entryList[StringTable.Get(40847) + stringTypeSuffix];

			if (middleNameTextStream != null && middleNameTextStream.Buffer != null)
			{
				senderName = messageEncoding.GetString(middleNameTextStream.Buffer, 0, middleNameTextStream.Buffer.Length);
			}

			Stream middleNameDataStream = (Stream)entryList[StringTable.Get(33672)];

			if (middleNameDataStream != null && middleNameDataStream.Buffer != null)
			{
				senderSearchKey = middleNameDataStream.Buffer;
			}

			Stream senderFromAddressTypeStream = (Stream)entryList[StringTable.Get(33693) + stringTypeSuffix];

			if (senderFromAddressTypeStream != null && senderFromAddressTypeStream.Buffer != null)
			{
				sentRepresentingAddressType = messageEncoding.GetString(senderFromAddressTypeStream.Buffer, 0, senderFromAddressTypeStream.Buffer.Length);
			}

			Stream departmentStream = (Stream)entryList[StringTable.Get(33390) + stringTypeSuffix];

			if (departmentStream != null && departmentStream.Buffer != null)
			{
				sentRepresentingEmailAddress = messageEncoding.GetString(departmentStream.Buffer, 0, departmentStream.Buffer.Length);
			}

			Stream companyTextStream = (Stream)entryList[StringTable.Get(33407) + stringTypeSuffix];

			if (companyTextStream != null && companyTextStream.Buffer != null)
			{
				sentRepresentingSmtpAddress = messageEncoding.GetString(companyTextStream.Buffer, 0, companyTextStream.Buffer.Length);
			}

			Stream logoStream = (Stream)entryList[StringTable.Get(33344)];

			if (logoStream != null && logoStream.Buffer != null)
			{
				sentRepresentingEntryId = logoStream.Buffer;
			}

			Stream locationTextStream = (Stream)entryList[StringTable.Get(33029) + stringTypeSuffix];

			if (locationTextStream != null && locationTextStream.Buffer != null)
			{
				sentRepresentingName = messageEncoding.GetString(locationTextStream.Buffer, 0, locationTextStream.Buffer.Length);
			}

			Stream photoStream = (Stream)entryList[StringTable.Get(33046)];

			if (photoStream != null && photoStream.Buffer != null)
			{
				sentRepresentingSearchKey = photoStream.Buffer;
			}

			Stream homePhoneTextStream = (Stream)entryList[StringTable.Get(33275) + stringTypeSuffix];

			if (homePhoneTextStream != null && homePhoneTextStream.Buffer != null)
			{
				// This stream fills transportMessageHeaders.
				transportMessageHeaders = messageEncoding.GetString(homePhoneTextStream.Buffer, 0, homePhoneTextStream.Buffer.Length);
			}

			// The remaining fixed-tag streams fill contact fields, all as whole-value strings.
			Stream assistentNameStream = (Stream)entryList[StringTable.Get(33228) + stringTypeSuffix];

			if (assistentNameStream != null && assistentNameStream.Buffer != null)
			{
				assistentName = messageEncoding.GetString(assistentNameStream.Buffer, 0, assistentNameStream.Buffer.Length);
			}

			Stream assistentPhoneStream = (Stream)entryList[StringTable.Get(33245) + stringTypeSuffix];

			if (assistentPhoneStream != null && assistentPhoneStream.Buffer != null)
			{
				assistentPhone = messageEncoding.GetString(assistentPhoneStream.Buffer, 0, assistentPhoneStream.Buffer.Length);
			}

			Stream businessPhone2Stream = (Stream)entryList[StringTable.Get(40441) + stringTypeSuffix];

			if (businessPhone2Stream != null && businessPhone2Stream.Buffer != null)
			{
				businessPhone2 = messageEncoding.GetString(businessPhone2Stream.Buffer, 0, businessPhone2Stream.Buffer.Length);
			}

			Stream businessFaxStream = (Stream)entryList[StringTable.Get(40394) + stringTypeSuffix];

			if (businessFaxStream != null && businessFaxStream.Buffer != null)
			{
				businessFax = messageEncoding.GetString(businessFaxStream.Buffer, 0, businessFaxStream.Buffer.Length);
			}

			Stream businessHomePageStream = (Stream)entryList[StringTable.Get(40411) + stringTypeSuffix];

			if (businessHomePageStream != null && businessHomePageStream.Buffer != null)
			{
				businessHomePage = messageEncoding.GetString(businessHomePageStream.Buffer, 0, businessHomePageStream.Buffer.Length);
			}

			Stream callbackPhoneStream = (Stream)entryList[StringTable.Get(40364) + stringTypeSuffix];

			if (callbackPhoneStream != null && callbackPhoneStream.Buffer != null)
			{
				callbackPhone = messageEncoding.GetString(callbackPhoneStream.Buffer, 0, callbackPhoneStream.Buffer.Length);
			}

			Stream carPhoneStream = (Stream)entryList[StringTable.Get(40381) + stringTypeSuffix];

			if (carPhoneStream != null && carPhoneStream.Buffer != null)
			{
				carPhone = messageEncoding.GetString(carPhoneStream.Buffer, 0, carPhoneStream.Buffer.Length);
			}

			Stream cellularPhoneStream = (Stream)entryList[StringTable.Get(32945) + stringTypeSuffix];

			if (cellularPhoneStream != null && cellularPhoneStream.Buffer != null)
			{
				cellularPhone = messageEncoding.GetString(cellularPhoneStream.Buffer, 0, cellularPhoneStream.Buffer.Length);
			}

			Stream companyMainPhoneStream = (Stream)entryList[StringTable.Get(32898) + stringTypeSuffix];

			if (companyMainPhoneStream != null && companyMainPhoneStream.Buffer != null)
			{
				companyMainPhone = messageEncoding.GetString(companyMainPhoneStream.Buffer, 0, companyMainPhoneStream.Buffer.Length);
			}

			Stream companyNameStream = (Stream)entryList[StringTable.Get(32915) + stringTypeSuffix];

			if (companyNameStream != null && companyNameStream.Buffer != null)
			{
				companyName = messageEncoding.GetString(companyNameStream.Buffer, 0, companyNameStream.Buffer.Length);
			}

			Stream computerNetworkNameStream = (Stream)entryList[StringTable.Get(33636) + stringTypeSuffix];

			if (computerNetworkNameStream != null && computerNetworkNameStream.Buffer != null)
			{
				computerNetworkName = messageEncoding.GetString(computerNetworkNameStream.Buffer, 0, computerNetworkNameStream.Buffer.Length);
			}

			Stream businessAddressCountryStream = (Stream)entryList[StringTable.Get(33513) + stringTypeSuffix];

			if (businessAddressCountryStream != null && businessAddressCountryStream.Buffer != null)
			{
				// businessAddressCountry may already hold the Address named-property value. When
				// this stream exists it replaces that value because it is read later, and the same
				// holds for the business city, postal code, state and street further down.
				businessAddressCountry = messageEncoding.GetString(businessAddressCountryStream.Buffer, 0, businessAddressCountryStream.Buffer.Length);
			}

			Stream assistantNameStream = (Stream)entryList[StringTable.Get(33653) + stringTypeSuffix];

			if (assistantNameStream != null && assistantNameStream.Buffer != null)
			{
				customerId = messageEncoding.GetString(assistantNameStream.Buffer, 0, assistantNameStream.Buffer.Length);
			}

			Stream assistantPhoneStream = (Stream)entryList[StringTable.Get(40334) + stringTypeSuffix];

			if (assistantPhoneStream != null && assistantPhoneStream.Buffer != null)
			{
				departmentName = messageEncoding.GetString(assistantPhoneStream.Buffer, 0, assistantPhoneStream.Buffer.Length);
			}

			Stream displayNameStream = (Stream)entryList[StringTable.Get(40351) + stringTypeSuffix];

			if (displayNameStream != null && displayNameStream.Buffer != null)
			{
				displayName = messageEncoding.GetString(displayNameStream.Buffer, 0, displayNameStream.Buffer.Length);
			}

			Stream displayNamePrefixStream = (Stream)entryList[StringTable.Get(40032) + stringTypeSuffix];

			if (displayNamePrefixStream != null && displayNamePrefixStream.Buffer != null)
			{
				displayNamePrefix = messageEncoding.GetString(displayNamePrefixStream.Buffer, 0, displayNamePrefixStream.Buffer.Length);
			}

			Stream childrenNames2Stream = (Stream)entryList[StringTable.Get(40049) + stringTypeSuffix];

			if (childrenNames2Stream != null && childrenNames2Stream.Buffer != null)
			{
				ftpSite = messageEncoding.GetString(childrenNames2Stream.Buffer, 0, childrenNames2Stream.Buffer.Length);
			}

			Stream generationStream = (Stream)entryList[StringTable.Get(40002) + stringTypeSuffix];

			if (generationStream != null && generationStream.Buffer != null)
			{
				generation = messageEncoding.GetString(generationStream.Buffer, 0, generationStream.Buffer.Length);
			}

			Stream anniversaryStream = (Stream)entryList[StringTable.Get(40069) + stringTypeSuffix];

			if (anniversaryStream != null && anniversaryStream.Buffer != null)
			{
				givenName = messageEncoding.GetString(anniversaryStream.Buffer, 0, anniversaryStream.Buffer.Length);
			}

			Stream birthdayTextStream = (Stream)entryList[StringTable.Get(40086) + stringTypeSuffix];

			if (birthdayTextStream != null && birthdayTextStream.Buffer != null)
			{
				governmentId = messageEncoding.GetString(birthdayTextStream.Buffer, 0, birthdayTextStream.Buffer.Length);
			}

			Stream hobbiesStream = (Stream)entryList[StringTable.Get(40807) + stringTypeSuffix];

			if (hobbiesStream != null && hobbiesStream.Buffer != null)
			{
				hobbies = messageEncoding.GetString(hobbiesStream.Buffer, 0, hobbiesStream.Buffer.Length);
			}

			Stream homePhone2Stream = (Stream)entryList[StringTable.Get(40776) + stringTypeSuffix];

			if (homePhone2Stream != null && homePhone2Stream.Buffer != null)
			{
				homePhone2 = messageEncoding.GetString(homePhone2Stream.Buffer, 0, homePhone2Stream.Buffer.Length);
			}

			Stream homeAddressCityStream = (Stream)entryList[StringTable.Get(40793) + stringTypeSuffix];

			if (homeAddressCityStream != null && homeAddressCityStream.Buffer != null)
			{
				homeAddressCity = messageEncoding.GetString(homeAddressCityStream.Buffer, 0, homeAddressCityStream.Buffer.Length);
			}

			Stream accountNameStream = (Stream)entryList[StringTable.Get(40276) + stringTypeSuffix];

			if (accountNameStream != null && accountNameStream.Buffer != null)
			{
				homeAddressCountry = messageEncoding.GetString(accountNameStream.Buffer, 0, accountNameStream.Buffer.Length);
			}

			Stream customerIdStream = (Stream)entryList[StringTable.Get(40229) + stringTypeSuffix];

			if (customerIdStream != null && customerIdStream.Buffer != null)
			{
				homeAddressPostalCode = messageEncoding.GetString(customerIdStream.Buffer, 0, customerIdStream.Buffer.Length);
			}

			Stream governmentIdStream = (Stream)entryList[StringTable.Get(40246) + stringTypeSuffix];

			if (governmentIdStream != null && governmentIdStream.Buffer != null)
			{
				homeAddressPostOfficeBox = messageEncoding.GetString(governmentIdStream.Buffer, 0, governmentIdStream.Buffer.Length);
			}

			Stream homeAddressStateStream = (Stream)entryList[StringTable.Get(40199) + stringTypeSuffix];

			if (homeAddressStateStream != null && homeAddressStateStream.Buffer != null)
			{
				homeAddressState = messageEncoding.GetString(homeAddressStateStream.Buffer, 0, homeAddressStateStream.Buffer.Length);
			}

			Stream homeAddressStreetStream = (Stream)entryList[StringTable.Get(40424) + stringTypeSuffix];

			if (homeAddressStreetStream != null && homeAddressStreetStream.Buffer != null)
			{
				homeAddressStreet = messageEncoding.GetString(homeAddressStreetStream.Buffer, 0, homeAddressStreetStream.Buffer.Length);
			}

			Stream callbackNumberStream = (Stream)entryList[StringTable.Get(33198) + stringTypeSuffix];

			if (callbackNumberStream != null && callbackNumberStream.Buffer != null)
			{
				homeFax = messageEncoding.GetString(callbackNumberStream.Buffer, 0, callbackNumberStream.Buffer.Length);
			}

			Stream homePhoneStream = (Stream)entryList[StringTable.Get(33215) + stringTypeSuffix];

			if (homePhoneStream != null && homePhoneStream.Buffer != null)
			{
				homePhone = messageEncoding.GetString(homePhoneStream.Buffer, 0, homePhoneStream.Buffer.Length);
			}

			Stream carPhoneNumberStream = (Stream)entryList[StringTable.Get(33152) + stringTypeSuffix];

			if (carPhoneNumberStream != null && carPhoneNumberStream.Buffer != null)
			{
				initials = messageEncoding.GetString(carPhoneNumberStream.Buffer, 0, carPhoneNumberStream.Buffer.Length);
			}

			Stream isdnStream = (Stream)entryList[StringTable.Get(33169) + stringTypeSuffix];

			if (isdnStream != null && isdnStream.Buffer != null)
			{
				isdn = messageEncoding.GetString(isdnStream.Buffer, 0, isdnStream.Buffer.Length);
			}

			Stream businessAddressCityStream = (Stream)entryList[StringTable.Get(33304) + stringTypeSuffix];

			if (businessAddressCityStream != null && businessAddressCityStream.Buffer != null)
			{
				businessAddressCity = messageEncoding.GetString(businessAddressCityStream.Buffer, 0, businessAddressCityStream.Buffer.Length);
			}

			Stream managerNameStream = (Stream)entryList[StringTable.Get(32866) + stringTypeSuffix];

			if (managerNameStream != null && managerNameStream.Buffer != null)
			{
				managerName = messageEncoding.GetString(managerNameStream.Buffer, 0, managerNameStream.Buffer.Length);
			}

			Stream businessPhoneNumberStream = (Stream)entryList[StringTable.Get(33423) + stringTypeSuffix];

			if (businessPhoneNumberStream != null && businessPhoneNumberStream.Buffer != null)
			{
				middleName = messageEncoding.GetString(businessPhoneNumberStream.Buffer, 0, businessPhoneNumberStream.Buffer.Length);
			}

			Stream business2PhoneNumberStream = (Stream)entryList[StringTable.Get(33424) + stringTypeSuffix];

			if (business2PhoneNumberStream != null && business2PhoneNumberStream.Buffer != null)
			{
				nickname = messageEncoding.GetString(business2PhoneNumberStream.Buffer, 0, business2PhoneNumberStream.Buffer.Length);
			}

			Stream businessFaxNumberStream = (Stream)entryList[StringTable.Get(40289) + stringTypeSuffix];

			if (businessFaxNumberStream != null && businessFaxNumberStream.Buffer != null)
			{
				officeLocation = messageEncoding.GetString(businessFaxNumberStream.Buffer, 0, businessFaxNumberStream.Buffer.Length);
			}

			Stream businessPhoneStream = (Stream)entryList[StringTable.Get(40306) + stringTypeSuffix];

			if (businessPhoneStream != null && businessPhoneStream.Buffer != null)
			{
				businessPhone = messageEncoding.GetString(businessPhoneStream.Buffer, 0, businessPhoneStream.Buffer.Length);
			}

			Stream homePhone2NumberStream = (Stream)entryList[StringTable.Get(40259) + stringTypeSuffix];

			if (homePhone2NumberStream != null && homePhone2NumberStream.Buffer != null)
			{
				otherAddressCity = messageEncoding.GetString(homePhone2NumberStream.Buffer, 0, homePhone2NumberStream.Buffer.Length);
			}

			Stream homeFaxNumberStream = (Stream)entryList[StringTable.Get(33136) + stringTypeSuffix];

			if (homeFaxNumberStream != null && homeFaxNumberStream.Buffer != null)
			{
				otherAddressCountry = messageEncoding.GetString(homeFaxNumberStream.Buffer, 0, homeFaxNumberStream.Buffer.Length);
			}

			Stream otherAddressPostalCodeStream = (Stream)entryList[StringTable.Get(33089) + stringTypeSuffix];

			if (otherAddressPostalCodeStream != null && otherAddressPostalCodeStream.Buffer != null)
			{
				otherAddressPostalCode = messageEncoding.GetString(otherAddressPostalCodeStream.Buffer, 0, otherAddressPostalCodeStream.Buffer.Length);
			}

			Stream companyMainPhone2Stream = (Stream)entryList[StringTable.Get(33106) + stringTypeSuffix];

			if (companyMainPhone2Stream != null && companyMainPhone2Stream.Buffer != null)
			{
				otherAddressState = messageEncoding.GetString(companyMainPhone2Stream.Buffer, 0, companyMainPhone2Stream.Buffer.Length);
			}

			Stream otherAddressStreetStream = (Stream)entryList[StringTable.Get(33059) + stringTypeSuffix];

			if (otherAddressStreetStream != null && otherAddressStreetStream.Buffer != null)
			{
				otherAddressStreet = messageEncoding.GetString(otherAddressStreetStream.Buffer, 0, otherAddressStreetStream.Buffer.Length);
			}

			Stream assistantPhoneNumberStream = (Stream)entryList[StringTable.Get(33076) + stringTypeSuffix];

			if (assistantPhoneNumberStream != null && assistantPhoneNumberStream.Buffer != null)
			{
				otherPhone = messageEncoding.GetString(assistantPhoneNumberStream.Buffer, 0, assistantPhoneNumberStream.Buffer.Length);
			}

			Stream pagerStream = (Stream)entryList[StringTable.Get(33365) + stringTypeSuffix];

			if (pagerStream != null && pagerStream.Buffer != null)
			{
				pager = messageEncoding.GetString(pagerStream.Buffer, 0, pagerStream.Buffer.Length);
			}

			Stream personalHomePageStream = (Stream)entryList[StringTable.Get(33318) + stringTypeSuffix];

			if (personalHomePageStream != null && personalHomePageStream.Buffer != null)
			{
				personalHomePage = messageEncoding.GetString(personalHomePageStream.Buffer, 0, personalHomePageStream.Buffer.Length);
			}

			Stream postalAddressStream = (Stream)entryList[StringTable.Get(33335) + stringTypeSuffix];

			if (postalAddressStream != null && postalAddressStream.Buffer != null)
			{
				postalAddress = messageEncoding.GetString(postalAddressStream.Buffer, 0, postalAddressStream.Buffer.Length);
			}

			Stream businessAddressPostalCodeStream = (Stream)entryList[StringTable.Get(33530) + stringTypeSuffix];

			if (businessAddressPostalCodeStream != null && businessAddressPostalCodeStream.Buffer != null)
			{
				businessAddressPostalCode = messageEncoding.GetString(businessAddressPostalCodeStream.Buffer, 0, businessAddressPostalCodeStream.Buffer.Length);
			}

			Stream businessAddressPostOfficeBoxStream = (Stream)entryList[StringTable.Get(33483) + stringTypeSuffix];

			if (businessAddressPostOfficeBoxStream != null && businessAddressPostOfficeBoxStream.Buffer != null)
			{
				businessAddressPostOfficeBox = messageEncoding.GetString(businessAddressPostOfficeBoxStream.Buffer, 0, businessAddressPostOfficeBoxStream.Buffer.Length);
			}

			Stream businessAddressStateStream = (Stream)entryList[StringTable.Get(33500) + stringTypeSuffix];

			if (businessAddressStateStream != null && businessAddressStateStream.Buffer != null)
			{
				businessAddressState = messageEncoding.GetString(businessAddressStateStream.Buffer, 0, businessAddressStateStream.Buffer.Length);
			}

			Stream businessAddressStreetStream = (Stream)entryList[StringTable.Get(33453) + stringTypeSuffix];

			if (businessAddressStreetStream != null && businessAddressStreetStream.Buffer != null)
			{
				businessAddressStreet = messageEncoding.GetString(businessAddressStreetStream.Buffer, 0, businessAddressStreetStream.Buffer.Length);
			}

			Stream homeCountryStream = (Stream)entryList[StringTable.Get(33470) + stringTypeSuffix];

			if (homeCountryStream != null && homeCountryStream.Buffer != null)
			{
				primaryFax = messageEncoding.GetString(homeCountryStream.Buffer, 0, homeCountryStream.Buffer.Length);
			}

			Stream otherStreetStream = (Stream)entryList[StringTable.Get(40019) + stringTypeSuffix];

			if (otherStreetStream != null && otherStreetStream.Buffer != null)
			{
				primaryPhone = messageEncoding.GetString(otherStreetStream.Buffer, 0, otherStreetStream.Buffer.Length);
			}

			Stream otherCityStream = (Stream)entryList[StringTable.Get(39972) + stringTypeSuffix];

			if (otherCityStream != null && otherCityStream.Buffer != null)
			{
				profession = messageEncoding.GetString(otherCityStream.Buffer, 0, otherCityStream.Buffer.Length);
			}

			Stream otherStateStream = (Stream)entryList[StringTable.Get(39989) + stringTypeSuffix];

			if (otherStateStream != null && otherStateStream.Buffer != null)
			{
				radioPhone = messageEncoding.GetString(otherStateStream.Buffer, 0, otherStateStream.Buffer.Length);
			}

			Stream otherPostalCodeStream = (Stream)entryList[StringTable.Get(39942) + stringTypeSuffix];

			if (otherPostalCodeStream != null && otherPostalCodeStream.Buffer != null)
			{
				spouseName = messageEncoding.GetString(otherPostalCodeStream.Buffer, 0, otherPostalCodeStream.Buffer.Length);
			}

			Stream otherCountryStream = (Stream)entryList[StringTable.Get(39959) + stringTypeSuffix];

			if (otherCountryStream != null && otherCountryStream.Buffer != null)
			{
				surname = messageEncoding.GetString(otherCountryStream.Buffer, 0, otherCountryStream.Buffer.Length);
			}

			Stream jobTitleStream = (Stream)entryList[StringTable.Get(40848) + stringTypeSuffix];

			if (jobTitleStream != null && jobTitleStream.Buffer != null)
			{
				telex = messageEncoding.GetString(jobTitleStream.Buffer, 0, jobTitleStream.Buffer.Length);
			}

			Stream companyNameTextStream = (Stream)entryList[StringTable.Get(40545) + stringTypeSuffix];

			if (companyNameTextStream != null && companyNameTextStream.Buffer != null)
			{
				title = messageEncoding.GetString(companyNameTextStream.Buffer, 0, companyNameTextStream.Buffer.Length);
			}

			Stream officeLocationStream = (Stream)entryList[StringTable.Get(40562) + stringTypeSuffix];

			if (officeLocationStream != null && officeLocationStream.Buffer != null)
			{
				ttyTddPhone = messageEncoding.GetString(officeLocationStream.Buffer, 0, officeLocationStream.Buffer.Length);
			}

			// Recipients are read from one substorage per index, from 0 up to the header's
			// recipient count. A missing substorage is skipped silently, so the list can be
			// shorter than the count and later recipients move up in it.
			for (int recipientIndex = 0; recipientIndex < recipientCount; recipientIndex++)
			{
				// Each recipient gets its own dictionary. The ContainsKey check below keeps the
				// first entry for each tag.
				Dictionary<string, PropertyEntry> recipientProperties = new Dictionary<string, PropertyEntry>();
				// The substorage name is the index formatted with table entry 40540. The cast
				// throws if a Stream sits under that name.
				string recipientStorageName = String.Format(StringTable.Get(40540), recipientIndex);
				Storage recipientStorage = (Storage)entryList[recipientStorageName];

				if (recipientStorage != null)
				{
					// The recipient's properties stream has the same name as the message's, but
					// its entries start at offset 8 rather than 24 or 32.
					Stream recipientPropertiesStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(34634)];

					if (recipientPropertiesStream != null && recipientPropertiesStream.Buffer != null)
					{
						// Entries follow an 8-byte header. With a 40-byte buffer the offsets are 8
						// and 24, giving two entries, because 40 exceeds 40 − 16.
						for (int offset = 8; offset <= recipientPropertiesStream.Buffer.Length - 16; offset += 16)
						{
							byte[] data = new byte[16];
							Array.Copy(recipientPropertiesStream.Buffer, offset, data, 0, 16);

							PropertyEntry property = new PropertyEntry(data);

							// Large values come from streams inside the recipient substorage,
							// named exactly as for the message.
							if (property.Size > 0)
							{
								string name = StringTable.Get(34642) + String.Format(StringTable.Get(34607), property.Tag);
								Stream propertyStream = (Stream)recipientStorage.DirectoryEntries[name];

								if (propertyStream != null && propertyStream.Buffer != null && propertyStream.Buffer.Length > 0)
								{
									property.Value = new byte[propertyStream.Buffer.Length];
									Array.Copy(propertyStream.Buffer, 0, property.Value, 0, property.Value.Length);
								}
							}

							string key = String.Format(StringTable.Get(34607), property.Tag);

							if (!recipientProperties.ContainsKey(key))
							{
								recipientProperties.Add(key, property);
							}
						}
					}

					// The Recipient is built even when its properties stream is missing. In that
					// case only the stream-held strings and binaries can be set.
					Recipient recipient = new Recipient();

					PropertyEntry displayTypeProperty = recipientProperties.ContainsKey(StringTable.Get(40487)) ? recipientProperties[StringTable.Get(40487)] : null;

					if (displayTypeProperty != null && displayTypeProperty.Value != null)
					{
						// Display type, object type and recipient type go through MsgEnumMapper
						// from their first 4 bytes.
						recipient.DisplayType = MsgEnumMapper.ToDisplayType(BitConverter.ToUInt32(displayTypeProperty.Value, 0));
					}

					PropertyEntry objectTypeProperty = recipientProperties.ContainsKey(StringTable.Get(34366)) ? recipientProperties[StringTable.Get(34366)] : null;

					if (objectTypeProperty != null && objectTypeProperty.Value != null)
					{
						recipient.ObjectType = MsgEnumMapper.ToObjectType(BitConverter.ToUInt32(objectTypeProperty.Value, 0));
					}

					PropertyEntry recipientTypeProperty = recipientProperties.ContainsKey(StringTable.Get(40496)) ? recipientProperties[StringTable.Get(40496)] : null;

					if (recipientTypeProperty != null && recipientTypeProperty.Value != null)
					{
						recipient.RecipientType = MsgEnumMapper.ToRecipientType(BitConverter.ToUInt32(recipientTypeProperty.Value, 0));
					}

					PropertyEntry responsibilityProperty = recipientProperties.ContainsKey(StringTable.Get(40457)) ? recipientProperties[StringTable.Get(40457)] : null;

					// Responsibility and SendRichInfo follow the 16-bit boolean rule, and
					// SendInternetEncoding is read as a signed 32-bit value.
					if (responsibilityProperty != null && responsibilityProperty.Value != null)
					{
						ushort value = BitConverter.ToUInt16(responsibilityProperty.Value, 0);

						if (value > 0)
						{
							recipient.Responsibility = true;
						}
					}

					PropertyEntry sendRichInfoProperty = recipientProperties.ContainsKey(StringTable.Get(40450)) ? recipientProperties[StringTable.Get(40450)] : null;

					if (sendRichInfoProperty != null && sendRichInfoProperty.Value != null)
					{
						ushort value = BitConverter.ToUInt16(sendRichInfoProperty.Value, 0);

						if (value > 0)
						{
							recipient.SendRichInfo = true;
						}
					}

					PropertyEntry sendInternetEncodingProperty = recipientProperties.ContainsKey(StringTable.Get(40475)) ? recipientProperties[StringTable.Get(40475)] : null;

					if (sendInternetEncodingProperty != null && sendInternetEncodingProperty.Value != null)
					{
						recipient.SendInternetEncoding = BitConverter.ToInt32(sendInternetEncodingProperty.Value, 0);
					}

					// String streams use stringTypeSuffix and are decoded with the message's
					// encoding, so recipients share the encoding settled above. The display name
					// uses the same table entry as the message's displayName stream.
					Stream recipientDisplayNameStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40351) + stringTypeSuffix];
					Stream recipientAddressTypeStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40607) + stringTypeSuffix];
					Stream recipientEmailAddressStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40590) + stringTypeSuffix];
					Stream recipientSmtpAddressStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40694) + stringTypeSuffix];
					Stream recipientDisplayName7BitStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40637) + stringTypeSuffix];
					Stream recipientTransmitableDisplayNameStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40468) + stringTypeSuffix];
					Stream recipientOriginatingAddressTypeStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40677) + stringTypeSuffix];
					Stream recipientOriginatingEmailAddressStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40620) + stringTypeSuffix];
					// Entry id and search key use the same names as the message-level binary
					// streams read earlier. Like the instance key, they keep raw buffers.
					Stream recipientEntryIdStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(32818)];
					Stream recipientSearchKeyStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(32856)];
					Stream recipientInstanceKeyStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40647)];

					if (recipientDisplayNameStream != null && recipientDisplayNameStream.Buffer != null)
					{
						recipient.DisplayName = messageEncoding.GetString(recipientDisplayNameStream.Buffer, 0, recipientDisplayNameStream.Buffer.Length);
					}

					if (recipientAddressTypeStream != null && recipientAddressTypeStream.Buffer != null)
					{
						recipient.AddressType = messageEncoding.GetString(recipientAddressTypeStream.Buffer, 0, recipientAddressTypeStream.Buffer.Length);
					}

					if (recipientEmailAddressStream != null && recipientEmailAddressStream.Buffer != null)
					{
						recipient.EmailAddress = messageEncoding.GetString(recipientEmailAddressStream.Buffer, 0, recipientEmailAddressStream.Buffer.Length);
					}

					if (recipientSmtpAddressStream != null && recipientSmtpAddressStream.Buffer != null)
					{
						recipient.SmtpAddress = messageEncoding.GetString(recipientSmtpAddressStream.Buffer, 0, recipientSmtpAddressStream.Buffer.Length);
					}

					if (recipientDisplayName7BitStream != null && recipientDisplayName7BitStream.Buffer != null)
					{
						recipient.DisplayName7Bit = messageEncoding.GetString(recipientDisplayName7BitStream.Buffer, 0, recipientDisplayName7BitStream.Buffer.Length);
					}

					if (recipientTransmitableDisplayNameStream != null && recipientTransmitableDisplayNameStream.Buffer != null)
					{
						recipient.TransmitableDisplayName = messageEncoding.GetString(recipientTransmitableDisplayNameStream.Buffer, 0, recipientTransmitableDisplayNameStream.Buffer.Length);
					}

					if (recipientOriginatingAddressTypeStream != null && recipientOriginatingAddressTypeStream.Buffer != null)
					{
						recipient.OriginatingAddressType = messageEncoding.GetString(recipientOriginatingAddressTypeStream.Buffer, 0, recipientOriginatingAddressTypeStream.Buffer.Length);
					}

					if (recipientOriginatingEmailAddressStream != null && recipientOriginatingEmailAddressStream.Buffer != null)
					{
						recipient.OriginatingEmailAddress = messageEncoding.GetString(recipientOriginatingEmailAddressStream.Buffer, 0, recipientOriginatingEmailAddressStream.Buffer.Length);
					}

					if (recipientEntryIdStream != null && recipientEntryIdStream.Buffer != null)
					{
						recipient.EntryId = recipientEntryIdStream.Buffer;
					}

					if (recipientSearchKeyStream != null && recipientSearchKeyStream.Buffer != null)
					{
						recipient.SearchKey = recipientSearchKeyStream.Buffer;
					}

					if (recipientInstanceKeyStream != null && recipientInstanceKeyStream.Buffer != null)
					{
						recipient.InstanceKey = recipientInstanceKeyStream.Buffer;
					}

					// Recipients are appended to the shared list in index order.
					recipients.Add(recipient);
				}
			}

			// storageCount caps how far the attachment loop searches past missing indices.
			int storageCount = 0;

			// The count includes every Storage in entryList, recipients and other substorages as
			// well as attachments.
			for (int entryIndex = 0; entryIndex < entryList.Count; entryIndex++)
			{
				if (entryList[entryIndex] is Storage)
				{
					storageCount++;
				}
			}

			// The bound is re-evaluated on each pass, so raising attachmentCount below extends the
			// loop.
			for (int attachmentIndex = 0; attachmentIndex < attachmentCount; attachmentIndex++)
			{
				Dictionary<string, PropertyEntry> attachmentProperties = new Dictionary<string, PropertyEntry>();
				// Attachment substorage names are the index formatted with table entry 39264.
				string attachmentStorageName = String.Format(StringTable.Get(39264), attachmentIndex);
				Storage attachmentStorage = (Storage)entryList[attachmentStorageName];

				// A missing index raises the count by one, so the loop looks one index further
				// while the count stays within storageCount. Example: count 2, storages at indices
				// 0 and 2, and storageCount 5. Index 1 is missing, the count becomes 3, and index
				// 2 is read.
				if (attachmentStorage == null)
				{
					attachmentCount++;

					if (attachmentCount <= storageCount)
					{
						continue;
					}

					// Returning ends the whole method. Attachments already added stay, and no
					// later index is tried.
					return;
				}

				// Each attachment has its own properties stream with an 8-byte header, like a
				// recipient's.
				Stream attachmentPropertiesStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(34634)];
				Attachment attachment = new Attachment();

				if (attachmentPropertiesStream != null && attachmentPropertiesStream.Buffer != null)
				{
					for (int offset = 8; offset <= attachmentPropertiesStream.Buffer.Length - 16; offset += 16)
					{
						byte[] data = new byte[16];
						Array.Copy(attachmentPropertiesStream.Buffer, offset, data, 0, 16);

						PropertyEntry property = new PropertyEntry(data);

						if (property.Size > 0)
						{
							string name = StringTable.Get(34642) + String.Format(StringTable.Get(34607), property.Tag);

							// A value entry may be a Stream or a Storage. Testing the type first
							// avoids the cast exception a substorage would cause.
							if (attachmentStorage.DirectoryEntries[name] is Stream)
							{
								Stream propertyStream = (Stream)attachmentStorage.DirectoryEntries[name];

								if (propertyStream != null && propertyStream.Buffer != null && propertyStream.Buffer.Length > 0)
								{
									property.Value = new byte[propertyStream.Buffer.Length];
									Array.Copy(propertyStream.Buffer, 0, property.Value, 0, property.Value.Length);
								}
							}
							else if (attachmentStorage.DirectoryEntries[name] is Storage)
							{
								Storage embeddedStorage = (Storage)attachmentStorage.DirectoryEntries[name];

								// A substorage under a value name is treated as an embedded
								// message, but only if it contains its own properties stream.
								if (embeddedStorage != null && embeddedStorage.DirectoryEntries[StringTable.Get(34634)] != null)
								{
									// The embedded message is constructed here, from the
									// substorage's entries with true as the second argument,
									// before the rest of this attachment is read.
									Message embeddedMessage = new Message(embeddedStorage.DirectoryEntries, true);
									attachment.EmbeddedMessage = embeddedMessage;
								}
							}
						}

						// Keyed like the message's entries, and the first entry for each tag wins.
						string key = String.Format(StringTable.Get(34607), property.Tag);

						if (!attachmentProperties.ContainsKey(key))
						{
							attachmentProperties.Add(key, property);
						}
					}
				}

				// Attachment flags and method go through MsgEnumMapper, while MIME sequence,
				// rendering position and size are plain unsigned 32-bit values.
				PropertyEntry flagsProperty = attachmentProperties.ContainsKey(StringTable.Get(39244)) ? attachmentProperties[StringTable.Get(39244)] : null;

				if (flagsProperty != null && flagsProperty.Value != null)
				{
					attachment.Flags = MsgEnumMapper.ToAttachmentFlags(BitConverter.ToUInt32(flagsProperty.Value, 0));
				}

				PropertyEntry methodProperty = attachmentProperties.ContainsKey(StringTable.Get(39237)) ? attachmentProperties[StringTable.Get(39237)] : null;

				if (methodProperty != null && methodProperty.Value != null)
				{
					attachment.Method = MsgEnumMapper.ToAttachmentMethod(BitConverter.ToUInt32(methodProperty.Value, 0));
				}

				PropertyEntry mimeSequenceProperty = attachmentProperties.ContainsKey(StringTable.Get(39262)) ? attachmentProperties[StringTable.Get(39262)] : null;

				if (mimeSequenceProperty != null && mimeSequenceProperty.Value != null)
				{
					attachment.MimeSequence = BitConverter.ToUInt32(mimeSequenceProperty.Value, 0);
				}

				PropertyEntry renderingPositionProperty = attachmentProperties.ContainsKey(StringTable.Get(39255)) ? attachmentProperties[StringTable.Get(39255)] : null;

				if (renderingPositionProperty != null && renderingPositionProperty.Value != null)
				{
					attachment.RenderingPosition = BitConverter.ToUInt32(renderingPositionProperty.Value, 0);
				}

				PropertyEntry sizeProperty = attachmentProperties.ContainsKey(StringTable.Get(39200)) ? attachmentProperties[StringTable.Get(39200)] : null;

				if (sizeProperty != null && sizeProperty.Value != null)
				{
					attachment.Size = BitConverter.ToUInt32(sizeProperty.Value, 0);
				}

				PropertyEntry attachmentObjectTypeProperty = attachmentProperties.ContainsKey(StringTable.Get(34366)) ? attachmentProperties[StringTable.Get(34366)] : null;

				if (attachmentObjectTypeProperty != null && attachmentObjectTypeProperty.Value != null)
				{
					attachment.ObjectType = MsgEnumMapper.ToObjectType(BitConverter.ToUInt32(attachmentObjectTypeProperty.Value, 0));
				}

				// IsHidden and IsContactPhoto follow the 16-bit boolean rule.
				PropertyEntry isHiddenProperty = attachmentProperties.ContainsKey(StringTable.Get(39225)) ? attachmentProperties[StringTable.Get(39225)] : null;

				if (isHiddenProperty != null && isHiddenProperty.Value != null)
				{
					ushort value = BitConverter.ToUInt16(isHiddenProperty.Value, 0);

					if (value > 0)
					{
						attachment.IsHidden = true;
					}
				}

				PropertyEntry isContactPhotoProperty = attachmentProperties.ContainsKey(StringTable.Get(39218)) ? attachmentProperties[StringTable.Get(39218)] : null;

				if (isContactPhotoProperty != null && isContactPhotoProperty.Value != null)
				{
					ushort value = BitConverter.ToUInt16(isContactPhotoProperty.Value, 0);

					if (value > 0)
					{
						attachment.IsContactPhoto = true;
					}
				}

				// Attachment times reuse the message's creation and modification tags and the same
				// conversion, but write into the attachment.
				PropertyEntry attachmentCreationTimeProperty = attachmentProperties.ContainsKey(StringTable.Get(34589)) ? attachmentProperties[StringTable.Get(34589)] : null;

				if (attachmentCreationTimeProperty != null && attachmentCreationTimeProperty.Value != null)
				{
					uint low = BitConverter.ToUInt32(attachmentCreationTimeProperty.Value, 0);
					uint high = BitConverter.ToUInt32(attachmentCreationTimeProperty.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							attachment.CreationTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}

				PropertyEntry attachmentModificationTimeProperty = attachmentProperties.ContainsKey(StringTable.Get(34582)) ? attachmentProperties[StringTable.Get(34582)] : null;

				if (attachmentModificationTimeProperty != null && attachmentModificationTimeProperty.Value != null)
				{
					uint low = BitConverter.ToUInt32(attachmentModificationTimeProperty.Value, 0);
					uint high = BitConverter.ToUInt32(attachmentModificationTimeProperty.Value, 4);

					if (high > 0)
					{
						long fileTime = low + ((long)high << 32);
						DateTime postFiletime = new DateTime(1601, 1, 1);

						try
						{
							attachment.LastModificationTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}

				// All attachment streams are fetched first and applied below. String ones carry
				// stringTypeSuffix and binary ones do not. Each cast throws if a Storage sits
				// under that name.
				Stream additionalInfoStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39179)];
				Stream contentBaseStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39345) + stringTypeSuffix];
				Stream contentIdStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(38999) + stringTypeSuffix];
				Stream contentLocationStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39298) + stringTypeSuffix];
				Stream contentDispositionStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(38982) + stringTypeSuffix];
				Stream dataStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39414)];
				Stream encodingStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39184)];
				Stream extensionStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39029) + stringTypeSuffix];
				Stream fileNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39139) + stringTypeSuffix];
				Stream longFileNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(38930) + stringTypeSuffix];
				Stream longPathNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39012) + stringTypeSuffix];
				Stream mimeTagStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39397) + stringTypeSuffix];
				Stream pathNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39315) + stringTypeSuffix];
				Stream renderingStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39387)];
				Stream tagStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(38925)];
				Stream transportNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39328) + stringTypeSuffix];
				// The display name uses the same table entry as the message and recipient display
				// names.
				Stream attachmentDisplayNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(40351) + stringTypeSuffix];

				// When this entry is a substorage, it is kept whole as DataObjectStorage together
				// with the attachment's properties stream. Nothing inside it is parsed here.
				if (attachmentStorage.DirectoryEntries[StringTable.Get(38968)] != null)
				{
					if (attachmentStorage.DirectoryEntries[StringTable.Get(38968)] is Storage)
					{
						Storage dataObjectStorage = (Storage)attachmentStorage.DirectoryEntries[StringTable.Get(38968)];
						attachment.DataObjectStorage = dataObjectStorage;
						attachment.propertiesStream = attachmentPropertiesStream;
					}
				}

				if (additionalInfoStream != null && additionalInfoStream.Buffer != null)
				{
					attachment.AdditionalInfo = additionalInfoStream.Buffer;
				}

				if (contentBaseStream != null && contentBaseStream.Buffer != null)
				{
					attachment.ContentBase = messageEncoding.GetString(contentBaseStream.Buffer, 0, contentBaseStream.Buffer.Length);
				}

				if (contentIdStream != null && contentIdStream.Buffer != null)
				{
					attachment.ContentId = messageEncoding.GetString(contentIdStream.Buffer, 0, contentIdStream.Buffer.Length);
				}

				if (contentLocationStream != null && contentLocationStream.Buffer != null)
				{
					attachment.ContentLocation = messageEncoding.GetString(contentLocationStream.Buffer, 0, contentLocationStream.Buffer.Length);
				}

				if (contentDispositionStream != null && contentDispositionStream.Buffer != null)
				{
					attachment.ContentDisposition = messageEncoding.GetString(contentDispositionStream.Buffer, 0, contentDispositionStream.Buffer.Length);
				}

				if (dataStream != null && dataStream.Buffer != null)
				{
					// Data, Encoding, Rendering, Tag and AdditionalInfo keep the raw stream
					// buffers, without copying.
					attachment.Data = dataStream.Buffer;
				}

				if (encodingStream != null && encodingStream.Buffer != null)
				{
					attachment.Encoding = encodingStream.Buffer;
				}

				if (extensionStream != null && extensionStream.Buffer != null)
				{
					attachment.Extension = messageEncoding.GetString(extensionStream.Buffer, 0, extensionStream.Buffer.Length);
				}

				if (fileNameStream != null && fileNameStream.Buffer != null)
				{
					attachment.FileName = messageEncoding.GetString(fileNameStream.Buffer, 0, fileNameStream.Buffer.Length);
				}

				if (longFileNameStream != null && longFileNameStream.Buffer != null)
				{
					attachment.LongFileName = messageEncoding.GetString(longFileNameStream.Buffer, 0, longFileNameStream.Buffer.Length);
				}

				if (longPathNameStream != null && longPathNameStream.Buffer != null)
				{
					attachment.LongPathName = messageEncoding.GetString(longPathNameStream.Buffer, 0, longPathNameStream.Buffer.Length);
				}

				if (mimeTagStream != null && mimeTagStream.Buffer != null)
				{
					attachment.MimeTag = messageEncoding.GetString(mimeTagStream.Buffer, 0, mimeTagStream.Buffer.Length);
				}

				if (pathNameStream != null && pathNameStream.Buffer != null)
				{
					attachment.PathName = messageEncoding.GetString(pathNameStream.Buffer, 0, pathNameStream.Buffer.Length);
				}

				if (renderingStream != null && renderingStream.Buffer != null)
				{
					attachment.Rendering = renderingStream.Buffer;
				}

				if (tagStream != null && tagStream.Buffer != null)
				{
					attachment.Tag = tagStream.Buffer;
				}

				if (transportNameStream != null && transportNameStream.Buffer != null)
				{
					attachment.TransportName = messageEncoding.GetString(transportNameStream.Buffer, 0, transportNameStream.Buffer.Length);
				}

				if (attachmentDisplayNameStream != null && attachmentDisplayNameStream.Buffer != null)
				{
					attachment.DisplayName = messageEncoding.GetString(attachmentDisplayNameStream.Buffer, 0, attachmentDisplayNameStream.Buffer.Length);
				}

				// The attachment is added even if none of its streams were present.
				attachments.Add(attachment);
			}
		}
	}
}
