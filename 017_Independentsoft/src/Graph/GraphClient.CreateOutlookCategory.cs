/*
 * Creates an Outlook category by sending the category's JSON in a POST request and returning the
 * category the server sends back. The two shorter overloads fill in the user: the first uses a
 * default-constructed UserId, the second wraps a string in one. All three then reach the UserId
 * overload, which does the work. That overload builds the URI, serializes the category, posts it,
 * and either parses the reply into a new OutlookCategory or hands the failed response to
 * ThrowException.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category)
        {
            // The default-constructed UserId leaves the choice of target to
            // GetOutlookCategoriesUri.
            return await CreateOutlookCategory(category, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category, string mailFolder)
        {
            // The string is only wrapped in a UserId here. The URI is built from it later.
            return await CreateOutlookCategory(category, new Users.UserId(mailFolder)).ConfigureAwait(false);
        }

        public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category, Users.UserId mailFolder)
        {
            // A null category is rejected before any URI is built or request is sent.
            if (category == null)
                throw new ArgumentNullException(nameof(category));

            string uri = GetOutlookCategoriesUri(mailFolder);
            // The body is kept in a local so the same text can be posted and also passed to
            // ThrowException if the call fails.
            string requestBody = category.ToCreateJson();
            OutlookCategory response = null;

            using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                message.Content = new StringContent(requestBody, RequestEncoding, ApplicationJson);

                using (HttpResponseMessage httpResponse = await SendHttpRequestMessage(message).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode == true)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(stream));
                            // The cast throws InvalidCastException if the top-level JSON value is
                            // not an object.
                            JsonObject json = (JsonObject)parser.Parse();
                            if (json != null)
                            {
                                response = new OutlookCategory(json);
                            }
                        }
                    }
                    else
                    {
                        await ThrowException(httpResponse, uri, requestBody).ConfigureAwait(false);
                    }
                }
            }

            // This is null when the parser returned null for the response body.
            return response;
        }
    }
}
