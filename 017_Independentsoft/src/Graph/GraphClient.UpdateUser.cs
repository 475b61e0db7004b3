using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph;

/// <summary>
/// Represents a client for HTTP services used by Microsoft Graph.
/// </summary>
public partial class GraphClient
{
	/// <summary>
	/// Updates a <see cref="Category">category</see>.
	/// </summary>
	/// <param name="userId">Azure AD user id or userPrincipalName.</param>
	/// <param name="outlookCategory">The outlook category to update.</param>
	/// <param name="propertyNames">A list of property names to update. Only the specified property names will be updated. Any other property changes on the outlook category object will not be updated on the server. If null or empty list then all properties will be updated.</param>
	public async Task<OutlookCategory> UpdateCategory(UserId userId, OutlookCategory outlookCategory, IList<string> propertyNames)
	{
		if (outlookCategory == null)
		{
			throw new ArgumentNullException(nameof(outlookCategory));
		}

		// The category id is taken from the object itself, so a category without an id builds a
		// path ending in a slash.
		string url = GetCategoriesPath(userId) + "/" + outlookCategory.Id;

		string content = outlookCategory.ToUpdateJson(propertyNames);

		// Stays null when the call succeeds but the reply body does not parse as a JSON object;
		// the null-forgiving return hands that null to the caller.
		OutlookCategory? returnValue = null;

		using (HttpRequestMessage message = new HttpRequestMessage(new HttpMethod("PATCH"), url))
		{
			message.Content = new StringContent(content, RequestEncoding, "application/json");

			using (HttpResponseMessage response = await SendRequest(message).ConfigureAwait(false))
			{
				if (response.IsSuccessStatusCode)
				{
					using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						if (new JsonParser(new StreamReader(stream)).Parse() is JsonObject e)
						{
							returnValue = new OutlookCategory(e);
						}
					}
				}
				else
				{
					// ProcessError receives the url and request body so the resulting error can
					// report what was sent.
					await ProcessError(response, url, content).ConfigureAwait(false);
				}
			}
		}

		// Null here means a success reply with no JSON object body, or an error that ProcessError
		// did not turn into an exception.
		return returnValue!;
	}

	/// <summary>
	/// Updates a user.
	/// </summary>
	/// <param name="user">The user to update.</param>
	public async Task UpdateUser(User user)
	{
		await UpdateUser(user, null).ConfigureAwait(false);
	}

	/// <summary>
	/// Updates a user.
	/// </summary>
	/// <param name="user">The user to update.</param>
	/// <param name="propertyNames">A list of property names to update. Only the specified property names will be updated. Any other property changes on the user object will not be updated on the server. If null or empty list then all properties will be updated.</param>
	public async Task UpdateUser(User user, IList<string> propertyNames)
	{
		await UpdateUserInternal(user, propertyNames).ConfigureAwait(false);
	}

	/// <summary>
	/// Shared by both public UpdateUser overloads; a null propertyNames is passed through to
	/// ToUpdateJson.
	/// </summary>
	private async Task UpdateUserInternal(User user, IList<string> propertyNames)
	{
		if (user == null)
		{
			throw new ArgumentNullException(nameof(user));
		}

		// The user path is built from the object's own id, so an update cannot go out without one.
		if (user.Id == null)
		{
			throw new NullReferenceException(Strings.UserIdNotSet);
		}

		string url = GetUserPath(new UserId(user.Id));
		string content = user.ToUpdateJson(propertyNames);

		using (HttpRequestMessage message = new HttpRequestMessage(new HttpMethod("PATCH"), url))
		{
			message.Content = new StringContent(content, RequestEncoding, "application/json");

			using (HttpResponseMessage response = await SendRequest(message).ConfigureAwait(false))
			{
				// A successful update returns nothing; the server's reply body is not read.
				if (!response.IsSuccessStatusCode)
				{
					await ProcessError(response, url, content).ConfigureAwait(false);
				}
			}
		}
	}
}
