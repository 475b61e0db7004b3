/*
 * Adds mailbox-settings, user and group operations to GraphClient, all built on one pattern: a
 * public overload normalizes its arguments and delegates to a private Internal method. That method
 * creates its own HttpClient, attaches a Bearer token, builds the request URI, sends one request,
 * and then either hands the response text to Parser or checks the status code. The token depends
 * on the shared authorizationType field. With OAuthToken the stored oAuthToken is sent as is; with
 * OAuthCredential, clientCredential creates one for the scope that operation needs; with any other
 * value no Authorization header is set. String user ids are wrapped as user principal names, and
 * request bodies are made by putting braces around the model's serialized properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Threading.Tasks;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using Independentsoft.Graph.Users;
using System.Net.Http.Headers;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.ChangeTracking;
using Independentsoft.Graph.Subscriptions;
using Independentsoft.Graph.Directories;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Extensions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Whatever string is passed is tagged as a user principal name; a caller holding another
        /// kind of id should build a UserId and use the overload below.
        /// </summary>
        public async Task<MailboxSettings> GetMailboxSettings(string userId)
        {
            UserId id = new UserId(new AlternativeId(AlternativeIdType.UserPrincipalName, userId));
            return await GetMailboxSettings(id);
        }

        public async Task<MailboxSettings> GetMailboxSettings(UserId userId)
        {
            return await GetMailboxSettingsInternal(userId);
        }

        private async Task<MailboxSettings> GetMailboxSettingsInternal(UserId userId)
        {
            // A fresh client is made per call, so the headers set below apply only to this one
            // request.
            HttpClient httpClient = new HttpClient();

            if (this.authorizationType == AuthorizationType.OAuthToken)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.oAuthToken);
            }
            else if (authorizationType == AuthorizationType.OAuthCredential)
            {
                // Only a read scope is requested because this call never changes settings; a new
                // token is requested from clientCredential on each call rather than kept between
                // calls.
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.clientCredential.CreateToken(AccessScopes.MailboxSettingsRead));
            }

            // GetWorkingHoursInternal passes these exact arguments, so both calls hit the same URI
            // and differ only in which parser reads the reply.
            Uri uri = GenerateUri(false, false, false, userId, null);

            System.Diagnostics.Debug.WriteLine(uri.AbsoluteUri);

            // The status code is not checked, so an error reply's body also reaches the parser.
            using (HttpResponseMessage response = await httpClient.GetAsync(uri))
            {
                string xml = await response.Content.ReadAsStringAsync();
                return Parser.ParseGetMailboxSettingsResponse(xml);
            }
        }

        /// <summary>
        /// With no user id, null is passed through to the internal method and then to GenerateUri.
        /// </summary>
        public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings mailboxSettings)
        {
            return await SetMailboxSettingsInternal(mailboxSettings, null);
        }

        public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings mailboxSettings, string userId)
        {
            UserId id = new UserId(new AlternativeId(AlternativeIdType.UserPrincipalName, userId));
            return await SetMailboxSettings(mailboxSettings, id);
        }

        public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings mailboxSettings, UserId userId)
        {
            return await SetMailboxSettingsInternal(mailboxSettings, userId);
        }

        private async Task<MailboxSettings> SetMailboxSettingsInternal(MailboxSettings mailboxSettings, UserId userId)
        {
            HttpClient httpClient = new HttpClient();

            if (this.authorizationType == AuthorizationType.OAuthToken)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.oAuthToken);
            }
            else if (authorizationType == AuthorizationType.OAuthCredential)
            {
                // The PATCH below changes settings, so the read-write scope is requested instead
                // of the read scope used by the getters.
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.clientCredential.CreateToken(AccessScopes.MailboxSettingsReadWrite));
            }

            Uri uri = GenerateUri(false, false, false, userId, null);

            System.Diagnostics.Debug.WriteLine(uri.AbsoluteUri);

            // The braces are added here, so ToPatchJson must return bare properties. For example,
            // a return of "timeZone":"UTC" becomes the body {"timeZone":"UTC"}.
            string body = "{" + mailboxSettings.ToPatchJson() + "}";

            // Debug.WriteLine is compiled only into DEBUG builds, so the URI and body reach the
            // debug output only there.
            System.Diagnostics.Debug.WriteLine(body);

            StringContent content = new StringContent(body, Encoding.UTF8, "application/json");
            using (HttpResponseMessage response = await httpClient.PatchAsync(uri, content))
            {
                string xml = await response.Content.ReadAsStringAsync();

                // A reply shorter than two characters cannot hold even the empty JSON object "{}".
                // An empty reply therefore returns null instead of going to the parser.
                if (xml == null || xml.Length < 2)
                {
                    return null;
                }

                return Parser.ParseSetMailboxSettingsResponse(xml);
            }
        }

        /// <summary>
        /// The parameterless overload passes a null UserId, which goes unchanged into GenerateUri.
        /// </summary>
        public async Task<WorkingHours> GetWorkingHours()
        {
            return await GetWorkingHoursInternal(null);
        }

        public async Task<WorkingHours> GetWorkingHours(string userId)
        {
            UserId id = new UserId(new AlternativeId(AlternativeIdType.UserPrincipalName, userId));
            return await GetWorkingHours(id);
        }

        public async Task<WorkingHours> GetWorkingHours(UserId userId)
        {
            return await GetWorkingHoursInternal(userId);
        }

        private async Task<WorkingHours> GetWorkingHoursInternal(UserId userId)
        {
            HttpClient httpClient = new HttpClient();

            if (this.authorizationType == AuthorizationType.OAuthToken)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.oAuthToken);
            }
            else if (authorizationType == AuthorizationType.OAuthCredential)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.clientCredential.CreateToken(AccessScopes.MailboxSettingsRead));
            }

            // These are the same GenerateUri arguments and the same read scope as
            // GetMailboxSettingsInternal; only the parser call below differs.
            Uri uri = GenerateUri(false, false, false, userId, null);

            System.Diagnostics.Debug.WriteLine(uri.AbsoluteUri);

            using (HttpResponseMessage response = await httpClient.GetAsync(uri))
            {
                string xml = await response.Content.ReadAsStringAsync();
                return Parser.ParseGetWorkingHoursResponse(xml);
            }
        }

        public async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettings()
        {
            return await GetAutomaticRepliesSettingsInternal(null);
        }

        public async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettings(string userId)
        {
            UserId id = new UserId(new AlternativeId(AlternativeIdType.UserPrincipalName, userId));
            return await GetAutomaticRepliesSettings(id);
        }

        public async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettings(UserId userId)
        {
            return await GetAutomaticRepliesSettingsInternal(userId);
        }

        private async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettingsInternal(UserId userId)
        {
            HttpClient httpClient = new HttpClient();

            if (this.authorizationType == AuthorizationType.OAuthToken)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.oAuthToken);
            }
            else if (authorizationType == AuthorizationType.OAuthCredential)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.clientCredential.CreateToken(AccessScopes.MailboxSettingsRead));
            }

            // This URI is built by hand rather than through GenerateUri. A non-null userId gives
            // "{baseApiUri}/users/{userId}/automaticRepliesSetting", where userId is inserted via
            // its string form. A null userId gives "{baseApiUri}/me/automaticRepliesSetting".
            Uri uri = new Uri(userId != null ? $@"{this.baseApiUri}{"/users"}/{userId}/{"automaticRepliesSetting"}" : $@"{this.baseApiUri}{"/me"}/{"automaticRepliesSetting"}");

            System.Diagnostics.Debug.WriteLine(uri.AbsoluteUri);

            using (HttpResponseMessage response = await httpClient.GetAsync(uri))
            {
                string xml = await response.Content.ReadAsStringAsync();
                // As with the other getters, the status is not checked before parsing.
                return Parser.ParseGetAutomaticRepliesSettingsResponse(xml);
            }
        }

        public async Task<User> CreateUser(User user)
        {
            return await CreateUserInternal(user);
        }

        private async Task<User> CreateUserInternal(User user)
        {
            HttpClient httpClient = new HttpClient();
            // The standard HTTP Prefer header return=representation asks the server to send the
            // created resource back, and that reply is what ParseCreateUserResponse turns into the
            // returned User.
            httpClient.DefaultRequestHeaders.Add("Prefer", "return=representation");

            if (this.authorizationType == AuthorizationType.OAuthToken)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.oAuthToken);
            }
            else if (authorizationType == AuthorizationType.OAuthCredential)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.clientCredential.CreateToken(AccessScopes.UserReadWriteAll));
            }

            // Both the user id and the query are null, so the target URI comes from GenerateUri's
            // defaults alone.
            Uri uri = GenerateUri(false, false, false, null, null);

            System.Diagnostics.Debug.WriteLine(uri.AbsoluteUri);

            // ToJson serializes the whole user for creation, unlike the ToPatchJson used by
            // UpdateUserInternal; braces are added here in the same way.
            string body = "{" + user.ToJson() + "}";

            StringContent content = new StringContent(body, Encoding.UTF8, "application/json");
            // The reply is parsed without checking the status code.
            using (HttpResponseMessage response = await httpClient.PostAsync(uri, content))
            {
                string xml = await response.Content.ReadAsStringAsync();
                return Parser.ParseCreateUserResponse(xml);
            }
        }

        public async Task UpdateUser(User user)
        {
            await UpdateUser(user, null);
        }

        public async Task UpdateUser(User user, IList<string> propertyNames)
        {
            await UpdateUserInternal(user, propertyNames);
        }

        /// <summary>
        /// Sends a PATCH and reads nothing back. A non-success status makes EnsureSuccessStatusCode
        /// throw HttpRequestException, so failure shows up only as an exception.
        /// </summary>
        private async Task UpdateUserInternal(User user, IList<string> propertyNames)
        {
            HttpClient httpClient = new HttpClient();

            if (this.authorizationType == AuthorizationType.OAuthToken)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.oAuthToken);
            }
            else if (authorizationType == AuthorizationType.OAuthCredential)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.clientCredential.CreateToken(AccessScopes.UserReadWriteAll));
            }

            // No user id is passed to GenerateUri; the User object's own identity is not given to
            // URI building here, so the target depends on GenerateUri's null handling.
            Uri uri = GenerateUri(false, false, false, null, null);

            System.Diagnostics.Debug.WriteLine(uri.AbsoluteUri);

            // The body is the user's ToPatchJson output wrapped in braces, logged below only in
            // DEBUG builds.
            string body = "{" + user.ToPatchJson() + "}";

            System.Diagnostics.Debug.WriteLine(body);

            StringContent content = new StringContent(body, Encoding.UTF8, "application/json");
            using (HttpResponseMessage response = await httpClient.PatchAsync(uri, content))
            {
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// DeleteUser accepts only a string, which is always wrapped as a user principal name
        /// before the request.
        /// </summary>
        public async Task DeleteUser(string userId)
        {
            UserId id = new UserId(new AlternativeId(AlternativeIdType.UserPrincipalName, userId));
            await DeleteUserInternal(id);
        }

        private async Task DeleteUserInternal(UserId userId)
        {
            HttpClient httpClient = new HttpClient();

            if (this.authorizationType == AuthorizationType.OAuthToken)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.oAuthToken);
            }
            else if (authorizationType == AuthorizationType.OAuthCredential)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.clientCredential.CreateToken(AccessScopes.UserReadWriteAll));
            }

            Uri uri = GenerateUri(false, false, false, userId, null);

            System.Diagnostics.Debug.WriteLine(uri.AbsoluteUri);

            // The DELETE reply body is never read; a failed status throws from
            // EnsureSuccessStatusCode below.
            using (HttpResponseMessage response = await httpClient.DeleteAsync(uri))
            {
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// The parameterless overload passes a null UserId into GenerateUri.
        /// </summary>
        public async Task<User> GetUser()
        {
            return await GetUserInternal(null);
        }

        public async Task<User> GetUser(string userId)
        {
            UserId id = new UserId(new AlternativeId(AlternativeIdType.UserPrincipalName, userId));
            return await GetUser(id);
        }

        public async Task<User> GetUser(UserId userId)
        {
            return await GetUserInternal(userId);
        }

        private async Task<User> GetUserInternal(UserId userId)
        {
            HttpClient httpClient = new HttpClient();

            if (this.authorizationType == AuthorizationType.OAuthToken)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.oAuthToken);
            }
            else if (authorizationType == AuthorizationType.OAuthCredential)
            {
                // Reading users needs only the UserRead scope, whereas create, update and delete
                // request UserReadWriteAll.
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.clientCredential.CreateToken(AccessScopes.UserRead));
            }

            Uri uri = GenerateUri(false, false, false, userId, null);

            System.Diagnostics.Debug.WriteLine(uri.AbsoluteUri);

            using (HttpResponseMessage response = await httpClient.GetAsync(uri))
            {
                string xml = await response.Content.ReadAsStringAsync();
                return Parser.ParseGetUserResponse(xml);
            }
        }

        /// <summary>
        /// A null Query is passed on to GenerateUri, which receives it unchanged.
        /// </summary>
        public async Task<IList<User>> GetUsers()
        {
            return await GetUsers(null);
        }

        public async Task<IList<User>> GetUsers(Query query)
        {
            return await GetUsersInternal(query);
        }

        private async Task<IList<User>> GetUsersInternal(Query query)
        {
            HttpClient httpClient = new HttpClient();

            if (this.authorizationType == AuthorizationType.OAuthToken)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.oAuthToken);
            }
            else if (authorizationType == AuthorizationType.OAuthCredential)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.clientCredential.CreateToken(AccessScopes.UserRead));
            }

            // The query is the only input that varies this URI; a null query is handed over as
            // null.
            Uri uri = GenerateUri(false, false, false, null, query);

            System.Diagnostics.Debug.WriteLine(uri.AbsoluteUri);

            using (HttpResponseMessage response = await httpClient.GetAsync(uri))
            {
                string xml = await response.Content.ReadAsStringAsync();
                return Parser.ParseGetUsersResponse(xml);
            }
        }

        public async Task<IList<Group>> GetGroups()
        {
            return await GetGroups(null);
        }

        public async Task<IList<Group>> GetGroups(Query query)
        {
            return await GetGroupsInternal(query);
        }

        /// <summary>
        /// This mirrors GetUsersInternal except for three things: the GroupReadAll scope, a true
        /// first flag to GenerateUri, and the groups parser.
        /// </summary>
        private async Task<IList<Group>> GetGroupsInternal(Query query)
        {
            HttpClient httpClient = new HttpClient();

            if (this.authorizationType == AuthorizationType.OAuthToken)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.oAuthToken);
            }
            else if (authorizationType == AuthorizationType.OAuthCredential)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", this.clientCredential.CreateToken(AccessScopes.GroupReadAll));
            }

            // The first flag is true here, unlike every other GenerateUri call in this file, which
            // pass false.
            Uri uri = GenerateUri(true, false, false, null, query);

            System.Diagnostics.Debug.WriteLine(uri.AbsoluteUri);

            using (HttpResponseMessage response = await httpClient.GetAsync(uri))
            {
                string xml = await response.Content.ReadAsStringAsync();
                // The status is not checked, so whatever body returns goes to
                // ParseGetGroupsResponse.
                return Parser.ParseGetGroupsResponse(xml);
            }
        }
    }
}
