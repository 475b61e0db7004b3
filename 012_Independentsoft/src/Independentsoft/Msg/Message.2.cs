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
		/// Fills this message's fields from its compound-storage entries. The order matters: the
		/// text encoding is settled first, and every string read after that point decodes with it.
		/// Tags with no value are left at their current field values.
		/// </summary>
		private void LoadMessageProperties(DirectoryEntryList entryList, IDictionary<string, string> names)
		{
			// Named-property records start after a 24-byte header in an embedded message. A
			// top-level message has 8 more bytes, so its records start at offset 32.
			int index = 24;

			namedProperties = new Dictionary<string, NamedProperty>();
			// The header gives the recipient and attachment counts that drive the loops at the end
			// of this method. If the stream is missing, both counts stay 0 and no recipients or
			// attachments are read.
			Stream messageStream = (Stream)entryList[StringTable.Get(34634)];

			uint recipientCount = 0;
			uint attachmentCount = 0;

			if (messageStream != null)
			{
				uint reserved = BitConverter.ToUInt32(messageStream.Buffer, 0);
				uint reserved2 = BitConverter.ToUInt32(messageStream.Buffer, 4);
				uint nextRecipientId = BitConverter.ToUInt32(messageStream.Buffer, 8);
				uint nextAttachmentId = BitConverter.ToUInt32(messageStream.Buffer, 12);
				recipientCount = BitConverter.ToUInt32(messageStream.Buffer, 16);
				attachmentCount = BitConverter.ToUInt32(messageStream.Buffer, 20);
			}

			// Only a top-level message carries the two extra header words, so the record table of
			// an embedded message begins right at offset 24.
			if (!isEmbedded)
			{
				if (messageStream != null)
				{
					uint reserved3 = BitConverter.ToUInt32(messageStream.Buffer, 24);
					uint reserved4 = BitConverter.ToUInt32(messageStream.Buffer, 28);
				}

				index = 32;
			}

			if (messageStream != null && messageStream.Buffer != null)
			{
				// Each record is 16 bytes. The bound stops the loop before a record that would run
				// past the buffer, so trailing bytes shorter than 16 are ignored. For example, a
				// 32 + 40 byte buffer yields two records, at offsets 32 and 48.
				for (int offset = index; offset <= messageStream.Buffer.Length - 16; offset += 16)
				{
					byte[] data = new byte[16];
					Array.Copy(messageStream.Buffer, offset, data, 0, 16);

					NamedProperty property = new NamedProperty(data);

					// A nonzero length means the value lives in a separate substream named from
					// the property id. Otherwise the record carries no value bytes here, and Value
					// stays as NamedProperty set it.
					if (property.ValueLength > 0)
					{
						string name = StringTable.Get(34642) + String.Format(StringTable.Get(34607), property.Id);
						Stream propertyStream = (Stream)entryList[name];

						if (propertyStream != null)
						{
							// An empty or missing substream leaves Value unset, and every reader
							// below treats that as "property absent".
							if (propertyStream.Buffer != null && propertyStream.Buffer.Length > 0)
							{
								property.Value = new byte[propertyStream.Buffer.Length];
								Array.Copy(propertyStream.Buffer, 0, property.Value, 0, property.Value.Length);
							}
						}
					}

					string key = String.Format(StringTable.Get(34607), property.Id);

					// When an id repeats, the first record kept wins and later duplicates are
					// dropped silently.
					try
					{
						namedProperties.Add(key, property);
					}
					catch (ArgumentException)
					{
					}
				}
			}

			NamedProperty propertyAccessLevel = namedProperties.ContainsKey(StringTable.Get(34598)) ? namedProperties[StringTable.Get(34598)] : null;

			if (propertyAccessLevel != null && propertyAccessLevel.Value != null)
			{
				accessLevel = BitConverter.ToUInt32(propertyAccessLevel.Value, 0);
			}

			NamedProperty propertyFlagsValue = namedProperties.ContainsKey(StringTable.Get(34623)) ? namedProperties[StringTable.Get(34623)] : null;

			if (propertyFlagsValue != null && propertyFlagsValue.Value != null)
			{
				flagsValue = BitConverter.ToUInt32(propertyFlagsValue.Value, 0);
			}

			// The value from the second lookup takes priority over the first as the code page
			// source. The first is used only when the second is zero or missing.
			if (flagsValue > 0)
			{
				// Code page 1200 is remapped to 65000 before the encoding lookup.
				flagsValue = flagsValue == 1200 ? 65000u : flagsValue;

				// An unknown or unsupported code page leaves defaultEncoding unchanged instead of
				// failing the load.
				try
				{
					defaultEncoding = System.Text.Encoding.GetEncoding((int)flagsValue);
				}
				catch
				{
				}
			}
			else if (accessLevel > 0)
			{
				accessLevel = accessLevel == 1200 ? 65000u : accessLevel;

				try
				{
					defaultEncoding = System.Text.Encoding.GetEncoding((int)accessLevel);
				}
				catch
				{
				}
			}

			NamedProperty propertyStoreSupportMask = namedProperties.ContainsKey(StringTable.Get(34568)) ? namedProperties[StringTable.Get(34568)] : null;

			if (propertyStoreSupportMask != null && propertyStoreSupportMask.Value != null)
			{
				uint storeSupportMask = BitConverter.ToUInt32(propertyStoreSupportMask.Value, 0);
				storeSupportMasks = MsgEnumMapper.ToStoreSupportMasks(storeSupportMask);

				// When bit 0x40000 of the mask is set, it overrides any code page chosen above.
				// Strings then decode as UTF-16, and the type suffixes used to build stream names
				// switch to match.
				if ((storeSupportMask & 0x40000) == 0x40000)
				{
					defaultEncoding = System.Text.Encoding.Unicode;
					defaultCharsetText = StringTable.Get(34561);
					defaultFlagsValue = 31;
					defaultCodepageText = StringTable.Get(34566);
					defaultCodepage = 4127;
				}
			}

			// This is the byte length of the terminator in the final encoding, for example 2 for
			// UTF-16. It must be computed after the encoding is settled, because the multi-valued
			// string readers below strip exactly this many bytes from each value.
			int terminationLength = defaultEncoding.GetBytes(StringTable.Get(34587)).Length;

			NamedProperty propertyCreationTime = namedProperties.ContainsKey(StringTable.Get(34589)) ? namedProperties[StringTable.Get(34589)] : null;

			if (propertyCreationTime != null && propertyCreationTime.Value != null)
			{
				uint low = BitConverter.ToUInt32(propertyCreationTime.Value, 0);
				uint high = BitConverter.ToUInt32(propertyCreationTime.Value, 4);

				// A zero high word is treated as "no date", so the field keeps its previous value.
				if (high > 0)
				{
					// The two words form a FILETIME, counted in 100-nanosecond ticks from
					// 1601-01-01. For example, high = 1 and low = 0 give 4294967296 ticks, about
					// 429.5 seconds past that epoch. DateTime ticks use the same unit, so AddTicks
					// needs no scaling.
					long fileTime = low + ((long)high << 32);
					DateTime postFiletime = new DateTime(1601, 1, 1);

					// AddTicks throws for values beyond DateTime's range. Such a date is skipped,
					// and the field keeps its previous value.
					try
					{
						// The base date has an unspecified Kind, and ToLocalTime treats that as
						// UTC. The stored time is therefore taken as UTC and converted to the
						// machine's local zone.
						creationTime = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			NamedProperty propertyLastModificationTime = namedProperties.ContainsKey(StringTable.Get(34582)) ? namedProperties[StringTable.Get(34582)] : null;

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

			NamedProperty propertyClientSubmitTime = namedProperties.ContainsKey(StringTable.Get(34799)) ? namedProperties[StringTable.Get(34799)] : null;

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
						clientSubmitTime = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			NamedProperty propertyClientSubmitTimeValue = namedProperties.ContainsKey(StringTable.Get(34808)) ? namedProperties[StringTable.Get(34808)] : null;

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
						clientSubmitTimeValue = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			NamedProperty propertyDeferredDeliveryTime = namedProperties.ContainsKey(StringTable.Get(34801)) ? namedProperties[StringTable.Get(34801)] : null;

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
						deferredDeliveryTimeValue = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			NamedProperty propertyProviderSubmitTime = namedProperties.ContainsKey(StringTable.Get(34762)) ? namedProperties[StringTable.Get(34762)] : null;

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
						providerSubmitTimeValue = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			NamedProperty propertyReportTime = namedProperties.ContainsKey(StringTable.Get(34755)) ? namedProperties[StringTable.Get(34755)] : null;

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
						reportTimeValue = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			NamedProperty propertyLastVerbExecutionTime = namedProperties.ContainsKey(StringTable.Get(34780)) ? namedProperties[StringTable.Get(34780)] : null;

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
						lastVerbExecutionTimeValue = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			NamedProperty propertyIconIndex = namedProperties.ContainsKey(StringTable.Get(34773)) ? namedProperties[StringTable.Get(34773)] : null;

			if (propertyIconIndex != null && propertyIconIndex.Value != null)
			{
				iconIndex = BitConverter.ToUInt32(propertyIconIndex.Value, 0);
			}

			NamedProperty propertyResponseFlags = namedProperties.ContainsKey(StringTable.Get(34734)) ? namedProperties[StringTable.Get(34734)] : null;

			if (propertyResponseFlags != null && propertyResponseFlags.Value != null)
			{
				responseFlagsValue = BitConverter.ToUInt32(propertyResponseFlags.Value, 0);
			}

			NamedProperty propertyMessageFlags = namedProperties.ContainsKey(StringTable.Get(34727)) ? namedProperties[StringTable.Get(34727)] : null;

			if (propertyMessageFlags != null && propertyMessageFlags.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyMessageFlags.Value, 0);
				messageFlags = MsgEnumMapper.ToMessageFlags(value);
			}

			NamedProperty propertyIsHidden = namedProperties.ContainsKey(StringTable.Get(34736)) ? namedProperties[StringTable.Get(34736)] : null;

			if (propertyIsHidden != null && propertyIsHidden.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyIsHidden.Value, 0);

				if (value > 0)
				{
					isHidden = true;
				}
			}

			NamedProperty propertyHasAttachmentsFlag = namedProperties.ContainsKey(StringTable.Get(34697)) ? namedProperties[StringTable.Get(34697)] : null;

			if (propertyHasAttachmentsFlag != null && propertyHasAttachmentsFlag.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyHasAttachmentsFlag.Value, 0);

				if (value > 0)
				{
					hasAttachmentsFlag = true;
				}
			}

			NamedProperty propertyIsDraft = namedProperties.ContainsKey(StringTable.Get(34690)) ? namedProperties[StringTable.Get(34690)] : null;

			if (propertyIsDraft != null && propertyIsDraft.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyIsDraft.Value, 0);

				if (value > 0)
				{
					isDraft = true;
				}
			}

			NamedProperty propertyDisableFullFidelity = namedProperties.ContainsKey(StringTable.Get(34715)) ? namedProperties[StringTable.Get(34715)] : null;

			if (propertyDisableFullFidelity != null && propertyDisableFullFidelity.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyDisableFullFidelity.Value, 0);

				if (value > 0)
				{
					disableFullFidelity = true;
				}
			}

			NamedProperty propertyHasAttachment = namedProperties.ContainsKey(StringTable.Get(34708)) ? namedProperties[StringTable.Get(34708)] : null;

			if (propertyHasAttachment != null && propertyHasAttachment.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyHasAttachment.Value, 0);

				if (value > 0)
				{
					hasAttachment = true;
				}
			}

			NamedProperty propertyDeliveryReceiptRequested = namedProperties.ContainsKey(StringTable.Get(34413)) ? namedProperties[StringTable.Get(34413)] : null;

			if (propertyDeliveryReceiptRequested != null && propertyDeliveryReceiptRequested.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyDeliveryReceiptRequested.Value, 0);

				if (value > 0)
				{
					isDeliveryReceiptRequested = true;
				}
			}

			NamedProperty propertyReadReceiptRequested = namedProperties.ContainsKey(StringTable.Get(34406)) ? namedProperties[StringTable.Get(34406)] : null;

			if (propertyReadReceiptRequested != null && propertyReadReceiptRequested.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyReadReceiptRequested.Value, 0);

				if (value > 0)
				{
					isReadReceiptRequested = true;
				}
			}

			NamedProperty propertyDeliveryReportRequested = namedProperties.ContainsKey(StringTable.Get(34431)) ? namedProperties[StringTable.Get(34431)] : null;

			if (propertyDeliveryReportRequested != null && propertyDeliveryReportRequested.Value != null)
			{
				ushort value = BitConverter.ToUInt16(propertyDeliveryReportRequested.Value, 0);

				if (value > 0)
				{
					deliveryReportRequested = true;
				}
			}

			NamedProperty propertySensitivity = namedProperties.ContainsKey(StringTable.Get(34376)) ? namedProperties[StringTable.Get(34376)] : null;

			if (propertySensitivity != null && propertySensitivity.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertySensitivity.Value, 0);
				sensitivity = MsgEnumMapper.ToSensitivity(value);
			}

			NamedProperty propertyLastVerbExecuted = namedProperties.ContainsKey(StringTable.Get(34369)) ? namedProperties[StringTable.Get(34369)] : null;

			if (propertyLastVerbExecuted != null && propertyLastVerbExecuted.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyLastVerbExecuted.Value, 0);
				lastVerbExecuted = MsgEnumMapper.ToLastVerbExecuted(value);
			}

			NamedProperty propertyImportance = namedProperties.ContainsKey(StringTable.Get(34394)) ? namedProperties[StringTable.Get(34394)] : null;

			if (propertyImportance != null && propertyImportance.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyImportance.Value, 0);
				importance = MsgEnumMapper.ToImportance(value);
			}

			NamedProperty propertyPriority = namedProperties.ContainsKey(StringTable.Get(34387)) ? namedProperties[StringTable.Get(34387)] : null;

			if (propertyPriority != null && propertyPriority.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyPriority.Value, 0);
				priority = MsgEnumMapper.ToPriority(value);
			}

			NamedProperty propertyFlagIcon = namedProperties.ContainsKey(StringTable.Get(34348)) ? namedProperties[StringTable.Get(34348)] : null;

			if (propertyFlagIcon != null && propertyFlagIcon.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyFlagIcon.Value, 0);
				flagIcon = MsgEnumMapper.ToFlagIcon(value);
			}

			NamedProperty propertyFlagStatus = namedProperties.ContainsKey(StringTable.Get(34341)) ? namedProperties[StringTable.Get(34341)] : null;

			if (propertyFlagStatus != null && propertyFlagStatus.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyFlagStatus.Value, 0);
				flagStatus = MsgEnumMapper.ToFlagStatus(value);
			}

			NamedProperty propertyObjectType = namedProperties.ContainsKey(StringTable.Get(34366)) ? namedProperties[StringTable.Get(34366)] : null;

			if (propertyObjectType != null && propertyObjectType.Value != null)
			{
				uint value = BitConverter.ToUInt32(propertyObjectType.Value, 0);
				objectType = MsgEnumMapper.ToObjectType(value);
			}

			// Named properties are found in two steps. First, names maps the set and id to a
			// mapped tag prefix. Then that prefix plus a type suffix is the key into
			// namedProperties. If either step misses, the field is left untouched.
			string lastVerbTextEntryId = MimeCodec.FormatEntryId(34132, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(lastVerbTextEntryId) && names[lastVerbTextEntryId] != null)
			{
				// The suffix depends on the string encoding chosen above. A file whose strings
				// were written in the other width will therefore not match here.
				string key = names[lastVerbTextEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					// The whole buffer is decoded, so any terminator stored in a single-valued
					// string is kept in the result.
					lastVerbText = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string lastVerbValueEntryId = MimeCodec.FormatEntryId(34130, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(lastVerbValueEntryId) && names[lastVerbValueEntryId] != null)
			{
				string key = names[lastVerbValueEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					lastVerbValue = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string commonStartEntryId = MimeCodec.FormatEntryId(34070, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(commonStartEntryId) && names[commonStartEntryId] != null)
			{
				string key = names[commonStartEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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

			string commonEndEntryId = MimeCodec.FormatEntryId(34071, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(commonEndEntryId) && names[commonEndEntryId] != null)
			{
				string key = names[commonEndEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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

			string dueTimeEntryId = MimeCodec.FormatEntryId(34144, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(dueTimeEntryId) && names[dueTimeEntryId] != null)
			{
				string key = names[dueTimeEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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
							dueTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string categoryListEntryId = MimeCodec.FormatEntryId(34105, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(categoryListEntryId) && names[categoryListEntryId] != null)
			{
				string key = names[categoryListEntryId] + defaultCodepageText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				// In a multi-valued string property, the header value holds 4 bytes per element,
				// so the element count is ValueLength / 4. For example, ValueLength 12 gives 3
				// elements, read from substreams indexed 0, 1 and 2.
				if (property != null && property.Value != null)
				{
					uint count = property.ValueLength / 4;
					categoryList = new List<string>();

					for (int i = 0; i < count; i++)
					{
						string streamName = StringTable.Get(34642) + key + StringTable.Get(35193) + String.Format(StringTable.Get(34607), i);
						Stream valueStream = (Stream)entryList[streamName];

						// A missing element stream, or one shorter than the terminator, is
						// skipped. The list then holds fewer items than count, and the indexes of
						// later items shift down.
						if (valueStream != null && valueStream.Buffer != null && valueStream.Buffer.Length >= terminationLength)
						{
							// The trailing terminator is cut off. With UTF-16, a 10-byte stream
							// yields 4 characters.
							categoryList.Add(defaultEncoding.GetString(valueStream.Buffer, 0, valueStream.Buffer.Length - terminationLength));
						}
					}
				}
			}

			string contactNamesEntryId = MimeCodec.FormatEntryId(34106, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(contactNamesEntryId) && names[contactNamesEntryId] != null)
			{
				string key = names[contactNamesEntryId] + defaultCodepageText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint count = property.ValueLength / 4;
					contactNames = new List<string>();

					for (int i = 0; i < count; i++)
					{
						string streamName = StringTable.Get(34642) + key + StringTable.Get(35193) + String.Format(StringTable.Get(34607), i);
						Stream valueStream = (Stream)entryList[streamName];

						if (valueStream != null && valueStream.Buffer != null && valueStream.Buffer.Length >= terminationLength)
						{
							contactNames.Add(defaultEncoding.GetString(valueStream.Buffer, 0, valueStream.Buffer.Length - terminationLength));
						}
					}
				}
			}

			string ignoredListEntryId = MimeCodec.FormatEntryIdFromString(StringTable.Get(36651), StandardPropertySet.PublicStrings);

			if (names != null && names.ContainsKey(ignoredListEntryId) && names[ignoredListEntryId] != null)
			{
				string key = names[ignoredListEntryId] + defaultCodepageText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint count = property.ValueLength / 4;
					ignoredList = new List<string>();

					for (int i = 0; i < count; i++)
					{
						string streamName = StringTable.Get(34642) + key + StringTable.Get(35193) + String.Format(StringTable.Get(34607), i);
						Stream valueStream = (Stream)entryList[streamName];
						// The terminator length is copied per element, but it is the same value
						// used by the other multi-valued readers.
						int valueTerminationLength = terminationLength;

						if (valueStream != null && valueStream.Buffer != null && valueStream.Buffer.Length >= valueTerminationLength)
						{
							ignoredList.Add(defaultEncoding.GetString(valueStream.Buffer, 0, valueStream.Buffer.Length - valueTerminationLength));
						}
					}
				}
			}

			string billingInformationEntryId = MimeCodec.FormatEntryId(34101, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(billingInformationEntryId) && names[billingInformationEntryId] != null)
			{
				string key = names[billingInformationEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					billingInformation = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string mileageEntryId = MimeCodec.FormatEntryId(34100, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(mileageEntryId) && names[mileageEntryId] != null)
			{
				string key = names[mileageEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					mileage = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string internetAccountNameEntryId = MimeCodec.FormatEntryId(34176, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(internetAccountNameEntryId) && names[internetAccountNameEntryId] != null)
			{
				string key = names[internetAccountNameEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					internetAccountName = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string locationNamesEntryId = MimeCodec.FormatEntryId(34079, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(locationNamesEntryId) && names[locationNamesEntryId] != null)
			{
				string key = names[locationNamesEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					locationNames = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string isPrivateEntryId = MimeCodec.FormatEntryId(34054, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(isPrivateEntryId) && names[isPrivateEntryId] != null)
			{
				string key = names[isPrivateEntryId] + StringTable.Get(34305);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isPrivate = true;
					}
				}
			}

			string isResponseRequestedEntryId = MimeCodec.FormatEntryId(34076, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(isResponseRequestedEntryId) && names[isResponseRequestedEntryId] != null)
			{
				string key = names[isResponseRequestedEntryId] + StringTable.Get(34305);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isResponseRequested = true;
					}
				}
			}

			string isPrivate2EntryId = MimeCodec.FormatEntryId(34078, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(isPrivate2EntryId) && names[isPrivate2EntryId] != null)
			{
				string key = names[isPrivate2EntryId] + StringTable.Get(34305);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isPrivate2 = true;
					}
				}
			}

			string appointmentStartEntryId = MimeCodec.FormatEntryId(33293, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(appointmentStartEntryId) && names[appointmentStartEntryId] != null)
			{
				string key = names[appointmentStartEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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

			string appointmentEndEntryId = MimeCodec.FormatEntryId(33294, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(appointmentEndEntryId) && names[appointmentEndEntryId] != null)
			{
				string key = names[appointmentEndEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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

			string contactNameEntryId = MimeCodec.FormatEntryId(33288, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(contactNameEntryId) && names[contactNameEntryId] != null)
			{
				string key = names[contactNameEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					contactName = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			// This is the same property set as the one read by the guid lookup further down,
			// identified by its raw 16-byte value instead of a named set.
			string appointmentMessageClassEntryId = MimeCodec.FormatEntryId(36, new byte[] { 144, 218, 216, 110, 11, 69, 27, 16, 152, 218, 0, 170, 0, 63, 19, 5 });

			if (names != null && names.ContainsKey(appointmentMessageClassEntryId) && names[appointmentMessageClassEntryId] != null)
			{
				string key = names[appointmentMessageClassEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					appointmentMessageClass = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string contactPhoneEntryId = MimeCodec.FormatEntryId(33332, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(contactPhoneEntryId) && names[contactPhoneEntryId] != null)
			{
				string key = names[contactPhoneEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					contactPhone = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string contactUrlEntryId = MimeCodec.FormatEntryId(33330, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(contactUrlEntryId) && names[contactUrlEntryId] != null)
			{
				string key = names[contactUrlEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					contactUrl = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string appointmentRecurrenceEntryId = MimeCodec.FormatEntryId(33302, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(appointmentRecurrenceEntryId) && names[appointmentRecurrenceEntryId] != null)
			{
				string key = names[appointmentRecurrenceEntryId] + StringTable.Get(34310);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					// The recurrence blob is parsed by RecurrencePattern, which receives the raw
					// bytes unchanged.
					recurrencePattern = new RecurrencePattern(property.Value);
				}
			}

			// This read comes after the appointment recurrence. When both are present, the task
			// pattern replaces the appointment one.
			string taskRecurrenceEntryId = MimeCodec.FormatEntryId(33046, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(taskRecurrenceEntryId) && names[taskRecurrenceEntryId] != null)
			{
				string key = names[taskRecurrenceEntryId] + StringTable.Get(34310);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					recurrencePattern = new RecurrencePattern(property.Value);
				}
			}

			string busyStatusEntryId = MimeCodec.FormatEntryId(33285, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(busyStatusEntryId) && names[busyStatusEntryId] != null)
			{
				string key = names[busyStatusEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					busyStatus = MsgEnumMapper.ToBusyStatus(value);
				}
			}

			string meetingStatusEntryId = MimeCodec.FormatEntryId(33303, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(meetingStatusEntryId) && names[meetingStatusEntryId] != null)
			{
				string key = names[meetingStatusEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					meetingStatus = MsgEnumMapper.ToMeetingStatus(value);
				}
			}

			string responseStatusEntryId = MimeCodec.FormatEntryId(33304, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(responseStatusEntryId) && names[responseStatusEntryId] != null)
			{
				string key = names[responseStatusEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					responseStatus = MsgEnumMapper.ToResponseStatus(value);
				}
			}

			string recurrenceTypeEntryId = MimeCodec.FormatEntryId(33329, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(recurrenceTypeEntryId) && names[recurrenceTypeEntryId] != null)
			{
				string key = names[recurrenceTypeEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					recurrenceType = MsgEnumMapper.ToRecurrenceType(value);
				}
			}

			string guidEntryId = MimeCodec.FormatEntryId(3, new byte[] { 144, 218, 216, 110, 11, 69, 27, 16, 152, 218, 0, 170, 0, 63, 19, 5 });

			if (names != null && names.ContainsKey(guidEntryId) && names[guidEntryId] != null)
			{
				string key = names[guidEntryId] + StringTable.Get(34310);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					guid = property.Value;
				}
			}

			string labelEntryId = MimeCodec.FormatEntryId(33300, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(labelEntryId) && names[labelEntryId] != null)
			{
				string key = names[labelEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					label = BitConverter.ToInt32(property.Value, 0);
				}
			}

			string durationEntryId = MimeCodec.FormatEntryId(33299, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(durationEntryId) && names[durationEntryId] != null)
			{
				string key = names[durationEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					duration = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string ownerEntryId = MimeCodec.FormatEntryId(33055, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(ownerEntryId) && names[ownerEntryId] != null)
			{
				string key = names[ownerEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					owner = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string delegatorEntryId = MimeCodec.FormatEntryId(33057, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(delegatorEntryId) && names[delegatorEntryId] != null)
			{
				string key = names[delegatorEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					delegator = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string percentComplete2EntryId = MimeCodec.FormatEntryId(33026, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(percentComplete2EntryId) && names[percentComplete2EntryId] != null)
			{
				string key = names[percentComplete2EntryId] + StringTable.Get(34331);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					// The stored value is a fraction and is scaled to a percentage here. For
					// example, 0.25 becomes 25.
					percentComplete2 = BitConverter.ToDouble(property.Value, 0);
					percentComplete2 *= 100d;
				}
			}

			string actualWorkEntryId = MimeCodec.FormatEntryId(33040, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(actualWorkEntryId) && names[actualWorkEntryId] != null)
			{
				string key = names[actualWorkEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					actualWork = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string taskSizeEntryId = MimeCodec.FormatEntryId(33041, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(taskSizeEntryId) && names[taskSizeEntryId] != null)
			{
				string key = names[taskSizeEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					taskSize = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string isTaskCompleteEntryId = MimeCodec.FormatEntryId(33027, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(isTaskCompleteEntryId) && names[isTaskCompleteEntryId] != null)
			{
				string key = names[isTaskCompleteEntryId] + StringTable.Get(34305);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isTaskComplete = true;
					}
				}
			}

			string isCompleteEntryId = MimeCodec.FormatEntryId(33052, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(isCompleteEntryId) && names[isCompleteEntryId] != null)
			{
				string key = names[isCompleteEntryId] + StringTable.Get(34305);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isComplete = true;
					}
				}
			}

			string isAllDayEventEntryId = MimeCodec.FormatEntryId(33315, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(isAllDayEventEntryId) && names[isAllDayEventEntryId] != null)
			{
				string key = names[isAllDayEventEntryId] + StringTable.Get(34305);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isAllDayEvent = true;
					}
				}
			}

			string isAllDayEvent2EntryId = MimeCodec.FormatEntryId(33301, StandardPropertySet.Appointment);

			if (names != null && names.ContainsKey(isAllDayEvent2EntryId) && names[isAllDayEvent2EntryId] != null)
			{
				string key = names[isAllDayEvent2EntryId] + StringTable.Get(34305);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isAllDayEvent2 = true;
					}
				}
			}

			string isMeetingEntryId = MimeCodec.FormatEntryId(34051, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(isMeetingEntryId) && names[isMeetingEntryId] != null)
			{
				string key = names[isMeetingEntryId] + StringTable.Get(34305);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						isMeeting = true;
					}
				}
			}

			string dateCompletedTimeEntryId = MimeCodec.FormatEntryId(34050, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(dateCompletedTimeEntryId) && names[dateCompletedTimeEntryId] != null)
			{
				string key = names[dateCompletedTimeEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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
							dateCompletedTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string percentCompleteEntryId = MimeCodec.FormatEntryId(34049, StandardPropertySet.Common);

			if (names != null && names.ContainsKey(percentCompleteEntryId) && names[percentCompleteEntryId] != null)
			{
				string key = names[percentCompleteEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					percentComplete = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string occurrenceStartEntryId = MimeCodec.FormatEntryId(33028, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(occurrenceStartEntryId) && names[occurrenceStartEntryId] != null)
			{
				string key = names[occurrenceStartEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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
							occurrenceStartTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string occurrenceEndEntryId = MimeCodec.FormatEntryId(33029, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(occurrenceEndEntryId) && names[occurrenceEndEntryId] != null)
			{
				string key = names[occurrenceEndEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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
							occurrenceEndTime = postFiletime.AddTicks(fileTime).ToLocalTime();
						}
						catch (Exception)
						{
						}
					}
				}
			}

			string dateCompletedEntryId = MimeCodec.FormatEntryId(33039, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(dateCompletedEntryId) && names[dateCompletedEntryId] != null)
			{
				string key = names[dateCompletedEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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

			string taskStatusEntryId = MimeCodec.FormatEntryId(33025, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(taskStatusEntryId) && names[taskStatusEntryId] != null)
			{
				string key = names[taskStatusEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					taskStatus = MsgEnumMapper.ToTaskStatus(value);
				}
			}

			string taskOwnershipEntryId = MimeCodec.FormatEntryId(33065, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(taskOwnershipEntryId) && names[taskOwnershipEntryId] != null)
			{
				string key = names[taskOwnershipEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					taskOwnership = MsgEnumMapper.ToTaskOwnership(value);
				}
			}

			string taskDelegationStateEntryId = MimeCodec.FormatEntryId(33066, StandardPropertySet.Task);

			if (names != null && names.ContainsKey(taskDelegationStateEntryId) && names[taskDelegationStateEntryId] != null)
			{
				string key = names[taskDelegationStateEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					taskDelegationState = MsgEnumMapper.ToTaskDelegationState(value);
				}
			}

			string noteTopEntryId = MimeCodec.FormatEntryId(35589, StandardPropertySet.Note);

			if (names != null && names.ContainsKey(noteTopEntryId) && names[noteTopEntryId] != null)
			{
				string key = names[noteTopEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					noteTop = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string noteLeftEntryId = MimeCodec.FormatEntryId(35588, StandardPropertySet.Note);

			if (names != null && names.ContainsKey(noteLeftEntryId) && names[noteLeftEntryId] != null)
			{
				string key = names[noteLeftEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					noteLeft = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string noteHeightEntryId = MimeCodec.FormatEntryId(35587, StandardPropertySet.Note);

			if (names != null && names.ContainsKey(noteHeightEntryId) && names[noteHeightEntryId] != null)
			{
				string key = names[noteHeightEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					noteHeight = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string noteWidthEntryId = MimeCodec.FormatEntryId(35586, StandardPropertySet.Note);

			if (names != null && names.ContainsKey(noteWidthEntryId) && names[noteWidthEntryId] != null)
			{
				string key = names[noteWidthEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					noteWidth = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			string noteColorEntryId = MimeCodec.FormatEntryId(35584, StandardPropertySet.Note);

			if (names != null && names.ContainsKey(noteColorEntryId) && names[noteColorEntryId] != null)
			{
				string key = names[noteColorEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					noteColor = MsgEnumMapper.ToNoteColor(value);
				}
			}

			string journalStartEntryId = MimeCodec.FormatEntryId(34566, StandardPropertySet.Journal);

			if (names != null && names.ContainsKey(journalStartEntryId) && names[journalStartEntryId] != null)
			{
				string key = names[journalStartEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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

			string journalEndEntryId = MimeCodec.FormatEntryId(34568, StandardPropertySet.Journal);

			if (names != null && names.ContainsKey(journalEndEntryId) && names[journalEndEntryId] != null)
			{
				string key = names[journalEndEntryId] + StringTable.Get(34316);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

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

			string journalTypeEntryId = MimeCodec.FormatEntryId(34560, StandardPropertySet.Journal);

			if (names != null && names.ContainsKey(journalTypeEntryId) && names[journalTypeEntryId] != null)
			{
				string key = names[journalTypeEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					journalType = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string journalTypeDescriptionEntryId = MimeCodec.FormatEntryId(34578, StandardPropertySet.Journal);

			if (names != null && names.ContainsKey(journalTypeDescriptionEntryId) && names[journalTypeDescriptionEntryId] != null)
			{
				string key = names[journalTypeDescriptionEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					journalTypeDescription = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string journalDurationEntryId = MimeCodec.FormatEntryId(34567, StandardPropertySet.Journal);

			if (names != null && names.ContainsKey(journalDurationEntryId) && names[journalDurationEntryId] != null)
			{
				string key = names[journalDurationEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					journalDuration = BitConverter.ToUInt32(property.Value, 0);
				}
			}

			NamedProperty propertyBirthday = namedProperties.ContainsKey(StringTable.Get(34320)) ? namedProperties[StringTable.Get(34320)] : null;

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

			// The key and the element stream names below are built from two different table
			// entries. The count comes from the first, and the element values are read from
			// streams named after the second.
			NamedProperty propertyChildrenNames = namedProperties.ContainsKey(StringTable.Get(34537) + defaultCodepageText) ? namedProperties[StringTable.Get(34537) + defaultCodepageText] : null;

			if (propertyChildrenNames != null && propertyChildrenNames.Value != null)
			{
				uint count = propertyChildrenNames.ValueLength / 4;
				childrenNames = new List<string>();

				for (int i = 0; i < count; i++)
				{
					string streamName = StringTable.Get(34542) + defaultCodepageText + StringTable.Get(35193) + String.Format(StringTable.Get(34607), i);
					Stream valueStream = (Stream)entryList[streamName];

					if (valueStream != null && valueStream.Buffer != null && valueStream.Buffer.Length >= terminationLength)
					{
						childrenNames.Add(defaultEncoding.GetString(valueStream.Buffer, 0, valueStream.Buffer.Length - terminationLength));
					}
				}
			}

			NamedProperty propertyLastModifiedDate = namedProperties.ContainsKey(StringTable.Get(34559)) ? namedProperties[StringTable.Get(34559)] : null;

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
						lastModifiedDate = postFiletime.AddTicks(fileTime).ToLocalTime();
					}
					catch (Exception)
					{
					}
				}
			}

			NamedProperty propertyGender = namedProperties.ContainsKey(StringTable.Get(34504)) ? namedProperties[StringTable.Get(34504)] : null;

			if (propertyGender != null && propertyGender.Value != null)
			{
				// This value is read as a signed 16-bit number, unlike the other small flags,
				// which are read as unsigned.
				short value = BitConverter.ToInt16(propertyGender.Value, 0);
				gender = MsgEnumMapper.ToGender(value);
			}

			string selectedMailingAddressEntryId = MimeCodec.FormatEntryId(32802, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(selectedMailingAddressEntryId) && names[selectedMailingAddressEntryId] != null)
			{
				string key = names[selectedMailingAddressEntryId] + StringTable.Get(34359);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					uint value = BitConverter.ToUInt32(property.Value, 0);
					selectedMailingAddress = MsgEnumMapper.ToSelectedMailingAddress(value);
				}
			}

			string contactHasPictureEntryId = MimeCodec.FormatEntryId(32789, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(contactHasPictureEntryId) && names[contactHasPictureEntryId] != null)
			{
				string key = names[contactHasPictureEntryId] + StringTable.Get(34305);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					ushort value = BitConverter.ToUInt16(property.Value, 0);

					if (value > 0)
					{
						contactHasPicture = true;
					}
				}
			}

			string bccNamesEntryId = MimeCodec.FormatEntryId(32773, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(bccNamesEntryId) && names[bccNamesEntryId] != null)
			{
				string key = names[bccNamesEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					bccNames = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string ccNamesEntryId = MimeCodec.FormatEntryId(32866, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(ccNamesEntryId) && names[ccNamesEntryId] != null)
			{
				string key = names[ccNamesEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					ccNames = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string internetFreeBusyAddressEntryId = MimeCodec.FormatEntryId(32984, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(internetFreeBusyAddressEntryId) && names[internetFreeBusyAddressEntryId] != null)
			{
				string key = names[internetFreeBusyAddressEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					internetFreeBusyAddress = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressEntryId = MimeCodec.FormatEntryId(32795, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressEntryId) && names[businessAddressEntryId] != null)
			{
				string key = names[businessAddressEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddress = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressStreetEntryId = MimeCodec.FormatEntryId(32837, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressStreetEntryId) && names[businessAddressStreetEntryId] != null)
			{
				string key = names[businessAddressStreetEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddressStreet = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressCityEntryId = MimeCodec.FormatEntryId(32838, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressCityEntryId) && names[businessAddressCityEntryId] != null)
			{
				string key = names[businessAddressCityEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddressCity = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressStateEntryId = MimeCodec.FormatEntryId(32839, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressStateEntryId) && names[businessAddressStateEntryId] != null)
			{
				string key = names[businessAddressStateEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddressState = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressPostalCodeEntryId = MimeCodec.FormatEntryId(32840, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressPostalCodeEntryId) && names[businessAddressPostalCodeEntryId] != null)
			{
				string key = names[businessAddressPostalCodeEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddressPostalCode = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string businessAddressCountryEntryId = MimeCodec.FormatEntryId(32841, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(businessAddressCountryEntryId) && names[businessAddressCountryEntryId] != null)
			{
				string key = names[businessAddressCountryEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					businessAddressCountry = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string homeAddressEntryId = MimeCodec.FormatEntryId(32794, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(homeAddressEntryId) && names[homeAddressEntryId] != null)
			{
				string key = names[homeAddressEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					homeAddress = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string otherAddressEntryId = MimeCodec.FormatEntryId(32796, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(otherAddressEntryId) && names[otherAddressEntryId] != null)
			{
				string key = names[otherAddressEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					otherAddress = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email1AddressEntryId = MimeCodec.FormatEntryId(32899, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email1AddressEntryId) && names[email1AddressEntryId] != null)
			{
				string key = names[email1AddressEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email1Address = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email2AddressEntryId = MimeCodec.FormatEntryId(32915, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email2AddressEntryId) && names[email2AddressEntryId] != null)
			{
				string key = names[email2AddressEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email2Address = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email3AddressEntryId = MimeCodec.FormatEntryId(32931, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email3AddressEntryId) && names[email3AddressEntryId] != null)
			{
				string key = names[email3AddressEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email3Address = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email1DisplayNameEntryId = MimeCodec.FormatEntryId(32900, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email1DisplayNameEntryId) && names[email1DisplayNameEntryId] != null)
			{
				string key = names[email1DisplayNameEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email1DisplayName = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email2DisplayNameEntryId = MimeCodec.FormatEntryId(32916, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email2DisplayNameEntryId) && names[email2DisplayNameEntryId] != null)
			{
				string key = names[email2DisplayNameEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email2DisplayName = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email3DisplayNameEntryId = MimeCodec.FormatEntryId(32932, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email3DisplayNameEntryId) && names[email3DisplayNameEntryId] != null)
			{
				string key = names[email3DisplayNameEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email3DisplayName = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email1DisplayAsEntryId = MimeCodec.FormatEntryId(32896, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email1DisplayAsEntryId) && names[email1DisplayAsEntryId] != null)
			{
				string key = names[email1DisplayAsEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email1DisplayAs = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email2DisplayAsEntryId = MimeCodec.FormatEntryId(32912, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email2DisplayAsEntryId) && names[email2DisplayAsEntryId] != null)
			{
				string key = names[email2DisplayAsEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email2DisplayAs = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email3DisplayAsEntryId = MimeCodec.FormatEntryId(32928, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email3DisplayAsEntryId) && names[email3DisplayAsEntryId] != null)
			{
				string key = names[email3DisplayAsEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email3DisplayAs = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string deferredDeliveryTextEntryId = MimeCodec.FormatEntryId(32898, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(deferredDeliveryTextEntryId) && names[deferredDeliveryTextEntryId] != null)
			{
				string key = names[deferredDeliveryTextEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					deferredDeliveryText = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email2TypeEntryId = MimeCodec.FormatEntryId(32914, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email2TypeEntryId) && names[email2TypeEntryId] != null)
			{
				string key = names[email2TypeEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email2Type = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email3TypeEntryId = MimeCodec.FormatEntryId(32930, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email3TypeEntryId) && names[email3TypeEntryId] != null)
			{
				string key = names[email3TypeEntryId] + defaultCharsetText;
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email3Type = defaultEncoding.GetString(property.Value, 0, property.Value.Length);
				}
			}

			string email1EntryIdPropertyId = MimeCodec.FormatEntryId(32901, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email1EntryIdPropertyId) && names[email1EntryIdPropertyId] != null)
			{
				string key = names[email1EntryIdPropertyId] + StringTable.Get(34310);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email1EntryId = property.Value;
				}
			}

			string email2EntryIdPropertyId = MimeCodec.FormatEntryId(32917, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email2EntryIdPropertyId) && names[email2EntryIdPropertyId] != null)
			{
				string key = names[email2EntryIdPropertyId] + StringTable.Get(34310);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email2EntryId = property.Value;
				}
			}

			string email3EntryIdPropertyId = MimeCodec.FormatEntryId(32933, StandardPropertySet.Address);

			if (names != null && names.ContainsKey(email3EntryIdPropertyId) && names[email3EntryIdPropertyId] != null)
			{
				string key = names[email3EntryIdPropertyId] + StringTable.Get(34310);
				NamedProperty property = namedProperties.ContainsKey(key) ? namedProperties[key] : null;

				if (property != null && property.Value != null)
				{
					email3EntryId = property.Value;
				}
			}

			// Each custom property is matched by id or by name within its property set. A tag that
			// is not an ExtendedPropertyId is cast to ExtendedPropertyName.
			for (int i = 0; i < extendedProperties.Count; i++)
			{
				string extendedEntryId = null;

				if (extendedProperties[i].Tag is ExtendedPropertyId)
				{
					ExtendedPropertyId tagId = (ExtendedPropertyId)extendedProperties[i].Tag;
					extendedEntryId = MimeCodec.FormatEntryId((uint)tagId.Id, tagId.Guid);
				}
				else
				{
					ExtendedPropertyName tagName = (ExtendedPropertyName)extendedProperties[i].Tag;
					extendedEntryId = MimeCodec.FormatEntryIdFromString(tagName.Name, tagName.Guid);
				}

				if (names != null && names.ContainsKey(extendedEntryId) && names[extendedEntryId] != null)
				{
					string prefix = names[extendedEntryId];

					// Every stored key that starts with the mapped prefix is applied in turn, so
					// the last match in dictionary order decides the final Type and Value.
					foreach (string propertyKey in namedProperties.Keys)
					{
						if (propertyKey.StartsWith(prefix))
						{
							NamedProperty property = namedProperties[propertyKey];
							extendedProperties[i].Tag.Type = property.Type;

							if (extendedProperties[i].Tag.Type == PropertyType.MultipleBinary)
							{
								// The suffix is appended to prefix inside the loop, so it also
								// changes the string that later keys are tested against.
								prefix += StringTable.Get(34497);

								if (property != null && property.Value != null)
								{
									// For multi-valued binary, the header value holds 8 bytes per
									// element. For example, ValueLength 16 means 2 element
									// streams.
									uint valueCount = property.ValueLength / 8;
									List<byte[]> values = new List<byte[]>();

									for (int j = 0; j < valueCount; j++)
									{
										string streamName = StringTable.Get(34642) + prefix + StringTable.Get(35193) + String.Format(StringTable.Get(34607), j);
										Stream valueStream = (Stream)entryList[streamName];

										// Missing element streams are skipped, so the packed
										// result can hold fewer values than valueCount.
										if (valueStream != null && valueStream.Buffer != null)
										{
											values.Add(valueStream.Buffer);
										}
									}

									// Packed layout: a 4-byte count, then one 4-byte offset per
									// value measured from the start of the blob, then the value
									// bytes back to back. For example, values of 3 and 5 bytes
									// give count 2, offsets 12 and 15, and a 20-byte blob.
									if (values.Count > 0)
									{
										System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
										byte[] countBytes = BitConverter.GetBytes(values.Count);
										memoryStream.Write(countBytes, 0, 4);

										int valueOffset = 0;

										for (int j = 0; j < values.Count; j++)
										{
											// The offset skips the count word and the whole offset
											// table. That table size is known only once all values
											// are collected, which is why the blob is built after
											// the reading loop.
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
								// Other types take the stored bytes as they are. If the property
								// had no substream, this can be null.
								extendedProperties[i].Value = property.Value;
							}
						}
					}
				}
			}

			Stream messageClassStream = (Stream)entryList[StringTable.Get(34502) + defaultCharsetText];

			if (messageClassStream != null && messageClassStream.Buffer != null)
			{
				messageClassText = defaultEncoding.GetString(messageClassStream.Buffer, 0, messageClassStream.Buffer.Length);
			}

			Stream subjectStream = (Stream)entryList[StringTable.Get(33763) + defaultCharsetText];

			if (subjectStream != null && subjectStream.Buffer != null)
			{
				subject = defaultEncoding.GetString(subjectStream.Buffer, 0, subjectStream.Buffer.Length);
			}

			Stream bodyStream = (Stream)entryList[StringTable.Get(33780) + defaultCharsetText];

			if (bodyStream != null && bodyStream.Buffer != null)
			{
				body = defaultEncoding.GetString(bodyStream.Buffer, 0, bodyStream.Buffer.Length);
			}

			Stream bodyHtmlStream = (Stream)entryList[StringTable.Get(33733) + defaultCharsetText];

			if (bodyHtmlStream != null && bodyHtmlStream.Buffer != null)
			{
				bodyHtml = defaultEncoding.GetString(bodyHtmlStream.Buffer, 0, bodyHtmlStream.Buffer.Length);
			}

			Stream categoriesStream = (Stream)entryList[StringTable.Get(33750) + defaultCharsetText];

			if (categoriesStream != null && categoriesStream.Buffer != null)
			{
				categories = defaultEncoding.GetString(categoriesStream.Buffer, 0, categoriesStream.Buffer.Length);
			}

			Stream conversationTopicStream = (Stream)entryList[StringTable.Get(33703) + defaultCharsetText];

			if (conversationTopicStream != null && conversationTopicStream.Buffer != null)
			{
				conversationTopic = defaultEncoding.GetString(conversationTopicStream.Buffer, 0, conversationTopicStream.Buffer.Length);
			}

			Stream conversationIndexStream = (Stream)entryList[StringTable.Get(33004) + defaultCharsetText];

			if (conversationIndexStream != null && conversationIndexStream.Buffer != null)
			{
				conversationIndex = defaultEncoding.GetString(conversationIndexStream.Buffer, 0, conversationIndexStream.Buffer.Length);
			}

			Stream internetMessageIdStream = (Stream)entryList[StringTable.Get(33021) + defaultCharsetText];

			if (internetMessageIdStream != null && internetMessageIdStream.Buffer != null)
			{
				internetMessageId = defaultEncoding.GetString(internetMessageIdStream.Buffer, 0, internetMessageIdStream.Buffer.Length);
			}

			Stream inReplyToStream = (Stream)entryList[StringTable.Get(32974) + defaultCharsetText];

			if (inReplyToStream != null && inReplyToStream.Buffer != null)
			{
				inReplyTo = defaultEncoding.GetString(inReplyToStream.Buffer, 0, inReplyToStream.Buffer.Length);
			}

			Stream normalizedSubjectStream = (Stream)entryList[StringTable.Get(32991) + defaultCharsetText];

			if (normalizedSubjectStream != null && normalizedSubjectStream.Buffer != null)
			{
				normalizedSubject = defaultEncoding.GetString(normalizedSubjectStream.Buffer, 0, normalizedSubjectStream.Buffer.Length);
			}

			Stream bodyTextStream = (Stream)entryList[StringTable.Get(32928) + defaultCharsetText];

			if (bodyTextStream != null && bodyTextStream.Buffer != null)
			{
				bodyText = defaultEncoding.GetString(bodyTextStream.Buffer, 0, bodyTextStream.Buffer.Length);
			}

			// The binary streams here are stored as the buffer references themselves, with no copy
			// made.
			Stream rtfCompressedStream = (Stream)entryList[StringTable.Get(32883)];

			if (rtfCompressedStream != null && rtfCompressedStream.Buffer != null)
			{
				rtfCompressed = rtfCompressedStream.Buffer;
			}

			Stream bodyBinaryStream = (Stream)entryList[StringTable.Get(32856)];

			if (bodyBinaryStream != null && bodyBinaryStream.Buffer != null)
			{
				bodyBinary = bodyBinaryStream.Buffer;
			}

			Stream changeKeyStream = (Stream)entryList[StringTable.Get(32813)];

			if (changeKeyStream != null && changeKeyStream.Buffer != null)
			{
				changeKeyData = changeKeyStream.Buffer;
			}

			Stream entryIdStream = (Stream)entryList[StringTable.Get(32818)];

			if (entryIdStream != null && entryIdStream.Buffer != null)
			{
				entryIdData = entryIdStream.Buffer;
			}

			Stream iconStream = (Stream)entryList[StringTable.Get(32775)];

			if (iconStream != null && iconStream.Buffer != null)
			{
				iconData = iconStream.Buffer;
			}

			Stream readReceiptSearchKeyStream = (Stream)entryList[StringTable.Get(34519)];

			if (readReceiptSearchKeyStream != null && readReceiptSearchKeyStream.Buffer != null)
			{
				readReceiptSearchKeyData = readReceiptSearchKeyStream.Buffer;
			}

			Stream reportTextStream = (Stream)entryList[StringTable.Get(34492) + defaultCharsetText];

			if (reportTextStream != null && reportTextStream.Buffer != null)
			{
				reportTextValue = defaultEncoding.GetString(reportTextStream.Buffer, 0, reportTextStream.Buffer.Length);
			}

			Stream creatorNameStream = (Stream)entryList[StringTable.Get(34445) + defaultCharsetText];

			if (creatorNameStream != null && creatorNameStream.Buffer != null)
			{
				creatorNameValue = defaultEncoding.GetString(creatorNameStream.Buffer, 0, creatorNameStream.Buffer.Length);
			}

			Stream displayToStream = (Stream)entryList[StringTable.Get(34462) + defaultCharsetText];

			if (displayToStream != null && displayToStream.Buffer != null)
			{
				displayTo = defaultEncoding.GetString(displayToStream.Buffer, 0, displayToStream.Buffer.Length);
			}

			Stream displayCcStream = (Stream)entryList[StringTable.Get(33135) + defaultCharsetText];

			if (displayCcStream != null && displayCcStream.Buffer != null)
			{
				displayCc = defaultEncoding.GetString(displayCcStream.Buffer, 0, displayCcStream.Buffer.Length);
			}

			Stream displayBccStream = (Stream)entryList[StringTable.Get(33606) + defaultCharsetText];

			if (displayBccStream != null && displayBccStream.Buffer != null)
			{
				displayBcc = defaultEncoding.GetString(displayBccStream.Buffer, 0, displayBccStream.Buffer.Length);
			}

			Stream internetReferencesStream = (Stream)entryList[StringTable.Get(33623) + defaultCharsetText];

			if (internetReferencesStream != null && internetReferencesStream.Buffer != null)
			{
				internetReferencesValue = defaultEncoding.GetString(internetReferencesStream.Buffer, 0, internetReferencesStream.Buffer.Length);
			}

			Stream conversationIndex2Stream = (Stream)entryList[StringTable.Get(33592)];

			if (conversationIndex2Stream != null && conversationIndex2Stream.Buffer != null)
			{
				conversationIndex2 = conversationIndex2Stream.Buffer;
			}

			Stream bodyHtmlBinaryStream = (Stream)entryList[StringTable.Get(33549)];
			Stream bodyHtmlTextStream = (Stream)entryList[StringTable.Get(33554) + defaultCharsetText];

			// When the binary HTML body exists, it is preferred. The text stream is converted only
			// when the binary stream is missing.
			if (bodyHtmlBinaryStream != null && bodyHtmlBinaryStream.Buffer != null)
			{
				bodyHtml2 = bodyHtmlBinaryStream.Buffer;
			}
			else if (bodyHtmlTextStream != null && bodyHtmlTextStream.Buffer != null)
			{
				System.Text.Encoding htmlEncoding = null;

				try
				{
					// This always tries the first code page read above, even when it is zero. The
					// result is used only when that code page is nonzero and resolved to an
					// encoding.
					htmlEncoding = System.Text.Encoding.GetEncoding((int)accessLevel);
				}
				catch
				{
				}

				if (accessLevel > 0 && htmlEncoding != null)
				{
					string htmlText = htmlEncoding.GetString(bodyHtmlTextStream.Buffer, 0, bodyHtmlTextStream.Buffer.Length);
					// The text is decoded and re-encoded with the same encoding, so bodyHtml2
					// always holds bytes in that encoding.
					bodyHtml2 = htmlEncoding.GetBytes(htmlText);
				}
				else if (Utf8Validator.ValidateBytes(bodyHtmlTextStream.Buffer, bodyHtmlTextStream.Buffer.Length))
				{
					System.Text.Encoding utf8Encoding = System.Text.Encoding.UTF8;
					string utf8Text = utf8Encoding.GetString(bodyHtmlTextStream.Buffer, 0, bodyHtmlTextStream.Buffer.Length);
					bodyHtml2 = utf8Encoding.GetBytes(utf8Text);
				}
				else
				{
					string text = defaultEncoding.GetString(bodyHtmlTextStream.Buffer, 0, bodyHtmlTextStream.Buffer.Length);
					// The last resort is UTF-7, unless a charset name can be found inside the text
					// itself.
					System.Text.Encoding charsetEncoding = System.Text.Encoding.UTF7;
					// The marker must appear after position 0. A match at the very start is
					// ignored, and the UTF-7 default is kept.
					int charsetStart = text.IndexOf(StringTable.Get(40515));

					if (charsetStart > 0)
					{
						int charsetEnd = text.IndexOf(StringTable.Get(36125), charsetStart);

						if (charsetEnd != -1)
						{
							// The charset name starts 8 characters past the marker position and
							// runs up to the end marker.
							string charset = text.Substring(charsetStart + 8, charsetEnd - charsetStart - 8);
							charsetEncoding = System.Text.Encoding.GetEncoding(charset);
						}
					}

					// The original bytes are decoded again with the chosen encoding, not with the
					// default-encoding text used for the search.
					text = charsetEncoding.GetString(bodyHtmlTextStream.Buffer, 0, bodyHtmlTextStream.Buffer.Length);
					bodyHtml2 = charsetEncoding.GetBytes(text);
				}
			}

			Stream flagRequestStream = (Stream)entryList[StringTable.Get(40184) + defaultCharsetText];

			if (flagRequestStream != null && flagRequestStream.Buffer != null)
			{
				flagRequest = defaultEncoding.GetString(flagRequestStream.Buffer, 0, flagRequestStream.Buffer.Length);
			}

			Stream receivedRepresentingEmailStream = (Stream)entryList[StringTable.Get(40137) + defaultCharsetText];

			if (receivedRepresentingEmailStream != null && receivedRepresentingEmailStream.Buffer != null)
			{
				receivedRepresentingEmailAddress = defaultEncoding.GetString(receivedRepresentingEmailStream.Buffer, 0, receivedRepresentingEmailStream.Buffer.Length);
			}

			Stream attachmentTableStream = (Stream)entryList[StringTable.Get(40154)];

			if (attachmentTableStream != null && attachmentTableStream.Buffer != null)
			{
				attachmentTableData = attachmentTableStream.Buffer;
			}

			Stream displayNameTextStream = (Stream)entryList[StringTable.Get(40111) + defaultCharsetText];

			if (displayNameTextStream != null && displayNameTextStream.Buffer != null)
			{
				displayNameText = defaultEncoding.GetString(displayNameTextStream.Buffer, 0, displayNameTextStream.Buffer.Length);
			}

			Stream receivedRepresentingSearchKeyStream = (Stream)entryList[StringTable.Get(40112)];

			if (receivedRepresentingSearchKeyStream != null && receivedRepresentingSearchKeyStream.Buffer != null)
			{
				receivedRepresentingSearchKey = receivedRepresentingSearchKeyStream.Buffer;
			}

			Stream ownerNameStream = (Stream)entryList[StringTable.Get(40746) + defaultCharsetText];

			if (ownerNameStream != null && ownerNameStream.Buffer != null)
			{
				ownerName = defaultEncoding.GetString(ownerNameStream.Buffer, 0, ownerNameStream.Buffer.Length);
			}

			Stream ownerEmailStream = (Stream)entryList[StringTable.Get(40763) + defaultCharsetText];

			if (ownerEmailStream != null && ownerEmailStream.Buffer != null)
			{
				ownerEmail = defaultEncoding.GetString(ownerEmailStream.Buffer, 0, ownerEmailStream.Buffer.Length);
			}

			Stream ownerDataStream = (Stream)entryList[StringTable.Get(40716)];

			if (ownerDataStream != null && ownerDataStream.Buffer != null)
			{
				ownerData = ownerDataStream.Buffer;
			}

			Stream phoneticTextStream = (Stream)entryList[StringTable.Get(40721) + defaultCharsetText];

			if (phoneticTextStream != null && phoneticTextStream.Buffer != null)
			{
				phoneticText = defaultEncoding.GetString(phoneticTextStream.Buffer, 0, phoneticTextStream.Buffer.Length);
			}

			Stream phoneticDataStream = (Stream)entryList[StringTable.Get(40930)];

			if (phoneticDataStream != null && phoneticDataStream.Buffer != null)
			{
				phoneticData = phoneticDataStream.Buffer;
			}

			Stream nicknameStream = (Stream)entryList[StringTable.Get(40951) + defaultCharsetText];

			if (nicknameStream != null && nicknameStream.Buffer != null)
			{
				nickname = defaultEncoding.GetString(nicknameStream.Buffer, 0, nicknameStream.Buffer.Length);
			}

			Stream givenNameStream = (Stream)entryList[StringTable.Get(40920) + defaultCharsetText];

			if (givenNameStream != null && givenNameStream.Buffer != null)
			{
				givenNameText = defaultEncoding.GetString(givenNameStream.Buffer, 0, givenNameStream.Buffer.Length);
			}

			Stream senderSmtpAddressStream = (Stream)entryList[StringTable.Get(40873) + defaultCharsetText];

			if (senderSmtpAddressStream != null && senderSmtpAddressStream.Buffer != null)
			{
				senderSmtpAddress = defaultEncoding.GetString(senderSmtpAddressStream.Buffer, 0, senderSmtpAddressStream.Buffer.Length);
			}

			Stream initialsStream = (Stream)entryList[StringTable.Get(40890)];

			if (initialsStream != null && initialsStream.Buffer != null)
			{
				initialsData = initialsStream.Buffer;
			}

			Stream middleNameTextStream = (Stream)entryList[StringTable.Get(40847) + defaultCharsetText];

			if (middleNameTextStream != null && middleNameTextStream.Buffer != null)
			{
				middleNameText = defaultEncoding.GetString(middleNameTextStream.Buffer, 0, middleNameTextStream.Buffer.Length);
			}

			Stream middleNameDataStream = (Stream)entryList[StringTable.Get(33672)];

			if (middleNameDataStream != null && middleNameDataStream.Buffer != null)
			{
				middleNameData = middleNameDataStream.Buffer;
			}

			Stream senderFromAddressTypeStream = (Stream)entryList[StringTable.Get(33693) + defaultCharsetText];

			if (senderFromAddressTypeStream != null && senderFromAddressTypeStream.Buffer != null)
			{
				senderFromAddressType = defaultEncoding.GetString(senderFromAddressTypeStream.Buffer, 0, senderFromAddressTypeStream.Buffer.Length);
			}

			Stream departmentStream = (Stream)entryList[StringTable.Get(33390) + defaultCharsetText];

			if (departmentStream != null && departmentStream.Buffer != null)
			{
				departmentText = defaultEncoding.GetString(departmentStream.Buffer, 0, departmentStream.Buffer.Length);
			}

			Stream companyTextStream = (Stream)entryList[StringTable.Get(33407) + defaultCharsetText];

			if (companyTextStream != null && companyTextStream.Buffer != null)
			{
				companyText = defaultEncoding.GetString(companyTextStream.Buffer, 0, companyTextStream.Buffer.Length);
			}

			Stream logoStream = (Stream)entryList[StringTable.Get(33344)];

			if (logoStream != null && logoStream.Buffer != null)
			{
				logoData = logoStream.Buffer;
			}

			Stream locationTextStream = (Stream)entryList[StringTable.Get(33029) + defaultCharsetText];

			if (locationTextStream != null && locationTextStream.Buffer != null)
			{
				locationText = defaultEncoding.GetString(locationTextStream.Buffer, 0, locationTextStream.Buffer.Length);
			}

			Stream photoStream = (Stream)entryList[StringTable.Get(33046)];

			if (photoStream != null && photoStream.Buffer != null)
			{
				photoData = photoStream.Buffer;
			}

			Stream homePhoneTextStream = (Stream)entryList[StringTable.Get(33275) + defaultCharsetText];

			if (homePhoneTextStream != null && homePhoneTextStream.Buffer != null)
			{
				homePhoneText = defaultEncoding.GetString(homePhoneTextStream.Buffer, 0, homePhoneTextStream.Buffer.Length);
			}

			Stream assistentNameStream = (Stream)entryList[StringTable.Get(33228) + defaultCharsetText];

			if (assistentNameStream != null && assistentNameStream.Buffer != null)
			{
				assistentName = defaultEncoding.GetString(assistentNameStream.Buffer, 0, assistentNameStream.Buffer.Length);
			}

			Stream assistentPhoneStream = (Stream)entryList[StringTable.Get(33245) + defaultCharsetText];

			if (assistentPhoneStream != null && assistentPhoneStream.Buffer != null)
			{
				assistentPhone = defaultEncoding.GetString(assistentPhoneStream.Buffer, 0, assistentPhoneStream.Buffer.Length);
			}

			Stream businessPhone2Stream = (Stream)entryList[StringTable.Get(40441) + defaultCharsetText];

			if (businessPhone2Stream != null && businessPhone2Stream.Buffer != null)
			{
				businessPhone2 = defaultEncoding.GetString(businessPhone2Stream.Buffer, 0, businessPhone2Stream.Buffer.Length);
			}

			Stream businessFaxStream = (Stream)entryList[StringTable.Get(40394) + defaultCharsetText];

			if (businessFaxStream != null && businessFaxStream.Buffer != null)
			{
				businessFax = defaultEncoding.GetString(businessFaxStream.Buffer, 0, businessFaxStream.Buffer.Length);
			}

			Stream businessHomePageStream = (Stream)entryList[StringTable.Get(40411) + defaultCharsetText];

			if (businessHomePageStream != null && businessHomePageStream.Buffer != null)
			{
				businessHomePage = defaultEncoding.GetString(businessHomePageStream.Buffer, 0, businessHomePageStream.Buffer.Length);
			}

			Stream callbackPhoneStream = (Stream)entryList[StringTable.Get(40364) + defaultCharsetText];

			if (callbackPhoneStream != null && callbackPhoneStream.Buffer != null)
			{
				callbackPhone = defaultEncoding.GetString(callbackPhoneStream.Buffer, 0, callbackPhoneStream.Buffer.Length);
			}

			Stream carPhoneStream = (Stream)entryList[StringTable.Get(40381) + defaultCharsetText];

			if (carPhoneStream != null && carPhoneStream.Buffer != null)
			{
				carPhone = defaultEncoding.GetString(carPhoneStream.Buffer, 0, carPhoneStream.Buffer.Length);
			}

			Stream cellularPhoneStream = (Stream)entryList[StringTable.Get(32945) + defaultCharsetText];

			if (cellularPhoneStream != null && cellularPhoneStream.Buffer != null)
			{
				cellularPhone = defaultEncoding.GetString(cellularPhoneStream.Buffer, 0, cellularPhoneStream.Buffer.Length);
			}

			Stream companyMainPhoneStream = (Stream)entryList[StringTable.Get(32898) + defaultCharsetText];

			if (companyMainPhoneStream != null && companyMainPhoneStream.Buffer != null)
			{
				companyMainPhone = defaultEncoding.GetString(companyMainPhoneStream.Buffer, 0, companyMainPhoneStream.Buffer.Length);
			}

			Stream companyNameStream = (Stream)entryList[StringTable.Get(32915) + defaultCharsetText];

			if (companyNameStream != null && companyNameStream.Buffer != null)
			{
				companyName = defaultEncoding.GetString(companyNameStream.Buffer, 0, companyNameStream.Buffer.Length);
			}

			Stream computerNetworkNameStream = (Stream)entryList[StringTable.Get(33636) + defaultCharsetText];

			if (computerNetworkNameStream != null && computerNetworkNameStream.Buffer != null)
			{
				computerNetworkName = defaultEncoding.GetString(computerNetworkNameStream.Buffer, 0, computerNetworkNameStream.Buffer.Length);
			}

			// This direct stream comes after the named-property read of the same field, so when
			// both exist it overwrites that value. The same applies to the other address fields
			// read here.
			Stream businessAddressCountryStream = (Stream)entryList[StringTable.Get(33513) + defaultCharsetText];

			if (businessAddressCountryStream != null && businessAddressCountryStream.Buffer != null)
			{
				businessAddressCountry = defaultEncoding.GetString(businessAddressCountryStream.Buffer, 0, businessAddressCountryStream.Buffer.Length);
			}

			Stream assistantNameStream = (Stream)entryList[StringTable.Get(33653) + defaultCharsetText];

			if (assistantNameStream != null && assistantNameStream.Buffer != null)
			{
				assistantName = defaultEncoding.GetString(assistantNameStream.Buffer, 0, assistantNameStream.Buffer.Length);
			}

			Stream assistantPhoneStream = (Stream)entryList[StringTable.Get(40334) + defaultCharsetText];

			if (assistantPhoneStream != null && assistantPhoneStream.Buffer != null)
			{
				assistantPhone = defaultEncoding.GetString(assistantPhoneStream.Buffer, 0, assistantPhoneStream.Buffer.Length);
			}

			Stream displayNameStream = (Stream)entryList[StringTable.Get(40351) + defaultCharsetText];

			if (displayNameStream != null && displayNameStream.Buffer != null)
			{
				displayName = defaultEncoding.GetString(displayNameStream.Buffer, 0, displayNameStream.Buffer.Length);
			}

			Stream displayNamePrefixStream = (Stream)entryList[StringTable.Get(40032) + defaultCharsetText];

			if (displayNamePrefixStream != null && displayNamePrefixStream.Buffer != null)
			{
				displayNamePrefix = defaultEncoding.GetString(displayNamePrefixStream.Buffer, 0, displayNamePrefixStream.Buffer.Length);
			}

			Stream childrenNames2Stream = (Stream)entryList[StringTable.Get(40049) + defaultCharsetText];

			if (childrenNames2Stream != null && childrenNames2Stream.Buffer != null)
			{
				childrenNames2 = defaultEncoding.GetString(childrenNames2Stream.Buffer, 0, childrenNames2Stream.Buffer.Length);
			}

			Stream generationStream = (Stream)entryList[StringTable.Get(40002) + defaultCharsetText];

			if (generationStream != null && generationStream.Buffer != null)
			{
				generation = defaultEncoding.GetString(generationStream.Buffer, 0, generationStream.Buffer.Length);
			}

			Stream anniversaryStream = (Stream)entryList[StringTable.Get(40069) + defaultCharsetText];

			if (anniversaryStream != null && anniversaryStream.Buffer != null)
			{
				anniversaryText = defaultEncoding.GetString(anniversaryStream.Buffer, 0, anniversaryStream.Buffer.Length);
			}

			Stream birthdayTextStream = (Stream)entryList[StringTable.Get(40086) + defaultCharsetText];

			if (birthdayTextStream != null && birthdayTextStream.Buffer != null)
			{
				birthdayText = defaultEncoding.GetString(birthdayTextStream.Buffer, 0, birthdayTextStream.Buffer.Length);
			}

			Stream hobbiesStream = (Stream)entryList[StringTable.Get(40807) + defaultCharsetText];

			if (hobbiesStream != null && hobbiesStream.Buffer != null)
			{
				hobbies = defaultEncoding.GetString(hobbiesStream.Buffer, 0, hobbiesStream.Buffer.Length);
			}

			Stream homePhone2Stream = (Stream)entryList[StringTable.Get(40776) + defaultCharsetText];

			if (homePhone2Stream != null && homePhone2Stream.Buffer != null)
			{
				homePhone2 = defaultEncoding.GetString(homePhone2Stream.Buffer, 0, homePhone2Stream.Buffer.Length);
			}

			Stream homeAddressCityStream = (Stream)entryList[StringTable.Get(40793) + defaultCharsetText];

			if (homeAddressCityStream != null && homeAddressCityStream.Buffer != null)
			{
				homeAddressCity = defaultEncoding.GetString(homeAddressCityStream.Buffer, 0, homeAddressCityStream.Buffer.Length);
			}

			Stream accountNameStream = (Stream)entryList[StringTable.Get(40276) + defaultCharsetText];

			if (accountNameStream != null && accountNameStream.Buffer != null)
			{
				accountName = defaultEncoding.GetString(accountNameStream.Buffer, 0, accountNameStream.Buffer.Length);
			}

			Stream customerIdStream = (Stream)entryList[StringTable.Get(40229) + defaultCharsetText];

			if (customerIdStream != null && customerIdStream.Buffer != null)
			{
				customerId = defaultEncoding.GetString(customerIdStream.Buffer, 0, customerIdStream.Buffer.Length);
			}

			Stream governmentIdStream = (Stream)entryList[StringTable.Get(40246) + defaultCharsetText];

			if (governmentIdStream != null && governmentIdStream.Buffer != null)
			{
				governmentId = defaultEncoding.GetString(governmentIdStream.Buffer, 0, governmentIdStream.Buffer.Length);
			}

			Stream homeAddressStateStream = (Stream)entryList[StringTable.Get(40199) + defaultCharsetText];

			if (homeAddressStateStream != null && homeAddressStateStream.Buffer != null)
			{
				homeAddressState = defaultEncoding.GetString(homeAddressStateStream.Buffer, 0, homeAddressStateStream.Buffer.Length);
			}

			Stream homeAddressStreetStream = (Stream)entryList[StringTable.Get(40424) + defaultCharsetText];

			if (homeAddressStreetStream != null && homeAddressStreetStream.Buffer != null)
			{
				homeAddressStreet = defaultEncoding.GetString(homeAddressStreetStream.Buffer, 0, homeAddressStreetStream.Buffer.Length);
			}

			Stream callbackNumberStream = (Stream)entryList[StringTable.Get(33198) + defaultCharsetText];

			if (callbackNumberStream != null && callbackNumberStream.Buffer != null)
			{
				callbackNumber = defaultEncoding.GetString(callbackNumberStream.Buffer, 0, callbackNumberStream.Buffer.Length);
			}

			Stream homePhoneStream = (Stream)entryList[StringTable.Get(33215) + defaultCharsetText];

			if (homePhoneStream != null && homePhoneStream.Buffer != null)
			{
				homePhone = defaultEncoding.GetString(homePhoneStream.Buffer, 0, homePhoneStream.Buffer.Length);
			}

			Stream carPhoneNumberStream = (Stream)entryList[StringTable.Get(33152) + defaultCharsetText];

			if (carPhoneNumberStream != null && carPhoneNumberStream.Buffer != null)
			{
				carPhoneNumber = defaultEncoding.GetString(carPhoneNumberStream.Buffer, 0, carPhoneNumberStream.Buffer.Length);
			}

			Stream isdnStream = (Stream)entryList[StringTable.Get(33169) + defaultCharsetText];

			if (isdnStream != null && isdnStream.Buffer != null)
			{
				isdn = defaultEncoding.GetString(isdnStream.Buffer, 0, isdnStream.Buffer.Length);
			}

			Stream businessAddressCityStream = (Stream)entryList[StringTable.Get(33304) + defaultCharsetText];

			if (businessAddressCityStream != null && businessAddressCityStream.Buffer != null)
			{
				businessAddressCity = defaultEncoding.GetString(businessAddressCityStream.Buffer, 0, businessAddressCityStream.Buffer.Length);
			}

			Stream managerNameStream = (Stream)entryList[StringTable.Get(32866) + defaultCharsetText];

			if (managerNameStream != null && managerNameStream.Buffer != null)
			{
				managerName = defaultEncoding.GetString(managerNameStream.Buffer, 0, managerNameStream.Buffer.Length);
			}

			Stream businessPhoneNumberStream = (Stream)entryList[StringTable.Get(33423) + defaultCharsetText];

			if (businessPhoneNumberStream != null && businessPhoneNumberStream.Buffer != null)
			{
				businessPhoneNumber = defaultEncoding.GetString(businessPhoneNumberStream.Buffer, 0, businessPhoneNumberStream.Buffer.Length);
			}

			Stream business2PhoneNumberStream = (Stream)entryList[StringTable.Get(33424) + defaultCharsetText];

			if (business2PhoneNumberStream != null && business2PhoneNumberStream.Buffer != null)
			{
				business2PhoneNumber = defaultEncoding.GetString(business2PhoneNumberStream.Buffer, 0, business2PhoneNumberStream.Buffer.Length);
			}

			Stream businessFaxNumberStream = (Stream)entryList[StringTable.Get(40289) + defaultCharsetText];

			if (businessFaxNumberStream != null && businessFaxNumberStream.Buffer != null)
			{
				businessFaxNumber = defaultEncoding.GetString(businessFaxNumberStream.Buffer, 0, businessFaxNumberStream.Buffer.Length);
			}

			Stream businessPhoneStream = (Stream)entryList[StringTable.Get(40306) + defaultCharsetText];

			if (businessPhoneStream != null && businessPhoneStream.Buffer != null)
			{
				businessPhone = defaultEncoding.GetString(businessPhoneStream.Buffer, 0, businessPhoneStream.Buffer.Length);
			}

			Stream homePhone2NumberStream = (Stream)entryList[StringTable.Get(40259) + defaultCharsetText];

			if (homePhone2NumberStream != null && homePhone2NumberStream.Buffer != null)
			{
				homePhone2Number = defaultEncoding.GetString(homePhone2NumberStream.Buffer, 0, homePhone2NumberStream.Buffer.Length);
			}

			Stream homeFaxNumberStream = (Stream)entryList[StringTable.Get(33136) + defaultCharsetText];

			if (homeFaxNumberStream != null && homeFaxNumberStream.Buffer != null)
			{
				homeFaxNumber = defaultEncoding.GetString(homeFaxNumberStream.Buffer, 0, homeFaxNumberStream.Buffer.Length);
			}

			Stream otherAddressPostalCodeStream = (Stream)entryList[StringTable.Get(33089) + defaultCharsetText];

			if (otherAddressPostalCodeStream != null && otherAddressPostalCodeStream.Buffer != null)
			{
				otherAddressPostalCode = defaultEncoding.GetString(otherAddressPostalCodeStream.Buffer, 0, otherAddressPostalCodeStream.Buffer.Length);
			}

			Stream companyMainPhone2Stream = (Stream)entryList[StringTable.Get(33106) + defaultCharsetText];

			if (companyMainPhone2Stream != null && companyMainPhone2Stream.Buffer != null)
			{
				companyMainPhone2 = defaultEncoding.GetString(companyMainPhone2Stream.Buffer, 0, companyMainPhone2Stream.Buffer.Length);
			}

			Stream otherAddressStreetStream = (Stream)entryList[StringTable.Get(33059) + defaultCharsetText];

			if (otherAddressStreetStream != null && otherAddressStreetStream.Buffer != null)
			{
				otherAddressStreet = defaultEncoding.GetString(otherAddressStreetStream.Buffer, 0, otherAddressStreetStream.Buffer.Length);
			}

			Stream assistantPhoneNumberStream = (Stream)entryList[StringTable.Get(33076) + defaultCharsetText];

			if (assistantPhoneNumberStream != null && assistantPhoneNumberStream.Buffer != null)
			{
				assistantPhoneNumber = defaultEncoding.GetString(assistantPhoneNumberStream.Buffer, 0, assistantPhoneNumberStream.Buffer.Length);
			}

			Stream pagerStream = (Stream)entryList[StringTable.Get(33365) + defaultCharsetText];

			if (pagerStream != null && pagerStream.Buffer != null)
			{
				pager = defaultEncoding.GetString(pagerStream.Buffer, 0, pagerStream.Buffer.Length);
			}

			Stream personalHomePageStream = (Stream)entryList[StringTable.Get(33318) + defaultCharsetText];

			if (personalHomePageStream != null && personalHomePageStream.Buffer != null)
			{
				personalHomePage = defaultEncoding.GetString(personalHomePageStream.Buffer, 0, personalHomePageStream.Buffer.Length);
			}

			Stream postalAddressStream = (Stream)entryList[StringTable.Get(33335) + defaultCharsetText];

			if (postalAddressStream != null && postalAddressStream.Buffer != null)
			{
				postalAddress = defaultEncoding.GetString(postalAddressStream.Buffer, 0, postalAddressStream.Buffer.Length);
			}

			Stream businessAddressPostalCodeStream = (Stream)entryList[StringTable.Get(33530) + defaultCharsetText];

			if (businessAddressPostalCodeStream != null && businessAddressPostalCodeStream.Buffer != null)
			{
				businessAddressPostalCode = defaultEncoding.GetString(businessAddressPostalCodeStream.Buffer, 0, businessAddressPostalCodeStream.Buffer.Length);
			}

			Stream businessAddressPostOfficeBoxStream = (Stream)entryList[StringTable.Get(33483) + defaultCharsetText];

			if (businessAddressPostOfficeBoxStream != null && businessAddressPostOfficeBoxStream.Buffer != null)
			{
				businessAddressPostOfficeBox = defaultEncoding.GetString(businessAddressPostOfficeBoxStream.Buffer, 0, businessAddressPostOfficeBoxStream.Buffer.Length);
			}

			Stream businessAddressStateStream = (Stream)entryList[StringTable.Get(33500) + defaultCharsetText];

			if (businessAddressStateStream != null && businessAddressStateStream.Buffer != null)
			{
				businessAddressState = defaultEncoding.GetString(businessAddressStateStream.Buffer, 0, businessAddressStateStream.Buffer.Length);
			}

			Stream businessAddressStreetStream = (Stream)entryList[StringTable.Get(33453) + defaultCharsetText];

			if (businessAddressStreetStream != null && businessAddressStreetStream.Buffer != null)
			{
				businessAddressStreet = defaultEncoding.GetString(businessAddressStreetStream.Buffer, 0, businessAddressStreetStream.Buffer.Length);
			}

			Stream homeCountryStream = (Stream)entryList[StringTable.Get(33470) + defaultCharsetText];

			if (homeCountryStream != null && homeCountryStream.Buffer != null)
			{
				homeCountry = defaultEncoding.GetString(homeCountryStream.Buffer, 0, homeCountryStream.Buffer.Length);
			}

			Stream otherStreetStream = (Stream)entryList[StringTable.Get(40019) + defaultCharsetText];

			if (otherStreetStream != null && otherStreetStream.Buffer != null)
			{
				otherStreet = defaultEncoding.GetString(otherStreetStream.Buffer, 0, otherStreetStream.Buffer.Length);
			}

			Stream otherCityStream = (Stream)entryList[StringTable.Get(39972) + defaultCharsetText];

			if (otherCityStream != null && otherCityStream.Buffer != null)
			{
				otherCity = defaultEncoding.GetString(otherCityStream.Buffer, 0, otherCityStream.Buffer.Length);
			}

			Stream otherStateStream = (Stream)entryList[StringTable.Get(39989) + defaultCharsetText];

			if (otherStateStream != null && otherStateStream.Buffer != null)
			{
				otherState = defaultEncoding.GetString(otherStateStream.Buffer, 0, otherStateStream.Buffer.Length);
			}

			Stream otherPostalCodeStream = (Stream)entryList[StringTable.Get(39942) + defaultCharsetText];

			if (otherPostalCodeStream != null && otherPostalCodeStream.Buffer != null)
			{
				otherPostalCode = defaultEncoding.GetString(otherPostalCodeStream.Buffer, 0, otherPostalCodeStream.Buffer.Length);
			}

			Stream otherCountryStream = (Stream)entryList[StringTable.Get(39959) + defaultCharsetText];

			if (otherCountryStream != null && otherCountryStream.Buffer != null)
			{
				otherCountry = defaultEncoding.GetString(otherCountryStream.Buffer, 0, otherCountryStream.Buffer.Length);
			}

			Stream jobTitleStream = (Stream)entryList[StringTable.Get(40848) + defaultCharsetText];

			if (jobTitleStream != null && jobTitleStream.Buffer != null)
			{
				jobTitle = defaultEncoding.GetString(jobTitleStream.Buffer, 0, jobTitleStream.Buffer.Length);
			}

			Stream companyNameTextStream = (Stream)entryList[StringTable.Get(40545) + defaultCharsetText];

			if (companyNameTextStream != null && companyNameTextStream.Buffer != null)
			{
				companyNameText = defaultEncoding.GetString(companyNameTextStream.Buffer, 0, companyNameTextStream.Buffer.Length);
			}

			Stream officeLocationStream = (Stream)entryList[StringTable.Get(40562) + defaultCharsetText];

			if (officeLocationStream != null && officeLocationStream.Buffer != null)
			{
				officeLocation = defaultEncoding.GetString(officeLocationStream.Buffer, 0, officeLocationStream.Buffer.Length);
			}

			// Recipient storages are looked up by index from 0 to recipientCount - 1. A missing
			// index is skipped, with no adjustment to the count.
			for (int recipientIndex = 0; recipientIndex < recipientCount; recipientIndex++)
			{
				Dictionary<string, NamedProperty> recipientProperties = new Dictionary<string, NamedProperty>();
				string recipientStorageName = String.Format(StringTable.Get(40540), recipientIndex);
				Storage recipientStorage = (Storage)entryList[recipientStorageName];

				if (recipientStorage != null)
				{
					Stream recipientPropertiesStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(34634)];

					if (recipientPropertiesStream != null && recipientPropertiesStream.Buffer != null)
					{
						// Record tables in recipient storages start after an 8-byte header.
						for (int offset = 8; offset <= recipientPropertiesStream.Buffer.Length - 16; offset += 16)
						{
							byte[] data = new byte[16];
							Array.Copy(recipientPropertiesStream.Buffer, offset, data, 0, 16);

							NamedProperty property = new NamedProperty(data);

							if (property.ValueLength > 0)
							{
								string name = StringTable.Get(34642) + String.Format(StringTable.Get(34607), property.Id);
								Stream propertyStream = (Stream)recipientStorage.DirectoryEntries[name];

								if (propertyStream != null && propertyStream.Buffer != null && propertyStream.Buffer.Length > 0)
								{
									property.Value = new byte[propertyStream.Buffer.Length];
									Array.Copy(propertyStream.Buffer, 0, property.Value, 0, property.Value.Length);
								}
							}

							string key = String.Format(StringTable.Get(34607), property.Id);

							// The first record for an id wins, the same rule as the message-level
							// table.
							if (!recipientProperties.ContainsKey(key))
							{
								recipientProperties.Add(key, property);
							}
						}
					}

					Recipient recipient = new Recipient();

					NamedProperty displayTypeProperty = recipientProperties.ContainsKey(StringTable.Get(40487)) ? recipientProperties[StringTable.Get(40487)] : null;

					if (displayTypeProperty != null && displayTypeProperty.Value != null)
					{
						recipient.DisplayType = MsgEnumMapper.ToDisplayType(BitConverter.ToUInt32(displayTypeProperty.Value, 0));
					}

					NamedProperty objectTypeProperty = recipientProperties.ContainsKey(StringTable.Get(34366)) ? recipientProperties[StringTable.Get(34366)] : null;

					if (objectTypeProperty != null && objectTypeProperty.Value != null)
					{
						recipient.ObjectType = MsgEnumMapper.ToObjectType(BitConverter.ToUInt32(objectTypeProperty.Value, 0));
					}

					NamedProperty recipientTypeProperty = recipientProperties.ContainsKey(StringTable.Get(40496)) ? recipientProperties[StringTable.Get(40496)] : null;

					if (recipientTypeProperty != null && recipientTypeProperty.Value != null)
					{
						recipient.RecipientType = MsgEnumMapper.ToRecipientType(BitConverter.ToUInt32(recipientTypeProperty.Value, 0));
					}

					NamedProperty responsibilityProperty = recipientProperties.ContainsKey(StringTable.Get(40457)) ? recipientProperties[StringTable.Get(40457)] : null;

					if (responsibilityProperty != null && responsibilityProperty.Value != null)
					{
						ushort value = BitConverter.ToUInt16(responsibilityProperty.Value, 0);

						if (value > 0)
						{
							recipient.Responsibility = true;
						}
					}

					NamedProperty sendRichInfoProperty = recipientProperties.ContainsKey(StringTable.Get(40450)) ? recipientProperties[StringTable.Get(40450)] : null;

					if (sendRichInfoProperty != null && sendRichInfoProperty.Value != null)
					{
						ushort value = BitConverter.ToUInt16(sendRichInfoProperty.Value, 0);

						if (value > 0)
						{
							recipient.SendRichInfo = true;
						}
					}

					NamedProperty sendInternetEncodingProperty = recipientProperties.ContainsKey(StringTable.Get(40475)) ? recipientProperties[StringTable.Get(40475)] : null;

					if (sendInternetEncodingProperty != null && sendInternetEncodingProperty.Value != null)
					{
						recipient.SendInternetEncoding = BitConverter.ToInt32(sendInternetEncodingProperty.Value, 0);
					}

					// Recipient strings use the message's encoding. A recipient storage has no
					// code page of its own here.
					Stream recipientDisplayNameStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40351) + defaultCharsetText];
					Stream recipientAddressTypeStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40607) + defaultCharsetText];
					Stream recipientEmailAddressStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40590) + defaultCharsetText];
					Stream recipientSmtpAddressStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40694) + defaultCharsetText];
					Stream recipientDisplayName7BitStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40637) + defaultCharsetText];
					Stream recipientTransmitableDisplayNameStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40468) + defaultCharsetText];
					Stream recipientOriginatingAddressTypeStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40677) + defaultCharsetText];
					Stream recipientOriginatingEmailAddressStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40620) + defaultCharsetText];
					Stream recipientEntryIdStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(32818)];
					Stream recipientSearchKeyStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(32856)];
					Stream recipientInstanceKeyStream = (Stream)recipientStorage.DirectoryEntries[StringTable.Get(40647)];

					if (recipientDisplayNameStream != null && recipientDisplayNameStream.Buffer != null)
					{
						recipient.DisplayName = defaultEncoding.GetString(recipientDisplayNameStream.Buffer, 0, recipientDisplayNameStream.Buffer.Length);
					}

					if (recipientAddressTypeStream != null && recipientAddressTypeStream.Buffer != null)
					{
						recipient.AddressType = defaultEncoding.GetString(recipientAddressTypeStream.Buffer, 0, recipientAddressTypeStream.Buffer.Length);
					}

					if (recipientEmailAddressStream != null && recipientEmailAddressStream.Buffer != null)
					{
						recipient.EmailAddress = defaultEncoding.GetString(recipientEmailAddressStream.Buffer, 0, recipientEmailAddressStream.Buffer.Length);
					}

					if (recipientSmtpAddressStream != null && recipientSmtpAddressStream.Buffer != null)
					{
						recipient.SmtpAddress = defaultEncoding.GetString(recipientSmtpAddressStream.Buffer, 0, recipientSmtpAddressStream.Buffer.Length);
					}

					if (recipientDisplayName7BitStream != null && recipientDisplayName7BitStream.Buffer != null)
					{
						recipient.DisplayName7Bit = defaultEncoding.GetString(recipientDisplayName7BitStream.Buffer, 0, recipientDisplayName7BitStream.Buffer.Length);
					}

					if (recipientTransmitableDisplayNameStream != null && recipientTransmitableDisplayNameStream.Buffer != null)
					{
						recipient.TransmitableDisplayName = defaultEncoding.GetString(recipientTransmitableDisplayNameStream.Buffer, 0, recipientTransmitableDisplayNameStream.Buffer.Length);
					}

					if (recipientOriginatingAddressTypeStream != null && recipientOriginatingAddressTypeStream.Buffer != null)
					{
						recipient.OriginatingAddressType = defaultEncoding.GetString(recipientOriginatingAddressTypeStream.Buffer, 0, recipientOriginatingAddressTypeStream.Buffer.Length);
					}

					if (recipientOriginatingEmailAddressStream != null && recipientOriginatingEmailAddressStream.Buffer != null)
					{
						recipient.OriginatingEmailAddress = defaultEncoding.GetString(recipientOriginatingEmailAddressStream.Buffer, 0, recipientOriginatingEmailAddressStream.Buffer.Length);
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

					recipients.Add(recipient);
				}
			}

			// The number of child storages bounds how far the attachment loop may extend past gaps
			// in the numbering.
			int storageCount = 0;

			for (int entryIndex = 0; entryIndex < entryList.Count; entryIndex++)
			{
				if (entryList[entryIndex] is Storage)
				{
					storageCount++;
				}
			}

			for (int attachmentIndex = 0; attachmentIndex < attachmentCount; attachmentIndex++)
			{
				Dictionary<string, NamedProperty> attachmentProperties = new Dictionary<string, NamedProperty>();
				string attachmentStorageName = String.Format(StringTable.Get(39264), attachmentIndex);
				Storage attachmentStorage = (Storage)entryList[attachmentStorageName];

				// A missing attachment index raises attachmentCount by one, so one more index is
				// tried. For example, with a count of 2, 3 storages and index 0 missing, the count
				// becomes 3, which is within 3, so indexes 1 and 2 are still read.
				if (attachmentStorage == null)
				{
					attachmentCount++;

					if (attachmentCount <= storageCount)
					{
						continue;
					}

					// Once the extended count exceeds the storage count, the method returns.
					// Attachments already read are kept, and the rest of the loop is abandoned.
					return;
				}

				Stream attachmentPropertiesStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(34634)];
				Attachment attachment = new Attachment();

				if (attachmentPropertiesStream != null && attachmentPropertiesStream.Buffer != null)
				{
					// Attachment record tables also start after an 8-byte header.
					for (int offset = 8; offset <= attachmentPropertiesStream.Buffer.Length - 16; offset += 16)
					{
						byte[] data = new byte[16];
						Array.Copy(attachmentPropertiesStream.Buffer, offset, data, 0, 16);

						NamedProperty property = new NamedProperty(data);

						if (property.ValueLength > 0)
						{
							string name = StringTable.Get(34642) + String.Format(StringTable.Get(34607), property.Id);

							// A value entry can be a plain stream or a nested storage. A storage
							// with its own property stream is loaded as a message with isEmbedded
							// set, so it uses the 24-byte header layout.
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

								if (embeddedStorage != null && embeddedStorage.DirectoryEntries[StringTable.Get(34634)] != null)
								{
									// This recursion loads the full embedded message, including
									// its own recipients and attachments.
									Message embeddedMessage = new Message(embeddedStorage.DirectoryEntries, true);
									attachment.EmbeddedMessage = embeddedMessage;
								}
							}
						}

						string key = String.Format(StringTable.Get(34607), property.Id);

						if (!attachmentProperties.ContainsKey(key))
						{
							attachmentProperties.Add(key, property);
						}
					}
				}

				NamedProperty flagsProperty = attachmentProperties.ContainsKey(StringTable.Get(39244)) ? attachmentProperties[StringTable.Get(39244)] : null;

				if (flagsProperty != null && flagsProperty.Value != null)
				{
					attachment.Flags = MsgEnumMapper.ToAttachmentFlags(BitConverter.ToUInt32(flagsProperty.Value, 0));
				}

				NamedProperty methodProperty = attachmentProperties.ContainsKey(StringTable.Get(39237)) ? attachmentProperties[StringTable.Get(39237)] : null;

				if (methodProperty != null && methodProperty.Value != null)
				{
					attachment.Method = MsgEnumMapper.ToAttachmentMethod(BitConverter.ToUInt32(methodProperty.Value, 0));
				}

				NamedProperty mimeSequenceProperty = attachmentProperties.ContainsKey(StringTable.Get(39262)) ? attachmentProperties[StringTable.Get(39262)] : null;

				if (mimeSequenceProperty != null && mimeSequenceProperty.Value != null)
				{
					attachment.MimeSequence = BitConverter.ToUInt32(mimeSequenceProperty.Value, 0);
				}

				NamedProperty renderingPositionProperty = attachmentProperties.ContainsKey(StringTable.Get(39255)) ? attachmentProperties[StringTable.Get(39255)] : null;

				if (renderingPositionProperty != null && renderingPositionProperty.Value != null)
				{
					attachment.RenderingPosition = BitConverter.ToUInt32(renderingPositionProperty.Value, 0);
				}

				NamedProperty sizeProperty = attachmentProperties.ContainsKey(StringTable.Get(39200)) ? attachmentProperties[StringTable.Get(39200)] : null;

				if (sizeProperty != null && sizeProperty.Value != null)
				{
					attachment.Size = BitConverter.ToUInt32(sizeProperty.Value, 0);
				}

				NamedProperty attachmentObjectTypeProperty = attachmentProperties.ContainsKey(StringTable.Get(34366)) ? attachmentProperties[StringTable.Get(34366)] : null;

				if (attachmentObjectTypeProperty != null && attachmentObjectTypeProperty.Value != null)
				{
					attachment.ObjectType = MsgEnumMapper.ToObjectType(BitConverter.ToUInt32(attachmentObjectTypeProperty.Value, 0));
				}

				NamedProperty isHiddenProperty = attachmentProperties.ContainsKey(StringTable.Get(39225)) ? attachmentProperties[StringTable.Get(39225)] : null;

				if (isHiddenProperty != null && isHiddenProperty.Value != null)
				{
					ushort value = BitConverter.ToUInt16(isHiddenProperty.Value, 0);

					if (value > 0)
					{
						attachment.IsHidden = true;
					}
				}

				NamedProperty isContactPhotoProperty = attachmentProperties.ContainsKey(StringTable.Get(39218)) ? attachmentProperties[StringTable.Get(39218)] : null;

				if (isContactPhotoProperty != null && isContactPhotoProperty.Value != null)
				{
					ushort value = BitConverter.ToUInt16(isContactPhotoProperty.Value, 0);

					if (value > 0)
					{
						attachment.IsContactPhoto = true;
					}
				}

				NamedProperty attachmentCreationTimeProperty = attachmentProperties.ContainsKey(StringTable.Get(34589)) ? attachmentProperties[StringTable.Get(34589)] : null;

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

				NamedProperty attachmentModificationTimeProperty = attachmentProperties.ContainsKey(StringTable.Get(34582)) ? attachmentProperties[StringTable.Get(34582)] : null;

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

				Stream additionalInfoStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39179)];
				Stream contentBaseStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39345) + defaultCharsetText];
				Stream contentIdStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(38999) + defaultCharsetText];
				Stream contentLocationStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39298) + defaultCharsetText];
				Stream contentDispositionStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(38982) + defaultCharsetText];
				Stream dataStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39414)];
				Stream encodingStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39184)];
				Stream extensionStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39029) + defaultCharsetText];
				Stream fileNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39139) + defaultCharsetText];
				Stream longFileNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(38930) + defaultCharsetText];
				Stream longPathNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39012) + defaultCharsetText];
				Stream mimeTagStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39397) + defaultCharsetText];
				Stream pathNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39315) + defaultCharsetText];
				Stream renderingStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39387)];
				Stream tagStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(38925)];
				Stream transportNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(39328) + defaultCharsetText];
				Stream attachmentDisplayNameStream = (Stream)attachmentStorage.DirectoryEntries[StringTable.Get(40351) + defaultCharsetText];

				// When the data entry is a storage rather than a stream, that storage and this
				// attachment's property stream are both kept on the attachment. Only the raw Data
				// buffer of a stream entry is read below.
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
					attachment.ContentBase = defaultEncoding.GetString(contentBaseStream.Buffer, 0, contentBaseStream.Buffer.Length);
				}

				if (contentIdStream != null && contentIdStream.Buffer != null)
				{
					attachment.ContentId = defaultEncoding.GetString(contentIdStream.Buffer, 0, contentIdStream.Buffer.Length);
				}

				if (contentLocationStream != null && contentLocationStream.Buffer != null)
				{
					attachment.ContentLocation = defaultEncoding.GetString(contentLocationStream.Buffer, 0, contentLocationStream.Buffer.Length);
				}

				if (contentDispositionStream != null && contentDispositionStream.Buffer != null)
				{
					attachment.ContentDisposition = defaultEncoding.GetString(contentDispositionStream.Buffer, 0, contentDispositionStream.Buffer.Length);
				}

				if (dataStream != null && dataStream.Buffer != null)
				{
					attachment.Data = dataStream.Buffer;
				}

				if (encodingStream != null && encodingStream.Buffer != null)
				{
					attachment.Encoding = encodingStream.Buffer;
				}

				if (extensionStream != null && extensionStream.Buffer != null)
				{
					attachment.Extension = defaultEncoding.GetString(extensionStream.Buffer, 0, extensionStream.Buffer.Length);
				}

				if (fileNameStream != null && fileNameStream.Buffer != null)
				{
					attachment.FileName = defaultEncoding.GetString(fileNameStream.Buffer, 0, fileNameStream.Buffer.Length);
				}

				if (longFileNameStream != null && longFileNameStream.Buffer != null)
				{
					attachment.LongFileName = defaultEncoding.GetString(longFileNameStream.Buffer, 0, longFileNameStream.Buffer.Length);
				}

				if (longPathNameStream != null && longPathNameStream.Buffer != null)
				{
					attachment.LongPathName = defaultEncoding.GetString(longPathNameStream.Buffer, 0, longPathNameStream.Buffer.Length);
				}

				if (mimeTagStream != null && mimeTagStream.Buffer != null)
				{
					attachment.MimeTag = defaultEncoding.GetString(mimeTagStream.Buffer, 0, mimeTagStream.Buffer.Length);
				}

				if (pathNameStream != null && pathNameStream.Buffer != null)
				{
					attachment.PathName = defaultEncoding.GetString(pathNameStream.Buffer, 0, pathNameStream.Buffer.Length);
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
					attachment.TransportName = defaultEncoding.GetString(transportNameStream.Buffer, 0, transportNameStream.Buffer.Length);
				}

				if (attachmentDisplayNameStream != null && attachmentDisplayNameStream.Buffer != null)
				{
					attachment.DisplayName = defaultEncoding.GetString(attachmentDisplayNameStream.Buffer, 0, attachmentDisplayNameStream.Buffer.Length);
				}

				// Attachments are added in index order, and indexes whose storage is missing are
				// skipped.
				attachments.Add(attachment);
			}
		}
	}
}
