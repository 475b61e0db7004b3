using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Msg {
	public partial class Message {
		/// <summary>
		/// Builds the compound-file entries of one message: a property stream, one stream per
		/// variable-length value, then a storage per recipient and per attachment. The
		/// named-property list is passed by ref and shared with embedded messages, so every level
		/// assigns named tags from the same index space.
		/// </summary>
		private Independentsoft.IO.StructuredStorage.DirectoryEntryList BuildMessageStorage(ref System.Collections.Generic.IList<NamedPropertyEntry> namedProperties) {
			// Byte length of one encoded terminator in the current encoding. It is added to every
			// string size written below, so a stored size counts the terminator even though the
			// stream itself holds no terminator.
			int terminatorLength=messageEncoding.GetBytes(ch.hgy(18496)).Length;
			Independentsoft.IO.StructuredStorage.DirectoryEntryList entries=new Independentsoft.IO.StructuredStorage.DirectoryEntryList();
			System.IO.MemoryStream properties=new System.IO.MemoryStream();

			// The property stream begins with a header, and every property after it is a fixed
			// 16-byte entry.
			byte[] reservedBytes=System.BitConverter.GetBytes(0u);
			byte[] recipientCount=System.BitConverter.GetBytes(recipients.Count);
			byte[] attachmentCount=System.BitConverter.GetBytes(emj.Count);

			properties.Write(reservedBytes, 0, 4);		// reserved
			properties.Write(reservedBytes, 0, 4);		// reserved
			// Recipient and attachment counts are each written twice. The first pair and the
			// second pair both take the list counts, because the row ids and attachment numbers
			// below are plain 0-based indexes.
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
			// and multi-valued Unicode type codes placed in a tag's low 16 bits. Every "| emn" and
			// "| emp" below depends on this running first.
			if (messageEncoding==System.Text.Encoding.Unicode || messageEncoding is System.Text.UnicodeEncoding){

				emm=ch.hgy(116139);
				emn=31;
				emo=ch.hgy(116112);
				emp=4127;

				// Keeps the store-support mask in line with the chosen encoding, so the Unicode
				// bit is present only when strings are written as Unicode.
				if (!egt.Contains(StoreSupportMask.Unicode)){
					egt.Add(StoreSupportMask.Unicode);
				}

			}else{
				egt.Remove(StoreSupportMask.Unicode);
			}

			// Integer values live inside the 16-byte entry (Value). They get no separate stream.
			if (egt!=null){
				PropertyEntry property=new PropertyEntry();
				property.Tag=873267203;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.StoreSupportMasksToFlags(egt));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Standard string pattern: the encoded bytes go to their own stream, named from a
			// fixed prefix plus emm, the type suffix. The 16-byte entry holds the tag (id in the
			// high half, emn in the low half) and the size.
			if (edv!=null){
				byte[] bytes=messageEncoding.GetBytes(edv);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116310) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1703936 | emn;
				property.Type=PropertyType.String8;
				// Example: "abc" in Unicode is 6 bytes, plus a 2-byte terminator, giving a size of
				// 8. With a single-byte encoding it is 3 + 1 = 4.
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (edw!=null){
				byte[] bytes=messageEncoding.GetBytes(edw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116295) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=3604480 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (edx!=null){
				byte[] bytes=messageEncoding.GetBytes(edx);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116272) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=3997696 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (edy!=null){
				byte[] bytes=messageEncoding.GetBytes(edy);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116257) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7340032 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (edz!=null){
				byte[] bytes=messageEncoding.GetBytes(edz);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116242) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=235012096 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eea!=null){
				byte[] bytes=messageEncoding.GetBytes(eea);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116227) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=235077632 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eeb!=null){
				byte[] bytes=messageEncoding.GetBytes(eeb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121725) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=235143168 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eec!=null){
				byte[] bytes=messageEncoding.GetBytes(eec);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121710) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7602176 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// This value is written twice: once as a string, and once as the binary form produced
			// by MessageUtil.CreateRecipientEntries in a stream of its own.
			if (eed!=null){
				byte[] bytes=messageEncoding.GetBytes(eed);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121695) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=5242880 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);

				byte[] prefixBytes=MessageUtil.CreateRecipientEntries(eed);
				Independentsoft.IO.StructuredStorage.Stream prefixStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118884), prefixBytes);
				entries.Add(prefixStream);
				PropertyEntry prefixProperty=new PropertyEntry();
				prefixProperty.Tag=5177602;
				prefixProperty.Type=PropertyType.Binary;
				prefixProperty.Size=(uint)prefixBytes.Length;
				prefixProperty.IsReadable=true;
				prefixProperty.IsWritable=true;
				properties.Write(prefixProperty.ToBytes(), 0, 16);
			}

			if (eee!=null){
				byte[] bytes=messageEncoding.GetBytes(eee);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121672) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=236781568 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eef!=null){
				byte[] bytes=messageEncoding.GetBytes(eef);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121657) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=268435456 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Binary pattern: the stream holds the raw bytes, and the size is the exact length
			// with no terminator added.
			if (eeg!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121498), eeg);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=269025538;
				property.Type=PropertyType.Binary;
				property.Size=(uint)eeg.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eeh!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121463), eeh);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=806027522;
				property.Type=PropertyType.Binary;
				property.Size=(uint)eeh.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eei!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121452), eei);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1709310210;
				property.Type=PropertyType.Binary;
				property.Size=(uint)eei.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eej!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121433), eej);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=268370178;
				property.Type=PropertyType.Binary;
				property.Size=(uint)eej.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eek!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121398), eek);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4587778;
				property.Type=PropertyType.Binary;
				property.Size=(uint)eek.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eel!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116649), eel);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=5439746;
				property.Type=PropertyType.Binary;
				property.Size=(uint)eel.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Only dates later than DateTime.MinValue are written, so MinValue means "not set".
			if (eem.CompareTo(System.DateTime.MinValue)>0){
				// A FILETIME counts 100-ns ticks since 1601-01-01 UTC. DateTime ticks are also 100
				// ns, so the tick count of the difference is the FILETIME. Example: 1601-01-01
				// 00:00:01 UTC gives 10,000,000.
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				// ToUniversalTime treats an Unspecified kind as local time, so the caller's
				// DateTime kind shifts the stored value.
				System.DateTime utcTime=eem.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=805765184;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				// IsWritable is false here and true for most other entries. The flag changes the 16-byte
				// entry, so keep it as it is per property.
				property.IsWritable=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (een.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=een.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=805830720;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eeo.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=eeo.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=235274304;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eep.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=eep.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=3735616;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eeq.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=eeq.ToUniversalTime();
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

			if (eer.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=eer.ToUniversalTime();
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

			if (ees.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=ees.ToUniversalTime();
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

			if (egq.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=egq.ToUniversalTime();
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

			if (eet!=null){
				byte[] bytes=messageEncoding.GetBytes(eet);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116614) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=268500992 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eeu!=null){
				byte[] bytes=messageEncoding.GetBytes(eeu);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116599) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1073217536 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eev!=null){
				byte[] bytes=messageEncoding.GetBytes(eev);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116576) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1073348608 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eew!=null){
				byte[] bytes=messageEncoding.GetBytes(eew);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116561) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=271908864 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eex!=null){
				byte[] bytes=messageEncoding.GetBytes(eex);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121642) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=272760832 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eey!=null){
				byte[] bytes=messageEncoding.GetBytes(eey);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121627) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=272171008 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Numeric values are written only when positive, so 0 and negative numbers are treated
			// as not set.
			if (eez>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=1073545219;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(eez);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efa>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=276824067;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(efa);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efb>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=235405315;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(efb);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// A null or empty set writes nothing.
			if (egs!=null && egs.Count>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=235339779;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.MessageFlagsToBits(egs));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efc>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=1071513603;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(efc);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efd!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122100), efd);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7405826;
				property.Type=PropertyType.Binary;
				property.Size=(uint)efd.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Booleans are written only when true, so false and absent produce the same output.
			if (efe==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=284426251;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eff==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=284557323;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efg==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=284491787;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efh==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=284295179;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// This flag comes from the attachment count, not from a stored field, so it always
			// matches the attachments written below.
			if (emj.Count>0){
				PropertyEntry property=new PropertyEntry();
				property.Tag=236650507;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efj==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=236912651;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efk==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=2686987;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efl==true){
				PropertyEntry property=new PropertyEntry();
				property.Tag=2293771;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efm!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122081), efm);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=269680898;
				property.Type=PropertyType.Binary;
				property.Size=(uint)efm.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Each enum is skipped at None; other values go through an x.* conversion to their
			// integer form.
			if (efn!=Independentsoft.Msg.Sensitivity.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=3538947;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.SensitivityToCode(efn));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egr!=Independentsoft.Msg.LastVerbExecuted.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=276889603;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.LastVerbExecutedToCode(egr));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efo!=Independentsoft.Msg.Importance.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=1507331;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.ImportanceToCode(efo));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efp!=Independentsoft.Msg.Priority.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=2490371;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.PriorityToCode(efp));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efq!=Independentsoft.Msg.FlagIcon.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=278200323;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.FlagIconToCode(efq));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efr!=Independentsoft.Msg.FlagStatus.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=277872643;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.FlagStatusToCode(efr));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efs!=Independentsoft.Msg.ObjectType.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=268304387;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(efs));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eft!=null){
				byte[] bytes=messageEncoding.GetBytes(eft);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120988) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7798784 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efu!=null){
				byte[] bytes=messageEncoding.GetBytes(efu);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120973) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7864320 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efv!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120958), efv);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4391170;
				property.Type=PropertyType.Binary;
				property.Size=(uint)efv.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efw!=null){
				byte[] bytes=messageEncoding.GetBytes(efw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120939) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4456448 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efx!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120900), efx);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=5374210;
				property.Type=PropertyType.Binary;
				property.Size=(uint)efx.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efy!=null){
				byte[] bytes=messageEncoding.GetBytes(efy);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121087) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7667712 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efz!=null){
				byte[] bytes=messageEncoding.GetBytes(efz);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121064) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=7733248 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ega!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121049), ega);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4129026;
				property.Type=PropertyType.Binary;
				property.Size=(uint)ega.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egb!=null){
				byte[] bytes=messageEncoding.GetBytes(egb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121014) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4194304 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egc!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120999), egc);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=5308674;
				property.Type=PropertyType.Binary;
				property.Size=(uint)egc.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egd!=null){
				byte[] bytes=messageEncoding.GetBytes(egd);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122314) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=203292672 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ege!=null){
				byte[] bytes=messageEncoding.GetBytes(ege);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122299) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=203358208 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egf!=null){
				byte[] bytes=messageEncoding.GetBytes(egf);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122260) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1560346624 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egg!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122245), egg);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=202965250;
				property.Type=PropertyType.Binary;
				property.Size=(uint)egg.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egh!=null){
				byte[] bytes=messageEncoding.GetBytes(egh);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122226) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=203030528 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egi!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121379), egi);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=203227394;
				property.Type=PropertyType.Binary;
				property.Size=(uint)egi.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egj!=null){
				byte[] bytes=messageEncoding.GetBytes(egj);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121368) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=6553600 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egk!=null){
				byte[] bytes=messageEncoding.GetBytes(egk);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121353) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=6619136 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egl!=null){
				byte[] bytes=messageEncoding.GetBytes(egl);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121850) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=1560412160 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egm!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121835), egm);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4260098;
				property.Type=PropertyType.Binary;
				property.Size=(uint)egm.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egn!=null){
				byte[] bytes=messageEncoding.GetBytes(egn);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121873) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=4325376 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ego!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121858), ego);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=3866882;
				property.Type=PropertyType.Binary;
				property.Size=(uint)ego.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egp!=null){
				byte[] bytes=messageEncoding.GetBytes(egp);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122367) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=8192000 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Named-property pattern: look up the (id or name, property set, kind) key in the
			// shared list, append it if missing, and take its position as the index.
			if (egu!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34132;
				namedProperty.PropertySet=StandardPropertySet.Common;
				// Type picks the key kind. Blocks that set Id use HasIdentifier or HasKeyName as shown, and blocks that
				// set Name (a string name) use HasKeyName. Keep each value paired with how its block fills
				// the key.
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// A named tag uses 32768 + index as its id. Example: index 0 with type 31 gives
				// 0x8000001F. Adding a new named property before others shifts every later index.
				uint tag=(uint)((32768 + index)<<16) | emn;
				// The hex text of the tag names the value stream, so the tag and the stream name
				// must be computed from the same value.
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(egu);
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

			if (egv>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34130;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// Integer named tags put the type code 3 straight into the tag. It does not depend
				// on the encoding.
				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Value=System.BitConverter.GetBytes(egv);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egw.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34070;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// Type code 64 is the time type, matching PropertyType.Time below.
				uint tag=(uint)((32768 + index)<<16 | 64);
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=egw.ToUniversalTime();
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

			if (egx.CompareTo(System.DateTime.MinValue)>0){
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
				System.DateTime utcTime=egx.ToUniversalTime();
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

			if (egy.CompareTo(System.DateTime.MinValue)>0){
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
				System.DateTime utcTime=egy.ToUniversalTime();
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

			if (ehc.Count>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34105;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// Multi-valued strings: one stream per element, named from the tag plus the
				// element index, and a lengths stream with one 4-byte length per element. Each
				// element is encoded with its terminator, so its length includes it. Example: "ab"
				// in Unicode gives a length of 6.
				uint tag=(uint)((32768 + index)<<16) | emp;
				string tagName=string.Format(ch.hgy(116169), tag);
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<ehc.Count; i++){
					byte[] valueBytes=messageEncoding.GetBytes(ehc[i] + ch.hgy(18496));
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
				// For multi-valued entries the size is the lengths stream's size, 4 × the element
				// count.
				property.Size=(uint)bytes.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehd.Count>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34106;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emp;
				string tagName=string.Format(ch.hgy(116169), tag);
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<ehd.Count; i++){
					byte[] valueBytes=messageEncoding.GetBytes(ehd[i] + ch.hgy(18496));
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

			if (ehe.Count>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Name=ch.hgy(19756);
				namedProperty.PropertySet=StandardPropertySet.PublicStrings;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emp;
				string tagName=string.Format(ch.hgy(116169), tag);
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<ehe.Count; i++){
					byte[] valueBytes=messageEncoding.GetBytes(ehe[i] + ch.hgy(18496));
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

			if (ehf!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34101;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ehf);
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

			if (ehg!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34100;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ehg);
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

			if (ehm!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34176;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ehm);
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

			if (ehh!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34079;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ehh);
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

			if (ehi==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34054;
				namedProperty.PropertySet=StandardPropertySet.Common;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// Type code 11 is the boolean type.
				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Boolean;
				property.Value=System.BitConverter.GetBytes(1);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehk==true){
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

			if (ehl==true){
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

			if (ehn.CompareTo(System.DateTime.MinValue)>0){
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
				System.DateTime utcTime=ehn.ToUniversalTime();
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

			if (eho.CompareTo(System.DateTime.MinValue)>0){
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
				System.DateTime utcTime=eho.ToUniversalTime();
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

			if (ehq!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33288;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ehq);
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

			if (ehv!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=36;
				// This property set is given as a raw 16-byte GUID rather than a named constant.
				// It must equal the bytes that readers compare against.
				namedProperty.PropertySet=new byte[]{0x90,0xda,0xd8,0x6e,0x0b,0x45,0x1b,0x10,0x98,0xda,0x00,0xaa,0x00,0x3f,0x13,0x05};
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ehv);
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

			if (ehw!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33332;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ehw);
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

			if (ehx!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33330;
				namedProperty.PropertySet=StandardPropertySet.Appointment;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ehx);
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

			if (ehr!=Independentsoft.Msg.BusyStatus.None){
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
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.BusyStatusToCode(ehr));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehs!=Independentsoft.Msg.MeetingStatus.None){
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
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.MeetingStatusToCode(ehs));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eht!=Independentsoft.Msg.ResponseStatus.None){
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
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.ResponseStatusToCode(eht));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehu!=Independentsoft.Msg.RecurrenceType.None){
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
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.RecurrenceTypeToCode(ehu));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehz!=null){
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
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, ehz);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Size=(uint)ehz.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Unlike the other numbers, 0 is a valid value here. Only -1 and below mean not set.
			if (eia>-1){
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
				property.Value=System.BitConverter.GetBytes(eia);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eib>0){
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
				property.Value=System.BitConverter.GetBytes(eib);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eie!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33055;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(eie);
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

			if (eif!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=33057;
				namedProperty.PropertySet=StandardPropertySet.Task;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(eif);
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

			if (eig>0){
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
				// The field holds a whole percentage and is stored as a fraction. Example: 50
				// gives 0.5.
				property.Value=System.BitConverter.GetBytes(eig/100d);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eih>0){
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
				property.Value=System.BitConverter.GetBytes(eih);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eii>0){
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
				property.Value=System.BitConverter.GetBytes(eii);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eij==true){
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

			if (eik==true){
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

			if (egz==true){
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

			if (ehp==true){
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

			if (ehj==true){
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

			if (eha.CompareTo(System.DateTime.MinValue)>0){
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
				System.DateTime utcTime=eha.ToUniversalTime();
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

			if (ehb>0){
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
				property.Value=System.BitConverter.GetBytes(ehb);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eic.CompareTo(System.DateTime.MinValue)>0){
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
				System.DateTime utcTime=eic.ToUniversalTime();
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

			if (eid.CompareTo(System.DateTime.MinValue)>0){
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
				System.DateTime utcTime=eid.ToUniversalTime();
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

			if (eil.CompareTo(System.DateTime.MinValue)>0){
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
				System.DateTime utcTime=eil.ToUniversalTime();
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

			if (eim!=Independentsoft.Msg.TaskStatus.None){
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
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.TaskStatusToCode(eim));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ein!=Independentsoft.Msg.TaskOwnership.None){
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
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.TaskOwnershipToCode(ein));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eio!=Independentsoft.Msg.TaskDelegationState.None){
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
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.TaskDelegationStateToCode(eio));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eis>0){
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
				property.Value=System.BitConverter.GetBytes(eis);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eir>0){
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
				property.Value=System.BitConverter.GetBytes(eir);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eiq>0){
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
				property.Value=System.BitConverter.GetBytes(eiq);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eip>0){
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
				property.Value=System.BitConverter.GetBytes(eip);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eit!=Independentsoft.Msg.NoteColor.None){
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
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.NoteColorToCode(eit));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eiu.CompareTo(System.DateTime.MinValue)>0){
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
				System.DateTime utcTime=eiu.ToUniversalTime();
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

			if (eiv.CompareTo(System.DateTime.MinValue)>0){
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
				System.DateTime utcTime=eiv.ToUniversalTime();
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

			if (eiw!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34560;
				namedProperty.PropertySet=StandardPropertySet.Journal;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(eiw);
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

			if (eix!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=34578;
				namedProperty.PropertySet=StandardPropertySet.Journal;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(eix);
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

			if (eiy>0){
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
				property.Value=System.BitConverter.GetBytes(eiy);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eiz.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=eiz.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977403968;
				property.Type=PropertyType.Time;
				property.Value=bytes;
				property.IsReadable=true;
				property.IsWritable=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eja.Count>0){
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<eja.Count; i++){
					byte[] valueBytes=messageEncoding.GetBytes(eja[i] + ch.hgy(18496));
					uint valueLength=(uint)valueBytes.Length;
					byte[] lengthBytes=System.BitConverter.GetBytes(valueLength);
					lengths.Write(lengthBytes, 0, 4);

					// A standard multi-valued string uses emo in place of a named tag's hex text.
					string valueName=ch.hgy(116366) + emo + ch.hgy(20332) + string.Format(ch.hgy(116169), i);
					Independentsoft.IO.StructuredStorage.Stream valueStream=new Independentsoft.IO.StructuredStorage.Stream(valueName, valueBytes);
					entries.Add(valueStream);
				}

				byte[] bytes=lengths.ToArray();
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116366) + emo, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978845696 | emp;
				property.Type=PropertyType.MultipleString8;
				property.Size=(uint)bytes.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejb!=null){
				byte[] bytes=messageEncoding.GetBytes(ejb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122344) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=976224256 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejc!=null){
				byte[] bytes=messageEncoding.GetBytes(ejc);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122329) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=976093184 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eje!=null){
				byte[] bytes=messageEncoding.GetBytes(eje);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116732) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974848000 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejf!=null){
				byte[] bytes=messageEncoding.GetBytes(ejf);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116717) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975437824 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejg!=null){
				byte[] bytes=messageEncoding.GetBytes(ejg);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116702) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978386944 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejh!=null){
				byte[] bytes=messageEncoding.GetBytes(ejh);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116687) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973209600 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eji!=null){
				byte[] bytes=messageEncoding.GetBytes(eji);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116664) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975044608 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejj!=null){
				byte[] bytes=messageEncoding.GetBytes(ejj);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122063) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974913536 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejk!=null){
				byte[] bytes=messageEncoding.GetBytes(ejk);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122040) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978780160 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejl!=null){
				byte[] bytes=messageEncoding.GetBytes(ejl);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122025) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974520320 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejm!=null){
				byte[] bytes=messageEncoding.GetBytes(ejm);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122010) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977862656 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eku!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32841;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(eku);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
				// These address values are written twice: as a named property and as a standard
				// property, sharing the same encoded bytes.
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116494) + emm, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.Tag=975568896 | emn;
				standardProperty.Type=PropertyType.String8;
				standardProperty.Size=(uint)(bytes.Length + terminatorLength);
				standardProperty.IsReadable=true;
				standardProperty.IsWritable=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (ejn!=null){
				byte[] bytes=messageEncoding.GetBytes(ejn);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121995) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977928192 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejo!=null){
				byte[] bytes=messageEncoding.GetBytes(ejo);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121243) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974651392 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejp!=null){
				byte[] bytes=messageEncoding.GetBytes(ejp);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121204) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=805371904 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejq!=null){
				byte[] bytes=messageEncoding.GetBytes(ejq);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121189) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977600512 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejr!=null){
				byte[] bytes=messageEncoding.GetBytes(ejr);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121174) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978059264 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejs!=null){
				byte[] bytes=messageEncoding.GetBytes(ejs);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121159) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973406208 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejt!=null){
				byte[] bytes=messageEncoding.GetBytes(ejt);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120881) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973471744 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eju!=null){
				byte[] bytes=messageEncoding.GetBytes(eju);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120866) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973537280 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejv!=null){
				byte[] bytes=messageEncoding.GetBytes(ejv);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120851) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977469440 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejw!=null){
				byte[] bytes=messageEncoding.GetBytes(ejw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120844) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=976158720 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejx!=null){
				byte[] bytes=messageEncoding.GetBytes(ejx);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121341) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978911232 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejy!=null){
				byte[] bytes=messageEncoding.GetBytes(ejy);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121326) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978976768 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejz!=null){
				byte[] bytes=messageEncoding.GetBytes(ejz);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121311) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979042304 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eka!=null){
				byte[] bytes=messageEncoding.GetBytes(eka);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121288) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979238912 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekb!=null){
				byte[] bytes=messageEncoding.GetBytes(ekb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121273) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979107840 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekc!=null){
				byte[] bytes=messageEncoding.GetBytes(ekc);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121258) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979173376 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekd!=null){
				byte[] bytes=messageEncoding.GetBytes(ekd);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121136) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975503360 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eke!=null){
				byte[] bytes=messageEncoding.GetBytes(eke);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121121) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973668352 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekf!=null){
				byte[] bytes=messageEncoding.GetBytes(ekf);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121106) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973733888 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekg!=null){
				byte[] bytes=messageEncoding.GetBytes(ekg);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121091) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=976027648 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekv!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32838;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ekv);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116509) + emm, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.Tag=975634432 | emn;
				standardProperty.Type=PropertyType.String8;
				standardProperty.Size=(uint)(bytes.Length + terminatorLength);
				standardProperty.IsReadable=true;
				standardProperty.IsWritable=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (ekh!=null){
				byte[] bytes=messageEncoding.GetBytes(ekh);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121596) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978190336 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eki!=null){
				byte[] bytes=messageEncoding.GetBytes(eki);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122211) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977534976 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekj!=null){
				byte[] bytes=messageEncoding.GetBytes(ekj);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122204) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978255872 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekk!=null){
				byte[] bytes=messageEncoding.GetBytes(ekk);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122189) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974716928 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejd!=null){
				byte[] bytes=messageEncoding.GetBytes(ejd);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122174) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=973602816 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekl!=null){
				byte[] bytes=messageEncoding.GetBytes(ekl);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122159) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979304448 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekm!=null){
				byte[] bytes=messageEncoding.GetBytes(ekm);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121581) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979369984 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekn!=null){
				byte[] bytes=messageEncoding.GetBytes(ekn);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121566) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979435520 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eko!=null){
				byte[] bytes=messageEncoding.GetBytes(eko);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121551) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979501056 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekp!=null){
				byte[] bytes=messageEncoding.GetBytes(ekp);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121528) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=979566592 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekq!=null){
				byte[] bytes=messageEncoding.GetBytes(ekq);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121513) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975110144 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekr!=null){
				byte[] bytes=messageEncoding.GetBytes(ekr);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116546) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975241216 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eks!=null){
				byte[] bytes=messageEncoding.GetBytes(eks);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116531) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=978321408 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekt!=null){
				byte[] bytes=messageEncoding.GetBytes(ekt);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116524) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974454784 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekw!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32840;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ekw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121792) + emm, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.Tag=975831040 | emn;
				standardProperty.Type=PropertyType.String8;
				standardProperty.Size=(uint)(bytes.Length + terminatorLength);
				standardProperty.IsReadable=true;
				standardProperty.IsWritable=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (ekx!=null){
				byte[] bytes=messageEncoding.GetBytes(ekx);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121777) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975896576 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eky!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32839;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(eky);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121762) + emm, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.Tag=975699968 | emn;
				standardProperty.Type=PropertyType.String8;
				standardProperty.Size=(uint)(bytes.Length + terminatorLength);
				standardProperty.IsReadable=true;
				standardProperty.IsWritable=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (ekz!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32837;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ekz);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121747) + emm, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.Tag=975765504 | emn;
				standardProperty.Type=PropertyType.String8;
				standardProperty.Size=(uint)(bytes.Length + terminatorLength);
				standardProperty.IsReadable=true;
				standardProperty.IsWritable=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (ela!=null){
				byte[] bytes=messageEncoding.GetBytes(ela);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121740) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975372288 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elb!=null){
				byte[] bytes=messageEncoding.GetBytes(elb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121956) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974782464 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elc!=null){
				byte[] bytes=messageEncoding.GetBytes(elc);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121941) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977666048 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eld!=null){
				byte[] bytes=messageEncoding.GetBytes(eld);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121926) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974979072 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ele!=null){
				byte[] bytes=messageEncoding.GetBytes(ele);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121911) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977797120 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elf!=null){
				byte[] bytes=messageEncoding.GetBytes(elf);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121888) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974192640 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elg!=null){
				byte[] bytes=messageEncoding.GetBytes(elg);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122136) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=975962112 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elh!=null){
				byte[] bytes=messageEncoding.GetBytes(elh);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122121) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=974585856 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eli!=null){
				byte[] bytes=messageEncoding.GetBytes(eli);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122618) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=977993728 | emn;
				property.Type=PropertyType.String8;
				property.Size=(uint)(bytes.Length + terminatorLength);
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elj.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=elj.ToUniversalTime();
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

			if (elk!=Independentsoft.Msg.Gender.None){
				PropertyEntry property=new PropertyEntry();
				property.Tag=978124802;
				// A 16-bit integer, so x.ebb must return a 2-byte-sized value for the entry to
				// line up.
				property.Type=PropertyType.Integer16;
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.GenderToCode(elk));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ell!=Independentsoft.Msg.SelectedMailingAddress.None){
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
				property.Value=System.BitConverter.GetBytes(MsgEnumMapper.SelectedMailingAddressToCode(ell));
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elm==true){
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

			if (eln!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32773;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(eln);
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

			if (elo!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32866;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(elo);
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

			if (elp!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32984;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(elp);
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

			if (elq!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32795;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(elq);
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

			if (elr!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32794;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(elr);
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

			if (els!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32796;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(els);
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

			if (elt!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32899;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(elt);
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

			if (elu!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32915;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(elu);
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

			if (elv!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32931;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(elv);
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

			if (elw!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32900;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(elw);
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

			if (elx!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32916;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(elx);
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

			if (ely!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32932;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ely);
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

			if (elz!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32896;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(elz);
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

			if (ema!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32912;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(ema);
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

			if (emb!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32928;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(emb);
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

			if (emc!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32898;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(emc);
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

			if (emd!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32914;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(emd);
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

			if (eme!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32930;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasKeyName;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=messageEncoding.GetBytes(eme);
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

			if (emf!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.Id=32901;
				namedProperty.PropertySet=StandardPropertySet.Address;
				namedProperty.Type=NamedPropertyType.HasIdentifier;
				int index=MessageUtil.IndexOf(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 258);
				string tagName=string.Format(ch.hgy(116169), tag);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, emf);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Size=(uint)emf.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (emg!=null){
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
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, emg);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Size=(uint)emg.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (emh!=null){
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
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, emh);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.Tag=tag;
				property.Type=PropertyType.Integer32;
				property.Size=(uint)emh.Length;
				property.IsReadable=true;
				property.IsWritable=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Extended properties: an entry with a null value is skipped, and so is a key this
			// level already wrote. A key in the shared list from another level reuses its index.
			for(int i=0; i<extendedProperties.Count; i++){
				if (extendedProperties[i].Value!=null){
					NamedPropertyEntry namedProperty=new NamedPropertyEntry();

					// A Tag that is not an ExtendedPropertyId is cast to ExtendedPropertyName. Any
					// other tag type throws here.
					if (extendedProperties[i].Tag is ExtendedPropertyId){
						ExtendedPropertyId propertyId=(ExtendedPropertyId)extendedProperties[i].Tag;
						namedProperty.Id=(uint)propertyId.Id;
						namedProperty.PropertySet=propertyId.Guid;
						namedProperty.Type=NamedPropertyType.HasIdentifier;
					}else{
						ExtendedPropertyName propertyName=(ExtendedPropertyName)extendedProperties[i].Tag;
						namedProperty.Name=propertyName.Name;
						namedProperty.PropertySet=propertyName.Guid;
						namedProperty.Type=NamedPropertyType.HasKeyName;
					}

					int index=MessageUtil.IndexOf(namedProperties, namedProperty);
					byte[] written=properties.ToArray();
					bool writtenHere=false;

					for(int k=isEmbedded ? 24 : 32; index!=-1 && !writtenHere && k<written.Length; k+=16){
						writtenHere=System.BitConverter.ToUInt32(written, k)>>16==32768 + index;
					}

					if (index==-1){
						namedProperties.Add(namedProperty);
						index=namedProperties.Count-1;
					}

					if (!writtenHere){
						uint tag=(uint)((32768 + index)<<16) | MessageUtil.GetPropertyTypeCode(extendedProperties[i].Tag.Type);
						PropertyType type=extendedProperties[i].Tag.Type;

						// Fixed-size types keep their raw value inside the 16-byte entry, so the
						// value must already be encoded to fit.
						if (type==PropertyType.Boolean || type==PropertyType.Null || type==PropertyType.Integer16 || type==PropertyType.Integer32 || type==PropertyType.Integer64 || type==PropertyType.Floating32 || type==PropertyType.Floating64 || type==PropertyType.Currency || type==PropertyType.ErrorCode || type==PropertyType.FloatingTime || type==PropertyType.Time){
							PropertyEntry property=new PropertyEntry();
							property.Tag=tag;
							property.Type=type;
							property.Value=extendedProperties[i].Value;
							property.IsReadable=true;
							property.IsWritable=true;
							properties.Write(property.ToBytes(), 0, 16);
						}else if (type!=PropertyType.MultipleCurrency && type!=PropertyType.MultipleFloating32 && type!=PropertyType.MultipleFloating64 && type!=PropertyType.MultipleFloatingTime && type!=PropertyType.MultipleGuid && type!=PropertyType.MultipleInteger16 && type!=PropertyType.MultipleInteger32 && type!=PropertyType.MultipleInteger64 && type!=PropertyType.MultipleString && type!=PropertyType.MultipleString8 && type!=PropertyType.MultipleTime){

							if (type==PropertyType.MultipleBinary){
								string tagName=string.Format(ch.hgy(116169), tag);
								System.IO.MemoryStream lengths=new System.IO.MemoryStream();
								// Expected value layout: a 4-byte count, then count 4-byte start
								// offsets, then the data. The end of the array closes the last
								// element. Example: count 2, offsets 12 and 15, array length 20
								// gives elements of 3 and 5 bytes.
								int count=System.BitConverter.ToInt32(extendedProperties[i].Value, 0);
								int[] offsets=new int[count+1];

								for(int j=0; j<count; j++){
									offsets[j]=System.BitConverter.ToInt32(extendedProperties[i].Value, 4 + (j*4));
								}

								offsets[count]=extendedProperties[i].Value.Length;

								for(int j=0; j<offsets.Length-1; j++){
									long valueLength=offsets[j + 1]-offsets[j];
									byte[] lengthBytes=System.BitConverter.GetBytes(valueLength);
									// Unlike multi-valued strings, each element's length is stored
									// in 8 bytes.
									lengths.Write(lengthBytes, 0, 8);
									byte[] valueBytes=new byte[(int)valueLength];
									System.Array.Copy(extendedProperties[i].Value, offsets[j], valueBytes, 0, (int)valueLength);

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
								byte[] bytes=extendedProperties[i].Value;

								// A Unicode string value is re-encoded when the message encoding
								// is not Unicode, and its tag's type is switched to emn.
								if (bytes!=null && type==PropertyType.String && messageEncoding!=System.Text.Encoding.Unicode && !(messageEncoding is System.Text.UnicodeEncoding)){
									string text=System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
									bytes=messageEncoding.GetBytes(text);
									tag=(uint)((32768 + index)<<16) | emn;
								}else if (bytes!=null && type==PropertyType.String8){

									// A single-byte string value is decoded as UTF-8 and
									// re-encoded to Unicode when the message is Unicode, so the
									// type in the tag matches the stream content.
									if (messageEncoding==System.Text.Encoding.Unicode || messageEncoding is System.Text.UnicodeEncoding){
										string text=System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
										bytes=messageEncoding.GetBytes(text);
										tag=(uint)((32768 + index)<<16) | emn;
									}

								}

								string tagName=string.Format(ch.hgy(116169), tag);
								Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
								entries.Add(stream);
								PropertyEntry property=new PropertyEntry();
								property.Tag=tag;

								// Binary and object values are declared Integer32 and other values
								// String8. The tag keeps the real type.
								if (type==PropertyType.Binary || type==PropertyType.Object){
									property.Type=PropertyType.Integer32;
								}else{
									property.Type=PropertyType.String8;
								}

								property.Size=MessageUtil.GetSize(bytes, type, messageEncoding);
								property.IsReadable=true;
								property.IsWritable=true;
								properties.Write(property.ToBytes(), 0, 16);
							}
						}
					}

				}
			}

			// The property stream is built only after every block above has written its entry, so
			// it is added after all the value streams.
			Independentsoft.IO.StructuredStorage.Stream propertiesStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116204), properties.ToArray());
			entries.Add(propertiesStream);

			// One storage per recipient, named by index. Its row id property equals that index.
			for (int recipientIndex=0; recipientIndex<recipients.Count; recipientIndex++){
				string storageName=string.Format(ch.hgy(122588), recipientIndex);
				Independentsoft.IO.StructuredStorage.Storage storage=new Independentsoft.IO.StructuredStorage.Storage(storageName);
				Recipient recipient=recipients[recipientIndex];

				System.IO.MemoryStream recipientProperties=new System.IO.MemoryStream();
				byte[] padding=new byte[8];
				// Recipient and attachment property streams use an 8-byte header instead of the
				// message header.
				recipientProperties.Write(padding, 0, 8);

				PropertyEntry rowIdProperty=new PropertyEntry();
				rowIdProperty.Tag=805306371;
				rowIdProperty.Type=PropertyType.Integer32;
				rowIdProperty.Value=System.BitConverter.GetBytes(recipientIndex);
				rowIdProperty.IsReadable=true;
				rowIdProperty.IsWritable=true;
				recipientProperties.Write(rowIdProperty.ToBytes(), 0, 16);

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

				if (recipient.DisplayName!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.DisplayName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121204) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=805371904 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);

					// The display name and the entry id are each written under two tags, sharing
					// the same bytes.
					Independentsoft.IO.StructuredStorage.Stream recipientDisplayNameStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118865) + emm, bytes);
					storage.DirectoryEntries.Add(recipientDisplayNameStream);
					PropertyEntry recipientDisplayNameProperty=new PropertyEntry();
					recipientDisplayNameProperty.Tag=1609957376 | emn;
					recipientDisplayNameProperty.Type=PropertyType.String8;
					recipientDisplayNameProperty.Size=(uint)(bytes.Length + terminatorLength);
					recipientDisplayNameProperty.IsReadable=true;
					recipientDisplayNameProperty.IsWritable=true;
					recipientProperties.Write(recipientDisplayNameProperty.ToBytes(), 0, 16);
				}

				if (recipient.EmailAddress!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.EmailAddress);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122500) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=805502976 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.AddressType!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.AddressType);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122485) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=805437440 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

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

				if (recipient.SmtpAddress!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.SmtpAddress);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122399) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=972947456 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.DisplayName7Bit!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.DisplayName7Bit);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122414) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=973012992 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.TransmitableDisplayName!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.TransmitableDisplayName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122429) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=975175680 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.OriginatingAddressType!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.OriginatingAddressType);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122444) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=1077739520 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.OriginatingEmailAddress!=null){
					byte[] bytes=messageEncoding.GetBytes(recipient.OriginatingEmailAddress);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122470) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.Tag=1077805056 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				Independentsoft.IO.StructuredStorage.Stream recipientPropertiesStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116204), recipientProperties.ToArray());
				storage.DirectoryEntries.Add(recipientPropertiesStream);

				entries.Add(storage);
			}

			// One storage per attachment, named by index. The attachment number, id and record key
			// all come from that index.
			for (int attachmentIndex=0; attachmentIndex<emj.Count; attachmentIndex++){
				string storageName=string.Format(ch.hgy(122376), attachmentIndex);
				Independentsoft.IO.StructuredStorage.Storage storage=new Independentsoft.IO.StructuredStorage.Storage(storageName);
				Attachment attachment=emj[attachmentIndex];

				System.IO.MemoryStream attachmentProperties=new System.IO.MemoryStream();
				byte[] padding=new byte[8];
				attachmentProperties.Write(padding, 0, 8);

				PropertyEntry numberProperty=new PropertyEntry();
				numberProperty.Tag=237043715;
				numberProperty.Type=PropertyType.Integer32;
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

				// This overwrites the attachment's own RecordKey with the 4-byte index, so saving
				// changes the attachment object.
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

				if (attachment.ContentBase!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.ContentBase);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118998) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923860992 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.ContentId!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.ContentId);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122731) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923926528 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.ContentLocation!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.ContentLocation);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122673) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923992064 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.ContentDisposition!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.ContentDisposition);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122761) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=924188672 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.Data!=null){

					// An OLE attachment's data is parsed as a compound file, and its root entries
					// and class id are copied into a sub-storage. Data that is not a compound file
					// fails here.
					if (attachment.Method==AttachmentMethod.Ole){
						Independentsoft.IO.StructuredStorage.Storage objectStorage=new Independentsoft.IO.StructuredStorage.Storage(ch.hgy(119033));
						storage.DirectoryEntries.Add(objectStorage);

						System.IO.MemoryStream dataStream=new System.IO.MemoryStream(attachment.Data);
						Independentsoft.IO.StructuredStorage.CompoundFile compoundFile=new Independentsoft.IO.StructuredStorage.CompoundFile(dataStream);
						objectStorage.ClassId=compoundFile.Root.ClassId;

						for(int j=0; j<compoundFile.Root.DirectoryEntries.Count; j++){
							objectStorage.DirectoryEntries.Add(compoundFile.Root.DirectoryEntries[j]);
						}

						PropertyEntry property=new PropertyEntry();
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
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118957) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=922943488 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.FileName!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.FileName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118923) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923009024 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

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
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122746) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923205632 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.LongPathName!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.LongPathName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122776) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923598848 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.Method!=AttachmentMethod.None){
					PropertyEntry property=new PropertyEntry();
					property.Tag=923074563;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(MsgEnumMapper.AttachmentMethodToCode(attachment.Method));
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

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
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122643) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923664384 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.PathName!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.PathName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122658) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923271168 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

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

				if (attachment.Size>0){
					PropertyEntry property=new PropertyEntry();
					property.Tag=236978179;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(attachment.Size);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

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
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118983) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=923533312 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.DisplayName!=null){
					byte[] bytes=messageEncoding.GetBytes(attachment.DisplayName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121204) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.Tag=805371904 | emn;
					property.Type=PropertyType.String8;
					property.Size=(uint)(bytes.Length + terminatorLength);
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// An embedded message is written recursively with the same named-property list, so
				// its named tags share indexes with the parent. It is skipped when the method is
				// OLE.
				if (attachment.EmbeddedMessage!=null && attachment.Method!=AttachmentMethod.Ole){
					Independentsoft.IO.StructuredStorage.DirectoryEntryList embeddedEntries=attachment.EmbeddedMessage.BuildMessageStorage(ref namedProperties);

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
					propertyBytes[12]=1;
					attachmentProperties.Write(propertyBytes, 0, 16);
				}

				if (attachment.ObjectType!=Independentsoft.Msg.ObjectType.None){
					PropertyEntry property=new PropertyEntry();
					property.Tag=268304387;
					property.Type=PropertyType.Integer32;
					property.Value=System.BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(attachment.ObjectType));
					property.IsReadable=true;
					property.IsWritable=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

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
					// The value is copied before conversion. The attachment's own time is not
					// changed.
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

				// When an OLE attachment carries its own storages, those are added and the
				// property stream built above is not written.
				if (attachment.DataObjectStorage!=null && attachment.Method==AttachmentMethod.Ole){
					storage.DirectoryEntries.Add(attachment.DataObjectStorage);
					storage.DirectoryEntries.Add(attachment.hlm);
				}else{
					Independentsoft.IO.StructuredStorage.Stream attachmentPropertiesStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116204), attachmentProperties.ToArray());
					storage.DirectoryEntries.Add(attachmentPropertiesStream);
				}

				entries.Add(storage);
			}

			return entries;
		}
	}
}
