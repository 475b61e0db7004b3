/*
 * Creates Exchange items over WebDAV by turning an item's properties into a property-set request
 * sent to a computed address. The public CreateItem overloads pick a mailbox and pass control to
 * two core overloads. Those cores prepare the item, collect its properties through
 * GetParserProperty, set a missing address with CreateAddress, and call PutItem. PutItem and
 * SendMkcol share one request path: write the body, buffer and rewrite the reply in
 * GetResponseStream, parse it with GetMultiStatus, then rename property names in
 * HandleMultiStatus. Both read the instance's setContentLength and encoding, and both overwrite
 * responseHeaders on every call.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using de;

namespace Independentsoft.Webdav.Exchange
{
    public partial class Resource
    {
        /// <summary>
        /// Sends a request named by MkcolMethod to the escaped address, using the same response
        /// handling as PutItem. The body is built in one of two ways. With properties, it is a
        /// PropPatchMethod body with one piece of text replaced so that it carries name. Without
        /// properties, it is a fixed fragment wrapped around name.
        /// </summary>
        private MultiStatus SendMkcol(string address, string name, Property[] property)
        {
            if (address == null)
            {
                throw new System.ArgumentNullException(ch.hgy(159062), ch.hgy(159070));
            }

            // Escaping runs only after the null check, so EscapeAddress never receives null.
            address = WebdavUtil.EscapeAddress(address);

            if (name == null)
            {
                throw new System.ArgumentNullException(ch.hgy(159036), ch.hgy(159013));
            }

            MultiStatus multiStatus = null; 

            try
            {
                HttpWebRequest httpWebRequest = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.MkcolMethod.MethodName, address);

                string request = ch.hgy(159052);

                // A null array and an empty array both take the else branch, so the body is then
                // built from name alone.
                if (property != null && property.Length > 0)
                {
                    Independentsoft.Webdav.Exchange.Methods.PropPatchMethod method = new Independentsoft.Webdav.Exchange.Methods.PropPatchMethod();

                    for (int i = 0; i < property.Length; i++)
                    {
                        method.AddPropertyToSet(property[i]);
                    }

                    request = method.GenerateRequestBody();
                    // String.Replace swaps every occurrence of the searched text, so name is
                    // inserted wherever that text appears in the generated body.
                    request = request.Replace(ch.hgy(105883), ch.hgy(159001) + name + ch.hgy(159474));
                }
                else
                {
                    request = ch.hgy(159454) + name + ch.hgy(159356);
                }

                httpWebRequest.ContentType = ch.hgy(26880);

                if (setContentLength)
                {
                    // ContentLength is set only when setContentLength is true, and it is counted with encoding. The
                    // StreamWriter below uses its own default encoding. When setContentLength is false, the
                    // length is left to the request stream.
                    httpWebRequest.ContentLength = encoding.GetByteCount(request);
                }

                // Disposing the writer flushes and closes the request stream, and this has to
                // happen before GetResponse sends the request.
                using (var writer = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    writer.Write(request);
                }
                
                // For an error HTTP status, GetResponse throws WebException, and that exception
                // leaves this method unchanged through the catch block.
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                Stream stream = httpWebResponse.GetResponseStream();

                using (stream)
                {
                    // responseHeaders is an instance field that each request overwrites, so it
                    // reflects only the most recent call.
                    responseHeaders = httpWebResponse.Headers;

                    // GetResponseStream disposes the stream passed to it. The buffered copy it
                    // returns is disposed here once parsing is done.
                    using (Stream responseStream = GetResponseStream(stream))
                    {
                        multiStatus = GetMultiStatus(responseStream);
                    }
                }

                HandleMultiStatus(ref multiStatus);
            }
            catch(Exception)
            {
                throw;
            }

            return multiStatus;
        }

        /// <summary>
        /// When the item already has an Address, null is passed as the mailbox. CreateAddress is
        /// then not called, because the core calls it only for a null Address. Overwrite defaults
        /// to false, so the item is stored under a newly made unique address.
        /// </summary>
        public MultiStatus CreateItem(ContentClass.Item item)
        {
            if (item.Address != null)
            {
                return CreateItem(null, item, false);
            }

            return CreateItem(Mailbox, item, false);
        }

        /// <summary>
        /// A null customProperty becomes a one-element array that holds null, so the core's
        /// null-array check does not reject it.
        /// </summary>
        public MultiStatus CreateItem(ContentClass.Item item, Property customProperty)
        {
            return CreateItem(item, new Property[] { customProperty });
        }

        public MultiStatus CreateItem(ContentClass.Item item, Property[] customProperty)
        {
            if (item.Address != null)
            {
                return CreateItem(null, item, customProperty, false);
            }

            return CreateItem(Mailbox, item, customProperty, false);
        }

        public MultiStatus CreateItem(Mailbox mailbox, ContentClass.Item item)
        {
            return CreateItem(mailbox, item, false);
        }

        public MultiStatus CreateItem(Mailbox mailbox, ContentClass.Item item, Property[] customProperty)
        {
            return CreateItem(mailbox, item, customProperty, false);
        }

        public MultiStatus CreateItem(ContentClass.Item item, bool overwrite)
        {
            if (item.Address != null)
            {
                return CreateItem(null, item, overwrite);
            }

            return CreateItem(Mailbox, item, overwrite);
        }

        public MultiStatus CreateItem(ContentClass.Item item, Property customProperty, bool overwrite)
        {
            return CreateItem(item, new Property[] { customProperty }, overwrite);
        }

        public MultiStatus CreateItem(ContentClass.Item item, Property[] customProperty, bool overwrite)
        {
            if (item.Address != null)
            {
                return CreateItem(null, item, customProperty, overwrite);
            }

            return CreateItem(Mailbox, item, customProperty, overwrite);
        }

        /// <summary>
        /// The order of steps matters here. Properties are gathered from the prepared item before a
        /// missing address is filled in. The generated address is then stored on that item, so
        /// PutItem reads it from item.Address.
        /// </summary>
        public MultiStatus CreateItem(Mailbox mailbox, ContentClass.Item item, bool overwrite)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException(ch.hgy(40194), ch.hgy(159283));
            }

            // Later steps work on whatever object PrepareDistributionList returns, which is why
            // item is reassigned.
            item = PrepareDistributionList(item);

            Property[] itemProperty = item.GetAllProperties();

            Property[] property = GetParserProperty(itemProperty);

            if (item.Address == null)
            {
                item.Address = CreateAddress(mailbox, item);
            }
 
            return PutItem(item, property, overwrite);
        }

        /// <summary>
        /// The custom properties are appended after the parser properties. For example, 3 parser
        /// properties and 2 custom ones give an array of 5, with the custom ones at indices 3 and
        /// 4.
        /// </summary>
        public MultiStatus CreateItem(Mailbox mailbox, ContentClass.Item item, Property[] customProperty, bool overwrite)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException(ch.hgy(40194), ch.hgy(159283));
            }

            if (customProperty == null)
            {
                throw new System.ArgumentNullException(ch.hgy(159265), ch.hgy(159248));
            }

            item = PrepareDistributionList(item);

            Property[] itemProperty = item.GetAllProperties();

            Property[] parserProperty = GetParserProperty(itemProperty);

            if (item.Address == null)
            {
                item.Address = CreateAddress(mailbox, item);
            }

            Property[] property = new Property[parserProperty.Length + customProperty.Length];

            for (int i = 0; i < parserProperty.Length; i++)
            {
                property[i] = parserProperty[i];
            }

            for (int i = 0; i < customProperty.Length; i++)
            {
                property[parserProperty.Length + i] = customProperty[i];
            }

            return PutItem(item, property, overwrite);
        }

        /// <summary>
        /// Sends every property in a single property-set request to the item's address, or to a
        /// unique variant of it. Attachments are saved only after that request and the renaming in
        /// HandleMultiStatus have both succeeded.
        /// </summary>
        private MultiStatus PutItem(ContentClass.Item item, Property[] property, bool overwrite)
        {
            string address = item.Address;

            if (address == null)
            {
                throw new System.ArgumentNullException(ch.hgy(159062), ch.hgy(159070));
            }

            if (!overwrite)
            {
                // If the address ends with the checked text, its last four characters are cut off.
                // The same text is added back after the unique part, so it stays at the end of the
                // address.
                if (address.EndsWith(ch.hgy(19537)))
                {
                    address = address.Substring(0, address.Length - 4);
                }

                // Without overwrite, the item goes to a fresh address built from the current tick
                // count plus a value from WebdavUtil.NextRandom(). Repeated creates of the same subject therefore
                // make separate items instead of replacing one. The caller's item.Address keeps
                // the address it had before this change.
                address = address + ch.hgy(20332) + DateTime.Now.Ticks + WebdavUtil.NextRandom() + ch.hgy(19537);
            }

            MultiStatus multiStatus = null;

            try
            {
                HttpWebRequest httpWebRequest = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.PropPatchMethod.MethodName, address);

                {
                    Independentsoft.Webdav.Exchange.Methods.PropPatchMethod method = new Independentsoft.Webdav.Exchange.Methods.PropPatchMethod();

                    // An empty property array still produces a request body, just one with no
                    // properties set.
                    for (int i = 0; i < property.Length; i++)
                    {
                        method.AddPropertyToSet(property[i]);
                    }

                    string request = method.GenerateRequestBody();

                    httpWebRequest.ContentType = ch.hgy(26880);

                    if (setContentLength)
                    {
                        httpWebRequest.ContentLength = encoding.GetByteCount(request);
                    }

                    using (var writer = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        writer.Write(request);
                    }
                    
                    HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                    Stream stream = httpWebResponse.GetResponseStream();

                    using (stream)
                    {
                        responseHeaders = httpWebResponse.Headers;

                        using (Stream responseStream = GetResponseStream(stream))
                        {
                            multiStatus = GetMultiStatus(responseStream); 
                        }
                    }

                    HandleMultiStatus(ref multiStatus);

                    // Attachments go to the local address variable. When overwrite is false, that
                    // is the generated unique address, not item.Address.
                    if (item.Attachment.Length > 0)
                    {
                        InnerSaveAttachment(address, item.attachment); 
                    }
                }

            }
            catch(Exception)
            {
                throw;
            }

            return multiStatus;
        }
        
        /// <summary>
        /// Reads the whole reply into memory in 8192-byte chunks and decodes it with encoding. It
        /// then applies one text replacement and returns a fresh stream of the re-encoded text. The
        /// input stream is disposed here, so the caller cannot read it afterwards.
        /// </summary>
        private Stream GetResponseStream(Stream responseStream)
        {
            MemoryStream memoryStream = new MemoryStream();
            byte[] buffer = new byte[8192];
            int bytes;
            string response = ch.hgy(23);

            using (responseStream)
            {
                using (memoryStream)
                {
                    while ((bytes = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        memoryStream.Write(buffer, 0, bytes);
                    }

                    // GetBuffer returns the stream's internal array, which can be longer than the
                    // data written. Copying only Length bytes trims the unused capacity. For
                    // example, 10000 bytes written into a 16384-byte buffer give a 10000-byte
                    // array.
                    byte[] data = new byte[memoryStream.Length];

                    Array.Copy(memoryStream.GetBuffer(), 0, data, 0, data.Length);

                    response = encoding.GetString(data, 0, data.Length);

                    // The whole response is decoded and rewritten as text before parsing, and then
                    // encoded back with encoding. The parser therefore sees the replaced form.
                    response = response.Replace(ch.hgy(158920), ch.hgy(158900));
                }
            }

            // A new MemoryStream starts at position 0, so the parser reads from the beginning. The
            // caller owns this stream and disposes it.
            return new MemoryStream(encoding.GetBytes(response));
        }
        
        /// <summary>
        /// Walks every response, then every propstat, then every property, and renames in place any
        /// property whose name starts with the checked prefix. Replace changes every occurrence of
        /// that text in the name, not only the leading one.
        /// </summary>
        private void HandleMultiStatus(ref MultiStatus multiStatus)
        {
            Response[] responses = multiStatus.Response;

            for (int i = 0; i < responses.Length; i++)
            {
                PropStat[] propstat = responses[i].PropStat;

                for (int j = 0; j < propstat.Length; j++)
                {
                    Property[] property = propstat[j].Prop.Property;

                    for (int k = 0; k < property.Length; k++)
                    {
                        if (property[k].Name.StartsWith(ch.hgy(158898)))
                        {
                            property[k].Name = property[k].Name.Replace(ch.hgy(158898), ch.hgy(158911));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The mailbox null check comes first, so a null mailbox throws even when the item already
        /// has an Address.
        /// </summary>
        private string CreateAddress(Mailbox mailbox, ContentClass.Item item)
		{
			if(mailbox == null)
			{
				throw new System.ArgumentNullException(ch.hgy(90324), ch.hgy(159241)); 
			}

			string address = ch.hgy(23);

			string name;

			// For this one message class, the name comes from Body rather than Subject. A null
			// Body falls back to the default name.
			if(item.MessageClass == ch.hgy(4224))
			{
				if(item.Body != null)
				{
					name = item.Body;
				}
				else
				{
					name = ch.hgy(159721);
				}
			}
			else
			{
				// For contacts, the name is GivenName when it is non-empty, otherwise FriendlyName
				// when it is non-empty, otherwise the default. For example, an empty GivenName
				// with FriendlyName "Sales Team" yields "Sales Team".
				if(item is ContentClass.Contact)
				{
					ContentClass.Contact contact = (ContentClass.Contact)item;

					if(contact.GivenName != null)
					{
						if(contact.GivenName.Length > 0)
						{
							name = contact.GivenName;
						}
						else if(contact.FriendlyName != null && contact.FriendlyName.Length > 0)
						{
							name = contact.FriendlyName;
						}
						else
						{
							name = ch.hgy(159721);
						}
					}
					else if(contact.FriendlyName != null && contact.FriendlyName.Length > 0)
					{
						name = contact.FriendlyName;
					}
					else
					{
						name = ch.hgy(159721);
					}
				}
				else if(item.Subject != null)
				{
					name = item.Subject;
				}
				else
				{
					name = ch.hgy(159721);
				}
			}

            // The chosen name passes through WebdavUtil.ToSafeName before it becomes part of the address.
            name = WebdavUtil.ToSafeName(name);

			// An existing Address is returned as it is, and the folder choice below is skipped.
			if(item.Address != null)
			{
				address = item.Address;
			}	
            else if(item.MessageClass == ch.hgy(37073))
            {
                address = mailbox.Tasks + ch.hgy(18587) + name + ch.hgy(19537);
            }
            else if(item.MessageClass == ch.hgy(37574))
            {
                address = mailbox.Calendar + ch.hgy(18587) + name + ch.hgy(19537);
            }
            else if (item.MessageClass == ch.hgy(4224))
            {
                address = mailbox.Notes + ch.hgy(18587) + name + ch.hgy(19537);
            }
            else if (item.MessageClass == ch.hgy(4243))
            {
                address = mailbox.Journal + ch.hgy(18587) + name + ch.hgy(19537);
            }
            else if (item.MessageClass == ch.hgy(159708) || item.MessageClass == ch.hgy(40747) || item.MessageClass == ch.hgy(40854))
            {
                address = mailbox.Drafts + ch.hgy(18587) + name + ch.hgy(19537);
            }
            else if (item.MessageClass == ch.hgy(37558))
            {
                // Two different message classes both map to the Contacts folder.
                address = mailbox.Contacts + ch.hgy(18587) + name + ch.hgy(19537);
            }
            else if (item.MessageClass == ch.hgy(37562))
            {
                address = mailbox.Contacts + ch.hgy(18587) + name + ch.hgy(19537);
            }
            else
            {
                address = mailbox.Drafts + ch.hgy(18587) + name + ch.hgy(19537);
            }

			return address;
		}

    }
	
}
