using System;
using System.IO;
using System.Text;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Xml.Schema;
using Independentsoft.Webdav.Exchange.Properties;
using Independentsoft.Webdav;
using System.Xml.XPath;
using Independentsoft.Webdav.Exchange.Sql;

namespace Independentsoft.Webdav.Exchange
{
    /// <summary>Represents a WebDAV resource such as mailbox, Exchange folder or item.</summary>
    public partial class Resource
    {
		/// <summary>
		/// Accepts the server certificate only when SSL policy validation reported no errors; any
		/// name mismatch or chain problem fails the connection.
		/// </summary>
		private static bool OnRemoteCertificateValidate(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
		    return sslPolicyErrors == SslPolicyErrors.None;
		}

		/// <summary>Gets or sets the session used to access the webdav service.</summary>
        public WebdavSession Session
		{
			get{return session;}
			// Replacing the session drops the cached mailbox, so the next Mailbox read resolves it
			// again for the new session's user.
			set
            {
                session = value;
                mailbox = null;
            }

		}	

		/// <summary>Gets or sets the address of the webdav resource.</summary>
		public string Address
		{
			get{return resourceAddress;}	
			set{resourceAddress = value;}
		}

		/// <summary>Gets or sets the request header names.</summary>
		public string[] RequestHeader
		{
			get{return headers;}	
			set{headers = value;}
		}

		/// <summary>Gets or sets a value that indicates whether to buffer the data transferred to a Webdav service.</summary>
		/// <returns>True if data should be buffered; otherwise false.</returns>	
		public bool AllowBuffering
		{
			get{return allowWriteStreamBuffering;}	
			set{allowWriteStreamBuffering = value;}
		}

#if RESOURCE_REPEATS // repeats of members that Resource.cs holds and builds; kept out of the build
		/// <summary>Gets or sets the value that indicates whether to send data in segments to a Webdav service.</summary>
		/// <returns>True if request should be sent chunked; otherwise false.</returns>	
		public bool SendChunked
		{
			get{return gzg;}	
			set{gzg = value;}
		}

		/// <summary>Gets or sets a value that indicates whether to preauthenticate a request to a Webdav service.</summary>
		/// <returns>True to preauthenticate; otherwise, false.</returns>
		public bool PreAuthenticate
		{
			get{return gzh;}	
			set{gzh = value;}
		}

		/// <summary>Gets or sets a value indicating whether to make a persistent connection to the Exchange server.</summary>
		/// <returns>True if the request to Exchange service should contain a Keep-alive header; otherwise, false.</returns>
		public bool KeepAlive
		{
			get{return gzi;}	
			set{gzi = value;}
		}

		/// <summary>Gets or sets a value that indicates whether the request should follow redirection responses.</summary>
		/// <returns>True if the request should automatically follow redirection responses from the Webdav service; otherwise, false.</returns>
		public bool AllowAutoRedirect
		{
			get{return gzj;}	
			set{gzj = value;}
		}

		/// <summary>Gets or sets a time-out in milliseconds when writing to or reading from a stream.</summary>
		/// <returns>The number of milliseconds before the writing or reading times out.</returns>
		public int Timeout
		{
			get{return gzk;}	
			set{gzk = value;}
		}			

		/// <summary>Gets or sets the cookies associated with the request.</summary>
		/// <returns>A <see cref="CookieContainer"/> containing the cookies associated with this request.</returns>
		public System.Net.CookieContainer Cookies
		{
			get{return gzm;}	
			set{gzm = value;}
		}
#endif

		/// <summary>Gets or sets the client certificate to send the Webdav service.</summary>
		/// <returns>An <see cref="System.Security.Cryptography.X509Certificates.X509Certificate"/> that contains the certificate.</returns>
		public System.Security.Cryptography.X509Certificates.X509Certificate ClientCertificate
		{
			get{return certificate;}        
			set{certificate = value;}
		}

#if RESOURCE_REPEATS // repeats of members that Resource.cs holds and builds; kept out of the build
		/// <summary>Gets or sets a value that indicates whether to share authenticated connections with Webdav service.</summary>
		/// <returns>True if the connection should be shared; otherwise, false, if the connection should not be shared.</returns>
		public bool UnsafeAuthenticatedConnectionSharing
		{
			get{return gzr;}	
			set{gzr = value;}
		}
#endif

		/// <summary>Gets the headers associated with this response from the Webdav service.</summary>
		/// <returns>A <see cref="WebHeaderCollection"/> containing the headers sent with the response.</returns>
		public System.Net.WebHeaderCollection ResponseHeader
		{
			get{return responseHeaders;}	
		}

#if RESOURCE_REPEATS // repeats of members that Resource.cs holds and builds; kept out of the build
		/// <summary>Gets or sets the name of the connection group for the request.</summary>
		/// <returns>The name of the connection group for the request.</returns>
		public string ConnectionGroupName
		{
			get{return gzs;}	
			set{gzs = value;}
		}
#endif

		/// <summary>Gets or sets a value that indicates whether request contain a content-length header.</summary>
		/// <returns>True to set request contain a content-length header; otherwise, false.</returns>
		public bool SetContentLength
		{
			get{return setContentLength;}	
			set{setContentLength = value;}
		}

		/// <summary>
		/// Resolved lazily on first access and cached until Session is set again; the session must
		/// carry a UserMailbox or an ArgumentException is thrown.
		/// </summary>
		public Mailbox Mailbox
		{
			get
            {
                // A null session here throws NullReferenceException rather than the
                // ArgumentException below.
                if (mailbox == null)
			    {
			        if (session.UserMailbox == null)
			        {
			            throw new ArgumentException("Mailbox is required");
			        }

			        mailbox = GetMailbox(session.UserMailbox);
			    }

			    return mailbox; 
			}
		}

        /// <summary>
        /// Writes the names as a base64 binary blob in the userfields property of the item; a null
        /// fieldNames array throws, and an empty one writes just the 6-byte header.
        /// </summary>
        public MultiStatus SetUserDefinedFields(string itemUrl, string[] fieldNames)
        {
            using (MemoryStream stream = new MemoryStream())
		    {
		        using (BinaryWriter writer = new BinaryWriter(stream))
		        {
			        // Two-byte header followed by a four-byte name count; GetUserDefinedFields
			        // skips the first two bytes and reads the count that follows.
			        writer.Write((UInt16)0x0103);

			        writer.Write(fieldNames.Length);

			        for (int i = 0; i < fieldNames.Length; i++)
			        {
				        byte[] arrayUnicode = Encoding.Unicode.GetBytes(fieldNames[i]);
				        // Non-ASCII characters become '?' in this copy, while the Unicode copy
				        // keeps them, so the two lengths written can disagree only in bytes, not
				        // in characters.
				        byte[] arrayASCII = Encoding.ASCII.GetBytes(fieldNames[i]);

				        writer.Write(0x45);
				        writer.Write(8);
				        writer.Write((UInt16)0);
                        // Length in characters, not bytes; for "Cost" this is 4 while arrayUnicode
                        // holds 8 bytes.
                        writer.Write((UInt16)arrayASCII.Length);
                        writer.Write(arrayUnicode);
				        writer.Write((byte)arrayASCII.Length);
                        writer.Write(arrayASCII);
                        writer.Write(0);
                        writer.Write(0);
				        writer.Write(arrayUnicode.Length + 1);
				        writer.Write((byte)arrayASCII.Length);
				        writer.Write(arrayUnicode);
				        writer.Write(0);
			        }

                    // GetBuffer returns the whole internal array, which may be longer than the
                    // data written, so only the first stream.Length bytes are copied.
                    byte[] buffer = new byte[stream.Length];
                    Array.Copy(stream.GetBuffer(), 0, buffer, 0, buffer.Length);

			        string value = Convert.ToBase64String(buffer, 0, buffer.Length);

			        Property property = new Property("<D:set xmlns:D=\"DAV:\"><D:prop><m:userfields xmlns=\"LOCAL:\" xmlns:m=\"http://schemas.microsoft.com/mapi/proptag/\">" + value + "</m:userfields></D:prop></D:set>");

                    return SetProperty(itemUrl, property);
                }
            }
        }

        /// <summary>
        /// Reads the names back from the userfields blob; an empty blob gives an empty array, and a
        /// count that is negative or larger than the blob throws InvalidDataException.
        /// </summary>
        public string[] GetUserDefinedFields(string itemUrl)
        {
            PropertyName propertyName = new PropertyName("userfields", "http://schemas.microsoft.com/mapi/proptag/");

            Property property = GetProperty(itemUrl, propertyName);

            byte[] buffer = System.Convert.FromBase64String(property.Value);

            if (buffer.Length == 0)
            {
                return new string[0];
            }

            string[] names;

            using (MemoryStream stream = new MemoryStream(buffer))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Skips the two-byte header written by SetUserDefinedFields.
                    reader.Read(new byte[2], 0, 2);

                    int fieldCount = reader.ReadInt32();

                    // Bounds the count by the blob size so a corrupt value cannot allocate a huge
                    // array.
                    if (fieldCount < 0 || fieldCount > buffer.Length)
                    {
                        throw new InvalidDataException("Invalid user fields data.");
                    }

                    names = new string[fieldCount];

                    int index = 0;

                    // Stops one byte before the end, so a trailing single byte does not start
                    // another record.
                    while (reader.BaseStream.Position < buffer.Length - 1)
                    {
                        // Skips the 4-byte tag, 4-byte value and 2-byte zero written before the
                        // length for each name.
                        reader.Read(new byte[10], 0, 10);

                        if (index >= names.Length)
                        {
                            throw new InvalidDataException("Invalid user fields data.");
                        }

                        int length = reader.ReadUInt16();

                        // A zero character count marks a record whose name follows as a one-byte
                        // length and single-byte text.
                        if (length == 0)
                        {
                            length = reader.ReadByte();

                            byte[] nameBuffer = new byte[length];
                            reader.Read(nameBuffer, 0, nameBuffer.Length);

                            names[index++] = Encoding.UTF8.GetString(nameBuffer, 0, nameBuffer.Length);

                            // For a 3-character name this skips 3*2+17 = 23 bytes to reach the
                            // next record.
                            int skip = length * 2 + 17;
                            reader.Read(new byte[skip], 0, skip);
                        }
                        else
                        {
                            byte[] nameBuffer = new byte[length * 2];
                            reader.Read(nameBuffer, 0, nameBuffer.Length);

                            names[index++] = Encoding.Unicode.GetString(nameBuffer, 0, nameBuffer.Length);

                            // Skips the length byte, ASCII copy, two zero ints, the Unicode
                            // length, its second length byte, the Unicode copy and the trailing
                            // zero; for "Cost" that is 1+4+8+8+1+4 = 26, matching the writer.
                            int skip = 1 + length + 8 + length * 2 + 1 + 8;
                            reader.Read(new byte[skip], 0, skip);
                        }
                    }
                }
            }

            return names;
        }

        /// <summary>
        /// Writes the field definitions into the folderclass property of the first item in the
        /// folder whose message class is IPM.Configuration.UDFA; returns null when fields is null
        /// or empty or when no such item exists.
        /// </summary>
        public MultiStatus SetUserDefinedFieldsDefinition(string folderUrl, UserDefinedField[] fields)
        {
            if (fields != null && fields.Length > 0)
            {
                // Eighteen zero bytes of trailing data for non-Boolean fields; Boolean fields get
                // the 18-byte array two instead, so every record has the same size.
                byte[] buffer = new byte[18];

                byte[] one = buffer;

                byte[] two = new byte[] { 0x02, 0, 0x02, 0, 0x02, 0x02, 0xCC, 0xFD, 0x01, 0, 0x04, 0, 0x02, 0, 0, 0, 0, 0 };

                using (MemoryStream memoryStream2 = new MemoryStream())
                {
                    using (BinaryWriter writer = new BinaryWriter(memoryStream2))
                    {
                        // The stored count is one more than the number of fields;
                        // GetUserDefinedFieldsDefinition reads count - 1 records.
                        writer.Write(fields.Length + 1);

                        for (int i = 0; i < fields.Length; i++)
                        {
                            string fieldName = fields[i].Name;
                            UserDefinedFieldType fieldType = fields[i].Type;

                            // Throws FormatException if FormatType returns text that is not an
                            // integer.
                            int typeValue = int.Parse(EnumParser.ToUserDefinedFieldType(fieldType));

                            byte[] s = Encoding.ASCII.GetBytes(fieldName);

                            writer.Write(typeValue);
                            writer.Write((short)s.Length);
                            writer.Write(s);
                            writer.Write(131881);
                            writer.Write(0);
                            writer.Write(0xC0);
                            writer.Write(1174405120);
                            writer.Write(2147483655);

                            if (fieldType == UserDefinedFieldType.Boolean)
                            {
                                writer.Write(two);
                            }
                            else
                            {
                                writer.Write(one);
                            }
                        }

                        // Eleven zero ints, 44 bytes, end the ASCII section; with the next count
                        // int the reader skips these 48 bytes together.
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(fields.Length + 1);

                        // The second section repeats the fields with Unicode names, while the
                        // length written is still the ASCII byte count, meaning characters for
                        // ASCII-only names.
                        for (int i = 0; i < fields.Length; i++)
                        {
                            string fieldName = fields[i].Name;
                            UserDefinedFieldType fieldType = fields[i].Type;

                            int typeValue = int.Parse(EnumParser.ToUserDefinedFieldType(fieldType));

                            byte[] length = Encoding.ASCII.GetBytes(fieldName);
                            byte[] s = Encoding.Unicode.GetBytes(fieldName);

                            writer.Write(typeValue);
                            writer.Write((short)length.Length);
                            writer.Write(s);
                            writer.Write(131881);
                            writer.Write(0);
                            writer.Write(0xC0);
                            writer.Write(1174405120);
                            writer.Write(2147483655);

                            if (fieldType == UserDefinedFieldType.Boolean)
                            {
                                writer.Write(two);
                            }
                            else
                            {
                                writer.Write(one);
                            }
                        }

                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);
                        writer.Write(0);

                        byte[] valueBuffer = new byte[memoryStream2.Length];
                        Array.Copy(memoryStream2.GetBuffer(), 0, valueBuffer, 0, valueBuffer.Length);

                        string value = Convert.ToBase64String(valueBuffer, 0, valueBuffer.Length);

                        Property property = new Property("<D:set xmlns:D=\"DAV:\"><D:prop><m:folderclass xmlns=\"LOCAL:\" xmlns:m=\"http://schemas.microsoft.com/mapi/proptag/\">" + value + "</m:folderclass></D:prop></D:set>");

                        PropertyName[] properties = new PropertyName[1];

                        properties[0] = ItemProperty.MessageClass;

                        Select select = new Select(properties);
                        From from = new From(folderUrl);

                        Where where = new Where();

                        Condition condition = new Condition(ItemProperty.MessageClass, Operator.Equals, "IPM.Configuration.UDFA");

                        where.Add(condition);

                        SqlQuery query = new SqlQuery(select, from, where);

                        MultiStatus status = Search(folderUrl, query);

                        SearchResult result = new SearchResult(status, properties);

                        SearchResultRecord[] records = result.Record;            

                        MultiStatus multiStatus = null;
                            
                        // Only the first matching configuration item is updated; other matches are
                        // left unchanged.
                        if (records.Length > 0)
                        {
                            multiStatus = SetProperty(records[0].Address, property);
                        }

                        return multiStatus;     
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns an empty array when no configuration item exists or the stored count is 0 or 1;
        /// Unicode names, if present, replace the ASCII names read first.
        /// </summary>
        public UserDefinedField[] GetUserDefinedFieldsDefinition(string folderUrl)
        {
            UserDefinedField[] array = new UserDefinedField[0];

            PropertyName[] properties = new PropertyName[1];

            properties[0] = ItemProperty.MessageClass;

            Select select = new Select(properties);
            From from = new From(folderUrl);

            Where where = new Where();

            Condition condition = new Condition(ItemProperty.MessageClass, Operator.Equals, "IPM.Configuration.UDFA");

            where.Add(condition);

            SqlQuery query = new SqlQuery(select, from, where);

            MultiStatus status = Search(folderUrl, query);

            SearchResult result = new SearchResult(status, properties);

            SearchResultRecord[] records = result.Record;

            if (records.Length > 0)
            {
                PropertyName propertyName = new PropertyName("folderclass", "http://schemas.microsoft.com/mapi/proptag/");

                Property property = GetProperty(records[0].Address, propertyName);

                byte[] buffer = System.Convert.FromBase64String(property.Value);

                using (MemoryStream stream = new MemoryStream(buffer))
                {
                    using (BinaryReader reader = new BinaryReader(stream))
                    {
                        int count = reader.ReadInt32();

                        if (count > buffer.Length)
                        {
                            throw new InvalidDataException("Invalid user fields definition data.");
                        }

                        // A count of 1 means the blob holds no field records, matching the
                        // writer's count of fields + 1.
                        if (count > 1)
                        {
                            array = new UserDefinedField[count - 1];

                            for (int i = 0; i < count - 1; i++)
                            {
                                int fieldType = reader.ReadInt32();
                                int length = reader.ReadUInt16();
                                byte[] nameBuffer = new byte[length];
                                reader.Read(nameBuffer, 0, nameBuffer.Length);

                                string name = Encoding.ASCII.GetString(nameBuffer, 0, nameBuffer.Length);

                                UserDefinedFieldType type = EnumParser.ToUserDefinedFieldType(fieldType.ToString());

                                array[i] = new UserDefinedField(name, type);

                                // Skips the 38 bytes following each name: five ints written after
                                // it plus the 18-byte trailer.
                                reader.Read(new byte[38], 0, 38);
                            }

                            // Skips the 44 zero bytes ending the first section and the 4-byte
                            // repeated count.
                            reader.Read(new byte[48], 0, 48);

                            // The Unicode section is optional, so blobs ending after the ASCII
                            // section still parse.
                            if (reader.BaseStream.Position < reader.BaseStream.Length)
                            {
                                for (int i = 0; i < count - 1; i++)
                                {
                                    int fieldType = reader.ReadInt32();
                                    int length = reader.ReadUInt16();

                                    byte[] nameBuffer = new byte[length * 2];
                                    reader.Read(nameBuffer, 0, nameBuffer.Length);

                                    string name = Encoding.Unicode.GetString(nameBuffer, 0, nameBuffer.Length);

                                    UserDefinedFieldType type = EnumParser.ToUserDefinedFieldType(fieldType.ToString());

                                    array[i] = new UserDefinedField(name, type);

                                    reader.Read(new byte[38], 0, 38);
                                }
                            }
                        }
                    }
                }
            }

            return array;
        }

        /// <summary>
        /// Deletes every configuration item with message class IPM.Configuration.UDFA in the
        /// folder; the result reflects only the last deletion, and is false when none was found.
        /// </summary>
        public bool RemoveUserDefinedFieldsDefinition(string folderUrl)
        {
            PropertyName[] properties = new PropertyName[1];

            properties[0] = ItemProperty.MessageClass;

            Select select = new Select(properties);
            From from = new From(folderUrl);

            Where where = new Where();

            Condition condition = new Condition(ItemProperty.MessageClass, Operator.Equals, "IPM.Configuration.UDFA");

            where.Add(condition);

            SqlQuery query = new SqlQuery(select, from, where);

            MultiStatus status = Search(folderUrl, query);

            SearchResult result = new SearchResult(status, properties);

            SearchResultRecord[] records = result.Record;

            bool isSuccess = false;

            for (int i = 0; i < records.Length; i++)
            {
                isSuccess = Delete(records[i].Address);
	        }

            return isSuccess;
        }
    }
}
