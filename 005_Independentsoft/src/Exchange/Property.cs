/*
 * Holds one Exchange property as a path plus either a single string value or a list of strings,
 * and renders it as XML request fragments. Each typed constructor converts its argument to the
 * single string form once, so later rendering works only on strings. The byte-array constructor
 * also sets isNullOrEmpty, which marks the value as Base64 text that ToRequest writes without
 * escaping. ToString emits the path followed by FieldURI elements, ToRequest picks a layout from
 * the path's runtime type, and ToSoapRequest builds SetItemField fragments. In ToString and
 * ToRequest a non-null value takes precedence over the list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.IO;

namespace Independentsoft.Exchange
{
	public class Property
	{
		internal PropertyPath propertyPath;
		internal string value;
		/// <summary>
		/// Set only by the byte-array constructor; it turns off escaping in ToRequest and selects
		/// the PermissionSet branches in ToSoapRequest.
		/// </summary>
		internal bool isNullOrEmpty;
		/// <summary>
		/// Starts empty so the Count check in ToRequest works for properties built without a list;
		/// the list constructor replaces it with the caller's own list object.
		/// </summary>
		internal IList<string> values = new List<string>();

		public Property()
		{
		}

		public Property(PropertyPath propertyPath)
		{
			this.PropertyPath= propertyPath;
		}

		public Property(PropertyPath propertyPath, string value)
		{
			this.PropertyPath= propertyPath;
			this.value = value;
		}

		public Property(PropertyPath propertyPath, Int64 value)
		{
			this.PropertyPath= propertyPath;
			this.value = value.ToString();
		}

		public Property(PropertyPath propertyPath, double value)
		{
			this.PropertyPath= propertyPath;
			// Invariant culture keeps '.' as the decimal separator, so 1.5 renders as "1.5"
			// whatever the thread culture is.
			this.value = value.ToString(CultureInfo.InvariantCulture);
		}

		public Property(PropertyPath propertyPath, bool value)
		{
			this.PropertyPath= propertyPath;
			// bool.ToString gives "True" or "False"; lowering yields the "true"/"false" form that
			// XML expects.
			this.value = value.ToString().ToLower();
		}

		public Property(PropertyPath propertyPath, byte[] value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			this.PropertyPath= propertyPath;

			// Stores the bytes as Base64, so three bytes become four characters; an empty array
			// gives an empty but non-null string.
			this.value = Convert.ToBase64String(value,0, value.Length);
			isNullOrEmpty = true;
		}

		public Property(PropertyPath propertyPath, DateTime value)
		{
			this.PropertyPath= propertyPath;
			// Converts to UTC and appends Z; the format has no fractional part, so sub-second
			// precision is dropped.
			this.value = value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
		}

		public Property(PropertyPath propertyPath, IList<string> values)
		{
			this.PropertyPath= propertyPath;
			this.values = values;
		}

		public PropertyPath PropertyPath
		{
			get{return this.propertyPath;}
			set{this.propertyPath= value;}
		}

		public string Value
		{
			get{return this.value;}
			set{this.value = value;}
		}

		public IList<string> Values
		{
			get{return this.values;}
		}

		public override string ToString()
		{
			string output = "";

			if(PropertyPath!= null)
			{
				output = output + this.PropertyPath.ToString();
			}

			// The list is rendered only when value is null; a non-null but empty list still yields
			// an empty FieldURIOr wrapper.
			if(value != null)
			{
				output = output + "<t:FieldURI FieldURI=\"" + Utility.Escape(value) + "\" />";
			}
			else if(values != null)
			{
				output = output + "<t:FieldURIOr>";

				int i=0;

				while (i < values.Count)
				{
					// Null entries are skipped rather than written as empty attributes.
					if(values[i] != null)
					{
						output = output + "<t:FieldURI FieldURI=\"" + Utility.Escape(values[i]) + "\" />";
					}

					i++;
				}

				output += "</t:FieldURIOr>";
			}

			return output;
		}

		internal virtual string ToRequest()
		{
			string output = "";

			// The branches are tried in order and each one returns, so a property with both value
			// and values set renders only value.
			if(this.value != null && PropertyPath is UnindexedPropertyPath)
			{
				UnindexedPropertyPath path = (UnindexedPropertyPath)PropertyPath;

				output = output + path.ToString();

				string tag = Utility.GetNameFromUri(path.Uri);
				string prefix = Utility.GetPrefixFromUri(path.Uri);

				output = output + "<t:" + tag + ">";
                                
				// For these paths the flagged value is inserted as-is directly inside the tag
				// element, with no prefix wrapper.
				if(isNullOrEmpty && (PropertyPath == ItemPropertyPath.Body ||
				                      PropertyPath == AppointmentPropertyPath.MeetingTimeZone ||
				                      PropertyPath == AppointmentPropertyPath.Recurrence ||
				                      PropertyPath == AppointmentPropertyPath.StartTimeZone ||
				                      PropertyPath == AppointmentPropertyPath.EndTimeZone ||
				                      PropertyPath == ItemPropertyPath.Flag ||
				                      PropertyPath == TaskPropertyPath.Recurrence))
				{
					output = output + this.Value;
				}
				else if(isNullOrEmpty)
				{
					// Other flagged values get the prefix wrapper but are not escaped.
					output = output + "<t:" + prefix + ">" + this.Value + "</t:" + prefix + ">";
				}
				else
				{
					output = output + "<t:" + prefix + ">" + Utility.Escape(this.Value) + "</t:" + prefix + ">";
				}

				output = output + "</t:" + tag + ">";

				return output;
			}

			if(values.Count > 0 && PropertyPath is UnindexedPropertyPath)
			{
				UnindexedPropertyPath path = (UnindexedPropertyPath)PropertyPath;
				output = output + path.ToString();

				string name = Utility.GetNameFromUri(path.Uri);
				string prefix = Utility.GetPrefixFromUri(path.Uri);

				output = output + "<t:" + name + ">";
				// Each list entry becomes an escaped String element inside the prefix element.
				output = output + "<t:" + prefix + ">";

				int index = 0;

				while (index < values.Count)
				{
					output = output + "<t:String>" + Utility.Escape(values[index]) + "</t:String>";
					index++;
				}

				output = output + "</t:" + prefix + ">";
				output = output + "</t:" + name + ">";

				return output;
			}

			if (this.value != null && PropertyPath is IndexedPropertyPath)
			{
				IndexedPropertyPath path = (IndexedPropertyPath)PropertyPath;

				output = output + path.ToString();

				// Utility.GetCustomIndexedUri builds the whole indexed fragment from the URI, the
				// index and the unescaped value.
				string indexedUri = Utility.GetCustomIndexedUri(path.Uri, path.Index, this.value);

				output += indexedUri;

				return output;
			}

			// A path of any other type produces an empty string.
			if(!(PropertyPath is ExtendedPropertyPath))
			{
				return output;
			}

			// This adds a 16-byte header in front of the rich text. The first field counts the
			// bytes that follow it: the raw size, the fixed marker, the CRC and the data. With 100
			// bytes of text it writes 112, then 100. The wrapped Base64 is sent in place of the
			// stored value.
			string constant = this.value;

			// Only the compressed RTF tag gets the header; other extended values are sent as
			// stored.
			if(this.isNullOrEmpty && this.value != null && PropertyPath == MapiPropertyTag.PR_RTF_COMPRESSED)
			{
				byte[] rtf = Convert.FromBase64String(this.value);

				MemoryStream mstream = new MemoryStream(rtf.Length);

				try
				{
					BinaryWriter writer = new BinaryWriter(mstream);

					// A 100-byte payload gives a 116-byte buffer: 16 header bytes followed by the
					// data.
					writer.Write((UInt32)(rtf.Length + 12));
					writer.Write((UInt32)rtf.Length);
					writer.Write(1095517517);

					CRC32.Value crc = new CRC32.Value();

					// The CRC covers only the payload bytes, not the header fields.
					crc.CRC32Update(rtf, 0, rtf.Length);

					writer.Write(crc.crc32);
					writer.Write(rtf);

					byte[] compressed = new byte[mstream.Length];
					// GetBuffer can return an array larger than what was written, so only
					// mstream.Length bytes are copied.
					Array.Copy(mstream.GetBuffer(), 0, compressed, 0, compressed.Length);

					constant = Convert.ToBase64String(compressed, 0, compressed.Length);
				}
				finally
				{
					if(mstream != null)
					{
						((IDisposable)mstream).Dispose();
					}
				}
			}

			if(PropertyPath != null)
			{
				output += this.PropertyPath.ToString();
			}

			output += "<t:FieldURIOrConstant>";
			output += "<t:Constant Value=\"";
			// A null value on an extended path gives an empty Value attribute.
			output += constant != null ? Utility.Escape(constant) : "";
			output += "\"/></t:FieldURIOrConstant>";
			output += "</t:Field>";

			return output;
		}

		internal virtual string ToSoapRequest()
		{
			string output = "";

			if(this.value != null && PropertyPath is UnindexedPropertyPath)
			{
				UnindexedPropertyPath path = (UnindexedPropertyPath)PropertyPath;

				output = output + path.ToString();

				string prefix = Utility.GetPrefixFromUri(path.Uri);

				// When the flag is set on PermissionSet, value is written unescaped: it goes in
				// SetItemField if it lacks a closing ItemChange tag, and otherwise in ItemId.
				if(isNullOrEmpty && path == FolderPropertyPath.PermissionSet && value.IndexOf("</ItemChange>") == -1)
				{
					output = output + "<SetItemField>" + value + "</SetItemField>";
				}
				else if(isNullOrEmpty && path == FolderPropertyPath.PermissionSet)
				{
					output = output + "<ItemId>" + value + "</ItemId>";
				}
				else
				{
					output = output + "<SetItemField>";
					output = output + "<t:" + prefix + ">" + Utility.Escape(value) + "</t:" + prefix + ">";
					output = output + "</SetItemField>";
				}

				return output;
			}

			if(!(PropertyPath is ExtendedPropertyPath))
			{
				return output;
			}

			output += PropertyPath.ToString();
			output += "<SetItemField>";
			output += "<t:Constant Value=\"";
			// This branch places the unescaped ToString output, including the path markup, inside
			// the Value attribute.
			output += this.ToString();
			output += "\"/></t:FieldURIOrConstant>";
			output += "</SetItemField>";

			return output;
		}
	}
}
