/*
 * Stores calendar options and a category list as user configuration objects attached to a folder,
 * and sends instant-messaging group and contact requests to the server. Every public overload
 * without a folder uses the Calendar standard folder and converts a StandardFolder to a
 * StandardFolderId, so each call reaches a private method taking a FolderId. Calendar options
 * travel as dictionary entries. The category list travels as XML text, encoded as UTF-8 and then
 * Base64 into XmlData, and is decoded and scanned when read back. The IM methods share one
 * pattern: build a URL, call Invoke, parse the response stream, convert a WebException through
 * ParseWebException, and throw ServiceRequestException when the parsed response has the Error
 * class.
 */
using System;

namespace Independentsoft.Exchange
{
	public partial class Service
	{
		/// <summary>
		/// Builds a UserConfiguration named CalendarOptions for the given folder, copies every
		/// entry from calendarOptions.GetCalendarOptions into its Entries, and returns the Response
		/// that CreateUserConfiguration produces.
		/// </summary>
		private Response CreateCalendarOptionsImpl(CalendarOptions calendarOptions, FolderId folderId)
		{
			UserConfiguration userConfiguration = new UserConfiguration();

			userConfiguration.Name = new UserConfigurationName(UserConfigurationName.CalendarOptions, folderId);

			foreach (UserConfigurationDictionaryEntry entry in calendarOptions.GetCalendarOptions())
			{
				userConfiguration.Entries.Add(entry);
			}

			return CreateUserConfiguration(userConfiguration);
		}
		public Response UpdateCalendarOptions(CalendarOptions calendarOptions)
		{
			return UpdateCalendarOptions(calendarOptions, StandardFolder.Calendar);
		}
		public Response UpdateCalendarOptions(CalendarOptions calendarOptions, StandardFolder standardFolder)
		{
			return UpdateCalendarOptions(calendarOptions, new StandardFolderId(standardFolder));
		}
		public Response UpdateCalendarOptions(CalendarOptions calendarOptions, FolderId folderId)
		{
			return UpdateCalendarOptionsImpl(calendarOptions, folderId);
		}
		/// <summary>
		/// Builds the same name and entries as the create path but sends them through
		/// UpdateUserConfiguration, so the folder passed here decides which stored configuration is
		/// addressed.
		/// </summary>
		private Response UpdateCalendarOptionsImpl(CalendarOptions calendarOptions, FolderId folderId)
		{
			UserConfiguration userConfiguration = new UserConfiguration();

			userConfiguration.Name = new UserConfigurationName(UserConfigurationName.CalendarOptions, folderId);

			foreach (UserConfigurationDictionaryEntry entry in calendarOptions.GetCalendarOptions())
			{
				userConfiguration.Entries.Add(entry);
			}

			return UpdateUserConfiguration(userConfiguration);
		}
		/// <summary>
		/// The read path mirrors the update overloads: the Calendar folder by default, then a
		/// FolderId.
		/// </summary>
		public CalendarOptions GetCalendarOptions()
		{
			return GetCalendarOptions(StandardFolder.Calendar);
		}
		public CalendarOptions GetCalendarOptions(StandardFolder standardFolder)
		{
			return GetCalendarOptions(new StandardFolderId(standardFolder));
		}
		public CalendarOptions GetCalendarOptions(FolderId folderId)
		{
			return GetCalendarOptionsImpl(folderId);
		}
		private CalendarOptions GetCalendarOptionsImpl(FolderId folderId)
		{
			UserConfigurationName configurationName = new UserConfigurationName(UserConfigurationName.CalendarOptions, folderId);

			// Only the Dictionary property is requested, matching the dictionary entries that the
			// create and update paths write.
			GetUserConfigurationResponse getUserConfigurationResponse = GetUserConfiguration(configurationName, UserConfigurationProperty.Dictionary);

			CalendarOptions options = null;
			// When the server returns no configuration, the method returns null rather than an
			// empty CalendarOptions, so callers must check for null.
			if (getUserConfigurationResponse.UserConfiguration != null)
			{
				options = new CalendarOptions(getUserConfigurationResponse.UserConfiguration);
			}

			return options;
		}
		public Response DeleteCalendarOptions()
		{
			return DeleteCalendarOptions(StandardFolder.Calendar);
		}
		public Response DeleteCalendarOptions(StandardFolder standardFolder)
		{
			return DeleteCalendarOptions(new StandardFolderId(standardFolder));
		}
		/// <summary>
		/// Deletion addresses the configuration only by its CalendarOptions name and folder, so no
		/// options object is needed.
		/// </summary>
		public Response DeleteCalendarOptions(FolderId folderId)
		{
			return DeleteUserConfiguration(new UserConfigurationName(UserConfigurationName.CalendarOptions, folderId));
		}
		/// <summary>
		/// The category list also defaults to the Calendar folder, under the CategoryList
		/// configuration name instead of CalendarOptions.
		/// </summary>
		public Response CreateCategoryList(CategoryList categoryList)
		{
			return CreateCategoryList(categoryList, StandardFolder.Calendar);
		}
		public Response CreateCategoryList(CategoryList categoryList, StandardFolder standardFolder)
		{
			return CreateCategoryList(categoryList, new StandardFolderId(standardFolder));
		}
		public Response CreateCategoryList(CategoryList categoryList, FolderId folderId)
		{
			return CreateCategoryListImpl(categoryList, folderId);
		}
		private Response CreateCategoryListImpl(CategoryList categoryList, FolderId folderId)
		{
			UserConfigurationName configurationName = new UserConfigurationName(UserConfigurationName.CategoryList, folderId);

			// The list is stored as XML text rather than as dictionary entries: ToXml output
			// becomes UTF-8 bytes, then a Base64 string in XmlData. GetCategoryListImpl reverses
			// both steps, so the two sides must change together.
			byte[] data = System.Text.Encoding.UTF8.GetBytes(categoryList.ToXml());
			string base64Data = Convert.ToBase64String(data);

			UserConfiguration userConfiguration = new UserConfiguration(configurationName);
			userConfiguration.XmlData = base64Data;

			return CreateUserConfiguration(userConfiguration);
		}
		public Response UpdateCategoryList(CategoryList categoryList)
		{
			return UpdateCategoryList(categoryList, StandardFolder.Calendar);
		}
		public Response UpdateCategoryList(CategoryList categoryList, StandardFolder standardFolder)
		{
			return UpdateCategoryList(categoryList, new StandardFolderId(standardFolder));
		}
		public Response UpdateCategoryList(CategoryList categoryList, FolderId folderId)
		{
			return UpdateCategoryListImpl(categoryList, folderId);
		}
		private Response UpdateCategoryListImpl(CategoryList categoryList, FolderId folderId)
		{
			UserConfigurationName configurationName = new UserConfigurationName(UserConfigurationName.CategoryList, folderId);

			// Same encoding as CreateCategoryListImpl; only the final call differs, using
			// UpdateUserConfiguration.
			byte[] data = System.Text.Encoding.UTF8.GetBytes(categoryList.ToXml());
			string base64Data = Convert.ToBase64String(data);

			UserConfiguration userConfiguration = new UserConfiguration(configurationName);
			userConfiguration.XmlData = base64Data;

			return UpdateUserConfiguration(userConfiguration);
		}
		public CategoryList GetCategoryList()
		{
			return GetCategoryList(StandardFolder.Calendar);
		}
		public CategoryList GetCategoryList(StandardFolder standardFolder)
		{
			return GetCategoryList(new StandardFolderId(standardFolder));
		}
		public CategoryList GetCategoryList(FolderId folderId)
		{
			return GetCategoryListImpl(folderId);
		}
		private CategoryList GetCategoryListImpl(FolderId folderId)
		{
			UserConfigurationName configurationName = new UserConfigurationName(UserConfigurationName.CategoryList, folderId);

			// Only XmlData is requested, because that is where the category list is stored.
			GetUserConfigurationResponse getUserConfigurationResponse = GetUserConfiguration(configurationName, UserConfigurationProperty.XmlData);

			CategoryList categoryList = null;
			// A missing configuration or a null XmlData yields a null result instead of an
			// exception.
			if (getUserConfigurationResponse.UserConfiguration != null && getUserConfigurationResponse.UserConfiguration.XmlData != null)
			{
				// Convert.FromBase64String throws FormatException for text that is not valid
				// Base64, and this method does not catch it.
				byte[] data = Convert.FromBase64String(getUserConfigurationResponse.UserConfiguration.XmlData);

				// An empty XmlData string is skipped here, which leaves the result null.
				if (data != null && getUserConfigurationResponse.UserConfiguration.XmlData.Length > 0)
				{
					System.IO.MemoryStream stream = new System.IO.MemoryStream(data);
					System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
					// With XmlResolver set to null, the reader does not fetch external entities or
					// DTDs referenced by the stored XML.
					reader.XmlResolver = null;

					// Every node is read. Each start element named CategoryList in the Ews2010
					// namespace builds a new CategoryList from the reader, so when several match,
					// the last one is returned; when none match, the result is null.
					while (reader.Read())
					{
						if (reader.IsStartElement())
						{
							if (reader.LocalName == "CategoryList" && reader.NamespaceURI == NamespaceUri.Ews2010)
							{
								categoryList = new CategoryList(reader);
							}
						}
					}
				}
			}
			return categoryList;
		}
		public Response DeleteCategoryList()
		{
			return DeleteCategoryList(StandardFolder.Calendar);
		}
		public Response DeleteCategoryList(StandardFolder standardFolder)
		{
			return DeleteCategoryList(new StandardFolderId(standardFolder));
		}
		public Response DeleteCategoryList(FolderId folderId)
		{
			return DeleteUserConfiguration(new UserConfigurationName(UserConfigurationName.CategoryList, folderId));
		}
		public ImGroupInfoResponse AddImGroup(string displayName)
		{
			return AddImGroupImpl(displayName);
		}
		private ImGroupInfoResponse AddImGroupImpl(string displayName)
		{
			if (displayName == null)
			{
				throw new System.ArgumentNullException("displayName");
			}

			// The display name is passed through Util.EscapeXml before it is placed between
			// UrlParameter.A and the ".aspx" suffix. A null name is rejected above, before it
			// reaches this call.
			string url = UrlParameter.A + Util.EscapeXml(displayName) + ".aspx";

			ImGroupInfoResponse response = null;

			try
			{
				// The using blocks dispose of both the stream and the HTTP response even when
				// parsing throws.
				using (System.Net.HttpWebResponse httpWebResponse = Invoke(url))
				{
					using (System.IO.Stream stream = httpWebResponse.GetResponseStream())
					{
						response = ImGroupInfoResponse(stream, "ImGroupInfoResponse");
					}
				}
			}
			catch (System.Net.WebException webException)
			{
				// A WebException is replaced by the exception that ParseWebException builds from
				// it and the request URL. Any other exception is rethrown unchanged, keeping its
				// stack trace.
				throw ParseWebException(webException, url);
			}
			catch (Exception)
			{
				throw;
			}

			// A response that parsed correctly but carries ResponseClass.Error is also turned into
			// a ServiceRequestException, so a returned response never has the Error class.
			if (response.ResponseClass == ResponseClass.Error)
			{
				throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, url, response.ServerVersionInfo);
			}

			return response;
		}
		public Response SetImGroup(ItemId groupId, string displayName)
		{
			return SetImGroupImpl(groupId, displayName);
		}
		private Response SetImGroupImpl(ItemId groupId, string displayName)
		{
			// The URL joins UrlParameter.ImGroupId, the group string from GetItemString,
			// UrlParameter.A, the escaped display name and ".aspx", in that order.
			string url = UrlParameter.ImGroupId + groupId.GetItemString(UrlParameter.ImGroupId) + UrlParameter.A + Util.EscapeXml(displayName) + ".aspx";

			Response response = null;

			try
			{
				using (System.Net.HttpWebResponse httpWebResponse = Invoke(url))
				{
					using (System.IO.Stream stream = httpWebResponse.GetResponseStream())
					{
						System.Collections.Generic.IList<Response> responses = ParseResponses(stream, "Response");
						// Only the first parsed Response is used; any further responses in the
						// stream are ignored.
						response = responses[0];
					}
				}
			}
			catch (System.Net.WebException webException)
			{
				throw ParseWebException(webException, url);
			}
			catch (Exception)
			{
				throw;
			}

			if (response.ResponseClass == ResponseClass.Error)
			{
				throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, url, response.ServerVersionInfo);
			}

			return response;
		}
		public Response RemoveImGroup(ItemId groupId)
		{
			return RemoveImGroupImpl(groupId);
		}
		private Response RemoveImGroupImpl(ItemId groupId)
		{
			if (groupId == null)
			{
				throw new ArgumentNullException("groupId");
			}

			// Same request pattern as SetImGroupImpl, but with the prefix UrlParameter.D. The id
			// string still comes from GetItemString with UrlParameter.ImGroupId.
			string url = UrlParameter.D + groupId.GetItemString(UrlParameter.ImGroupId) + ".aspx";

			Response response = null;

			try
			{
				using (System.Net.HttpWebResponse httpWebResponse = Invoke(url))
				{
					using (System.IO.Stream stream = httpWebResponse.GetResponseStream())
					{
						System.Collections.Generic.IList<Response> responses = ParseResponses(stream, "Response");
						response = responses[0];
					}
				}
			}
			catch (System.Net.WebException webException)
			{
				throw ParseWebException(webException, url);
			}
			catch (Exception)
			{
				throw;
			}

			if (response.ResponseClass == ResponseClass.Error)
			{
				throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, url, response.ServerVersionInfo);
			}

			return response;
		}
		public Response RemoveContactFromImList(ItemId contactId)
		{
			return RemoveContactFromImListImpl(contactId);
		}
		private Response RemoveContactFromImListImpl(ItemId contactId)
		{
			if (contactId == null)
			{
				throw new ArgumentNullException("contactId");
			}

			// Contact ids also go through GetItemString with UrlParameter.ImGroupId, and the
			// request is marked by the prefix UrlParameter.C.
			string url = UrlParameter.C + contactId.GetItemString(UrlParameter.ImGroupId) + ".aspx";

			Response response = null;

			try
			{
				using (System.Net.HttpWebResponse httpWebResponse = Invoke(url))
				{
					using (System.IO.Stream stream = httpWebResponse.GetResponseStream())
					{
						System.Collections.Generic.IList<Response> responses = ParseResponses(stream, "Response");
						response = responses[0];
					}
				}
			}
			catch (System.Net.WebException webException)
			{
				throw ParseWebException(webException, url);
			}
			catch (Exception)
			{
				throw;
			}

			if (response.ResponseClass == ResponseClass.Error)
			{
				throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, url, response.ServerVersionInfo);
			}

			return response;
		}
		public Response RemoveDistributionGroupFromImList(ItemId groupId)
		{
			return RemoveDistributionGroupFromImListImpl(groupId);
		}
		private Response RemoveDistributionGroupFromImListImpl(ItemId groupId)
		{
			if (groupId == null)
			{
				throw new ArgumentNullException("groupId");
			}

			// Differs from RemoveImGroupImpl only in the prefix UrlParameter.G; the null check,
			// parsing and error handling are the same.
			string url = UrlParameter.G + groupId.GetItemString(UrlParameter.ImGroupId) + ".aspx";

			Response response = null;

			try
			{
				using (System.Net.HttpWebResponse httpWebResponse = Invoke(url))
				{
					using (System.IO.Stream stream = httpWebResponse.GetResponseStream())
					{
						System.Collections.Generic.IList<Response> responses = ParseResponses(stream, "Response");
						response = responses[0];
					}
				}
			}
			catch (System.Net.WebException webException)
			{
				throw ParseWebException(webException, url);
			}
			catch (Exception)
			{
				throw;
			}

			if (response.ResponseClass == ResponseClass.Error)
			{
				throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, url, response.ServerVersionInfo);
			}

			return response;
		}
		/// <summary>
		/// Passes both ids to RemoveImContactFromGroupInternal and checks neither of them at this
		/// level.
		/// </summary>
		public Response RemoveImContactFromGroup(ItemId groupId, ItemId contactId)
		{
			return RemoveImContactFromGroupInternal(groupId, contactId);
		}
	}
}
