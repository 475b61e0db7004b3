/*
 * Sends POST requests that create Graph resources and turns the JSON replies into model objects.
 * SendMailWithResult and CreateAttachmentInternal follow the same pattern: they build a URI,
 * serialize a JSON body and post it through SendRequestAsync. A successful response is parsed with
 * JsonParser into a model object. On a failed status, the response, URI and body are passed to
 * UpdateTokens. The public CreateAttachment and CreateCalendar overloads only supply defaults,
 * such as a new UserId or null ids, before delegating.
 */
using System;
using Calendar = Independentsoft.Graph.Calendars.Calendar;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Message> SendMailWithResult(string subject, string mimeContentBase64, UserId userId = null)
        {
            if (subject == null)
            {
                throw new ArgumentNullException("subject");
            }

            if (mimeContentBase64 == null)
            {
                throw new ArgumentNullException("mimeContentBase64");
            }

            // The subject string is placed as a path segment between "/messages/" and "/sendMail",
            // so it is escaped before being joined into the URI.
            string uri = Url(userId) + "/messages/" + Uri.EscapeDataString(subject) + "/sendMail";
            // The body is one JSON property wrapped in braces by concatenation, giving an object
            // of the form {"mimeContentBase64": ...} as produced by StringValue.ToJsonProperty.
            string postJson = "{" + StringValue.ToJsonProperty("mimeContentBase64", mimeContentBase64) + "}";

            Message message = null;
            using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
            requestMessage.Content = new StringContent(postJson, RequestEncoding, "application/json");

            using HttpResponseMessage responseMessage = await SendRequestAsync(requestMessage).ConfigureAwait(false);
            // The result stays null unless the status is successful and the parsed root is
            // non-null.
            if (responseMessage.IsSuccessStatusCode)
            {
                using Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                // The cast throws InvalidCastException if the reply parses to a non-null value
                // that is not a JsonObject.
                JsonObject root = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                if (root != null)
                {
                    message = new Message(root);
                }
            }
            else
            {
                // The failed response goes to UpdateTokens along with the request URI and body; if
                // that call returns, the method returns null.
                await UpdateTokens(responseMessage, uri, postJson).ConfigureAwait(false);
            }

            return message;
        }

        public async Task<Attachment> CreateAttachment(Attachment attachment, OutlookResourceId id)
        {
            // An argumentless UserId is passed instead of null, so the URL builder always receives
            // a UserId object.
            return await CreateAttachment(attachment, id, new UserId()).ConfigureAwait(false);
        }

        public async Task<Attachment> CreateAttachment(Attachment attachment, OutlookResourceId id, string userId)
        {
            return await CreateAttachment(attachment, id, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<Attachment> CreateAttachment(Attachment attachment, OutlookResourceId id, UserId userId)
        {
            return await CreateAttachmentInternal(attachment, id, userId).ConfigureAwait(false);
        }

        private async Task<Attachment> CreateAttachmentInternal(Attachment message, OutlookResourceId id, UserId userId)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // The target URL comes from both the user and the Outlook resource id, so the
            // attachment is created under that resource.
            string uri = UrlForCreateAttachment(userId, id);
            string postJson = message.ToCreateJson();

            Attachment attachment = null;
            using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
            requestMessage.Content = new StringContent(postJson, RequestEncoding, "application/json");

            using HttpResponseMessage responseMessage = await SendRequestAsync(requestMessage).ConfigureAwait(false);
            if (responseMessage.IsSuccessStatusCode)
            {
                using Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                // The parsed root is used only to pick and build the attachment subtype.
                JsonObject root = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                if (root != null)
                {
                    // The concrete subtype is chosen by @odata.type: for example
                    // "#microsoft.graph.itemAttachment" yields an ItemAttachment. A missing or
                    // unlisted type leaves the result null even though the request succeeded.
                    string odataType = root.GetStringValue("@odata.type");
                    if (odataType == "#microsoft.graph.fileAttachment")
                    {
                        attachment = new FileAttachment(root);
                    }
                    else if (odataType == "#microsoft.graph.itemAttachment")
                    {
                        attachment = new ItemAttachment(root);
                    }
                    else if (odataType == "#microsoft.graph.referenceAttachment")
                    {
                        attachment = new ReferenceAttachment(root);
                    }
                }
            }
            else
            {
                // As with sending mail, a failed status is handed to UpdateTokens, and the null
                // attachment is returned if that call returns.
                await UpdateTokens(responseMessage, uri, postJson).ConfigureAwait(false);
            }

            return attachment;
        }

        public async Task<Calendar> CreateCalendar(Calendar calendar)
        {
            // Delegates with null calendar and group ids and an argumentless UserId; the two- and
            // three-argument overloads below fill in only the ids they lack.
            return await CreateCalendar(calendar, null, null, new UserId()).ConfigureAwait(false);
        }

        public async Task<Calendar> CreateCalendar(Calendar calendar, CalendarId calendarId)
        {
            return await CreateCalendar(calendar, calendarId, null, new UserId()).ConfigureAwait(false);
        }

        public async Task<Calendar> CreateCalendar(Calendar calendar, CalendarId calendarId, CalendarGroupId calendarGroupId)
        {
            return await CreateCalendar(calendar, calendarId, calendarGroupId, new UserId()).ConfigureAwait(false);
        }
    }
}
