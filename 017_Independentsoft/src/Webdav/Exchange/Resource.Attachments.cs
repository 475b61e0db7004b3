/*
 * Adds Exchange WebDAV operations to the Resource class: it lists a message's attachments, totals
 * a mailbox's size, lists soft-deleted items and maintains distribution-list members. Each network
 * call builds a request with CreateWebRequest, sends it, and saves the response headers into the
 * shared responseHeaders field. The caller only sees the headers of the most recent call. An
 * internal parser reads the response XML by element name, namespace and depth into a result.
 * Queries put folder addresses through EscapeQuotes before inserting them into SQL text, and the
 * distribution-list helpers rewrite the paired Members and OneOffMembers properties together.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using Independentsoft.Webdav.Exchange.ContentClass;
using Independentsoft.Webdav.Exchange.Methods;
using Independentsoft.Webdav.Exchange.Properties;
using Independentsoft.Webdav.Exchange.Sql;
using de;

namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// A set of properties and methods which together define a resource.
    /// </summary>
    public partial class Resource

    {
        /// <summary>
        /// Gets attachments in a specific message.
        /// </summary>
        /// <returns>
        /// An array of <see cref="Attachment"/>.
        /// </returns>
        public Attachment[] GetAttachment()
        {
            // Uses the resource's own address, held in resourceAddress.
            return GetAttachment(resourceAddress);
        }

        /// <summary>
        /// Gets attachments in a specific message.
        /// </summary>
        /// <param name="address">The address of the message.</param>
        /// <exception cref="ArgumentNullException">address is null.</exception>
        /// <returns>
        /// An array of <see cref="Attachment"/>.
        /// </returns>
        public Attachment[] GetAttachment(string address)
        {
            // Checks for null before any request is built, so no network traffic happens for a
            // missing address.
            if (address == null)
            {
                throw new ArgumentNullException("mailboxUrl", "");
            }

            Attachment[] attachments = null;

            try
            {
                // Builds the request with the attachment-enumeration method name. No request body
                // is written, so the server answers from the address alone.
                HttpWebRequest webRequest = CreateWebRequest(XMSEnumattsMethod.MethodName, address);

                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

                Stream responseStream = response.GetResponseStream();

                using (Stream stream = responseStream)
                {
                    // Overwrites the shared responseHeaders with this response's headers before
                    // parsing, so they are kept even if parsing then throws.
                    responseHeaders = response.Headers;

                    attachments = ReadAttachment(responseStream);
                }                
            }
            catch (Exception)
            {                
                // Rethrows unchanged, so network errors, HTTP errors and parse errors reach the
                // caller with their original stack.
                throw;
            }
            return attachments;                     
        }

        /// <summary>
        /// Builds one Attachment per DAV:prop block in the response. Fields are filled as their
        /// elements appear, and the object is stored and replaced when the prop element at depth 1
        /// closes. Matching on depth keeps elements with the same name at other levels out of the
        /// result.
        /// </summary>
        internal Attachment[] ReadAttachment(Stream stream)
        {
            Attachment attachment = null;

            ArrayList attachments = new ArrayList();
            
            try
            {
                // Setting XmlResolver to null stops the reader from fetching external entities or
                // DTDs named in the response.
                XmlTextReader reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;

                // One Attachment is started before the loop and collects values until the closing
                // prop element. Properties missing from a block keep their default values.
                attachment = new Attachment();
                
                while(reader.Read())
                {
                    if (reader.IsStartElement("href", "DAV:") && reader.Depth == 2)
                    {
                        // The DAV:href at depth 2 becomes the attachment's address. Skip then
                        // moves the reader past the element so the loop continues at its next
                        // sibling.
                        attachment.Address = reader.ReadString();
                        reader.Skip();
                    }
                    else if(reader.IsStartElement("filename", "http://schemas.microsoft.com/exchange/") && reader.Depth == 4)
                    {
                        attachment.FileName = reader.ReadString();
                    }
                    else if(reader.IsStartElement("displayname", "http://schemas.microsoft.com/exchange/") && reader.Depth == 4)
                    {
                        attachment.DisplayName = reader.ReadString();
                    }
                    else if(reader.IsStartElement("contentclass", "urn:schemas:mailheader:") && reader.Depth == 4)
                    {
                        attachment.MimeType = reader.ReadString();
                    }
                    else if(reader.IsStartElement("size", "urn:schemas:mailheader:") && reader.Depth == 4)
                    {
                        // Int64.Parse throws on empty or non-numeric text, and the exception
                        // propagates out of the method. The same holds for the Int32.Parse of
                        // nativebodyinfo below.
                        attachment.Size = Int64.Parse(reader.ReadString());
                    }
                    else if(reader.IsStartElement("nativebodyinfo", "urn:schemas:mailheader:") && reader.Depth == 4)
                    {
                        attachment.Position = Int32.Parse(reader.ReadString());
                    }
                    else if(reader.IsStartElement("attach_method", "urn:schemas:mailheader:") && reader.Depth == 4)
                    {
                        // EnumParser converts the attach_method text into the attachment type.
                        attachment.Type = EnumParser.ToAttachType(reader.ReadString());
                    }
                    else if(reader.IsStartElement("content-disposition", "urn:schemas:mailheader:") && reader.Depth == 4)
                    {
                        // The content-disposition text is stored in the Extension property as
                        // read, with no further parsing.
                        attachment.Extension = reader.ReadString();
                    }
                    else if(reader.IsStartElement("content-id", "urn:schemas:mailheader:") && reader.Depth == 4)
                    {
                        attachment.ContentID = reader.ReadString();
                    }
                    else if(reader.LocalName == "prop" && reader.NamespaceURI == "DAV:" && reader.NodeType == XmlNodeType.EndElement && reader.Depth == 1) 
                    {
                        // Adds the finished attachment and starts a new one, so each prop block
                        // yields exactly one entry, in document order.
                        attachments.Add(attachment);
                        attachment = new Attachment();
                    }
                }
            }
            catch (Exception)
            {                
                throw;
            }

            // Copies the untyped ArrayList into a typed array. A response with no closed prop
            // blocks gives an empty array, not null.
            Attachment[] attachments2 = new Attachment[attachments.Count];
            
            for(int i = 0; i < attachments2.Length; i++)
            {
                attachments2[i] = (Attachment)attachments[i];
            }

            return attachments2;
        }
       
        /// <summary>
        /// Gets the mailbox size of the user in bytes.
        /// </summary>
        /// <returns>
        /// The mailbox size.
        /// </returns>
        public long GetMailboxSize()
        {
            // Uses the Root address of the Mailbox property, so the total covers only the items
            // directly inside that root folder.
            return GetMailboxSize(Mailbox.Root);
        }

        /// <summary>
        /// Gets the mailbox size of the user in bytes.
        /// </summary>
        /// <param name="mailbox">The address of the mailbox.</param>
        /// <exception cref="ArgumentNullException">mailbox is null.</exception>
        /// <returns>
        /// The mailbox size.
        /// </returns>
        public long GetMailboxSize(Mailbox mailbox)
        {
            if (mailbox == null)
            {
                throw new ArgumentNullException("mailbox", "");
            }

            // Passes the given mailbox's Root address to the string overload.
            return GetMailboxSize(mailbox.Root);
        }

        /// <summary>
        /// Gets the mailbox size of the user in bytes.
        /// </summary>
        /// <param name="address">The address of the folder.</param>
        /// <exception cref="ArgumentNullException">address is null.</exception>
        /// <returns>
        /// The mailbox size.
        /// </returns>
        public long GetMailboxSize(string address)
        {
            if (address == null)
            {
                throw new ArgumentNullException("mailboxUrl", "");
            }

            long size = 0;

            try
            {
                HttpWebRequest webRequest = CreateWebRequest(SearchMethod.MethodName, address);

                // The SQL selects DAV:getcontentlength with shallow traversal. Only items directly
                // in the folder are counted, not items in subfolders. EscapeQuotes keeps quotes in
                // the address from ending the SQL string literals.
                string sql = "select \"DAV:getcontentlength\" from scope('shallow traversal of \"" + EscapeQuotes(address) + "\"')";

                SearchMethod method = new SearchMethod();
                // SearchMethod wraps the SQL text in the XML body of the SEARCH request.
                string searchXml = method.GenerateRequestBody(sql);
                webRequest.ContentType = "text/xml";
                webRequest.Headers.Add("Accept", "text/xml");

                // When setContentLength is set, the body length is set up front from encoding's byte count.
                // Otherwise the body is sent without a preset length.
                if (setContentLength)
                {
                    // The preset length is the byte count from the encoding field, so it only
                    // matches the bytes written if the writer produces the same byte sequence.
                    webRequest.ContentLength = encoding.GetByteCount(searchXml);
                }

                // Disposing the writer flushes the body and closes the request stream. This must
                // happen before GetResponse sends the request.
                using (StreamWriter writer = new StreamWriter(webRequest.GetRequestStream()))
                {
                    writer.Write(searchXml);
                }

                HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse();

                Stream responseStream = response.GetResponseStream();

                using (Stream stream = responseStream)
                {
                    responseHeaders = response.Headers;

                    // The size is parsed inside the using block, while the response stream is
                    // still open.
                    size = ParseMailboxSize(responseStream);
                }                
            }
            catch (Exception)
            {                
                throw;
            }
            return size; 
        }

        /// <summary>
        /// Sums every DAV:getcontentlength found at depth 4. For example, two items of 100 and 250
        /// bytes give 350. A response without such elements gives 0.
        /// </summary>
        internal long ParseMailboxSize(Stream stream)
        {
            long size = 0;

            try
            {
                XmlTextReader reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                reader.WhitespaceHandling = WhitespaceHandling.None;
                
                while(reader.Read())
                {
                    if (reader.IsStartElement("getcontentlength", "DAV:") && reader.Depth == 4)
                    {
                        // Int64.Parse throws if an item reports an empty or non-numeric length, so
                        // one bad value fails the whole total instead of being skipped.
                        size = size + Int64.Parse(reader.ReadString());
                    }
                }
            }
            catch (Exception)
            {                
                throw;
            }

            return size;
        }
       
        /// <summary>
        /// Gets soft deleted recoverable items on current mailbox.
        /// </summary>
        /// <returns>
        /// An array of <see cref="string"/>.
        /// </returns>
        public string[] GetSoftDeleted()
        {
            // Searches the Deleted Items folder of the current Mailbox. The query targets that
            // folder, and the request goes through the mailbox.
            return GetSoftDeleted(this.Mailbox, this.Mailbox.DeletedItems);
        }

        /// <summary>
        /// Gets soft deleted recoverable items on specific folder.
        /// </summary>
        /// <param name="folder">The folder of the recoverable items.</param>
        /// <returns>
        /// An array of <see cref="string"/>.
        /// </returns>
        public string[] GetSoftDeleted(string folder)
        {
            string[] deleted = null;

            // The query selects many message properties, but only each record's address is
            // returned. The other columns only shape the SEARCH response.
            SqlQuery query = new SqlQuery("select \"http://schemas.microsoft.com/exchange/outlookmessageclass\", \"urn:schemas:httpmail:subject\", \"DAV:ishidden\", " +
                                            "\"urn:schemas:httpmail:read\", \"DAV:getcontentlength\", \"urn:schemas:httpmail:sendername\", \"urn:schemas:httpmail:fromname\", " +
                                            "\"urn:schemas:httpmail:fromemail\", \"urn:schemas:httpmail:hasattachment\", \"urn:schemas:httpmail:to\", \"urn:schemas:httpmail:cc\", " +
                                            "\"urn:schemas:httpmail:importance\", \"DAV:id\", \"DAV:lastmodified\", \"DAV:parentname\", \"DAV:getetag\", \"DAV:isfolder\", " +
                                            "\"urn:schemas:httpmail:datereceived\" FROM \"" + EscapeQuotes(folder) + "\"");

            // Sends the search to the folder address itself, unlike the Mailbox overload, which
            // sends it through the mailbox.
            MultiStatus multiStatus = Search(folder, query);

            SearchResult searchResult = new SearchResult(multiStatus);
            SearchResultRecord[] items = searchResult.Record;

            // The result has one address per search record, in record order. An empty search gives
            // an empty array.
            deleted = new string[items.Length];

            for (int i = 0; i < items.Length; i++)
            {
                deleted[i] = items[i].Address;
            }

            return deleted;
        }

        /// <summary>
        /// Gets soft deleted recoverable items on specific folder.
        /// </summary>
        /// <param name="mailbox">The <see cref="Mailbox"/> of the recoverable items.</param>
        /// <param name="folder">The folder of the recoverable items.</param>
        /// <returns>
        /// An array of <see cref="string"/>.
        /// </returns>
        public string[] GetSoftDeleted(Mailbox mailbox, string folder)
        {
            string[] deleted = null;

            SqlQuery query = new SqlQuery("select \"http://schemas.microsoft.com/exchange/outlookmessageclass\", \"urn:schemas:httpmail:subject\", \"DAV:ishidden\", " +
                                            "\"urn:schemas:httpmail:read\", \"DAV:getcontentlength\", \"urn:schemas:httpmail:sendername\", \"urn:schemas:httpmail:fromname\", " +
                                            "\"urn:schemas:httpmail:fromemail\", \"urn:schemas:httpmail:hasattachment\", \"urn:schemas:httpmail:to\", \"urn:schemas:httpmail:cc\", " +
                                            "\"urn:schemas:httpmail:importance\", \"DAV:id\", \"DAV:lastmodified\", \"DAV:parentname\", \"DAV:getetag\", \"DAV:isfolder\", " +
                                            "\"urn:schemas:httpmail:datereceived\" FROM \"" + EscapeQuotes(folder) + "\"");
            
            // The query names the folder in its FROM clause, while the request itself is sent
            // through the given mailbox.
            MultiStatus multiStatus = Search(mailbox, query);

            SearchResult searchResult = new SearchResult(multiStatus);
            SearchResultRecord[] items = searchResult.Record;

            deleted = new string[items.Length];

            for (int i = 0; i < items.Length; i++)
            {
                deleted[i] = items[i].Address;
            }

            return deleted;
        }

        /// <summary>
        /// Percent-encodes both quote characters so a value cannot end a quoted SQL string. For
        /// example, a'b"c becomes a%27b%22c. Null is returned as is, so callers still get a null
        /// value.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            if (value == null)
            {
                return value;
            }

            return value.Replace("'", "%27").Replace("\"", "%22");
        }

        /// <summary>
        /// Before a distribution list is saved, merges contacts queued by address into its existing
        /// Members and OneOffMembers. For each queued address it fetches one property of that
        /// contact and appends its value. Items that are not a DistributionList are returned
        /// unchanged.
        /// </summary>
        private Item PrepareDistributionList(Item item)
        {
            DistributionList list = item as DistributionList;

            if (list == null)
            {
                return item;
            }

            // The members property is only rewritten when contacts were queued. Otherwise the
            // existing value is left alone.
            if (list.contactAddresses.Count > 0)
            {
                ArrayList contacts = list.contactAddresses;
                ArrayList members = new ArrayList();

                // Copies the existing members first, so the values fetched for queued contacts
                // come after them.
                for (int i = 0; i < list.Members.Length; i++)
                {
                    members.Add(list.Members[i]);
                }

                PropertyName memberName = new PropertyName("", "");

                for (int i = 0; i < list.contactAddresses.Count; i++)
                {
                    Property property = GetProperty((string)contacts[i], memberName);
                    // Concatenating with an empty string turns a null property value into an empty
                    // string before it is added.
                    members.Add("" + property.Value);
                }

                string membersXml = "";

                for (int i = 0; i < members.Count; i++)
                {
                    // Escapes each value with WebdavUtil.EscapeXml before it is joined into the
                    // property text, so reserved XML characters in member values are encoded.
                    string value = WebdavUtil.EscapeXml(members[i].ToString());
                    membersXml = membersXml + "" + value + "";
                }

                membersXml += "";

                // Writes the same text into both OuterXml and Value, so the property is sent with
                // the merged content.
                list.membersProperty.OuterXml = membersXml;
                list.membersProperty.Value = membersXml;
            }

            // Same merge for one-off members, driven by the separate oneOffContactAddresses list.
            if (list.oneOffContactAddresses.Count > 0)
            {
                ArrayList oneOffContacts = list.oneOffContactAddresses;
                ArrayList oneOffMembers = new ArrayList();

                for (int i = 0; i < list.OneOffMembers.Length; i++)
                {
                    oneOffMembers.Add(list.OneOffMembers[i]);
                }

                for (int i = 0; i < list.oneOffContactAddresses.Count; i++)
                {
                    PropertyName oneOffName = new PropertyName("", "");
                    Property property = GetProperty((string)oneOffContacts[i], oneOffName);
                    oneOffMembers.Add(property.Value);
                }

                string oneOffXml = "";

                for (int i = 0; i < oneOffMembers.Count; i++)
                {
                    string value = WebdavUtil.EscapeXml(oneOffMembers[i].ToString());
                    oneOffXml = oneOffXml + "" + value + "";
                }

                oneOffXml += "";

                list.oneOffMembersProperty.OuterXml = oneOffXml;
                list.oneOffMembersProperty.Value = oneOffXml;
            }

            // Returns the same list object that was passed in, now holding the updated members and
            // one-off members properties.
            return list;
        }

        /// <summary>
        /// Deletes a contact from a distribution list.
        /// </summary>
        /// <param name="url">The address of the distribution list.</param>
        /// <param name="email">The e-mail address of the contact.</param>
        /// <returns>
        /// A <see cref="MultiStatus"/> response.
        /// </returns>
        public MultiStatus DeleteContactFromDistributionList(string url, string email)
        {
            // Reads both multi-valued properties. They are treated as parallel lists, with entry i
            // of OneOffMembers describing entry i of Members.
            Property members = GetProperty(url, DistributionListProperty.Members);
            Property oneOffMembers = GetProperty(url, DistributionListProperty.OneOffMembers);

            string[] memberValues = Utility.ParseMultiValue(members.Value);
            string[] oneOffValues = Utility.ParseMultiValue(oneOffMembers.Value);

            ArrayList remainingMembers = new ArrayList();
            ArrayList remainingOneOffMembers = new ArrayList();

            // Only the one-off values are examined. Each matching index is used for memberValues
            // too, so Members must have at least as many entries as OneOffMembers.
            for (int i = 0; i < oneOffValues.Length; i++)
            {
                string text = "";
                // Each one-off value is Base64 data. Convert.FromBase64String throws
                // FormatException on malformed input, and that stops the whole deletion.
                byte[] buffer = Convert.FromBase64String(oneOffValues[i]);

                for (int j = 0; j < buffer.Length; j++)
                {
                    // Drops zero bytes and maps every other byte straight to a char, so bytes
                    // 0x61, 0x00, 0x62 give "ab". This lets two-byte text with zero high bytes be
                    // searched as plain text.
                    if (buffer[j] > 0)
                    {
                        text += (char)buffer[j];
                    }
                }

                // The match is a case-sensitive substring test. Any entry that contains the email
                // anywhere is removed, and both parallel lists keep every other pair.
                if (text.IndexOf(email) == -1)
                {
                    remainingMembers.Add(memberValues[i]);
                    remainingOneOffMembers.Add(oneOffValues[i]);
                }
            }

            // When at least one pair remains, both properties are rewritten from the remaining
            // entries.
            if (remainingMembers.Count > 0 && remainingOneOffMembers.Count > 0)
            {
                string membersXml = "";

                for (int i = 0; i < remainingMembers.Count; i++)
                {
                    string value = WebdavUtil.EscapeXml(remainingMembers[i].ToString());
                    membersXml = membersXml + "" + value + "";
                }

                membersXml += "";

                string oneOffXml = "";

                for (int i = 0; i < remainingOneOffMembers.Count; i++)
                {
                    string value = WebdavUtil.EscapeXml(remainingOneOffMembers[i].ToString());
                    oneOffXml = oneOffXml + "" + value + "";
                }

                oneOffXml += "";

                Property[] properties = new Property[2];
                properties[0] = new Property(membersXml);
                properties[1] = new Property(oneOffXml);

                // Both properties are sent in one SetProperty call, so the server gets the two
                // parallel lists together.
                return SetProperty(url, properties);
            }

            // When no pairs remain, both properties are removed from the list instead of being set
            // to empty values.
            PropertyName[] names = new PropertyName[2];
            names[0] = DistributionListProperty.Members;
            names[1] = DistributionListProperty.OneOffMembers;

            return RemoveProperty(url, names);
        }
    }
}
