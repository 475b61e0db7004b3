/*
 * Builds the directory entries of one message's compound-file storage and returns them as a single
 * list. Each member that is set becomes a 16-byte entry in an in-memory properties stream, and
 * variable-length values also get a stream of their own. Each recipient and each attachment
 * becomes a storage holding its own streams and properties stream. Named properties take their
 * tags from their positions in namedProperties, a list passed by ref and shared with embedded
 * messages, which are built by calling this method again. The encoding check near the top sets the
 * string type members that every later string block reads, so it must run first.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Msg {
	public partial class Message {
		/// <summary>
		/// Returns the entries in the order they were added: value streams as each block runs, then
		/// the properties stream, then one storage per recipient and one per attachment. The call
		/// also changes state the caller can see. namedProperties grows by every key it has not
		/// seen before. stringTypeSuffix, stringTypeCode and their multi-valued twins are set in
		/// the Unicode branch, and storeSupportMasks gains or loses its Unicode flag. Each
		/// attachment's RecordKey is overwritten. namedProperties is passed by ref so an embedded
		/// message built in the attachment loop adds to, and reads from, the same list as its
		/// parent.
		/// </summary>
		private Independentsoft.IO.StructuredStorage.DirectoryEntryList BuildMessageStorage(ref System.Collections.Generic.IList<NamedPropertyEntry> namedProperties) {
			// Every single-valued string entry below declares a Size equal to its encoded bytes
			// plus this length, while its stream holds only the encoded bytes. The multi-valued
			// blocks instead append the same string to each value before encoding, so their
			// per-value lengths already include it. Example: a value that encodes to 10 bytes,
			// with terminatorLength t, gets Size 10 + t and a 10-byte stream. The length is
			// computed once here from messageEncoding, so it matches the encoding that every later
			// block uses.
			int terminatorLength=messageEncoding.GetBytes(ch.hgy(18496)).Length;
			// Collects everything this level returns. Value streams are added to it while the
			// properties are being written, so their relative order follows the order of the
			// blocks below. Recipient and attachment streams do not go here; they go into their
			// own storages, which are added to this list at the end.
			Independentsoft.IO.StructuredStorage.DirectoryEntryList entries=new Independentsoft.IO.StructuredStorage.DirectoryEntryList();
			// Accumulates the header and then one 16-byte entry per written property, in block
			// order. It becomes the properties stream only near the end, after the extended
			// properties, and the extended-property scan reads it back before that. Recipients and
			// attachments get separate buffers of the same 16-byte entry shape, with a shorter
			// header.
			System.IO.MemoryStream properties=new System.IO.MemoryStream();

			// BitConverter gives these bytes in the machine's byte order, little-endian on common
			// platforms, and the same holds for every GetBytes call below. A uint 0 yields four
			// zero bytes, which are reused for each reserved slot in the header.
			byte[] reservedBytes=System.BitConverter.GetBytes(0u);
			byte[] recipientCount=System.BitConverter.GetBytes(recipients.Count);
			byte[] attachmentCount=System.BitConverter.GetBytes(attachments.Count);

			properties.Write(reservedBytes, 0, 4);		// reserved
			properties.Write(reservedBytes, 0, 4);		// reserved
			// The recipient and attachment counts are each written twice. They must equal the
			// number of storages the two loops at the end add, one per list item; both come from
			// the same Count values, read here before any block runs. Adding or removing
			// recipients or attachments during this call would break that match.
			properties.Write(recipientCount, 0, 4);
			properties.Write(attachmentCount, 0, 4);
			properties.Write(recipientCount, 0, 4);
			properties.Write(attachmentCount, 0, 4);

			// When isEmbedded is false, 8 more zero bytes follow, making a 32-byte header instead of 24.
			// Readers find the first entry by this header size, so this flag must match how the
			// stream is read.
			if (!isEmbedded){
				properties.Write(reservedBytes, 0, 4);
				properties.Write(reservedBytes, 0, 4);
			}

			// Chooses the string type codes from the encoding. 31 and 4127 are the single-valued
			// and multi-valued Unicode type codes placed in a tag's low 16 bits. Every "| stringTypeCode" and
			// "| multiValuedStringTypeCode" below depends on this running first.
			if (messageEncoding==System.Text.Encoding.Unicode || messageEncoding is System.Text.UnicodeEncoding){

				// The suffix is appended to standard string stream names, and the code is ORed
				// into their tags. Both are members of the message, so they stay set after this
				// method returns. An embedded message sets its own pair from its own encoding when
				// its BuildMessageStorage runs. Any UnicodeEncoding instance, including a
				// big-endian one, takes this branch.
				stringTypeSuffix=ch.hgy(116139);
				stringTypeCode=31;
				multiValuedStringTypeSuffix=ch.hgy(116112);
				multiValuedStringTypeCode=4127;

				// Contains keeps the Unicode flag from being added twice when the message is saved
				// more than once.
				if (!storeSupportMasks.Contains(StoreSupportMask.Unicode)){
					storeSupportMasks.Add(StoreSupportMask.Unicode);
				}

			}else{
				// When the encoding is not Unicode, the flag is dropped. This branch does not
				// touch the four string type members, so they keep whatever values they already
				// held, whether from their declarations or from an earlier save with a Unicode
				// encoding.
				storeSupportMasks.Remove(StoreSupportMask.Unicode);
			}

			// Integer values live inside the 16-byte entry (Value). They get no separate stream.
			if (storeSupportMasks!=null){
				PropertyEntry property=new PropertyEntry();
				property.Tag=873267203;
				property.Type=PropertyType.Integer32;
				// StoreSupportMasksToFlags folds the set into one integer, and its four bytes
				// become the entry's inline Value, with no stream. 873267203 = 13325 * 65536 + 3,
				// so the tag's low half is 3, the same type code that the named Integer32 blocks
				// further down OR into their tags.
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.StoreSupportMasksToFlags(storeSupportMasks));
				property.IsReadable=true;
				property.IsWritable=true;
				// Only the first 16 bytes of ToBytes are copied, so every entry takes exactly 16
				// bytes of the buffer. The extended-property scan near the end walks the buffer in
				// 16-byte steps from the header, and it depends on this fixed stride.
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Standard string pattern: the encoded bytes go to their own stream, named from a
			// fixed prefix plus stringTypeSuffix, the type suffix. The 16-byte entry holds the tag (id in the
			// high half, stringTypeCode in the low half) and the size.
			if (messageClass!=null){
				// Each string block is guarded by its null check because GetBytes needs a string.
				// An empty string still writes an empty stream and an entry whose Size equals
				// terminatorLength alone.
				byte[] bytes=messageEncoding.GetBytes(messageClass);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116310) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				// The id sits in the tag's high half: 1703936 = 26 * 65536, so with stringTypeCode
				// 31 the tag is 1703967. Because this fixed tag is a multiple of 65536, ORing in
				// the code cannot disturb the id bits. The stream name is a fixed prefix plus the
				// same stringTypeSuffix, so the name and the tag's low half change together with
				// the encoding.
				property.Tag=1703936 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (subject!=null){
				// Same pattern as the message class, with tag 3604480 = 55 * 65536. Nothing here
				// derives subject, subjectPrefix and normalizedSubject from one another; each is
				// written only from its own member, so a caller that wants them consistent has to
				// set all three.
				byte[] bytes=messageEncoding.GetBytes(subject);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116295) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=3604480 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (subjectPrefix!=null){
				// Tag 3997696 = 61 * 65536. As with every string block, the bytes are encoded once
				// and that one array feeds both the stream and the Size, so the two cannot
				// disagree.
				byte[] bytes=messageEncoding.GetBytes(subjectPrefix);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116272) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=3997696 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (conversationTopic!=null){
				// Tag 7340032 = 112 * 65536. The conversation topic is stored as given;
				// conversationIndex, written further down as binary, is a separate member and is
				// not derived from it.
				byte[] bytes=messageEncoding.GetBytes(conversationTopic);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116257) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7340032 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (displayBcc!=null){
				// The display strings for Bcc, Cc and To are written as given. This method does
				// not build them from the recipients list, so they are independent of the
				// recipient storages written at the end. Their tags 235012096, 235077632 and
				// 235143168 are 3586, 3587 and 3588 times 65536.
				byte[] bytes=messageEncoding.GetBytes(displayBcc);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116242) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=235012096 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (displayCc!=null){
				byte[] bytes=messageEncoding.GetBytes(displayCc);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116227) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=235077632 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (displayTo!=null){
				// Same layout as displayBcc and displayCc with the next id. A null member skips
				// the block entirely, so an unset display string leaves no stream and no entry.
				byte[] bytes=messageEncoding.GetBytes(displayTo);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121725) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=235143168 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (originalDisplayTo!=null){
				// Tag 7602176 = 116 * 65536. This block is independent of displayTo; both may be
				// written, each with its own stream and entry.
				byte[] bytes=messageEncoding.GetBytes(originalDisplayTo);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121710) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7602176 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// This value is written twice: once as a string, and once as the binary form produced
			// by MessageUtil.CreateRecipientEntries in a stream of its own.
			if (replyTo!=null){
				byte[] bytes=messageEncoding.GetBytes(replyTo);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121695) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=5242880 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);

				// CreateRecipientEntries turns the same replyTo text into bytes that are stored
				// under a fixed stream name with no type suffix. The string entry above and this
				// binary entry come from one member, so they are written together or not at all.
				byte[] prefixBytes=MessageUtil.CreateRecipientEntries(replyTo);
				Independentsoft.IO.StructuredStorage.Stream prefixStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118884), prefixBytes);
				entries.Add(prefixStream);
				PropertyEntry prefixProperty=new PropertyEntry();
				// 5177602 = 79 * 65536 + 258, so this tag carries type code 258, the code that the
				// named binary blocks use. Size is the raw byte length, with no terminator added.
				prefixProperty.Tag=5177602;
				prefixProperty.Type=PropertyType.Binary;
				prefixProperty.Size=(uint)prefixBytes.Length;
				prefixProperty.IsReadable=true;
				prefixProperty.IsWritable=true;
				properties.Write(prefixProperty.ToBytes(), 0, 16);
			}

			if (normalizedSubject!=null){
				// Tag 236781568 = 3613 * 65536. The normalized subject is written as given;
				// nothing here strips the prefix from subject to produce it.
				byte[] bytes=messageEncoding.GetBytes(normalizedSubject);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121672) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=236781568 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (body!=null){
				// The whole body is encoded into one in-memory stream in messageEncoding. Tag
				// 268435456 = 4096 * 65536. The body is held in memory twice for a moment, as the
				// string and as its encoded bytes.
				byte[] bytes=messageEncoding.GetBytes(body);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121657) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=268435456 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (rtfCompressed!=null){
				// Binary values are stored as given, with no encoding step and no terminator, so
				// Size is exactly the array's length. Their stream names are fixed and carry no
				// stringTypeSuffix, so they do not change with the encoding. 269025538 = 4105 *
				// 65536 + 258.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121498), rtfCompressed);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=269025538;
				property.Type=PropertyType.Binary;
				property.Size=(uint)rtfCompressed.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (searchKey!=null){
				// The null check is the only gate for binary members, so a zero-length key still
				// writes an empty stream and an entry with Size 0. Tag 806027522 = 12299 * 65536 +
				// 258.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121463), searchKey);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=806027522;
				property.Type=PropertyType.Binary;
				property.Size=(uint)searchKey.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (changeKey!=null){
				// Tag 1709310210 = 26082 * 65536 + 258. The change key bytes are used directly,
				// and the stream holds the same array object that the member refers to.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121452), changeKey);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1709310210;
				property.Type=PropertyType.Binary;
				property.Size=(uint)changeKey.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (entryId!=null){
				// The same stream name and tag (268370178 = 4095 * 65536 + 258) are used again in
				// each recipient storage for that recipient's EntryId. They do not clash, because
				// those streams live inside the recipient storage and not in this list.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121433), entryId);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=268370178;
				property.Type=PropertyType.Binary;
				property.Size=(uint)entryId.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (readReceiptEntryId!=null){
				// Tag 4587778 = 70 * 65536 + 258. The read receipt entry id and its search key
				// below are independent; either can be written without the other.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121398), readReceiptEntryId);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4587778;
				property.Type=PropertyType.Binary;
				property.Size=(uint)readReceiptEntryId.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (readReceiptSearchKey!=null){
				// Tag 5439746 = 83 * 65536 + 258. Like the other binary blocks, this one adds one
				// stream to entries and one 16-byte entry to the buffer.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116649), readReceiptSearchKey);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=5439746;
				property.Type=PropertyType.Binary;
				property.Size=(uint)readReceiptSearchKey.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// A DateTime left at its default, DateTime.MinValue, fails this test and is skipped;
			// any later value is written. The stored value is the count of 100-nanosecond ticks
			// from 1601-01-01 to the UTC time. Example: 1601-01-02 00:00 UTC gives 864,000,000,000
			// ticks. ToUniversalTime treats a value of Unspecified kind as local time, so such
			// values shift by the machine's UTC offset, while a Utc value is kept as it is.
			if (creationTime.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=creationTime.ToUniversalTime();
				// fileTimeStart has Unspecified kind, and Subtract ignores Kind and simply takes
				// the difference in ticks. The eight bytes of the long tick count become the
				// inline Value, so no stream is needed.
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				// 805765184 = 12295 * 65536 + 64. The low half, 64, is the code that the named
				// time blocks OR in, and the eight tick bytes fit in the entry's inline Value.
				property.Tag=805765184;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				// IsWritable is false here and true for most other entries. The flag changes the 16-byte
				// entry, so keep it as it is per property.
				property.IsWritable=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (lastModificationTime.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=lastModificationTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=805830720;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				// Like creationTime, this entry has IsWritable false. Most other message-level
				// time entries set it true; birthday and weddingAnniversary are the exceptions.
				// 805830720 = 12296 * 65536 + 64.
				property.IsWritable=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (messageDeliveryTime.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=messageDeliveryTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				// Tag 235274304 = 3590 * 65536 + 64. Each time block builds its own fileTimeStart
				// and repeats the same conversion, so changing the epoch or the UTC step means
				// changing every block, including the named ones and the two attachment times.
				property.Tag=235274304;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (clientSubmitTime.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=clientSubmitTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				// Tag 3735616 = 57 * 65536 + 64. This is written only when the member is set;
				// nothing here fills in a submit time on save.
				property.Tag=3735616;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Tag 983104 = 15 * 65536 + 64. A deferred time before 1601 would give negative ticks,
			// which are written as they are.
			if (deferredDeliveryTime.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=deferredDeliveryTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=983104;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (providerSubmitTime.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=providerSubmitTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4718656;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Tag 3276864 = 50 * 65536 + 64. It uses the same UTC tick conversion as the other
			// message times.
			if (reportTime.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=reportTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=3276864;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Tag 276955200 = 4226 * 65536 + 64. It is written independently of lastVerbExecuted
			// further down, which is skipped when that enum is None.
			if (lastVerbExecutionTime.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=lastVerbExecutionTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=276955200;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (reportText!=null){
				// Tag 268500992 = 4097 * 65536, the id just after the body's 4096. The report text
				// uses the standard string pattern with its own stream name.
				byte[] bytes=messageEncoding.GetBytes(reportText);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116614) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=268500992 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (creatorName!=null){
				// Tag 1073217536 = 16376 * 65536. The creator and last-modifier names are written
				// only when set; this method does not supply them.
				byte[] bytes=messageEncoding.GetBytes(creatorName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116599) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1073217536 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (lastModifierName!=null){
				// Tag 1073348608 = 16378 * 65536. It is encoded with messageEncoding like every
				// other standard string.
				byte[] bytes=messageEncoding.GetBytes(lastModifierName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116576) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1073348608 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (internetMessageId!=null){
				// Tag 271908864 = 4149 * 65536. The message id text is stored as given, so any
				// angle brackets or other characters the caller includes are kept.
				byte[] bytes=messageEncoding.GetBytes(internetMessageId);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116561) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=271908864 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (inReplyTo!=null){
				// Tag 272760832 = 4162 * 65536. Like the references below, it is one plain string,
				// not a list.
				byte[] bytes=messageEncoding.GetBytes(inReplyTo);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121642) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=272760832 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (internetReferences!=null){
				// Tag 272171008 = 4153 * 65536. Several references are stored as the single string
				// the caller supplies; they are not split into a multi-valued property.
				byte[] bytes=messageEncoding.GetBytes(internetReferences);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121627) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=272171008 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Zero and negative code pages are skipped, so a code page is stored only when it is
			// positive. Nothing here ties this number to messageEncoding: the string bytes use
			// messageEncoding regardless of the value stored. 1073545219 = 16381 * 65536 + 3.
			if (messageCodePage>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=1073545219;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(messageCodePage);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// A test of greater than 0 means an icon index of 0 is never written. Tag 276824067 =
			// 4224 * 65536 + 3.
			if (iconIndex>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=276824067;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(iconIndex);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// The stored size is the member as given, not computed from the streams this method
			// writes, so it can differ from the size of the saved file. Tag 235405315 = 3592 *
			// 65536 + 3.
			if (size>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=235405315;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(size);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// A null list and an empty list both skip the entry. MessageFlagsToBits combines the
			// list into one integer, which is stored inline. Tag 235339779 = 3591 * 65536 + 3.
			if (messageFlags!=null && messageFlags.Count>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=235339779;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.MessageFlagsToBits(messageFlags));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Like messageCodePage, this value is written only when positive and does not affect
			// how strings are encoded here. 1071513603 = 16350 * 65536 + 3.
			if (internetCodePage>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=1071513603;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(internetCodePage);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Binary, stored as given. Tag 7405826 = 113 * 65536 + 258, so it sits just after the
			// conversation topic's id, 112.
			if (conversationIndex!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122100), conversationIndex);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7405826;
				property.Type=PropertyType.Binary;
				property.Size=(uint)conversationIndex.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Booleans are written only when true, so a false value leaves no entry, just as if it
			// had never been set. The value is the four bytes of int 1. 284426251 = 4340 * 65536 +
			// 11, the code that the named Boolean blocks use.
			if (isHidden==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=284426251;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Tag 284557323 = 4342 * 65536 + 11. It follows the same true-only rule as isHidden.
			if (isReadOnly==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=284557323;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (isSystem==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=284491787;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Tag 284295179 = 4338 * 65536 + 11, written only when true.
			if (disableFullFidelity==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=284295179;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// This entry comes from attachments.Count, not from a member flag, so it always agrees
			// with the attachment storages written at the end. Tag 236650507 = 3611 * 65536 + 11.
			if (attachments.Count>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=236650507;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Tag 236912651 = 3615 * 65536 + 11. The flag is written as set by the caller; this
			// method does not check it against rtfCompressed or body.
			if (rtfInSync==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=236912651;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Tag 2686987 = 41 * 65536 + 11. Only a true value is written; false and unset look
			// the same in the file.
			if (readReceiptRequested==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=2686987;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (deliveryReportRequested==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=2293771;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (bodyHtml!=null){
				// bodyHtml is already a byte array, so it bypasses messageEncoding: its bytes go
				// out unchanged, its Size has no terminator, and its stream name carries no type
				// suffix. Tag 269680898 = 4115 * 65536 + 258.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122081), bodyHtml);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=269680898;
				property.Type=PropertyType.Binary;
				property.Size=(uint)bodyHtml.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Each enum is skipped at None; other values go through a MsgEnumMapper conversion to their
			// integer form.
			if (sensitivity!=Independentsoft.Msg.Sensitivity.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=3538947;
				property.Type=PropertyType.Integer32;
				// SensitivityToCode maps the enum to the stored integer, so the enum's own numeric
				// value is never written. Tag 3538947 = 54 * 65536 + 3.
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.SensitivityToCode(sensitivity));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (lastVerbExecuted!=Independentsoft.Msg.LastVerbExecuted.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=276889603;
				property.Type=PropertyType.Integer32;
				// Tag 276889603 = 4225 * 65536 + 3, the id just after the icon index's 4224.
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.LastVerbExecutedToCode(lastVerbExecuted));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (importance!=Independentsoft.Msg.Importance.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=1507331;
				property.Type=PropertyType.Integer32;
				// Tag 1507331 = 23 * 65536 + 3. Only the mapped code is stored.
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.ImportanceToCode(importance));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (priority!=Independentsoft.Msg.Priority.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=2490371;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.PriorityToCode(priority));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (flagIcon!=Independentsoft.Msg.FlagIcon.None){
				PropertyEntry property=new PropertyEntry();
				// Tag 278200323 = 4245 * 65536 + 3. The flag icon and flag status are separate
				// enums, each skipped at None on its own.
				property.Tag=278200323;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.FlagIconToCode(flagIcon));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (flagStatus!=Independentsoft.Msg.FlagStatus.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=277872643;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.FlagStatusToCode(flagStatus));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Tag 268304387 (4094 * 65536 + 3) is used again for each recipient's and attachment's
			// ObjectType. Each sits in a different properties stream, so they do not clash.
			if (objectType!=Independentsoft.Msg.ObjectType.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=268304387;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(objectType));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (receivedRepresentingAddressType!=null){
				// The received-representing strings use the standard pattern. Each one is skipped
				// when null, so a partial set writes only the members that are present.
				byte[] bytes=messageEncoding.GetBytes(receivedRepresentingAddressType);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120988) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7798784 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (receivedRepresentingEmailAddress!=null){
				byte[] bytes=messageEncoding.GetBytes(receivedRepresentingEmailAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120973) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7864320 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (receivedRepresentingEntryId!=null){
				// Tag 4391170 = 67 * 65536 + 258. This is the binary entry id that goes with the
				// received-representing strings above and below it.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120958), receivedRepresentingEntryId);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4391170;
				property.Type=PropertyType.Binary;
				property.Size=(uint)receivedRepresentingEntryId.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (receivedRepresentingName!=null){
				// Tag 4456448 = 68 * 65536, the id right after the entry id's 67.
				byte[] bytes=messageEncoding.GetBytes(receivedRepresentingName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120939) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4456448 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (receivedRepresentingSearchKey!=null){
				// Tag 5374210 = 82 * 65536 + 258, with binary bytes stored as given.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120900), receivedRepresentingSearchKey);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=5374210;
				property.Type=PropertyType.Binary;
				property.Size=(uint)receivedRepresentingSearchKey.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (receivedByAddressType!=null){
				// The received-by group mirrors the received-representing group: address type,
				// email address, entry id, name and search key, each with its own stream and tag.
				byte[] bytes=messageEncoding.GetBytes(receivedByAddressType);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121087) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7667712 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (receivedByEmailAddress!=null){
				byte[] bytes=messageEncoding.GetBytes(receivedByEmailAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121064) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7733248 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (receivedByEntryId!=null){
				// Tag 4129026 = 63 * 65536 + 258. The binary entry id is stored as given.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121049), receivedByEntryId);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4129026;
				property.Type=PropertyType.Binary;
				property.Size=(uint)receivedByEntryId.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (receivedByName!=null){
				byte[] bytes=messageEncoding.GetBytes(receivedByName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121014) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4194304 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (receivedBySearchKey!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120999), receivedBySearchKey);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=5308674;
				property.Type=PropertyType.Binary;
				property.Size=(uint)receivedBySearchKey.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (senderAddressType!=null){
				// The sender group follows the same pattern. senderEmailAddress and
				// senderSmtpAddress below are separate members with separate tags, and neither is
				// filled in from the other.
				byte[] bytes=messageEncoding.GetBytes(senderAddressType);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122314) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=203292672 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (senderEmailAddress!=null){
				byte[] bytes=messageEncoding.GetBytes(senderEmailAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122299) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=203358208 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (senderSmtpAddress!=null){
				// Tag 1560346624 = 23809 * 65536. It is written only when the caller sets it.
				byte[] bytes=messageEncoding.GetBytes(senderSmtpAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122260) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1560346624 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (senderEntryId!=null){
				// Tag 202965250 = 3097 * 65536 + 258. The sender entry id is stored as given.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122245), senderEntryId);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=202965250;
				property.Type=PropertyType.Binary;
				property.Size=(uint)senderEntryId.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (senderName!=null){
				byte[] bytes=messageEncoding.GetBytes(senderName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122226) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=203030528 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (senderSearchKey!=null){
				// Tag 203227394 = 3101 * 65536 + 258. It is written only when the sender search
				// key is set.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121379), senderSearchKey);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=203227394;
				property.Type=PropertyType.Binary;
				property.Size=(uint)senderSearchKey.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (sentRepresentingAddressType!=null){
				// The sent-representing group repeats the sender layout with its own tags. Sender
				// and sent-representing members are independent, and none is copied from the other
				// here.
				byte[] bytes=messageEncoding.GetBytes(sentRepresentingAddressType);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121368) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=6553600 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (sentRepresentingEmailAddress!=null){
				byte[] bytes=messageEncoding.GetBytes(sentRepresentingEmailAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121353) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=6619136 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (sentRepresentingSmtpAddress!=null){
				// Tag 1560412160 = 23810 * 65536, the id just after the sender SMTP address's
				// 23809.
				byte[] bytes=messageEncoding.GetBytes(sentRepresentingSmtpAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121850) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1560412160 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (sentRepresentingEntryId!=null){
				// Tag 4260098 = 65 * 65536 + 258. Stored as given.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121835), sentRepresentingEntryId);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4260098;
				property.Type=PropertyType.Binary;
				property.Size=(uint)sentRepresentingEntryId.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (sentRepresentingName!=null){
				byte[] bytes=messageEncoding.GetBytes(sentRepresentingName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121873) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4325376 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (sentRepresentingSearchKey!=null){
				// Tag 3866882 = 59 * 65536 + 258. Stored as given.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121858), sentRepresentingSearchKey);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=3866882;
				property.Type=PropertyType.Binary;
				property.Size=(uint)sentRepresentingSearchKey.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (transportMessageHeaders!=null){
				// Tag 8192000 = 125 * 65536. The headers are one string encoded with
				// messageEncoding, so characters the encoding cannot represent are handled by its
				// normal fallback.
				byte[] bytes=messageEncoding.GetBytes(transportMessageHeaders);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122367) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=8192000 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (outlookVersion!=null){
				// From here on, named properties are keyed by a property set plus an Id or a Name,
				// and their tag comes from their index in namedProperties instead of a fixed
				// number.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34132;
				namedProperty.PropertySet=StandardPropertySet.Common;
				// Type picks the key kind. Blocks that set Id use HasIdentifier or HasKeyName as shown, and blocks that
				// set Name (a string name) use HasKeyName. Keep each value paired with how its block fills
				// the key.
				namedProperty.Type=NamedPropertyType.HasKeyName;
				// IndexOf looks the key up in the shared list. A key that is already there, from
				// this message, from a parent, or from an earlier embedded message, keeps its
				// position, so every message written with the same list maps the same key to the
				// same tag.
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					// A new key goes at the end, and its position becomes the index. The list is
					// never reordered or shortened here, so an index handed out earlier stays
					// valid for every entry already written.
					index=namedProperties.Count-1;
				}

				// A named tag puts 32768 + index in the high half. For index 0: 32768 << 16 sets
				// the int's sign bit, and the uint cast keeps the same 32 bits, giving 0x80000000,
				// which ORed with code 31 gives 0x8000001F. Index 5 gives 0x8005001F. The high
				// half holds the index correctly only while the index is below 32768.
				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				// The full tag, type code included, is formatted into tagName, so no
				// stringTypeSuffix is added to the stream name. A different encoding therefore
				// produces a different stream name through the tag itself.
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(outlookVersion);
				// Named value streams use one shared prefix followed by the formatted tag.
				// Distinct indexes give distinct tags, so two named streams in one level cannot
				// share a name.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (outlookInternalVersion>0){
				// Integer32 named entries put the literal 3 in the low half instead of a member,
				// so their tags do not change with the encoding, and their value goes inline with
				// no stream.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34130;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// Here the OR happens inside the int expression before the cast. The resulting
				// bits are the same as ORing after the cast, as the string blocks do.
				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(outlookInternalVersion);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (commonStartTime.CompareTo(System.DateTime.MinValue)>0){
				// The named time blocks convert times exactly as the standard time blocks do. Only
				// the tag differs, built from the index and the literal 64.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34070;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// The literal 64 in the low half matches the low half of the fixed standard time
				// tags, so named and standard times carry the same type code.
				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=commonStartTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (commonEndTime.CompareTo(System.DateTime.MinValue)>0){
				// The ids 34070 and 34071 in the same set give two different keys in the list and
				// so two different tags, even though the two blocks look alike.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34071;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=commonEndTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (flagDueBy.CompareTo(System.DateTime.MinValue)>0){
				// A due date left at its default is skipped, so clearing it on the Message before
				// saving removes the entry.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34144;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=flagDueBy.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (companies.Count>0){
				// A multi-valued string writes one stream per value plus a stream of 4-byte
				// lengths. Example with two companies: each value has the terminator string
				// appended before encoding, so each length includes it; the lengths stream holds 8
				// bytes, and the entry's Size is 8, the length of that stream, not the total of
				// the values. An empty list writes nothing.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34105;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// The multi-valued code is ORed in; with the Unicode code 4127, index 1 gives
				// 0x8001101F.
				uint tag=(uint)((32768 + index)<<16) | multiValuedStringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<companies.Count; i++){
					// Appending the terminator before encoding makes each value stream end with
					// its encoded form, unlike the single-valued streams, which leave it out and
					// count it only in Size.
					byte[] valueBytes=messageEncoding.GetBytes(companies[i] + ch.hgy(18496));
					uint valueLength=(uint)valueBytes.Length;
					byte[] lengthBytes=System.BitConverter.GetBytes(valueLength);
					lengths.Write(lengthBytes, 0, 4);

					// Each value's stream name is the parent stream name plus a separator and the
					// value's position i, formatted with the same format as the tag. The nth
					// 4-byte length therefore belongs to the nth value stream, and the values keep
					// their list order.
					string valueName=ch.hgy(116164) + tagName + ch.hgy(20332) + string.Format(ch.hgy(116169), i);
					Independentsoft.IO.StructuredStorage.Stream valueStream=new Independentsoft.IO.StructuredStorage.Stream(valueName, valueBytes);
					entries.Add(valueStream);
				}

				// The lengths stream is added after its value streams, under the same prefix plus
				// tagName that the value names extend.
				byte[] bytes=lengths.ToArray();
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.MultipleString8;
				// Size is the lengths stream's byte count, which is four times the number of
				// values.
				property.Size=(uint)bytes.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (contactNames.Count>0){
				// Same layout as companies, with id 34106. The two lists get separate keys and
				// separate tags, so each has its own set of value streams.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34106;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | multiValuedStringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<contactNames.Count; i++){
					byte[] valueBytes=messageEncoding.GetBytes(contactNames[i] + ch.hgy(18496));
					uint valueLength=(uint)valueBytes.Length;
					byte[] lengthBytes=System.BitConverter.GetBytes(valueLength);
					lengths.Write(lengthBytes, 0, 4);

					string valueName=ch.hgy(116164) + tagName + ch.hgy(20332) + string.Format(ch.hgy(116169), i);
					Independentsoft.IO.StructuredStorage.Stream valueStream=new Independentsoft.IO.StructuredStorage.Stream(valueName, valueBytes);
					entries.Add(valueStream);
				}

				byte[] bytes=lengths.ToArray();
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.MultipleString8;
				property.Size=(uint)bytes.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (keywords.Count>0){
				// This key is a string Name in the PublicStrings set, with no Id assigned, and it
				// is typed HasKeyName. It goes through the same index lookup and multi-valued
				// layout as the Id-based lists above.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Name=ch.hgy(19756);
				namedProperty.PropertySet=StandardPropertySet.PublicStrings;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | multiValuedStringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<keywords.Count; i++){
					byte[] valueBytes=messageEncoding.GetBytes(keywords[i] + ch.hgy(18496));
					uint valueLength=(uint)valueBytes.Length;
					byte[] lengthBytes=System.BitConverter.GetBytes(valueLength);
					lengths.Write(lengthBytes, 0, 4);

					string valueName=ch.hgy(116164) + tagName + ch.hgy(20332) + string.Format(ch.hgy(116169), i);
					Independentsoft.IO.StructuredStorage.Stream valueStream=new Independentsoft.IO.StructuredStorage.Stream(valueName, valueBytes);
					entries.Add(valueStream);
				}

				byte[] bytes=lengths.ToArray();
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.MultipleString8;
				property.Size=(uint)bytes.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (billingInformation!=null){
				// Named strings in the Common set follow the same steps as outlookVersion: look up
				// or add the key, build the tag from its index and stringTypeCode, and store the
				// encoded bytes under the named prefix.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34101;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(billingInformation);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (mileage!=null){
				// Mileage is kept as a string, not a number; its bytes and Size follow the
				// standard string rule with terminatorLength.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34100;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(mileage);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (internetAccountName!=null){
				// Same named string steps with id 34176. The account name text is written as
				// given.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34176;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(internetAccountName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (reminderSoundFile!=null){
				// Id 34079 in the Common set. The sound file path is stored as text only; this
				// method does not read or check the file.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34079;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(reminderSoundFile);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (isPrivate==true){
				// Named Booleans put the literal 11 in the low half, matching the standard Boolean
				// tags, and are written only when true.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34054;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (reminderOverrideDefault==true){
				// Id 34076, written only when true. It is independent of isReminderSet and the
				// reminder times further down.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34076;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (reminderPlaySound==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34078;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (appointmentStartTime.CompareTo(System.DateTime.MinValue)>0){
				// Appointment times use the Appointment set, while the Common set holds the common
				// start and end above; both pairs are written when set, each under its own key.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33293;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=appointmentStartTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (appointmentEndTime.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33294;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=appointmentEndTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (location!=null){
				// The location is a named string in the Appointment set, encoded with
				// messageEncoding and stored under the named prefix.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33288;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(location);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (appointmentMessageClass!=null){
				// This key uses an inline 16-byte set id instead of a StandardPropertySet member.
				// The same bytes appear again for the guid key below, so the two keys share one
				// set and differ only by Id (36 and 3).
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=36;
				namedProperty.PropertySet=new byte[]{0x90,0xda,0xd8,0x6e,0x0b,0x45,0x1b,0x10,0x98,0xda,0x00,0xaa,0x00,0x3f,0x13,0x05};
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(appointmentMessageClass);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (timeZone!=null){
				// The time zone is stored as caller-supplied text in a named string; nothing here
				// converts the appointment times into it.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33332;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(timeZone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (recurrencePatternDescription!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33330;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(recurrencePatternDescription);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (busyStatus!=Independentsoft.Msg.BusyStatus.None){
				// Named enum values are mapped through MsgEnumMapper and stored inline under code
				// 3. None skips the whole block, so an unset status takes no index in the list.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33285;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				// BusyStatusToCode supplies the stored integer, so the file holds the mapped code,
				// not the enum's ordinal.
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.BusyStatusToCode(busyStatus));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (meetingStatus!=Independentsoft.Msg.MeetingStatus.None){
				// Id 33303 in the Appointment set, following the same skip-at-None rule as
				// busyStatus.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33303;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.MeetingStatusToCode(meetingStatus));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (responseStatus!=Independentsoft.Msg.ResponseStatus.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33304;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.ResponseStatusToCode(responseStatus));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (recurrenceType!=Independentsoft.Msg.RecurrenceType.None){
				// Id 33329. The recurrence type is stored as a code alone; the recurrence
				// description above is a separate string and is not generated from it.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33329;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.RecurrenceTypeToCode(recurrenceType));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (guid!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=3;
				namedProperty.PropertySet=new byte[]{0x90,0xda,0xd8,0x6e,0x0b,0x45,0x1b,0x10,0x98,0xda,0x00,0xaa,0x00,0x3f,0x13,0x05};
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// Type code 258 is the binary type, so the value goes to a stream. Type says
				// Integer32 here, but the tag's low bits carry the real type.
				uint tag=(uint)((32768 + index)<<16 | 258);
				string tagName=string.Format(ch.hgy(116169), tag);
				// The guid bytes go whole into their own stream under the named prefix, and Size
				// below is the array's length as given.
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, guid);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				// A binary value's size is its raw length, with no terminator.
				property.Size=(uint)guid.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Unlike most integer blocks this test is greater than -1, so a label of 0 is written;
			// only negative values skip it.
			if (label>-1){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33300;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(label);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// A duration of 0 is skipped, so a zero-length appointment stores no duration entry.
			if (duration>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33299;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(duration);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (owner!=null){
				// Task strings use the Task set. The owner and the delegator are separate keys,
				// each written only when set.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33055;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(owner);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (delegator!=null){
				// Id 33057, with the same named string steps as the owner.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33057;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(delegator);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Zero skips the block, so a task at 0 percent stores no entry.
			if (percentComplete>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33026;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 5);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Floating64;
				// The percentage is divided by 100 and stored as an 8-byte double, with the
				// literal 5 in the tag's low half: 50 becomes 0.5 and 100 becomes 1.0.
				property.Value=System.BitConverter.GetBytes(percentComplete/100d);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (actualWork>0){
				// Actual and total work are stored inline as 32-bit integers, each written only
				// when positive.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33040;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(actualWork);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (totalWork>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33041;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(totalWork);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (isTeamTask==true){
				// Task Booleans use the Task set and the literal 11, and are written only when
				// true.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33027;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (isComplete==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33052;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (isRecurring==true){
				// Although it sits among the task blocks, isRecurring uses the Appointment set,
				// with id 33315.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33315;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (isAllDayEvent==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33301;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (isReminderSet==true){
				// The reminder flag lives in the Common set, unlike the Appointment and Task
				// blocks around it.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34051;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (reminderTime.CompareTo(System.DateTime.MinValue)>0){
				// The reminder time uses the same UTC tick conversion as every other time block.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34050;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=reminderTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Zero minutes is skipped, so a reminder exactly at the start stores no entry here.
			if (reminderMinutesBeforeStart>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34049;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(reminderMinutesBeforeStart);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (taskStartDate.CompareTo(System.DateTime.MinValue)>0){
				// Task dates use the Task set and the same tick conversion; each date is skipped
				// independently when left at its default.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33028;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=taskStartDate.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (taskDueDate.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33029;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=taskDueDate.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (dateCompleted.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33039;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=dateCompleted.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (taskStatus!=Independentsoft.Msg.TaskStatus.None){
				// Task enums map through MsgEnumMapper and are skipped at None.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33025;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.TaskStatusToCode(taskStatus));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (taskOwnership!=Independentsoft.Msg.TaskOwnership.None){
				// Id 33065. The ownership code is stored inline.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33065;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.TaskOwnershipToCode(taskOwnership));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (taskDelegationState!=Independentsoft.Msg.TaskDelegationState.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33066;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.TaskDelegationStateToCode(taskDelegationState));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (noteTop>0){
				// Note position and size values are written only when positive, so a note at top 0
				// or left 0 stores no entry for that coordinate.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=35589;
				namedProperty.PropertySet=StandardPropertySet.Note;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(noteTop);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (noteLeft>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=35588;
				namedProperty.PropertySet=StandardPropertySet.Note;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(noteLeft);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (noteHeight>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=35587;
				namedProperty.PropertySet=StandardPropertySet.Note;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(noteHeight);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (noteWidth>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=35586;
				namedProperty.PropertySet=StandardPropertySet.Note;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(noteWidth);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (noteColor!=Independentsoft.Msg.NoteColor.None){
				// The note color is mapped to its code and skipped at None, so no index is taken
				// for an unset color.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=35584;
				namedProperty.PropertySet=StandardPropertySet.Note;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.NoteColorToCode(noteColor));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (journalStartTime.CompareTo(System.DateTime.MinValue)>0){
				// Journal times use the Journal set, each under its own id, with the usual
				// conversion.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34566;
				namedProperty.PropertySet=StandardPropertySet.Journal;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=journalStartTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (journalEndTime.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34568;
				namedProperty.PropertySet=StandardPropertySet.Journal;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=journalEndTime.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (journalType!=null){
				// The journal type is a named string in the Journal set, and its description below
				// is a second, independent key.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34560;
				namedProperty.PropertySet=StandardPropertySet.Journal;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(journalType);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (journalTypeDescription!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34578;
				namedProperty.PropertySet=StandardPropertySet.Journal;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(journalTypeDescription);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (journalDuration>0){
				// The journal duration is stored inline and written only when positive.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34567;
				namedProperty.PropertySet=StandardPropertySet.Journal;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(journalDuration);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Birthday is a standard time tag, not a named one, and like creationTime it is
			// written with IsWritable false.
			if (birthday.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=birthday.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				// 977403968 = 14914 * 65536 + 64, the time code in the low half.
				property.Tag=977403968;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (childrenNames.Count>0){
				// A standard multi-valued string: no named key is looked up, the stream name is a
				// fixed prefix plus multiValuedStringTypeSuffix, and each value's length is 4
				// bytes, as in the named lists.
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<childrenNames.Count; i++){
					// The terminator is appended to each name before encoding, so each length
					// includes it, as in the named multi-valued lists.
					byte[] valueBytes=messageEncoding.GetBytes(childrenNames[i] + ch.hgy(18496));
					uint valueLength=(uint)valueBytes.Length;
					byte[] lengthBytes=System.BitConverter.GetBytes(valueLength);
					lengths.Write(lengthBytes, 0, 4);

					// A standard multi-valued string uses multiValuedStringTypeSuffix in place of a named tag's hex text.
					string valueName=ch.hgy(116366) + multiValuedStringTypeSuffix + ch.hgy(20332) + string.Format(ch.hgy(116169), i);
					Independentsoft.IO.StructuredStorage.Stream valueStream=new Independentsoft.IO.StructuredStorage.Stream(valueName, valueBytes);
					entries.Add(valueStream);
				}

				// The lengths stream takes the base name that the value stream names extend.
				byte[] bytes=lengths.ToArray();
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116366) + multiValuedStringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				// 978845696 = 14936 * 65536; ORing in multiValuedStringTypeCode sets the low half.
				property.Tag=978845696 | multiValuedStringTypeCode;
				property.Type=PropertyType.MultipleString8;
				property.Size=(uint)bytes.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (assistentName!=null){
				// The contact strings from here on are standard properties with fixed tags, each
				// encoded with messageEncoding and skipped when null.
				byte[] bytes=messageEncoding.GetBytes(assistentName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122344) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=976224256 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (assistentPhone!=null){
				byte[] bytes=messageEncoding.GetBytes(assistentPhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122329) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=976093184 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (businessPhone2!=null){
				// Tag 974848000 = 14875 * 65536. The phone number is stored as text, exactly as
				// given.
				byte[] bytes=messageEncoding.GetBytes(businessPhone2);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116732) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974848000 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (businessFax!=null){
				byte[] bytes=messageEncoding.GetBytes(businessFax);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116717) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975437824 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (businessHomePage!=null){
				byte[] bytes=messageEncoding.GetBytes(businessHomePage);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116702) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978386944 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (callbackPhone!=null){
				byte[] bytes=messageEncoding.GetBytes(callbackPhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116687) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973209600 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (carPhone!=null){
				byte[] bytes=messageEncoding.GetBytes(carPhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116664) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975044608 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (cellularPhone!=null){
				byte[] bytes=messageEncoding.GetBytes(cellularPhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122063) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974913536 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (companyMainPhone!=null){
				byte[] bytes=messageEncoding.GetBytes(companyMainPhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122040) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978780160 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (companyName!=null){
				// Tag 974520320 = 14870 * 65536. The company name is one string, separate from the
				// companies list written as a named multi-valued property above.
				byte[] bytes=messageEncoding.GetBytes(companyName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122025) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974520320 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (computerNetworkName!=null){
				byte[] bytes=messageEncoding.GetBytes(computerNetworkName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122010) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977862656 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (businessAddressCountry!=null){
				// This value is written twice from the same bytes: once as a named Address
				// property, and once as a standard string with its own stream name and tag
				// 975568896 | stringTypeCode. Both entries share one Size, so the two copies stay
				// identical.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32841;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(businessAddressCountry);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
				// The standard copy is added right after the named one. The extended-property scan
				// later compares only high halves of 32768 or more, and this tag's high half is
				// 14886, so the standard copy never matches that scan.
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116494) + stringTypeSuffix, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.Tag=975568896 | stringTypeCode;
				standardProperty.Type=PropertyType.String8;
				standardProperty.Size=(uint)(bytes.Length + terminatorLength);
				standardProperty.IsReadable=true;
				standardProperty.IsWritable=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (customerId!=null){
				// Tag 977928192 = 14922 * 65536. It uses the standard string pattern.
				byte[] bytes=messageEncoding.GetBytes(customerId);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121995) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977928192 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (departmentName!=null){
				byte[] bytes=messageEncoding.GetBytes(departmentName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121243) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974651392 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (displayName!=null){
				// Tag 805371904 and this stream name are used again for each recipient's and each
				// attachment's DisplayName, inside their own storages.
				byte[] bytes=messageEncoding.GetBytes(displayName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121204) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=805371904 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (displayNamePrefix!=null){
				byte[] bytes=messageEncoding.GetBytes(displayNamePrefix);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121189) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977600512 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ftpSite!=null){
				byte[] bytes=messageEncoding.GetBytes(ftpSite);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121174) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978059264 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (generation!=null){
				byte[] bytes=messageEncoding.GetBytes(generation);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121159) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973406208 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (givenName!=null){
				// Tag 973471744 = 14854 * 65536. The given name, middle name and surname are
				// separate members; none is built from displayName.
				byte[] bytes=messageEncoding.GetBytes(givenName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120881) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973471744 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (governmentId!=null){
				byte[] bytes=messageEncoding.GetBytes(governmentId);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120866) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973537280 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (hobbies!=null){
				byte[] bytes=messageEncoding.GetBytes(hobbies);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120851) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977469440 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (homePhone2!=null){
				byte[] bytes=messageEncoding.GetBytes(homePhone2);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120844) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=976158720 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (homeAddressCity!=null){
				// The home address parts are standard strings only; unlike the business address,
				// no named copy is written for them.
				byte[] bytes=messageEncoding.GetBytes(homeAddressCity);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121341) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978911232 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (homeAddressCountry!=null){
				byte[] bytes=messageEncoding.GetBytes(homeAddressCountry);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121326) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978976768 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (homeAddressPostalCode!=null){
				byte[] bytes=messageEncoding.GetBytes(homeAddressPostalCode);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121311) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979042304 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (homeAddressPostOfficeBox!=null){
				byte[] bytes=messageEncoding.GetBytes(homeAddressPostOfficeBox);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121288) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979238912 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (homeAddressState!=null){
				byte[] bytes=messageEncoding.GetBytes(homeAddressState);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121273) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979107840 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (homeAddressStreet!=null){
				byte[] bytes=messageEncoding.GetBytes(homeAddressStreet);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121258) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979173376 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (homeFax!=null){
				byte[] bytes=messageEncoding.GetBytes(homeFax);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121136) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975503360 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (homePhone!=null){
				byte[] bytes=messageEncoding.GetBytes(homePhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121121) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973668352 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (initials!=null){
				byte[] bytes=messageEncoding.GetBytes(initials);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121106) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973733888 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (isdn!=null){
				byte[] bytes=messageEncoding.GetBytes(isdn);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121091) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=976027648 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (businessAddressCity!=null){
				// The business city is written both as a named Address property and as a standard
				// string, in the same way as the business country.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32838;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(businessAddressCity);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
				// The standard copy reuses the bytes already encoded for the named entry, so it
				// adds a stream and an entry but no second encoding.
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116509) + stringTypeSuffix, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.Tag=975634432 | stringTypeCode;
				standardProperty.Type=PropertyType.String8;
				standardProperty.Size=(uint)(bytes.Length + terminatorLength);
				standardProperty.IsReadable=true;
				standardProperty.IsWritable=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (managerName!=null){
				// Tag 978190336 = 14926 * 65536, in the standard string pattern.
				byte[] bytes=messageEncoding.GetBytes(managerName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121596) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978190336 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (middleName!=null){
				byte[] bytes=messageEncoding.GetBytes(middleName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122211) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977534976 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (nickname!=null){
				byte[] bytes=messageEncoding.GetBytes(nickname);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122204) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978255872 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (officeLocation!=null){
				byte[] bytes=messageEncoding.GetBytes(officeLocation);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122189) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974716928 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (businessPhone!=null){
				byte[] bytes=messageEncoding.GetBytes(businessPhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122174) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973602816 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (otherAddressCity!=null){
				byte[] bytes=messageEncoding.GetBytes(otherAddressCity);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122159) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979304448 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (otherAddressCountry!=null){
				byte[] bytes=messageEncoding.GetBytes(otherAddressCountry);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121581) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979369984 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (otherAddressPostalCode!=null){
				byte[] bytes=messageEncoding.GetBytes(otherAddressPostalCode);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121566) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979435520 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (otherAddressState!=null){
				byte[] bytes=messageEncoding.GetBytes(otherAddressState);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121551) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979501056 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (otherAddressStreet!=null){
				byte[] bytes=messageEncoding.GetBytes(otherAddressStreet);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121528) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979566592 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (otherPhone!=null){
				byte[] bytes=messageEncoding.GetBytes(otherPhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121513) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975110144 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (pager!=null){
				byte[] bytes=messageEncoding.GetBytes(pager);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116546) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975241216 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (personalHomePage!=null){
				byte[] bytes=messageEncoding.GetBytes(personalHomePage);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116531) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978321408 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (postalAddress!=null){
				byte[] bytes=messageEncoding.GetBytes(postalAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116524) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974454784 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (businessAddressPostalCode!=null){
				// The postal code is also written twice: a named Address entry and a standard
				// string with tag 975831040 | stringTypeCode.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32840;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(businessAddressPostalCode);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121792) + stringTypeSuffix, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.Tag=975831040 | stringTypeCode;
				standardProperty.Type=PropertyType.String8;
				standardProperty.Size=(uint)(bytes.Length + terminatorLength);
				standardProperty.IsReadable=true;
				standardProperty.IsWritable=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (businessAddressPostOfficeBox!=null){
				// Unlike city, state, street, country and postal code, the post office box is
				// written only as a standard property; no named key is created for it.
				byte[] bytes=messageEncoding.GetBytes(businessAddressPostOfficeBox);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121777) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975896576 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (businessAddressState!=null){
				// The state follows the same double write, with standard tag 975699968 |
				// stringTypeCode.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32839;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(businessAddressState);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121762) + stringTypeSuffix, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.Tag=975699968 | stringTypeCode;
				standardProperty.Type=PropertyType.String8;
				standardProperty.Size=(uint)(bytes.Length + terminatorLength);
				standardProperty.IsReadable=true;
				standardProperty.IsWritable=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (businessAddressStreet!=null){
				// The street follows the same double write, with standard tag 975765504 |
				// stringTypeCode.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32837;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(businessAddressStreet);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121747) + stringTypeSuffix, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.Tag=975765504 | stringTypeCode;
				standardProperty.Type=PropertyType.String8;
				standardProperty.Size=(uint)(bytes.Length + terminatorLength);
				standardProperty.IsReadable=true;
				standardProperty.IsWritable=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (primaryFax!=null){
				// Tag 975372288 = 14883 * 65536. It uses the standard string pattern.
				byte[] bytes=messageEncoding.GetBytes(primaryFax);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121740) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975372288 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (primaryPhone!=null){
				byte[] bytes=messageEncoding.GetBytes(primaryPhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121956) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974782464 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (profession!=null){
				byte[] bytes=messageEncoding.GetBytes(profession);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121941) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977666048 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (radioPhone!=null){
				byte[] bytes=messageEncoding.GetBytes(radioPhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121926) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974979072 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (spouseName!=null){
				byte[] bytes=messageEncoding.GetBytes(spouseName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121911) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977797120 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (surname!=null){
				byte[] bytes=messageEncoding.GetBytes(surname);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121888) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974192640 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (telex!=null){
				byte[] bytes=messageEncoding.GetBytes(telex);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122136) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975962112 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (title!=null){
				byte[] bytes=messageEncoding.GetBytes(title);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122121) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974585856 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ttyTddPhone!=null){
				byte[] bytes=messageEncoding.GetBytes(ttyTddPhone);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122618) + stringTypeSuffix, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977993728 | stringTypeCode;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (weddingAnniversary.CompareTo(System.DateTime.MinValue)>0){
				// Same conversion and IsWritable false as birthday. 977338432 = 14913 * 65536 +
				// 64.
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=weddingAnniversary.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977338432;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (gender!=Independentsoft.Msg.Gender.None){
				PropertyEntry property=new PropertyEntry();
				// 978124802 = 14925 * 65536 + 2, so the type code in this tag's low half is 2.
				property.Tag=978124802;
				// A 16-bit integer, so MsgEnumMapper.GenderToCode must return a 2-byte-sized value for the entry to
				// line up.
				property.Type=PropertyType.Integer16;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.GenderToCode(gender));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (selectedMailingAddress!=Independentsoft.Msg.SelectedMailingAddress.None){
				// The selected mailing address is a named Integer32 in the Address set, mapped
				// through MsgEnumMapper and skipped at None.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32802;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.SelectedMailingAddressToCode(selectedMailingAddress));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (contactHasPicture==true){
				// A named Boolean in the Address set, written only when true.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32789;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (fileAs!=null){
				// The file-as text is a named string; it is stored as given and not built from the
				// name parts above.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32773;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(fileAs);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (instantMessengerAddress!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32866;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(instantMessengerAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (internetFreeBusyAddress!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32984;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(internetFreeBusyAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (businessAddress!=null){
				// The full business address is a named string, separate from the business address
				// parts above; setting the parts does not fill it in.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32795;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(businessAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (homeAddress!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32794;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(homeAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (otherAddress!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32796;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(otherAddress);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email1Address!=null){
				// Each of the three email slots has its own address, display name, display-as,
				// type and entry id keys, with ids spaced 16 apart (32899, 32915, 32931 for the
				// addresses).
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32899;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email1Address);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email2Address!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32915;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email2Address);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email3Address!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32931;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email3Address);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email1DisplayName!=null){
				// The display name for slot 1; slots 2 and 3 follow with ids 32916 and 32932.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32900;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email1DisplayName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email2DisplayName!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32916;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email2DisplayName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email3DisplayName!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32932;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email3DisplayName);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email1DisplayAs!=null){
				// Id 32896, the first id of slot 1's group.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32896;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email1DisplayAs);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email2DisplayAs!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32912;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email2DisplayAs);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email3DisplayAs!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32928;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email3DisplayAs);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email1Type!=null){
				// The address type for slot 1, written as a named string.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32898;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email1Type);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email2Type!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32914;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email2Type);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email3Type!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32930;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | stringTypeCode;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(email3Type);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email1EntryId!=null){
				// Entry ids are binary values under named tags with the low half 258. As with
				// guid, Type is Integer32 while the tag's low half carries the binary code, and
				// the bytes go to a stream whose Size is their length.
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32901;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// The literal 258 makes the tag independent of the encoding, so the stream name
				// stays the same whichever encoding is used.
				uint tag=(uint)((32768 + index)<<16 | 258);
				string tagName=string.Format(ch.hgy(116169), tag);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, email1EntryId);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Size=(uint)email1EntryId.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email2EntryId!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32917;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 258);
				string tagName=string.Format(ch.hgy(116169), tag);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, email2EntryId);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Size=(uint)email2EntryId.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (email3EntryId!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32933;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 258);
				string tagName=string.Format(ch.hgy(116169), tag);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, email3EntryId);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Size=(uint)email3EntryId.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Extended properties: an entry with a null value is skipped, and so is a key this
			// level already wrote. A key in the shared list from another level reuses its index.
			for(int i=0; i<extendedProperties.Count; i++){
				// Only entries with a value are written; a null Value is skipped before any key is
				// added to the list.
				if (extendedProperties[i].Value!=null){
					NamedPropertyEntry namedProperty=new NamedPropertyEntry();

					// The Tag is either an ExtendedPropertyId or, through the cast in the else
					// branch, an ExtendedPropertyName; any other kind of Tag makes that cast throw
					// InvalidCastException.
					if (extendedProperties[i].Tag is ExtendedPropertyId){
						ExtendedPropertyId propertyId=(ExtendedPropertyId)extendedProperties[i].Tag;
						namedProperty.Id=(uint)propertyId.Id;
						namedProperty.PropertySet=propertyId.Guid;
						namedProperty.Type=NamedPropertyType.HasIdentifier;
					}else{
						// A named key takes its Name and set from the tag and is typed HasKeyName.
						ExtendedPropertyName propertyName=(ExtendedPropertyName)extendedProperties[i].Tag;
						namedProperty.Name=propertyName.Name;
						namedProperty.PropertySet=propertyName.Guid;
						namedProperty.Type=NamedPropertyType.HasKeyName;
					}

					// The lookup comes before the add below, so the scan can tell whether an
					// existing key has already been written at this level.
					int index=MessageUtil.IndexOf(namedProperties, namedProperty);
					// A snapshot of this level's entries so far, including the hard-coded named
					// blocks above and any extended properties already written earlier in this
					// loop.
					byte[] written=properties.ToArray();
					bool writtenHere=false;

					// The scan runs only when the key is already in the list. It starts past the
					// header (24 bytes for an embedded message, 32 otherwise) and reads each
					// entry's first four bytes as its tag, comparing the high half with 32768 +
					// index. Example: with index 3, a written tag 0x8003001F matches, so the block
					// that wrote it first keeps its value and this extended value is dropped.
					for(int k=isEmbedded ? 24 : 32; index!=-1 && !writtenHere && k<written.Length; k+=16){
						writtenHere=System.BitConverter.ToUInt32(written, k)>>16==32768 + index;
					}

					// The add comes after the scan, so a key new to the list is never looked for
					// in the buffer, and it takes the next free index.
					if (index==-1){
						namedProperties.Add(namedProperty);
						index=namedProperties.Count-1;
					}

					// A key that a parent wrote but this level has not gets written here, reusing
					// the parent's index, and so its tag.
					if (!writtenHere){
						// GetPropertyTypeCode supplies the low half for the declared type; for
						// strings it may be replaced below after re-encoding.
						uint tag=(uint)((32768 + index)<<16) | MessageUtil.GetPropertyTypeCode(extendedProperties[i].Tag.Type);
						PropertyType type=extendedProperties[i].Tag.Type;

						// These fixed-size types go inline: Value is copied to the entry
						// unchanged, so the caller's bytes are stored with no conversion and no
						// stream.
						if (type==PropertyType.Boolean || type==PropertyType.Null || type==PropertyType.Integer16 || type==PropertyType.Integer32 || type==PropertyType.Integer64 || type==PropertyType.Floating32 || type==PropertyType.Floating64 || type==PropertyType.Currency || type==PropertyType.ErrorCode || type==PropertyType.FloatingTime || type==PropertyType.Time){
							PropertyEntry property=new PropertyEntry();
							property.Tag=tag;
							property.Type=type;
							property.Value=extendedProperties[i].Value;
							property.IsReadable=true;
							property.IsWritable=true;
							properties.Write(property.ToBytes(), 0, 16);
						}else if (type!=PropertyType.MultipleCurrency && type!=PropertyType.MultipleFloating32 && type!=PropertyType.MultipleFloating64 && type!=PropertyType.MultipleFloatingTime && type!=PropertyType.MultipleGuid && type!=PropertyType.MultipleInteger16 && type!=PropertyType.MultipleInteger32 && type!=PropertyType.MultipleInteger64 && type!=PropertyType.MultipleString && type!=PropertyType.MultipleString8 && type!=PropertyType.MultipleTime){

							// Reaching here means the type is neither fixed-size nor one of the
							// multi-valued types excluded in the else-if; those excluded types
							// write nothing, although their key was already added to
							// namedProperties above. MultipleBinary has its own branch, and any
							// other type goes to the single-value stream branch.
							if (type==PropertyType.MultipleBinary){
								string tagName=string.Format(ch.hgy(116169), tag);
								System.IO.MemoryStream lengths=new System.IO.MemoryStream();
								// Value is read as a 4-byte count followed by count 4-byte start
								// offsets into the same array, then the data. Example: count 2
								// with offsets 12 and 15 in a 20-byte Value gives values of 3 and
								// 5 bytes.
								int count=System.BitConverter.ToInt32(extendedProperties[i].Value, 0);
								int[] offsets=new int[count+1];

								for(int j=0; j<count; j++){
									// Offset j is read from bytes 4 + 4j, right after the count.
									offsets[j]=System.BitConverter.ToInt32(extendedProperties[i].Value, 4 + (j*4));
								}

								// The sentinel offset is the array's end, so the last value runs
								// to the end of Value.
								offsets[count]=extendedProperties[i].Value.Length;

								for(int j=0; j<offsets.Length-1; j++){
									long valueLength=offsets[j + 1]-offsets[j];
									byte[] lengthBytes=System.BitConverter.GetBytes(valueLength);
									// Each length is written as an 8-byte long, unlike the 4-byte
									// lengths of the string lists, so the example above gives a
									// 16-byte lengths stream and Size 16.
									lengths.Write(lengthBytes, 0, 8);
									byte[] valueBytes=new byte[(int)valueLength];
									System.Array.Copy(extendedProperties[i].Value, offsets[j], valueBytes, 0, (int)valueLength);

									// Value streams are named by position j, in the same way as
									// the string lists, so their order follows the offsets.
									string valueName=ch.hgy(116164) + tagName + ch.hgy(20332) + string.Format(ch.hgy(116169), j);
									Independentsoft.IO.StructuredStorage.Stream valueStream=new Independentsoft.IO.StructuredStorage.Stream(valueName, valueBytes);
									entries.Add(valueStream);
								}

								byte[] bytes=lengths.ToArray();
								Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
								entries.Add(stream);
								PropertyEntry property=new PropertyEntry();
								property.Tag=tag;
								property.Type=PropertyType.MultipleBinary;
								property.Size=(uint)bytes.Length;
								property.IsReadable=true;
								property.IsWritable=true;
								properties.Write(property.ToBytes(), 0, 16);
							}else{
								// This branch handles single values stored in streams: strings,
								// binary and any other type not caught above.
								byte[] bytes=extendedProperties[i].Value;

								// A Unicode string value is re-encoded when the message encoding
								// is not Unicode, and its tag's type is switched to stringTypeCode.
								if (bytes!=null && type==PropertyType.String && messageEncoding!=System.Text.Encoding.Unicode && !(messageEncoding is System.Text.UnicodeEncoding)){
									// The stored bytes are read as UTF-16 and re-encoded in
									// messageEncoding, so the stream holds the message's encoding,
									// and the size computed below comes from the new bytes.
									string text=System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
									bytes=messageEncoding.GetBytes(text);
									tag=(uint)((32768 + index)<<16) | stringTypeCode;
								}else if (bytes!=null && type==PropertyType.String8){

									if (messageEncoding==System.Text.Encoding.Unicode || messageEncoding is System.Text.UnicodeEncoding){
										// String8 bytes are read as UTF-8 when the message
										// encoding is Unicode, and the tag's low half becomes
										// stringTypeCode.
										string text=System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
										bytes=messageEncoding.GetBytes(text);
										tag=(uint)((32768 + index)<<16) | stringTypeCode;
									}

								}

								// tagName is formatted after any tag change above, so the stream
								// name matches the final tag.
								string tagName=string.Format(ch.hgy(116169), tag);
								Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
								entries.Add(stream);
								PropertyEntry property=new PropertyEntry();
								property.Tag=tag;

								// Binary and Object get Type Integer32 and everything else gets
								// String8, the same convention as the guid and entry id blocks;
								// the tag's low half keeps the real type code.
								if (type==PropertyType.Binary || type==PropertyType.Object){
									property.Type=PropertyType.Integer32;
								}else{
									property.Type=PropertyType.String8;
								}

								// GetSize receives the final bytes, the declared type and the
								// encoding, so the size reflects any re-encoding done above.
								property.Size=MessageUtil.GetSize(bytes, type, messageEncoding);
								property.IsReadable=true;
								property.IsWritable=true;
								properties.Write(property.ToBytes(), 0, 16);
							}
						}
					}

				}
			}

			// The properties stream is built only after every extended property is written,
			// because entries written later would be missing from it. It follows all of this
			// level's value streams in the returned list.
			Independentsoft.IO.StructuredStorage.Stream propertiesStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116204), properties.ToArray());
			entries.Add(propertiesStream);

			// Each recipient becomes a storage whose name is built from its position, and its
			// streams go into that storage rather than into entries. The number of storages
			// matches the recipient counts in the header.
			for (int recipientIndex=0; recipientIndex<recipients.Count; recipientIndex++){
				// The position is formatted into the storage name, so the recipients keep their
				// list order in the file.
				string storageName=string.Format(ch.hgy(122588), recipientIndex);
				Independentsoft.IO.StructuredStorage.Storage storage=new Independentsoft.IO.StructuredStorage.Storage(storageName);
				Recipient recipient=recipients[recipientIndex];

				System.IO.MemoryStream recipientProperties=new System.IO.MemoryStream();
				// Recipient property streams start with 8 zero bytes, a shorter header than the
				// message's 24 or 32.
				byte[] padding=new byte[8];
				recipientProperties.Write(padding, 0, 8);

				PropertyEntry rowIdProperty=new PropertyEntry();
				rowIdProperty.Tag=805306371;
				rowIdProperty.Type=PropertyType.Integer32;
				// The row id is the list position, so the first recipient gets 0; 805306371 =
				// 12288 * 65536 + 3.
				rowIdProperty.Value=System.BitConverter.GetBytes(recipientIndex);
				rowIdProperty.IsReadable=true;
				rowIdProperty.IsWritable=true;
				recipientProperties.Write(rowIdProperty.ToBytes(), 0, 16);

				// Each recipient enum is mapped through MsgEnumMapper and skipped at None, as at
				// message level.
				if (recipient.DisplayType!=DisplayType.None){
					PropertyEntry property=new PropertyEntry();
					property.Tag=956301315;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(MsgEnumMapper.DisplayTypeToCode(recipient.DisplayType));
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.ObjectType!=Independentsoft.Msg.ObjectType.None){
					PropertyEntry property=new PropertyEntry();
					property.Tag=268304387;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(recipient.ObjectType));
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.RecipientType!=RecipientType.None){
					PropertyEntry property=new PropertyEntry();
					property.Tag=202702851;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(MsgEnumMapper.RecipientTypeToCode(recipient.RecipientType));
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				// The display name is written twice from the same bytes, under two stream names
				// and two tags; the second tag is 1609957376 | stringTypeCode, with 1609957376 =
				// 24566 * 65536.
				if (recipient.DisplayName!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.DisplayName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121204) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=805371904 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);

					// The second copy reuses the encoded bytes, so both streams are identical.
					Independentsoft.IO.StructuredStorage.Stream recipientDisplayNameStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118865) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(recipientDisplayNameStream);
					PropertyEntry recipientDisplayNameProperty=new PropertyEntry();
					recipientDisplayNameProperty.Tag=1609957376 | stringTypeCode;
					recipientDisplayNameProperty.Type=PropertyType.String8;
					recipientDisplayNameProperty.Size=(uint)(bytes.Length + terminatorLength);
					recipientDisplayNameProperty.IsReadable=true;
					recipientDisplayNameProperty.IsWritable=true;
					recipientProperties.Write(recipientDisplayNameProperty.ToBytes(), 0, 16);
				}

				// Tag 805502976 = 12291 * 65536. The address is stored as text, exactly as given.
				if (recipient.EmailAddress!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.EmailAddress);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122500) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=805502976 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.AddressType!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.AddressType);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122485) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=805437440 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				// The EntryId goes out under the message-level entry id name and tag and then
				// again under a second pair, both in this recipient's storage.
				if (recipient.EntryId!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121433), recipient.EntryId);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=268370178;
					property.Type=PropertyType.Binary;
					property.Size=(uint)recipient.EntryId.Length;
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);

					// 1610023170 = 24567 * 65536 + 258, the id right after the display name copy's
					// 24566.
					Independentsoft.IO.StructuredStorage.Stream recipientEntryIdStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118850), recipient.EntryId);
					storage.DirectoryEntries.Add(recipientEntryIdStream);
					PropertyEntry recipientEntryIdProperty=new PropertyEntry();
					recipientEntryIdProperty.Tag=1610023170;
					recipientEntryIdProperty.Type=PropertyType.Binary;
					recipientEntryIdProperty.Size=(uint)recipient.EntryId.Length;
					recipientEntryIdProperty.IsReadable=true;
					recipientEntryIdProperty.IsWritable=true;
					recipientProperties.Write(recipientEntryIdProperty.ToBytes(), 0, 16);
				}

				if (recipient.SearchKey!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121463), recipient.SearchKey);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=806027522;
					property.Type=PropertyType.Binary;
					property.Size=(uint)recipient.SearchKey.Length;
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				// Tag 267780354 = 4086 * 65536 + 258, with binary bytes stored as given.
				if (recipient.InstanceKey!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122455), recipient.InstanceKey);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=267780354;
					property.Type=PropertyType.Binary;
					property.Size=(uint)recipient.InstanceKey.Length;
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				// Recipient Booleans, like the message ones, are written only when true.
				if (recipient.Responsibility==true){
					PropertyEntry property=new PropertyEntry();
					property.Tag=235864075;
					property.Type=PropertyType.Boolean;
					property.Value=System.BitConverter.GetBytes(1);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.SendRichInfo==true){
					PropertyEntry property=new PropertyEntry();
					property.Tag=977272843;
					property.Type=PropertyType.Boolean;
					property.Value=System.BitConverter.GetBytes(1);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.SendInternetEncoding>0){
					PropertyEntry property=new PropertyEntry();
					property.Tag=980484099;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(recipient.SendInternetEncoding);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				// Tag 972947456 = 14846 * 65536. The SMTP address is separate from EmailAddress,
				// and neither is filled in from the other.
				if (recipient.SmtpAddress!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.SmtpAddress);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122399) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=972947456 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.DisplayName7Bit!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.DisplayName7Bit);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122414) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=973012992 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.TransmitableDisplayName!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.TransmitableDisplayName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122429) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=975175680 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.OriginatingAddressType!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.OriginatingAddressType);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122444) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=1077739520 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.OriginatingEmailAddress!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.OriginatingEmailAddress);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122470) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=1077805056 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				// The properties stream is added last, after every value stream of this recipient.
				Independentsoft.IO.StructuredStorage.Stream recipientPropertiesStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116204), recipientProperties.ToArray());
				storage.DirectoryEntries.Add(recipientPropertiesStream);

				// The storage is added to entries only once it is complete, after the
				// message-level properties stream.
				entries.Add(storage);
			}

			// Each attachment becomes a storage named from its position, built the same way as a
			// recipient's, with its own 8-byte-header properties stream.
			for (int attachmentIndex=0; attachmentIndex<attachments.Count; attachmentIndex++){
				string storageName=string.Format(ch.hgy(122376), attachmentIndex);
				Independentsoft.IO.StructuredStorage.Storage storage=new Independentsoft.IO.StructuredStorage.Storage(storageName);
				Attachment attachment=attachments[attachmentIndex];

				System.IO.MemoryStream attachmentProperties=new System.IO.MemoryStream();
				byte[] padding=new byte[8];
				// The same 8 zero bytes start the attachment properties stream.
				attachmentProperties.Write(padding, 0, 8);

				PropertyEntry numberProperty=new PropertyEntry();
				numberProperty.Tag=237043715;
				numberProperty.Type=PropertyType.Integer32;
				// The attachment number is the list position, written with IsWritable false; the
				// id entry below stores the same position under tag 2147090435 (32762 * 65536 +
				// 3).
				numberProperty.Value=System.BitConverter.GetBytes(attachmentIndex);
				numberProperty.IsReadable=true;
				numberProperty.IsWritable=false;
				attachmentProperties.Write(numberProperty.ToBytes(), 0, 16);

				PropertyEntry idProperty=new PropertyEntry();
				idProperty.Tag=2147090435;
				idProperty.Type=PropertyType.Integer32;
				idProperty.Value=System.BitConverter.GetBytes(attachmentIndex);
				idProperty.IsReadable=true;
				idProperty.IsWritable=true;
				attachmentProperties.Write(idProperty.ToBytes(), 0, 16);

				// RecordKey on the caller's Attachment object is replaced by the 4-byte index, so
				// a record key set before saving is not kept, and saving the attachment at another
				// position changes it again.
				attachment.RecordKey=System.BitConverter.GetBytes(attachmentIndex);

				Independentsoft.IO.StructuredStorage.Stream recordKeyStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118847), attachment.RecordKey);
				storage.DirectoryEntries.Add(recordKeyStream);

				PropertyEntry recordKeyProperty=new PropertyEntry();
				recordKeyProperty.Tag=267976962;
				recordKeyProperty.Type=PropertyType.Binary;
				recordKeyProperty.Size=(uint)attachment.RecordKey.Length;
				recordKeyProperty.IsReadable=true;
				recordKeyProperty.IsWritable=true;
				attachmentProperties.Write(recordKeyProperty.ToBytes(), 0, 16);

				// Binary attachment members are stored as given under fixed stream names.
				if (attachment.AdditionalInfo!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122787), attachment.AdditionalInfo);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923730178;
					property.Type=PropertyType.Binary;
					property.Size=(uint)attachment.AdditionalInfo.Length;
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// Attachment strings use the same stringTypeSuffix and stringTypeCode as the
				// message, set at the top of this call.
				if (attachment.ContentBase!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.ContentBase);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118998) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923860992 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.ContentId!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.ContentId);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122731) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923926528 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.ContentLocation!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.ContentLocation);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122673) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923992064 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.ContentDisposition!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.ContentDisposition);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122761) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=924188672 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.Data!=null){

					// For OLE, Data is parsed as a compound file, and its root's entries and class
					// id are copied into a sub-storage of the attachment.
					if (attachment.Method==AttachmentMethod.Ole){
						Independentsoft.IO.StructuredStorage.Storage objectStorage=new Independentsoft.IO.StructuredStorage.Storage(ch.hgy(119033));
						storage.DirectoryEntries.Add(objectStorage);

						System.IO.MemoryStream dataStream=new System.IO.MemoryStream(attachment.Data);
						// The parsed root entries are added to the sub-storage as they are, after
						// their class id is copied across.
						Independentsoft.IO.StructuredStorage.CompoundFile compoundFile=new Independentsoft.IO.StructuredStorage.CompoundFile(dataStream);
						objectStorage.ClassId=compoundFile.Root.ClassId;

						// Every root entry is carried over, in the same order.
						for(int j=0; j<compoundFile.Root.DirectoryEntries.Count; j++){
							objectStorage.DirectoryEntries.Add(compoundFile.Root.DirectoryEntries[j]);
						}

						PropertyEntry property=new PropertyEntry();
						// 922812429 = 14081 * 65536 + 13, and the non-OLE branch below uses
						// 922812674 = 14081 * 65536 + 258: the same high half with an object or a
						// binary type code.
						property.Tag=922812429;
						property.Type=PropertyType.Object;
						// Object entries store uint.MaxValue as their size, and byte 12 of the
						// encoded entry is then overwritten: 4 for OLE data, 1 for an embedded
						// message. Keep these overrides after ToBytes().
						property.Size=uint.MaxValue;
						property.IsReadable=true;
						property.IsWritable=true;
						byte[] propertyBytes=property.ToBytes();
						propertyBytes[12]=4;
						attachmentProperties.Write(propertyBytes, 0, 16);
					}else{
						// Any other method stores Data as a plain binary stream whose Size is its
						// length. An attachment with Data, an EmbeddedMessage and a non-OLE method
						// gets both this stream and the embedded storage below.
						Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118960), attachment.Data);
						storage.DirectoryEntries.Add(stream);

						PropertyEntry property=new PropertyEntry();
						property.Tag=922812674;
						property.Type=PropertyType.Binary;
						property.Size=(uint)attachment.Data.Length;
						property.IsReadable=true;
						property.IsWritable=true;
						attachmentProperties.Write(property.ToBytes(), 0, 16);
					}
				}

				// The Encoding member is a byte array here, stored as binary with no
				// messageEncoding step.
				if (attachment.Encoding!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122636), attachment.Encoding);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=922878210;
					property.Type=PropertyType.Binary;
					property.Size=(uint)attachment.Encoding.Length;
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.Extension!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.Extension);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118957) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=922943488 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// The short file name and the long file name below are separate members, and
				// neither is built from the other.
				if (attachment.FileName!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.FileName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118923) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923009024 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// The flags are mapped to one code and skipped at None.
				if (attachment.Flags!=AttachmentFlags.None){
					PropertyEntry property=new PropertyEntry();
					property.Tag=924057603;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(MsgEnumMapper.AttachmentFlagsToCode(attachment.Flags));
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.LongFileName!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.LongFileName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122746) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923205632 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.LongPathName!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.LongPathName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122776) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923598848 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// The method entry is written after the data. A Method of None skips this entry,
				// yet the Data branch above still ran along the non-OLE path.
				if (attachment.Method!=AttachmentMethod.None){
					PropertyEntry property=new PropertyEntry();
					property.Tag=923074563;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(MsgEnumMapper.AttachmentMethodToCode(attachment.Method));
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// Written only when positive, like RenderingPosition and Size below.
				if (attachment.MimeSequence>0){
					PropertyEntry property=new PropertyEntry();
					property.Tag=923795459;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(attachment.MimeSequence);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.MimeTag!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.MimeTag);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122643) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923664384 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.PathName!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.PathName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122658) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923271168 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// The rendering bytes are stored as given, as binary.
				if (attachment.Rendering!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122692), attachment.Rendering);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923336962;
					property.Type=PropertyType.Binary;
					property.Size=(uint)attachment.Rendering.Length;
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.RenderingPosition>0){
					PropertyEntry property=new PropertyEntry();
					property.Tag=923467779;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(attachment.RenderingPosition);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// The stored size is the member as given, not the length of Data.
				if (attachment.Size>0){
					PropertyEntry property=new PropertyEntry();
					property.Tag=236978179;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(attachment.Size);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// attachment.Tag is a byte array, stored as binary; it is not a property tag.
				if (attachment.Tag!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118942), attachment.Tag);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923402498;
					property.Type=PropertyType.Binary;
					property.Size=(uint)attachment.Tag.Length;
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.TransportName!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.TransportName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118983) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923533312 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// The attachment display name reuses the message display name's stream name and
				// tag, inside this storage.
				if (attachment.DisplayName!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.DisplayName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121204) + stringTypeSuffix, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=805371904 | stringTypeCode;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// Embedded messages are skipped for OLE attachments, so an OLE attachment never
				// gets both sub-storages.
				if (attachment.EmbeddedMessage!=null && attachment.Method!=AttachmentMethod.Ole){
					// The recursion builds the embedded message with the same namedProperties
					// list, so its named keys get indexes in one shared table. The embedded
					// message reads its own isEmbedded and encoding members, so its header size
					// and string codes come from its own settings, and the call also sets that
					// message's string type members and the RecordKeys of its attachments.
					Independentsoft.IO.StructuredStorage.DirectoryEntryList embeddedEntries=attachment.EmbeddedMessage.BuildMessageStorage(ref namedProperties);

					// The sub-storage name is the same one the OLE branch uses; the Method check
					// above keeps both from adding it for one attachment.
					Independentsoft.IO.StructuredStorage.Storage embeddedStorage=new Independentsoft.IO.StructuredStorage.Storage(ch.hgy(119033));

					for(int j=0; j<embeddedEntries.Count; j++){
						embeddedStorage.DirectoryEntries.Add(embeddedEntries[j]);
					}

					storage.DirectoryEntries.Add(embeddedStorage);

					PropertyEntry property=new PropertyEntry();
					property.Tag=922812429;
					property.Type=PropertyType.Object;
					property.Size=uint.MaxValue;
					property.IsReadable=true;
					property.IsWritable=true;
					byte[] propertyBytes=property.ToBytes();
					// Byte 12 becomes 1 here, against 4 for OLE data.
					propertyBytes[12]=1;
					attachmentProperties.Write(propertyBytes, 0, 16);
				}

				// Same tag and mapping as the message's ObjectType, written into the attachment's
				// own properties.
				if (attachment.ObjectType!=Independentsoft.Msg.ObjectType.None){
					PropertyEntry property=new PropertyEntry();
					property.Tag=268304387;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(attachment.ObjectType));
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// Tags 2147352587 and 2147418123 are 32766 and 32767 times 65536 plus 11, and each
				// is written only when true.
				if (attachment.IsHidden==true){
					PropertyEntry property=new PropertyEntry();
					property.Tag=2147352587;
					property.Type=PropertyType.Boolean;
					property.Value=System.BitConverter.GetBytes(1);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.IsContactPhoto==true){
					PropertyEntry property=new PropertyEntry();
					property.Tag=2147418123;
					property.Type=PropertyType.Boolean;
					property.Value=System.BitConverter.GetBytes(1);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.CreationTime.CompareTo(System.DateTime.MinValue)>0){
					System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
					// The conversion works on a copy of the member, so the Attachment's own time
					// is left unchanged; IsWritable is false for both attachment times, as for the
					// message's creationTime.
					System.DateTime utcTime=attachment.CreationTime;
					utcTime=utcTime.ToUniversalTime();
					System.TimeSpan span=utcTime.Subtract(fileTimeStart);
					long ticks=span.Ticks;
					byte[] bytes=System.BitConverter.GetBytes(ticks);
					PropertyEntry property=new PropertyEntry();
					property.Tag=805765184;
					property.Type=PropertyType.Time;
					property.Value=bytes;
					property.IsReadable=true;
					property.IsWritable=false;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// Same conversion and tag as the message's last modification time, written into
				// this attachment's properties.
				if (attachment.LastModificationTime.CompareTo(System.DateTime.MinValue)>0){
					System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
					System.DateTime utcTime=attachment.LastModificationTime;
					utcTime=utcTime.ToUniversalTime();
					System.TimeSpan span=utcTime.Subtract(fileTimeStart);
					long ticks=span.Ticks;
					byte[] bytes=System.BitConverter.GetBytes(ticks);
					PropertyEntry property=new PropertyEntry();
					property.Tag=805830720;
					property.Type=PropertyType.Time;
					property.Value=bytes;
					property.IsReadable=true;
					property.IsWritable=false;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// When an OLE attachment carries a stored object storage, that storage and the
				// attachment's stored properties stream are added, and the entries built in
				// attachmentProperties are not used; the streams already added to the storage
				// above remain.
				if (attachment.DataObjectStorage!=null && attachment.Method==AttachmentMethod.Ole){
					storage.DirectoryEntries.Add(attachment.DataObjectStorage);
					storage.DirectoryEntries.Add(attachment.propertiesStream);
				}else{
					// Otherwise the buffer built above becomes this attachment's properties
					// stream.
					Independentsoft.IO.StructuredStorage.Stream attachmentPropertiesStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116204), attachmentProperties.ToArray());
					storage.DirectoryEntries.Add(attachmentPropertiesStream);
				}

				// Attachment storages follow the recipient storages in entries, in list order.
				entries.Add(storage);
			}

			// entries now holds, in order, the value streams, the properties stream, the recipient
			// storages and the attachment storages.
			return entries;
		}
	}
}
