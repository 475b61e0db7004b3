/*
 * Fetches attachments of an Outlook resource with HTTP GET and turns the parsed JSON into typed
 * attachment objects. Every request URL starts from ekf(resourceId, id), with the query's string
 * form appended when one is given. The single-attachment call also appends a separator and the
 * attachment id. The short GetAttachments overloads fill missing arguments with null and reach
 * GetAttachmentsCore through the full overload. In both paths a type string read from the JSON
 * picks FileAttachment, ItemAttachment or ReferenceAttachment, and an unsuccessful status is
 * handed to ThrowResponseError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns null when the body parses to null or when its type string matches none of the
        /// three known kinds, so callers must check the result before using it.
        /// </summary>
        public async Task<Attachment> GetAttachment(string attachmentId, OutlookResourceId id, ResourceId resourceId, Query query)
        {
            // attachmentId is checked before id, so when both are null the exception is raised for
            // attachmentId.
            if (attachmentId == null)
            {
                throw new ArgumentNullException(aip.stc(64485));
            }

            if (id == null)
            {
                throw new ArgumentNullException(aip.stc(62922));
            }

            // resourceId is not checked and goes to ekf as given, null included; attachmentId is
            // concatenated as it stands, with no escaping.
            string url = ekf(resourceId, id) + aip.stc(10998) + attachmentId;

            if (query != null)
            {
                // The query text is appended verbatim, so any separator it needs must come from
                // Query.ToString itself.
                url += query.ToString();
            }

            Attachment attachment = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The root is cast to JsonObject, so a body whose root parses to some
                            // other JSON value raises InvalidCastException instead of yielding
                            // null.
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                string type = json.GetStringValue(aip.stc(62354));

                                // The comparison is an exact, case-sensitive string match, so a
                                // type value that differs from a known one only by letter case
                                // leaves attachment null.
                                if (type == aip.stc(62366))
                                {
                                    attachment = new FileAttachment(json);
                                }
                                else if (type == aip.stc(62776))
                                {
                                    attachment = new ItemAttachment(json);
                                }
                                else if (type == aip.stc(62744))
                                {
                                    attachment = new ReferenceAttachment(json);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The request URL is passed along with the response; the third argument is
                        // null on this path.
                        await ThrowResponseError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return attachment;
        }

        public async Task<IList<Attachment>> GetAttachments(OutlookResourceId id)
        {
            // The explicit casts on null make the call resolve to the four-parameter overload, not
            // to one of the three-parameter ones.
            return await GetAttachments(id, (ResourceId)null, (Query)null).ConfigureAwait(false);
        }

        public async Task<IList<Attachment>> GetAttachments(OutlookResourceId id, Query query)
        {
            return await GetAttachments(id, (ResourceId)null, query).ConfigureAwait(false);
        }

        public async Task<IList<Attachment>> GetAttachments(OutlookResourceId id, ResourceId resourceId)
        {
            return await GetAttachments(id, resourceId, (Query)null).ConfigureAwait(false);
        }

        public async Task<IList<Attachment>> GetAttachments(OutlookResourceId id, ResourceId resourceId, Query query)
        {
            return await GetAttachmentsCore(id, resourceId, query).ConfigureAwait(false);
        }

        private async Task<IList<Attachment>> GetAttachmentsCore(OutlookResourceId id, ResourceId resourceId, Query query)
        {
            if (id == null)
            {
                throw new ArgumentNullException(aip.stc(62922));
            }

            string url = ekf(resourceId, id);

            if (query != null)
            {
                url += query.ToString();
            }

            // The list starts empty, so a success whose body parses to null yields an empty list
            // rather than null, as does an empty array.
            IList<Attachment> attachments = new List<Attachment>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                // Each array element is cast to JsonObject, and elements whose
                                // type string is unrecognised are skipped. For example, an array
                                // of three elements with one unknown type gives a list of two
                                // attachments.
                                foreach (JsonValue value in json.GetArrayValues(aip.stc(34628)))
                                {
                                    JsonObject item = (JsonObject)value;
                                    string type = item.GetStringValue(aip.stc(62354));

                                    if (type == aip.stc(62366))
                                    {
                                        attachments.Add(new FileAttachment(item));
                                    }
                                    else if (type == aip.stc(62776))
                                    {
                                        attachments.Add(new ItemAttachment(item));
                                    }
                                    else if (type == aip.stc(62744))
                                    {
                                        attachments.Add(new ReferenceAttachment(item));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        await ThrowResponseError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return attachments;
        }

        public async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettings()
        {
            // A newly constructed UserId is passed as the default target to the overload that
            // takes a user id.
            return await GetAutomaticRepliesSettings(new UserId()).ConfigureAwait(false);
        }
    }
}
