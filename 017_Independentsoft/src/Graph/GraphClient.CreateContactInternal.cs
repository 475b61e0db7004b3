/*
 * Sends POST requests that create a contact or a contact folder, and turns the JSON reply into the
 * created object. Each method builds a request path from the user and an optional folder id,
 * serializes the body to JSON, and posts it through GetResponseAsync. A successful reply is parsed
 * with the JSON parser. A failed status is handed to ProcessErrorResponse together with the path
 * and the serialized body.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns null when a successful reply parses to null, or when ProcessErrorResponse
        /// returns without throwing.
        /// </summary>
        internal async Task<Contact> CreateContactInternal(Contact contact, string contactFolderId, UserId userId)
        {
            string path = GetContactPath(userId, contactFolderId);
            string xml = contact.ToCreateJson();
            Contact created = null;
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, path))
            {
                // The body is sent with RequestEncoding and an application/json content type, so
                // the server reads it as JSON.
                request.Content = new StringContent(xml, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await GetResponseAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Independentsoft.Json.Parser.JsonValue jsonObject = new Independentsoft.Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // The parsed value is cast to JsonObject, so a reply that parses
                                // to any other JSON value throws InvalidCastException here.
                                created = new Contact((Independentsoft.Json.Parser.JsonObject)jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ProcessErrorResponse(response, path, xml).ConfigureAwait(false);
                    }
                }
            }

            return created;
        }

        /// <summary>
        /// The overloads that create a folder without a parent pass null for parentContactFolderId,
        /// and GetContactFoldersPath receives it unchanged.
        /// </summary>
        internal async Task<ContactFolder> CreateContactFolderInternal(string displayName, string parentContactFolderId, UserId userId)
        {
            if (displayName == null)
            {
                throw new ArgumentNullException(nameof(displayName));
            }

            string path = GetContactFoldersPath(userId, parentContactFolderId);
            // Only the display name goes into the request body; a new ContactFolder is built just
            // to serialize it.
            string xml = new ContactFolder(displayName).ToCreateJson();
            ContactFolder created = null;
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, path))
            {
                request.Content = new StringContent(xml, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await GetResponseAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Independentsoft.Json.Parser.JsonValue jsonObject = new Independentsoft.Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                created = new ContactFolder((Independentsoft.Json.Parser.JsonObject)jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ProcessErrorResponse(response, path, xml).ConfigureAwait(false);
                    }
                }
            }

            // Follows the same null rules as CreateContactInternal: null on a null parse or when
            // the error path returns.
            return created;
        }
    }
}
