using System;
using System.Threading.Tasks;
using System.IO;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Mails;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
 		/// <summary>
		/// Creates a new mail folder under the root folder
		/// </summary>
        /// <param name="folder">The mail folder to create</param>
        public async Task<Mails.MailFolder> CreateMailFolder(MailFolder folder)
        {
            // A UserId built with no argument targets the signed-in user instead of another user.
            return await CreateMailFolder(folder, new UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Creates a new mail folder under the root folder
		/// </summary>
		/// <param name="folder">The mail folder to create</param>
		/// <param name="userId">The id of the user to make the request on behalf of</param>
		public async Task<Mails.MailFolder> CreateMailFolder(MailFolder folder, string userId)
		{
			return await CreateMailFolder(folder, new UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// Creates a new mail folder under the root folder
		/// </summary>
		/// <param name="folder">The mail folder to create</param>
        /// <param name="userId">The id of the user to make the request on behalf of</param>
		public async Task<Mails.MailFolder> CreateMailFolder(MailFolder folder, UserId userId)
		{
			return await CreateRootMailFolder(folder, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Posts to the user's mail folders collection, which places the new folder under the root
		/// folder.
		/// </summary>
		private async Task<Mails.MailFolder> CreateRootMailFolder(MailFolder folder, UserId userId)
		{
			// Checked before any URL or request is built, so a null folder never reaches the
			// server.
			if (folder == null)
			{
				throw new ArgumentNullException("folder");
			}

            string url = GetMailFoldersRequestUri(userId);
			// The body is serialized before the request is built so the same string can be sent
			// and, on failure, handed to the error handler.
			string json = folder.ToCreateJson();
			MailFolder createdFolder = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				// Disposing the response releases the connection; parsing must finish inside this
				// block, before the stream is disposed.
				using (HttpResponseMessage httpResponse = await SendAsync(request).ConfigureAwait(false))
				{
					if (httpResponse.IsSuccessStatusCode)
					{
							// The stream is read and parsed only on a success status; error bodies
							// are left to HandleResponseAsync.
							using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
							{
								var parser = new Independentsoft.Json.Parser.JsonParser(new StreamReader(responseStream));
								var responseObject = (Independentsoft.Json.Parser.JsonObject)parser.Parse();

                                // A successful response with an empty or non-object body leaves
                                // createdFolder null rather than throwing.
                                if (responseObject != null)
                                {
                                    createdFolder = new MailFolder(responseObject);
                                }
                            }
					}
					else
					{
						// The request JSON and URL are passed along so the shared handler can
						// report what was sent when the server rejects the request.
						await HandleResponseAsync(httpResponse, url, json).ConfigureAwait(false);
					}
				}
			}

			// Stays null when the request succeeded but the body parsed to no object; on a failed
			// status it is returned as null only if HandleResponseAsync returns instead of
			// throwing.
			return createdFolder;
		}
 	
 		/// <summary>
		/// Creates a new message in the drafts folder
		/// </summary>
		/// <param name="message">The message to create</param>
		public async Task<Mails.Message> CreateMessage(Mails.Message message)
		{
			// With no folder given, the message is created in Drafts.
			return await CreateMessage(message, StandardMailboxFolder.Drafts).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new message
		/// </summary>
		/// <param name="message">The message to create</param>
		/// <param name="folder">The mail folder in which to create the message</param>
		public async Task<Mails.Message> CreateMessage(Mails.Message message, StandardMailboxFolder folder)
		{
			return await CreateMessage(message, folder, new UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new message
		/// </summary>
		/// <param name="message">The message to create</param>
		/// <param name="folder">The mail folder in which to create the message</param>
		/// <param name="userId">The id of the user to make the request on behalf of</param>
		public async Task<Mails.Message> CreateMessage(Mails.Message message, StandardMailboxFolder folder, string userId)
		{
			return await CreateMessage(message, folder, new UserId(userId)).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Creates a new message in the drafts folder
		/// </summary>
		/// <param name="message">The message to create</param>
        /// <param name="userId">The id of the user to make the request on behalf of</param>
        public async Task<Mails.Message> CreateMessage(Mails.Message message, UserId userId)
		{
			return await CreateMessage(message, StandardMailboxFolder.Drafts, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new message
		/// </summary>
		/// <param name="message">The message to create</param>
		/// <param name="folder">The mail folder in which to create the message</param>
        /// <param name="userId">The id of the user to make the request on behalf of</param>
        public async Task<Mails.Message> CreateMessage(Mails.Message message, StandardMailboxFolder folder, UserId userId)
		{
			// The enum is turned into its folder name so that every overload ends in the
			// string-based one.
			return await CreateMessage(message, Util.GetStandardMailboxFolderName(folder), userId).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Create a new message
		/// </summary>
		/// <param name="message">The message to create</param>
		/// <param name="folderName">The mail folder in which to create the message</param>
		public async Task<Mails.Message> CreateMessage(Mails.Message message, string folderName)
		{
			return await CreateMessage(message, folderName, new UserId()).ConfigureAwait(false);
		}
	}
}
