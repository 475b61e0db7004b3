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
		private Independentsoft.IO.StructuredStorage.DirectoryEntryList emw(ref System.Collections.Generic.IList<NamedPropertyEntry> namedProperties) {
			// Byte length of one encoded terminator in the current encoding. It is added to every
			// string size written below, so a stored size counts the terminator even though the
			// stream itself holds no terminator.
			int terminatorLength=emq.GetBytes(ch.hgy(18496)).Length;
			Independentsoft.IO.StructuredStorage.DirectoryEntryList entries=new Independentsoft.IO.StructuredStorage.DirectoryEntryList();
			System.IO.MemoryStream properties=new System.IO.MemoryStream();

			// The property stream begins with a header, and every property after it is a fixed
			// 16-byte entry.
			byte[] reservedBytes=System.BitConverter.GetBytes(0u);
			byte[] recipientCount=System.BitConverter.GetBytes(emi.Count);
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

			// When emr is false, 8 more zero bytes follow, making a 32-byte header instead of 24.
			// Readers find the first entry by this header size, so this flag must match how the
			// stream is read.
			if (!emr){
				properties.Write(reservedBytes, 0, 4);
				properties.Write(reservedBytes, 0, 4);
			}

			// Chooses the string type codes from the encoding. 31 and 4127 are the single-valued
			// and multi-valued Unicode type codes placed in a tag's low 16 bits. Every "| emn" and
			// "| emp" below depends on this running first.
			if (emq==System.Text.Encoding.Unicode || emq is System.Text.UnicodeEncoding){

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

			// Integer values live inside the 16-byte entry (hmb). They get no separate stream.
			if (egt!=null){
				PropertyEntry property=new PropertyEntry();
				property.hlv=873267203;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.StoreSupportMasksToFlags(egt));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Standard string pattern: the encoded bytes go to their own stream, named from a
			// fixed prefix plus emm, the type suffix. The 16-byte entry holds the tag (id in the
			// high half, emn in the low half) and the size.
			if (edv!=null){
				byte[] bytes=emq.GetBytes(edv);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116310) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=1703936 | emn;
				property.hlw=PropertyType.String8;
				// Example: "abc" in Unicode is 6 bytes, plus a 2-byte terminator, giving a size of
				// 8. With a single-byte encoding it is 3 + 1 = 4.
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (edw!=null){
				byte[] bytes=emq.GetBytes(edw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116295) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=3604480 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (edx!=null){
				byte[] bytes=emq.GetBytes(edx);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116272) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=3997696 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (edy!=null){
				byte[] bytes=emq.GetBytes(edy);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116257) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=7340032 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (edz!=null){
				byte[] bytes=emq.GetBytes(edz);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116242) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=235012096 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eea!=null){
				byte[] bytes=emq.GetBytes(eea);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116227) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=235077632 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eeb!=null){
				byte[] bytes=emq.GetBytes(eeb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121725) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=235143168 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eec!=null){
				byte[] bytes=emq.GetBytes(eec);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121710) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=7602176 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// This value is written twice: once as a string, and once as the binary form produced
			// by ae.eqi in a stream of its own.
			if (eed!=null){
				byte[] bytes=emq.GetBytes(eed);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121695) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=5242880 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);

				byte[] prefixBytes=ae.eqi(eed);
				Independentsoft.IO.StructuredStorage.Stream prefixStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118884), prefixBytes);
				entries.Add(prefixStream);
				PropertyEntry prefixProperty=new PropertyEntry();
				prefixProperty.hlv=5177602;
				prefixProperty.hlw=PropertyType.Binary;
				prefixProperty.hma=(uint)prefixBytes.Length;
				prefixProperty.hly=true;
				prefixProperty.hlz=true;
				properties.Write(prefixProperty.ToBytes(), 0, 16);
			}

			if (eee!=null){
				byte[] bytes=emq.GetBytes(eee);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121672) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=236781568 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eef!=null){
				byte[] bytes=emq.GetBytes(eef);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121657) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=268435456 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Binary pattern: the stream holds the raw bytes, and the size is the exact length
			// with no terminator added.
			if (eeg!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121498), eeg);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=269025538;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)eeg.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eeh!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121463), eeh);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=806027522;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)eeh.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eei!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121452), eei);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=1709310210;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)eei.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eej!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121433), eej);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=268370178;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)eej.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eek!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121398), eek);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=4587778;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)eek.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eel!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116649), eel);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=5439746;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)eel.Length;
				property.hly=true;
				property.hlz=true;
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
				property.hlv=805765184;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				// hlz is false here and true for most other entries. The flag changes the 16-byte
				// entry, so keep it as it is per property.
				property.hlz=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (een.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=een.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.hlv=805830720;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eeo.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=eeo.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.hlv=235274304;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eep.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=eep.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.hlv=3735616;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eeq.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=eeq.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.hlv=983104;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eer.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=eer.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.hlv=4718656;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ees.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=ees.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.hlv=3276864;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egq.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=egq.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.hlv=276955200;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eet!=null){
				byte[] bytes=emq.GetBytes(eet);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116614) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=268500992 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eeu!=null){
				byte[] bytes=emq.GetBytes(eeu);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116599) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=1073217536 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eev!=null){
				byte[] bytes=emq.GetBytes(eev);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116576) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=1073348608 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eew!=null){
				byte[] bytes=emq.GetBytes(eew);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116561) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=271908864 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eex!=null){
				byte[] bytes=emq.GetBytes(eex);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121642) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=272760832 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eey!=null){
				byte[] bytes=emq.GetBytes(eey);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121627) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=272171008 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Numeric values are written only when positive, so 0 and negative numbers are treated
			// as not set.
			if (eez>0){
				PropertyEntry property=new PropertyEntry();
				property.hlv=1073545219;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(eez);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efa>0){
				PropertyEntry property=new PropertyEntry();
				property.hlv=276824067;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(efa);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efb>0){
				PropertyEntry property=new PropertyEntry();
				property.hlv=235405315;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(efb);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// A null or empty set writes nothing.
			if (egs!=null && egs.Count>0){
				PropertyEntry property=new PropertyEntry();
				property.hlv=235339779;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.MessageFlagsToBits(egs));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efc>0){
				PropertyEntry property=new PropertyEntry();
				property.hlv=1071513603;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(efc);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efd!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122100), efd);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=7405826;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)efd.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Booleans are written only when true, so false and absent produce the same output.
			if (efe==true){
				PropertyEntry property=new PropertyEntry();
				property.hlv=284426251;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eff==true){
				PropertyEntry property=new PropertyEntry();
				property.hlv=284557323;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efg==true){
				PropertyEntry property=new PropertyEntry();
				property.hlv=284491787;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efh==true){
				PropertyEntry property=new PropertyEntry();
				property.hlv=284295179;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// This flag comes from the attachment count, not from a stored field, so it always
			// matches the attachments written below.
			if (emj.Count>0){
				PropertyEntry property=new PropertyEntry();
				property.hlv=236650507;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efj==true){
				PropertyEntry property=new PropertyEntry();
				property.hlv=236912651;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efk==true){
				PropertyEntry property=new PropertyEntry();
				property.hlv=2686987;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efl==true){
				PropertyEntry property=new PropertyEntry();
				property.hlv=2293771;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efm!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122081), efm);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=269680898;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)efm.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Each enum is skipped at None; other values go through an x.* conversion to their
			// integer form.
			if (efn!=Independentsoft.Msg.Sensitivity.None){
				PropertyEntry property=new PropertyEntry();
				property.hlv=3538947;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.SensitivityToCode(efn));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egr!=Independentsoft.Msg.LastVerbExecuted.None){
				PropertyEntry property=new PropertyEntry();
				property.hlv=276889603;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.LastVerbExecutedToCode(egr));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efo!=Independentsoft.Msg.Importance.None){
				PropertyEntry property=new PropertyEntry();
				property.hlv=1507331;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.ImportanceToCode(efo));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efp!=Independentsoft.Msg.Priority.None){
				PropertyEntry property=new PropertyEntry();
				property.hlv=2490371;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.PriorityToCode(efp));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efq!=Independentsoft.Msg.FlagIcon.None){
				PropertyEntry property=new PropertyEntry();
				property.hlv=278200323;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.FlagIconToCode(efq));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efr!=Independentsoft.Msg.FlagStatus.None){
				PropertyEntry property=new PropertyEntry();
				property.hlv=277872643;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.FlagStatusToCode(efr));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efs!=Independentsoft.Msg.ObjectType.None){
				PropertyEntry property=new PropertyEntry();
				property.hlv=268304387;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(efs));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eft!=null){
				byte[] bytes=emq.GetBytes(eft);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120988) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=7798784 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efu!=null){
				byte[] bytes=emq.GetBytes(efu);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120973) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=7864320 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efv!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120958), efv);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=4391170;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)efv.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efw!=null){
				byte[] bytes=emq.GetBytes(efw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120939) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=4456448 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efx!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120900), efx);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=5374210;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)efx.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efy!=null){
				byte[] bytes=emq.GetBytes(efy);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121087) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=7667712 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (efz!=null){
				byte[] bytes=emq.GetBytes(efz);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121064) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=7733248 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ega!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121049), ega);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=4129026;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)ega.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egb!=null){
				byte[] bytes=emq.GetBytes(egb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121014) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=4194304 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egc!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120999), egc);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=5308674;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)egc.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egd!=null){
				byte[] bytes=emq.GetBytes(egd);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122314) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=203292672 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ege!=null){
				byte[] bytes=emq.GetBytes(ege);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122299) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=203358208 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egf!=null){
				byte[] bytes=emq.GetBytes(egf);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122260) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=1560346624 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egg!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122245), egg);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=202965250;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)egg.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egh!=null){
				byte[] bytes=emq.GetBytes(egh);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122226) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=203030528 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egi!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121379), egi);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=203227394;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)egi.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egj!=null){
				byte[] bytes=emq.GetBytes(egj);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121368) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=6553600 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egk!=null){
				byte[] bytes=emq.GetBytes(egk);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121353) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=6619136 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egl!=null){
				byte[] bytes=emq.GetBytes(egl);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121850) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=1560412160 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egm!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121835), egm);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=4260098;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)egm.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egn!=null){
				byte[] bytes=emq.GetBytes(egn);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121873) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=4325376 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ego!=null){
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121858), ego);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=3866882;
				property.hlw=PropertyType.Binary;
				property.hma=(uint)ego.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egp!=null){
				byte[] bytes=emq.GetBytes(egp);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122367) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=8192000 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Named-property pattern: look up the (id or name, property set, kind) key in the
			// shared list, append it if missing, and take its position as the index.
			if (egu!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34132;
				namedProperty.hlt=StandardPropertySet.Common;
				// hlu picks the key kind. Blocks that set hlr use 0 or 1 as shown, and blocks that
				// set hls (a string name) use 1. Keep each value paired with how its block fills
				// the key.
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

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
				byte[] bytes=emq.GetBytes(egu);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egv>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34130;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// Integer named tags put the type code 3 straight into the tag. It does not depend
				// on the encoding.
				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(egv);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egw.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34070;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egx.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34071;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egy.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34144;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehc.Count>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34105;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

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
					byte[] valueBytes=emq.GetBytes(ehc[i] + ch.hgy(18496));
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
				property.hlv=tag;
				property.hlw=PropertyType.MultipleString8;
				// For multi-valued entries the size is the lengths stream's size, 4 × the element
				// count.
				property.hma=(uint)bytes.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehd.Count>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34106;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emp;
				string tagName=string.Format(ch.hgy(116169), tag);
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<ehd.Count; i++){
					byte[] valueBytes=emq.GetBytes(ehd[i] + ch.hgy(18496));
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
				property.hlv=tag;
				property.hlw=PropertyType.MultipleString8;
				property.hma=(uint)bytes.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehe.Count>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hls=ch.hgy(19756);
				namedProperty.hlt=StandardPropertySet.PublicStrings;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emp;
				string tagName=string.Format(ch.hgy(116169), tag);
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<ehe.Count; i++){
					byte[] valueBytes=emq.GetBytes(ehe[i] + ch.hgy(18496));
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
				property.hlv=tag;
				property.hlw=PropertyType.MultipleString8;
				property.hma=(uint)bytes.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehf!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34101;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ehf);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehg!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34100;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ehg);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehm!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34176;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ehm);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehh!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34079;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ehh);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehi==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34054;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// Type code 11 is the boolean type.
				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehk==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34076;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehl==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34078;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehn.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33293;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eho.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33294;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehq!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33288;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ehq);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehv!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=36;
				// This property set is given as a raw 16-byte GUID rather than a named constant.
				// It must equal the bytes that readers compare against.
				namedProperty.hlt=new byte[]{0x90,0xda,0xd8,0x6e,0x0b,0x45,0x1b,0x10,0x98,0xda,0x00,0xaa,0x00,0x3f,0x13,0x05};
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ehv);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehw!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33332;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ehw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehx!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33330;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ehx);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehr!=Independentsoft.Msg.BusyStatus.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33285;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.BusyStatusToCode(ehr));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehs!=Independentsoft.Msg.MeetingStatus.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33303;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.MeetingStatusToCode(ehs));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eht!=Independentsoft.Msg.ResponseStatus.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33304;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.ResponseStatusToCode(eht));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehu!=Independentsoft.Msg.RecurrenceType.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33329;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.RecurrenceTypeToCode(ehu));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehz!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=3;
				namedProperty.hlt=new byte[]{0x90,0xda,0xd8,0x6e,0x0b,0x45,0x1b,0x10,0x98,0xda,0x00,0xaa,0x00,0x3f,0x13,0x05};
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				// Type code 258 is the binary type, so the value goes to a stream. hlw says
				// Integer32 here, but the tag's low bits carry the real type.
				uint tag=(uint)((32768 + index)<<16 | 258);
				string tagName=string.Format(ch.hgy(116169), tag);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, ehz);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hma=(uint)ehz.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Unlike the other numbers, 0 is a valid value here. Only -1 and below mean not set.
			if (eia>-1){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33300;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(eia);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eib>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33299;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(eib);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eie!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33055;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(eie);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eif!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33057;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(eif);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eig>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33026;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 5);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Floating64;
				// The field holds a whole percentage and is stored as a fraction. Example: 50
				// gives 0.5.
				property.hmb=System.BitConverter.GetBytes(eig/100d);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eih>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33040;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(eih);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eii>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33041;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(eii);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eij==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33027;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eik==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33052;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (egz==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33315;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehp==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33301;
				namedProperty.hlt=StandardPropertySet.Appointment;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehj==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34051;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eha.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34050;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ehb>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34049;
				namedProperty.hlt=StandardPropertySet.Common;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(ehb);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eic.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33028;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eid.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33029;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eil.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33039;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eim!=Independentsoft.Msg.TaskStatus.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33025;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.TaskStatusToCode(eim));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ein!=Independentsoft.Msg.TaskOwnership.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33065;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.TaskOwnershipToCode(ein));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eio!=Independentsoft.Msg.TaskDelegationState.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=33066;
				namedProperty.hlt=StandardPropertySet.Task;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.TaskDelegationStateToCode(eio));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eis>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=35589;
				namedProperty.hlt=StandardPropertySet.Note;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(eis);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eir>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=35588;
				namedProperty.hlt=StandardPropertySet.Note;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(eir);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eiq>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=35587;
				namedProperty.hlt=StandardPropertySet.Note;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(eiq);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eip>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=35586;
				namedProperty.hlt=StandardPropertySet.Note;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(eip);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eit!=Independentsoft.Msg.NoteColor.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=35584;
				namedProperty.hlt=StandardPropertySet.Note;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.NoteColorToCode(eit));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eiu.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34566;
				namedProperty.hlt=StandardPropertySet.Journal;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eiv.CompareTo(System.DateTime.MinValue)>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34568;
				namedProperty.hlt=StandardPropertySet.Journal;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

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
				property.hlv=tag;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eiw!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34560;
				namedProperty.hlt=StandardPropertySet.Journal;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(eiw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eix!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34578;
				namedProperty.hlt=StandardPropertySet.Journal;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(eix);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eiy>0){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=34567;
				namedProperty.hlt=StandardPropertySet.Journal;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(eiy);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eiz.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=eiz.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.hlv=977403968;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eja.Count>0){
				System.IO.MemoryStream lengths=new System.IO.MemoryStream();

				for(int i=0; i<eja.Count; i++){
					byte[] valueBytes=emq.GetBytes(eja[i] + ch.hgy(18496));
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
				property.hlv=978845696 | emp;
				property.hlw=PropertyType.MultipleString8;
				property.hma=(uint)bytes.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejb!=null){
				byte[] bytes=emq.GetBytes(ejb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122344) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=976224256 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejc!=null){
				byte[] bytes=emq.GetBytes(ejc);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122329) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=976093184 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eje!=null){
				byte[] bytes=emq.GetBytes(eje);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116732) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=974848000 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejf!=null){
				byte[] bytes=emq.GetBytes(ejf);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116717) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=975437824 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejg!=null){
				byte[] bytes=emq.GetBytes(ejg);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116702) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=978386944 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejh!=null){
				byte[] bytes=emq.GetBytes(ejh);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116687) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=973209600 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eji!=null){
				byte[] bytes=emq.GetBytes(eji);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116664) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=975044608 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejj!=null){
				byte[] bytes=emq.GetBytes(ejj);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122063) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=974913536 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejk!=null){
				byte[] bytes=emq.GetBytes(ejk);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122040) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=978780160 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejl!=null){
				byte[] bytes=emq.GetBytes(ejl);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122025) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=974520320 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejm!=null){
				byte[] bytes=emq.GetBytes(ejm);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122010) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=977862656 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eku!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32841;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(eku);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
				// These address values are written twice: as a named property and as a standard
				// property, sharing the same encoded bytes.
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116494) + emm, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.hlv=975568896 | emn;
				standardProperty.hlw=PropertyType.String8;
				standardProperty.hma=(uint)(bytes.Length + terminatorLength);
				standardProperty.hly=true;
				standardProperty.hlz=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (ejn!=null){
				byte[] bytes=emq.GetBytes(ejn);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121995) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=977928192 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejo!=null){
				byte[] bytes=emq.GetBytes(ejo);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121243) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=974651392 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejp!=null){
				byte[] bytes=emq.GetBytes(ejp);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121204) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=805371904 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejq!=null){
				byte[] bytes=emq.GetBytes(ejq);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121189) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=977600512 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejr!=null){
				byte[] bytes=emq.GetBytes(ejr);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121174) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=978059264 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejs!=null){
				byte[] bytes=emq.GetBytes(ejs);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121159) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=973406208 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejt!=null){
				byte[] bytes=emq.GetBytes(ejt);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120881) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=973471744 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eju!=null){
				byte[] bytes=emq.GetBytes(eju);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120866) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=973537280 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejv!=null){
				byte[] bytes=emq.GetBytes(ejv);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120851) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=977469440 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejw!=null){
				byte[] bytes=emq.GetBytes(ejw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(120844) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=976158720 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejx!=null){
				byte[] bytes=emq.GetBytes(ejx);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121341) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=978911232 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejy!=null){
				byte[] bytes=emq.GetBytes(ejy);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121326) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=978976768 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejz!=null){
				byte[] bytes=emq.GetBytes(ejz);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121311) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=979042304 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eka!=null){
				byte[] bytes=emq.GetBytes(eka);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121288) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=979238912 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekb!=null){
				byte[] bytes=emq.GetBytes(ekb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121273) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=979107840 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekc!=null){
				byte[] bytes=emq.GetBytes(ekc);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121258) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=979173376 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekd!=null){
				byte[] bytes=emq.GetBytes(ekd);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121136) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=975503360 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eke!=null){
				byte[] bytes=emq.GetBytes(eke);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121121) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=973668352 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekf!=null){
				byte[] bytes=emq.GetBytes(ekf);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121106) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=973733888 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekg!=null){
				byte[] bytes=emq.GetBytes(ekg);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121091) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=976027648 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekv!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32838;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ekv);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116509) + emm, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.hlv=975634432 | emn;
				standardProperty.hlw=PropertyType.String8;
				standardProperty.hma=(uint)(bytes.Length + terminatorLength);
				standardProperty.hly=true;
				standardProperty.hlz=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (ekh!=null){
				byte[] bytes=emq.GetBytes(ekh);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121596) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=978190336 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eki!=null){
				byte[] bytes=emq.GetBytes(eki);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122211) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=977534976 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekj!=null){
				byte[] bytes=emq.GetBytes(ekj);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122204) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=978255872 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekk!=null){
				byte[] bytes=emq.GetBytes(ekk);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122189) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=974716928 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ejd!=null){
				byte[] bytes=emq.GetBytes(ejd);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122174) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=973602816 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekl!=null){
				byte[] bytes=emq.GetBytes(ekl);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122159) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=979304448 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekm!=null){
				byte[] bytes=emq.GetBytes(ekm);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121581) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=979369984 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekn!=null){
				byte[] bytes=emq.GetBytes(ekn);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121566) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=979435520 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eko!=null){
				byte[] bytes=emq.GetBytes(eko);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121551) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=979501056 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekp!=null){
				byte[] bytes=emq.GetBytes(ekp);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121528) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=979566592 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekq!=null){
				byte[] bytes=emq.GetBytes(ekq);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121513) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=975110144 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekr!=null){
				byte[] bytes=emq.GetBytes(ekr);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116546) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=975241216 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eks!=null){
				byte[] bytes=emq.GetBytes(eks);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116531) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=978321408 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekt!=null){
				byte[] bytes=emq.GetBytes(ekt);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116524) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=974454784 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ekw!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32840;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ekw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121792) + emm, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.hlv=975831040 | emn;
				standardProperty.hlw=PropertyType.String8;
				standardProperty.hma=(uint)(bytes.Length + terminatorLength);
				standardProperty.hly=true;
				standardProperty.hlz=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (ekx!=null){
				byte[] bytes=emq.GetBytes(ekx);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121777) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=975896576 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eky!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32839;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(eky);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121762) + emm, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.hlv=975699968 | emn;
				standardProperty.hlw=PropertyType.String8;
				standardProperty.hma=(uint)(bytes.Length + terminatorLength);
				standardProperty.hly=true;
				standardProperty.hlz=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (ekz!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32837;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ekz);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
				Independentsoft.IO.StructuredStorage.Stream standardStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121747) + emm, bytes);
				entries.Add(standardStream);
				PropertyEntry standardProperty=new PropertyEntry();
				standardProperty.hlv=975765504 | emn;
				standardProperty.hlw=PropertyType.String8;
				standardProperty.hma=(uint)(bytes.Length + terminatorLength);
				standardProperty.hly=true;
				standardProperty.hlz=true;
				properties.Write(standardProperty.ToBytes(), 0, 16);
			}

			if (ela!=null){
				byte[] bytes=emq.GetBytes(ela);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121740) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=975372288 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elb!=null){
				byte[] bytes=emq.GetBytes(elb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121956) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=974782464 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elc!=null){
				byte[] bytes=emq.GetBytes(elc);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121941) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=977666048 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eld!=null){
				byte[] bytes=emq.GetBytes(eld);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121926) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=974979072 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ele!=null){
				byte[] bytes=emq.GetBytes(ele);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121911) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=977797120 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elf!=null){
				byte[] bytes=emq.GetBytes(elf);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121888) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=974192640 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elg!=null){
				byte[] bytes=emq.GetBytes(elg);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122136) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=975962112 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elh!=null){
				byte[] bytes=emq.GetBytes(elh);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122121) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=974585856 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eli!=null){
				byte[] bytes=emq.GetBytes(eli);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122618) + emm, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=977993728 | emn;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elj.CompareTo(System.DateTime.MinValue)>0){
				System.DateTime fileTimeStart=new System.DateTime(1601, 1, 1);
				System.DateTime utcTime=elj.ToUniversalTime();
				System.TimeSpan span=utcTime.Subtract(fileTimeStart);
				long ticks=span.Ticks;
				byte[] bytes=System.BitConverter.GetBytes(ticks);
				PropertyEntry property=new PropertyEntry();
				property.hlv=977338432;
				property.hlw=PropertyType.Time;
				property.hmb=bytes;
				property.hly=true;
				property.hlz=false;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elk!=Independentsoft.Msg.Gender.None){
				PropertyEntry property=new PropertyEntry();
				property.hlv=978124802;
				// A 16-bit integer, so x.ebb must return a 2-byte-sized value for the entry to
				// line up.
				property.hlw=PropertyType.Integer16;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.GenderToCode(elk));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ell!=Independentsoft.Msg.SelectedMailingAddress.None){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32802;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 3);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.SelectedMailingAddressToCode(ell));
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elm==true){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32789;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 11);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Boolean;
				property.hmb=System.BitConverter.GetBytes(1);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eln!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32773;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(eln);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elo!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32866;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(elo);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elp!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32984;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(elp);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elq!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32795;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(elq);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elr!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32794;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(elr);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (els!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32796;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(els);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elt!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32899;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(elt);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elu!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32915;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(elu);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elv!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32931;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(elv);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elw!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32900;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(elw);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elx!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32916;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(elx);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ely!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32932;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ely);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (elz!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32896;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(elz);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (ema!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32912;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(ema);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (emb!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32928;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(emb);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (emc!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32898;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(emc);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (emd!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32914;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(emd);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (eme!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32930;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)1;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16) | emn;
				string tagName=string.Format(ch.hgy(116169), tag);
				byte[] bytes=emq.GetBytes(eme);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.String8;
				property.hma=(uint)(bytes.Length + terminatorLength);
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (emf!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32901;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 258);
				string tagName=string.Format(ch.hgy(116169), tag);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, emf);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hma=(uint)emf.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (emg!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32917;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 258);
				string tagName=string.Format(ch.hgy(116169), tag);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, emg);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hma=(uint)emg.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			if (emh!=null){
				NamedPropertyEntry namedProperty=new NamedPropertyEntry();
				namedProperty.hlr=32933;
				namedProperty.hlt=StandardPropertySet.Address;
				namedProperty.hlu=(NamedPropertyType)0;
				int index=ae.eqe(namedProperties, namedProperty);

				if (index==-1){
					namedProperties.Add(namedProperty);
					index=namedProperties.Count-1;
				}

				uint tag=(uint)((32768 + index)<<16 | 258);
				string tagName=string.Format(ch.hgy(116169), tag);
				Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, emh);
				entries.Add(stream);
				PropertyEntry property=new PropertyEntry();
				property.hlv=tag;
				property.hlw=PropertyType.Integer32;
				property.hma=(uint)emh.Length;
				property.hly=true;
				property.hlz=true;
				properties.Write(property.ToBytes(), 0, 16);
			}

			// Extended properties: an entry with a null value is skipped, and so is a key this
			// level already wrote. A key in the shared list from another level reuses its index.
			for(int i=0; i<emk.Count; i++){
				if (emk[i].Value!=null){
					NamedPropertyEntry namedProperty=new NamedPropertyEntry();

					// A Tag that is not an ExtendedPropertyId is cast to ExtendedPropertyName. Any
					// other tag type throws here.
					if (emk[i].Tag is ExtendedPropertyId){
						ExtendedPropertyId propertyId=(ExtendedPropertyId)emk[i].Tag;
						namedProperty.hlr=(uint)propertyId.Id;
						namedProperty.hlt=propertyId.Guid;
						namedProperty.hlu=(NamedPropertyType)0;
					}else{
						ExtendedPropertyName propertyName=(ExtendedPropertyName)emk[i].Tag;
						namedProperty.hls=propertyName.Name;
						namedProperty.hlt=propertyName.Guid;
						namedProperty.hlu=(NamedPropertyType)1;
					}

					int index=ae.eqe(namedProperties, namedProperty);
					byte[] written=properties.ToArray();
					bool writtenHere=false;

					for(int k=emr ? 24 : 32; index!=-1 && !writtenHere && k<written.Length; k+=16){
						writtenHere=System.BitConverter.ToUInt32(written, k)>>16==32768 + index;
					}

					if (index==-1){
						namedProperties.Add(namedProperty);
						index=namedProperties.Count-1;
					}

					if (!writtenHere){
						uint tag=(uint)((32768 + index)<<16) | ae.eqh(emk[i].Tag.Type);
						PropertyType type=emk[i].Tag.Type;

						// Fixed-size types keep their raw value inside the 16-byte entry, so the
						// value must already be encoded to fit.
						if (type==PropertyType.Boolean || type==PropertyType.Null || type==PropertyType.Integer16 || type==PropertyType.Integer32 || type==PropertyType.Integer64 || type==PropertyType.Floating32 || type==PropertyType.Floating64 || type==PropertyType.Currency || type==PropertyType.ErrorCode || type==PropertyType.FloatingTime || type==PropertyType.Time){
							PropertyEntry property=new PropertyEntry();
							property.hlv=tag;
							property.hlw=type;
							property.hmb=emk[i].Value;
							property.hly=true;
							property.hlz=true;
							properties.Write(property.ToBytes(), 0, 16);
						}else if (type!=PropertyType.MultipleCurrency && type!=PropertyType.MultipleFloating32 && type!=PropertyType.MultipleFloating64 && type!=PropertyType.MultipleFloatingTime && type!=PropertyType.MultipleGuid && type!=PropertyType.MultipleInteger16 && type!=PropertyType.MultipleInteger32 && type!=PropertyType.MultipleInteger64 && type!=PropertyType.MultipleString && type!=PropertyType.MultipleString8 && type!=PropertyType.MultipleTime){

							if (type==PropertyType.MultipleBinary){
								string tagName=string.Format(ch.hgy(116169), tag);
								System.IO.MemoryStream lengths=new System.IO.MemoryStream();
								// Expected value layout: a 4-byte count, then count 4-byte start
								// offsets, then the data. The end of the array closes the last
								// element. Example: count 2, offsets 12 and 15, array length 20
								// gives elements of 3 and 5 bytes.
								int count=System.BitConverter.ToInt32(emk[i].Value, 0);
								int[] offsets=new int[count+1];

								for(int j=0; j<count; j++){
									offsets[j]=System.BitConverter.ToInt32(emk[i].Value, 4 + (j*4));
								}

								offsets[count]=emk[i].Value.Length;

								for(int j=0; j<offsets.Length-1; j++){
									long valueLength=offsets[j + 1]-offsets[j];
									byte[] lengthBytes=System.BitConverter.GetBytes(valueLength);
									// Unlike multi-valued strings, each element's length is stored
									// in 8 bytes.
									lengths.Write(lengthBytes, 0, 8);
									byte[] valueBytes=new byte[(int)valueLength];
									System.Array.Copy(emk[i].Value, offsets[j], valueBytes, 0, (int)valueLength);

									string valueName=ch.hgy(116164) + tagName + ch.hgy(20332) + string.Format(ch.hgy(116169), j);
									Independentsoft.IO.StructuredStorage.Stream valueStream=new Independentsoft.IO.StructuredStorage.Stream(valueName, valueBytes);
									entries.Add(valueStream);
								}

								byte[] bytes=lengths.ToArray();
								Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
								entries.Add(stream);
								PropertyEntry property=new PropertyEntry();
								property.hlv=tag;
								property.hlw=PropertyType.MultipleBinary;
								property.hma=(uint)bytes.Length;
								property.hly=true;
								property.hlz=true;
								properties.Write(property.ToBytes(), 0, 16);
							}else{
								byte[] bytes=emk[i].Value;

								// A Unicode string value is re-encoded when the message encoding
								// is not Unicode, and its tag's type is switched to emn.
								if (bytes!=null && type==PropertyType.String && emq!=System.Text.Encoding.Unicode && !(emq is System.Text.UnicodeEncoding)){
									string text=System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
									bytes=emq.GetBytes(text);
									tag=(uint)((32768 + index)<<16) | emn;
								}else if (bytes!=null && type==PropertyType.String8){

									// A single-byte string value is decoded as UTF-8 and
									// re-encoded to Unicode when the message is Unicode, so the
									// type in the tag matches the stream content.
									if (emq==System.Text.Encoding.Unicode || emq is System.Text.UnicodeEncoding){
										string text=System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
										bytes=emq.GetBytes(text);
										tag=(uint)((32768 + index)<<16) | emn;
									}

								}

								string tagName=string.Format(ch.hgy(116169), tag);
								Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(116164) + tagName, bytes);
								entries.Add(stream);
								PropertyEntry property=new PropertyEntry();
								property.hlv=tag;

								// Binary and object values are declared Integer32 and other values
								// String8. The tag keeps the real type.
								if (type==PropertyType.Binary || type==PropertyType.Object){
									property.hlw=PropertyType.Integer32;
								}else{
									property.hlw=PropertyType.String8;
								}

								property.hma=ae.eqg(bytes, type, emq);
								property.hly=true;
								property.hlz=true;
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
			for (int recipientIndex=0; recipientIndex<emi.Count; recipientIndex++){
				string storageName=string.Format(ch.hgy(122588), recipientIndex);
				Independentsoft.IO.StructuredStorage.Storage storage=new Independentsoft.IO.StructuredStorage.Storage(storageName);
				Recipient recipient=emi[recipientIndex];

				System.IO.MemoryStream recipientProperties=new System.IO.MemoryStream();
				byte[] padding=new byte[8];
				// Recipient and attachment property streams use an 8-byte header instead of the
				// message header.
				recipientProperties.Write(padding, 0, 8);

				PropertyEntry rowIdProperty=new PropertyEntry();
				rowIdProperty.hlv=805306371;
				rowIdProperty.hlw=PropertyType.Integer32;
				rowIdProperty.hmb=System.BitConverter.GetBytes(recipientIndex);
				rowIdProperty.hly=true;
				rowIdProperty.hlz=true;
				recipientProperties.Write(rowIdProperty.ToBytes(), 0, 16);

				if (recipient.DisplayType!=DisplayType.None){
					PropertyEntry property=new PropertyEntry();
					property.hlv=956301315;
					property.hlw=PropertyType.Integer32;
					property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.DisplayTypeToCode(recipient.DisplayType));
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.ObjectType!=Independentsoft.Msg.ObjectType.None){
					PropertyEntry property=new PropertyEntry();
					property.hlv=268304387;
					property.hlw=PropertyType.Integer32;
					property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(recipient.ObjectType));
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.RecipientType!=RecipientType.None){
					PropertyEntry property=new PropertyEntry();
					property.hlv=202702851;
					property.hlw=PropertyType.Integer32;
					property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.RecipientTypeToCode(recipient.RecipientType));
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.DisplayName!=null){
					byte[] bytes=emq.GetBytes(recipient.DisplayName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121204) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=805371904 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);

					// The display name and the entry id are each written under two tags, sharing
					// the same bytes.
					Independentsoft.IO.StructuredStorage.Stream recipientDisplayNameStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118865) + emm, bytes);
					storage.DirectoryEntries.Add(recipientDisplayNameStream);
					PropertyEntry recipientDisplayNameProperty=new PropertyEntry();
					recipientDisplayNameProperty.hlv=1609957376 | emn;
					recipientDisplayNameProperty.hlw=PropertyType.String8;
					recipientDisplayNameProperty.hma=(uint)(bytes.Length + terminatorLength);
					recipientDisplayNameProperty.hly=true;
					recipientDisplayNameProperty.hlz=true;
					recipientProperties.Write(recipientDisplayNameProperty.ToBytes(), 0, 16);
				}

				if (recipient.EmailAddress!=null){
					byte[] bytes=emq.GetBytes(recipient.EmailAddress);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122500) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=805502976 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.AddressType!=null){
					byte[] bytes=emq.GetBytes(recipient.AddressType);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122485) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=805437440 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.EntryId!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121433), recipient.EntryId);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=268370178;
					property.hlw=PropertyType.Binary;
					property.hma=(uint)recipient.EntryId.Length;
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);

					Independentsoft.IO.StructuredStorage.Stream recipientEntryIdStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118850), recipient.EntryId);
					storage.DirectoryEntries.Add(recipientEntryIdStream);
					PropertyEntry recipientEntryIdProperty=new PropertyEntry();
					recipientEntryIdProperty.hlv=1610023170;
					recipientEntryIdProperty.hlw=PropertyType.Binary;
					recipientEntryIdProperty.hma=(uint)recipient.EntryId.Length;
					recipientEntryIdProperty.hly=true;
					recipientEntryIdProperty.hlz=true;
					recipientProperties.Write(recipientEntryIdProperty.ToBytes(), 0, 16);
				}

				if (recipient.SearchKey!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121463), recipient.SearchKey);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=806027522;
					property.hlw=PropertyType.Binary;
					property.hma=(uint)recipient.SearchKey.Length;
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.InstanceKey!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122455), recipient.InstanceKey);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=267780354;
					property.hlw=PropertyType.Binary;
					property.hma=(uint)recipient.InstanceKey.Length;
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.Responsibility==true){
					PropertyEntry property=new PropertyEntry();
					property.hlv=235864075;
					property.hlw=PropertyType.Boolean;
					property.hmb=System.BitConverter.GetBytes(1);
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.SendRichInfo==true){
					PropertyEntry property=new PropertyEntry();
					property.hlv=977272843;
					property.hlw=PropertyType.Boolean;
					property.hmb=System.BitConverter.GetBytes(1);
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.SendInternetEncoding>0){
					PropertyEntry property=new PropertyEntry();
					property.hlv=980484099;
					property.hlw=PropertyType.Integer32;
					property.hmb=System.BitConverter.GetBytes(recipient.SendInternetEncoding);
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.SmtpAddress!=null){
					byte[] bytes=emq.GetBytes(recipient.SmtpAddress);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122399) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=972947456 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.DisplayName7Bit!=null){
					byte[] bytes=emq.GetBytes(recipient.DisplayName7Bit);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122414) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=973012992 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.TransmitableDisplayName!=null){
					byte[] bytes=emq.GetBytes(recipient.TransmitableDisplayName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122429) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=975175680 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.OriginatingAddressType!=null){
					byte[] bytes=emq.GetBytes(recipient.OriginatingAddressType);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122444) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=1077739520 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					recipientProperties.Write(property.ToBytes(), 0, 16);
				}

				if (recipient.OriginatingEmailAddress!=null){
					byte[] bytes=emq.GetBytes(recipient.OriginatingEmailAddress);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122470) + emm, bytes);
					storage.DirectoryEntries.Add(stream);
					PropertyEntry property=new PropertyEntry();
					property.hlv=1077805056 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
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
				numberProperty.hlv=237043715;
				numberProperty.hlw=PropertyType.Integer32;
				numberProperty.hmb=System.BitConverter.GetBytes(attachmentIndex);
				numberProperty.hly=true;
				numberProperty.hlz=false;
				attachmentProperties.Write(numberProperty.ToBytes(), 0, 16);

				PropertyEntry idProperty=new PropertyEntry();
				idProperty.hlv=2147090435;
				idProperty.hlw=PropertyType.Integer32;
				idProperty.hmb=System.BitConverter.GetBytes(attachmentIndex);
				idProperty.hly=true;
				idProperty.hlz=true;
				attachmentProperties.Write(idProperty.ToBytes(), 0, 16);

				// This overwrites the attachment's own RecordKey with the 4-byte index, so saving
				// changes the attachment object.
				attachment.RecordKey=System.BitConverter.GetBytes(attachmentIndex);

				Independentsoft.IO.StructuredStorage.Stream recordKeyStream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118847), attachment.RecordKey);
				storage.DirectoryEntries.Add(recordKeyStream);

				PropertyEntry recordKeyProperty=new PropertyEntry();
				recordKeyProperty.hlv=267976962;
				recordKeyProperty.hlw=PropertyType.Binary;
				recordKeyProperty.hma=(uint)attachment.RecordKey.Length;
				recordKeyProperty.hly=true;
				recordKeyProperty.hlz=true;
				attachmentProperties.Write(recordKeyProperty.ToBytes(), 0, 16);

				if (attachment.AdditionalInfo!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122787), attachment.AdditionalInfo);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923730178;
					property.hlw=PropertyType.Binary;
					property.hma=(uint)attachment.AdditionalInfo.Length;
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.ContentBase!=null){
					byte[] bytes=emq.GetBytes(attachment.ContentBase);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118998) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923860992 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.ContentId!=null){
					byte[] bytes=emq.GetBytes(attachment.ContentId);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122731) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923926528 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.ContentLocation!=null){
					byte[] bytes=emq.GetBytes(attachment.ContentLocation);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122673) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923992064 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.ContentDisposition!=null){
					byte[] bytes=emq.GetBytes(attachment.ContentDisposition);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122761) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=924188672 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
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
						property.hlv=922812429;
						property.hlw=PropertyType.Object;
						// Object entries store uint.MaxValue as their size, and byte 12 of the
						// encoded entry is then overwritten: 4 for OLE data, 1 for an embedded
						// message. Keep these overrides after ToBytes().
						property.hma=uint.MaxValue;
						property.hly=true;
						property.hlz=true;
						byte[] propertyBytes=property.ToBytes();
						propertyBytes[12]=4;
						attachmentProperties.Write(propertyBytes, 0, 16);
					}else{
						Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118960), attachment.Data);
						storage.DirectoryEntries.Add(stream);

						PropertyEntry property=new PropertyEntry();
						property.hlv=922812674;
						property.hlw=PropertyType.Binary;
						property.hma=(uint)attachment.Data.Length;
						property.hly=true;
						property.hlz=true;
						attachmentProperties.Write(property.ToBytes(), 0, 16);
					}
				}

				if (attachment.Encoding!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122636), attachment.Encoding);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=922878210;
					property.hlw=PropertyType.Binary;
					property.hma=(uint)attachment.Encoding.Length;
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.Extension!=null){
					byte[] bytes=emq.GetBytes(attachment.Extension);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118957) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=922943488 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.FileName!=null){
					byte[] bytes=emq.GetBytes(attachment.FileName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118923) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923009024 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.Flags!=AttachmentFlags.None){
					PropertyEntry property=new PropertyEntry();
					property.hlv=924057603;
					property.hlw=PropertyType.Integer32;
					property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.AttachmentFlagsToCode(attachment.Flags));
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.LongFileName!=null){
					byte[] bytes=emq.GetBytes(attachment.LongFileName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122746) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923205632 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.LongPathName!=null){
					byte[] bytes=emq.GetBytes(attachment.LongPathName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122776) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923598848 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.Method!=AttachmentMethod.None){
					PropertyEntry property=new PropertyEntry();
					property.hlv=923074563;
					property.hlw=PropertyType.Integer32;
					property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.AttachmentMethodToCode(attachment.Method));
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.MimeSequence>0){
					PropertyEntry property=new PropertyEntry();
					property.hlv=923795459;
					property.hlw=PropertyType.Integer32;
					property.hmb=System.BitConverter.GetBytes(attachment.MimeSequence);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.MimeTag!=null){
					byte[] bytes=emq.GetBytes(attachment.MimeTag);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122643) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923664384 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.PathName!=null){
					byte[] bytes=emq.GetBytes(attachment.PathName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122658) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923271168 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.Rendering!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(122692), attachment.Rendering);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923336962;
					property.hlw=PropertyType.Binary;
					property.hma=(uint)attachment.Rendering.Length;
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.RenderingPosition>0){
					PropertyEntry property=new PropertyEntry();
					property.hlv=923467779;
					property.hlw=PropertyType.Integer32;
					property.hmb=System.BitConverter.GetBytes(attachment.RenderingPosition);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.Size>0){
					PropertyEntry property=new PropertyEntry();
					property.hlv=236978179;
					property.hlw=PropertyType.Integer32;
					property.hmb=System.BitConverter.GetBytes(attachment.Size);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.Tag!=null){
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118942), attachment.Tag);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923402498;
					property.hlw=PropertyType.Binary;
					property.hma=(uint)attachment.Tag.Length;
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.TransportName!=null){
					byte[] bytes=emq.GetBytes(attachment.TransportName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(118983) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=923533312 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.DisplayName!=null){
					byte[] bytes=emq.GetBytes(attachment.DisplayName);
					Independentsoft.IO.StructuredStorage.Stream stream=new Independentsoft.IO.StructuredStorage.Stream(ch.hgy(121204) + emm, bytes);
					storage.DirectoryEntries.Add(stream);

					PropertyEntry property=new PropertyEntry();
					property.hlv=805371904 | emn;
					property.hlw=PropertyType.String8;
					property.hma=(uint)(bytes.Length + terminatorLength);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				// An embedded message is written recursively with the same named-property list, so
				// its named tags share indexes with the parent. It is skipped when the method is
				// OLE.
				if (attachment.EmbeddedMessage!=null && attachment.Method!=AttachmentMethod.Ole){
					Independentsoft.IO.StructuredStorage.DirectoryEntryList embeddedEntries=attachment.EmbeddedMessage.emw(ref namedProperties);

					Independentsoft.IO.StructuredStorage.Storage embeddedStorage=new Independentsoft.IO.StructuredStorage.Storage(ch.hgy(119033));

					for(int j=0; j<embeddedEntries.Count; j++){
						embeddedStorage.DirectoryEntries.Add(embeddedEntries[j]);
					}

					storage.DirectoryEntries.Add(embeddedStorage);

					PropertyEntry property=new PropertyEntry();
					property.hlv=922812429;
					property.hlw=PropertyType.Object;
					property.hma=uint.MaxValue;
					property.hly=true;
					property.hlz=true;
					byte[] propertyBytes=property.ToBytes();
					propertyBytes[12]=1;
					attachmentProperties.Write(propertyBytes, 0, 16);
				}

				if (attachment.ObjectType!=Independentsoft.Msg.ObjectType.None){
					PropertyEntry property=new PropertyEntry();
					property.hlv=268304387;
					property.hlw=PropertyType.Integer32;
					property.hmb=System.BitConverter.GetBytes(MsgEnumMapper.ObjectTypeToCode(attachment.ObjectType));
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.IsHidden==true){
					PropertyEntry property=new PropertyEntry();
					property.hlv=2147352587;
					property.hlw=PropertyType.Boolean;
					property.hmb=System.BitConverter.GetBytes(1);
					property.hly=true;
					property.hlz=true;
					attachmentProperties.Write(property.ToBytes(), 0, 16);
				}

				if (attachment.IsContactPhoto==true){
					PropertyEntry property=new PropertyEntry();
					property.hlv=2147418123;
					property.hlw=PropertyType.Boolean;
					property.hmb=System.BitConverter.GetBytes(1);
					property.hly=true;
					property.hlz=true;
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
					property.hlv=805765184;
					property.hlw=PropertyType.Time;
					property.hmb=bytes;
					property.hly=true;
					property.hlz=false;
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
					property.hlv=805830720;
					property.hlw=PropertyType.Time;
					property.hmb=bytes;
					property.hly=true;
					property.hlz=false;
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
