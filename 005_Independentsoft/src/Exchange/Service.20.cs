using System;
using System.Xml;
using System.Globalization;
using System.Net;
using System.Net.Mail;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Linq;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a client object to perform Exchange operations.
	/// </summary>
	public partial class Service
	{
        private OwaOptions GetOwaOptions(FolderId folderId)
        {
            // The configuration name must match the one used by the create, update and delete
            // overloads, or each call would address a different object in the folder.
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.UserOptions", folderId);

			// Only the dictionary property is requested, because web-client options are stored as
			// key-value entries.
			GetUserConfigurationResponse getUserConfigurationResponse = GetUserConfiguration(userConfigurationName, UserConfigurationProperty.Dictionary);

			// A missing configuration object gives a null result instead of an exception.
			if (getUserConfigurationResponse.UserConfiguration != null)
			{
				return new OwaOptions(getUserConfigurationResponse.UserConfiguration);
			}
			else
			{
				return null;
			}
        }

        /// <summary>
        /// Create OwaOptions object for mailbox to Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="owaOptions">OwaOptions object to be created</param>
        public Response CreateOwaOptions(OwaOptions owaOptions)
        {
            // The parameterless overloads always target the standard Calendar folder.
            return CreateOwaOptions(owaOptions, StandardFolder.Calendar);
        }

        /// <summary>
        /// Create OwaOptions object for mailbox to specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="owaOptions">OwaOptions object to be created</param>
        /// <param name="standardFolder">Calendar standard folder</param>
        public Response CreateOwaOptions(OwaOptions owaOptions, StandardFolder standardFolder)
        {
            // Wraps the standard folder so every overload ends in the FolderId version, which
            // holds the real logic.
            return CreateOwaOptions(owaOptions, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Create OwaOptions object for mailbox to specified Calendar folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="owaOptions">OwaOptions object to be created</param>
        /// <param name="folderId">Calendar folder identifier</param>
        public Response CreateOwaOptions(OwaOptions owaOptions, FolderId folderId)
        {
            UserConfiguration userConfiguration = new UserConfiguration();
            // Uses the same name as GetOwaOptions and DeleteOwaOptions, so the object written here
            // is the one they read and remove.
            userConfiguration.Name = new UserConfigurationName("OWA.UserOptions", folderId);

            // Entries are copied one by one from the options object into a new configuration.
            // Their order is the order GetEntries yields.
            foreach (UserConfigurationDictionaryEntry entry in owaOptions.GetEntries())
            {
                userConfiguration.Entries.Add(entry);
            }

			return CreateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Update OwaOptions object for mailbox to Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="owaOptions">OwaOptions object to be updated</param>
        public Response UpdateOwaOptions(OwaOptions owaOptions)
        {
            return UpdateOwaOptions(owaOptions, StandardFolder.Calendar);
        }

        /// <summary>
        /// Update OwaOptions object for mailbox to specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="owaOptions">OwaOptions object to be updated</param>
        /// <param name="standardFolder">Calendar standard folder</param>
        public Response UpdateOwaOptions(OwaOptions owaOptions, StandardFolder standardFolder)
        {
            return UpdateOwaOptions(owaOptions, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Update OwaOptions object for mailbox to specified Calendar folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="owaOptions">OwaOptions object to be updated</param>
        /// <param name="folderId">Calendar folder identifier</param>
        public Response UpdateOwaOptions(OwaOptions owaOptions, FolderId folderId)
        {
            UserConfiguration userConfiguration = new UserConfiguration();
            // The update sends only the entries currently held by owaOptions. Whether entries left
            // out are kept or dropped on the server is up to UpdateUserConfiguration.
            userConfiguration.Name = new UserConfigurationName("OWA.UserOptions", folderId);

            foreach (UserConfigurationDictionaryEntry entry in owaOptions.GetEntries())
            {
                userConfiguration.Entries.Add(entry);
            }

            return UpdateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Delete OwaOptions object for mailbox from Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        public Response DeleteOwaOptions()
        {
            return DeleteOwaOptions(StandardFolder.Calendar);
        }

        /// <summary>
        /// Delete OwaOptions object for mailbox from specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="standardFolder">Calendar standard folder</param>
        public Response DeleteOwaOptions(StandardFolder standardFolder)
        {
            return DeleteOwaOptions(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Delete OwaOptions object for mailbox from specified Calendar folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="folderId">Calendar folder identifier</param>
        public Response DeleteOwaOptions(FolderId folderId)
        {
            // Deletion addresses the object by name and folder only, so no options object is
            // needed.
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.UserOptions", folderId);

            return DeleteUserConfiguration(userConfigurationName);
        }

        /// <summary>
        /// Create CalendarOptions object for mailbox to Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="calendarOptions">CalendarOptions object to be created</param>
        public Response CreateCalendarOptions(CalendarOptions calendarOptions)
        {
            return CreateCalendarOptions(calendarOptions, StandardFolder.Calendar);
        }

        /// <summary>
        /// Create CalendarOptions object for mailbox to specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="calendarOptions">CalendarOptions object to be created</param>
        /// <param name="standardFolder">Calendar standard folder</param>
        public Response CreateCalendarOptions(CalendarOptions calendarOptions, StandardFolder standardFolder)
        {
            return CreateCalendarOptions(calendarOptions, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Create CalendarOptions object for mailbox to specified Calendar folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="calendarOptions">CalendarOptions object to be created</param>
        /// <param name="folderId">Calendar folder identifier</param>
        public Response CreateCalendarOptions(CalendarOptions calendarOptions, FolderId folderId)
        {
            UserConfiguration userConfiguration = new UserConfiguration();
            // The "CalendarOptions" name is shared by all calendar-option methods. Renaming it in
            // one place would orphan objects written by the others.
            userConfiguration.Name = new UserConfigurationName("CalendarOptions", folderId);

            foreach (UserConfigurationDictionaryEntry entry in calendarOptions.GetEntries())
            {
                userConfiguration.Entries.Add(entry);
            }

			return CreateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Update CalendarOptions object for mailbox in Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="calendarOptions">CalendarOptions object to be updated</param>
        public Response UpdateCalendarOptions(CalendarOptions calendarOptions)
        {
            return UpdateCalendarOptions(calendarOptions, StandardFolder.Calendar);
        }

        /// <summary>
        /// Update CalendarOptions object for mailbox in specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="calendarOptions">CalendarOptions object to be updated</param>
        /// <param name="standardFolder">Calendar standard folder</param>
        public Response UpdateCalendarOptions(CalendarOptions calendarOptions, StandardFolder standardFolder)
        {
            return UpdateCalendarOptions(calendarOptions, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Update CalendarOptions object for mailbox in specified Calendar folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="calendarOptions">CalendarOptions object to be updated</param>
        /// <param name="folderId">Calendar folder identifier</param>
        public Response UpdateCalendarOptions(CalendarOptions calendarOptions, FolderId folderId)
        {
            UserConfiguration userConfiguration = new UserConfiguration();
            // Must use the same configuration name as CreateCalendarOptions so the update targets
            // the existing object.
            userConfiguration.Name = new UserConfigurationName("CalendarOptions", folderId);

            foreach (UserConfigurationDictionaryEntry entry in calendarOptions.GetEntries())
            {
                userConfiguration.Entries.Add(entry);
            }

			return UpdateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Gets CalendarOptions object for mailbox from Calendar standard folder.
        /// </summary>
        /// <returns>Returns CalendarOptions object.</returns>
        public CalendarOptions GetCalendarOptions()
        {
            return GetCalendarOptions(StandardFolder.Calendar);
        }

        /// <summary>
        /// Gets CalendarOptions object for mailbox from specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns CalendarOptions object.</returns>
        /// <param name="standardFolder">Calendar standard folder</param>
        public CalendarOptions GetCalendarOptions(StandardFolder standardFolder)
        {
            return GetCalendarOptions(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Gets CalendarOptions object for mailbox from specified Calendar folder.
        /// </summary>
        /// <returns>Returns CalendarOptions object.</returns>
        /// <param name="folderId">Calendar folder identifier</param>
        public CalendarOptions GetCalendarOptions(FolderId folderId)
        {
            UserConfigurationName userConfigurationName = new UserConfigurationName("CalendarOptions", folderId);

			// Requests only the dictionary, which is where CreateCalendarOptions and
			// UpdateCalendarOptions store their entries.
			GetUserConfigurationResponse getUserConfigurationResponse = GetUserConfiguration(userConfigurationName, UserConfigurationProperty.Dictionary);

			// Returns null when no CalendarOptions object exists in the folder.
			if (getUserConfigurationResponse.UserConfiguration != null)
			{
				return new CalendarOptions(getUserConfigurationResponse.UserConfiguration);
			}
			else
			{
				return null;
			}
        }

        /// <summary>
        /// Delete CalendarOptions object for mailbox from Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        public Response DeleteCalendarOptions()
        {
            return DeleteCalendarOptions(StandardFolder.Calendar);
        }

        /// <summary>
        /// Delete CalendarOptions object for mailbox from specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="standardFolder">Calendar standard folder</param>
        public Response DeleteCalendarOptions(StandardFolder standardFolder)
        {
            return DeleteCalendarOptions(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Delete CalendarOptions object for mailbox from specified Calendar folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="folderId">Calendar folder identifier</param>
        public Response DeleteCalendarOptions(FolderId folderId)
        {
            // Deletes by name and folder, matching the name written by CreateCalendarOptions.
            UserConfigurationName userConfigurationName = new UserConfigurationName("CalendarOptions", folderId);

            return DeleteUserConfiguration(userConfigurationName);
        }

        /// <summary>
        /// Create CategoryList object for mailbox to Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="categoryList">CategoryList object to be created</param>
        public Response CreateCategoryList(CategoryList categoryList)
        {
            return CreateCategoryList(categoryList, StandardFolder.Calendar);
        }

        /// <summary>
        /// Create CategoryList object for mailbox to specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="categoryList">CategoryList object to be created</param>
        /// <param name="standardFolder">Calendar standard folder</param>
        public Response CreateCategoryList(CategoryList categoryList, StandardFolder standardFolder)
        {
            return CreateCategoryList(categoryList, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Create CategoryList object for mailbox to specified Calendar folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="categoryList">CategoryList object to be created</param>
        /// <param name="folderId">Calendar folder identifier</param>
        public Response CreateCategoryList(CategoryList categoryList, FolderId folderId)
        {
			// The category list is sent as UTF-8 bytes wrapped in Base64 in XmlData, not as
			// dictionary entries. GetCategoryList reverses both steps, so the encoding here and
			// the decoding there must stay in step. For example, the two UTF-8 bytes of "é" (0xC3
			// 0xA9) become the Base64 text "w6k=".
			byte[] array = Encoding.UTF8.GetBytes(categoryList.GetXmlString());

            // The "CategoryList" name is shared by the create, update, get and delete methods for
            // category lists.
            UserConfigurationName userConfigurationName = new UserConfigurationName("CategoryList", folderId);

			// Only the name and XmlData are set. The object carries no dictionary entries, unlike
			// the options objects.
			UserConfiguration userConfiguration = new UserConfiguration(userConfigurationName);
			userConfiguration.XmlData = Convert.ToBase64String(array);

			return CreateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Update CategoryList object for mailbox to Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="categoryList">CategoryList object to be updated</param>
        public Response UpdateCategoryList(CategoryList categoryList)
        {
            return UpdateCategoryList(categoryList, StandardFolder.Calendar);
        }

        /// <summary>
        /// Update CategoryList object for mailbox to specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="categoryList">CategoryList object to be updated</param>
        /// <param name="standardFolder">Calendar standard folder</param>
        public Response UpdateCategoryList(CategoryList categoryList, StandardFolder standardFolder)
        {
            return UpdateCategoryList(categoryList, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Update CategoryList object for mailbox to specified Calendar folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="categoryList">CategoryList object to be updated</param>
        /// <param name="folderId">Calendar folder identifier</param>
        public Response UpdateCategoryList(CategoryList categoryList, FolderId folderId)
        {
            // Must use the same UTF-8 plus Base64 encoding as CreateCategoryList, or
            // GetCategoryList cannot read what was written.
            byte[] array = Encoding.UTF8.GetBytes(categoryList.GetXmlString());

            UserConfigurationName userConfigurationName = new UserConfigurationName("CategoryList", folderId);

            UserConfiguration userConfiguration = new UserConfiguration(userConfigurationName);
            userConfiguration.XmlData = Convert.ToBase64String(array);

            return UpdateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Gets CategoryList object for mailbox from Calendar standard folder.
        /// </summary>
        /// <returns>Returns CategoryList object.</returns>
        public CategoryList GetCategoryList()
        {
            return GetCategoryList(StandardFolder.Calendar);
        }

        /// <summary>
        /// Gets CategoryList object for mailbox from specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns CategoryList object.</returns>
        /// <param name="standardFolder">Calendar standard folder</param>
        public CategoryList GetCategoryList(StandardFolder standardFolder)
        {
            return GetCategoryList(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Gets CategoryList object for mailbox from specified Calendar folder.
        /// </summary>
        /// <returns>Returns CategoryList object.</returns>
        /// <param name="folderId">Calendar folder identifier</param>
        public CategoryList GetCategoryList(FolderId folderId)
        {
            UserConfigurationName userConfigurationName = new UserConfigurationName("CategoryList", folderId);

			// Only the XmlData property is requested, because category lists are stored as XML and
			// not as a dictionary.
			GetUserConfigurationResponse getUserConfigurationResponse = GetUserConfiguration(userConfigurationName, UserConfigurationProperty.XmlData);

			CategoryList categoryList = null;

			// Returns null when the server sends no configuration object or an object without
			// XmlData, so callers must treat null as "no category list stored" and not as an
			// error.
			if (getUserConfigurationResponse.UserConfiguration != null && getUserConfigurationResponse.UserConfiguration.XmlData != null)
			{
				// Convert.FromBase64String throws FormatException on malformed text, and that
				// exception reaches the caller unchanged.
				byte[] array = Convert.FromBase64String(getUserConfigurationResponse.UserConfiguration.XmlData);

				if (array != null)
				{
					// The length check runs on the Base64 text rather than on the decoded bytes,
					// so an empty XmlData string skips parsing and the method returns null.
					if (getUserConfigurationResponse.UserConfiguration.XmlData.Length > 0)
					{
						// The stream and reader are not disposed here. They only hold the
						// in-memory byte array, so no file or network handle stays open.
						MemoryStream stream = new MemoryStream(array);
						XmlTextReader reader = new XmlTextReader(stream);
						// With a null resolver, external entities and DTD references in the server
						// payload are not fetched while reading.
						reader.XmlResolver = null;

						// Reads the whole document and builds a CategoryList at each matching
						// start element. If several CategoryList elements appear in the types
						// namespace, the last one wins. If none appear, the result stays null.
						while (reader.Read())
						{
							// Both the local name and the namespace must match. An element named
							// CategoryList in any other namespace is ignored.
							if (reader.IsStartElement() && reader.LocalName == "CategoryList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								categoryList = new CategoryList(reader);
							}
						}
					}
				}
			}

			return categoryList;
        }

        /// <summary>
        /// Delete CategoryList object for mailbox from Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        public Response DeleteCategoryList()
        {
            return DeleteCategoryList(StandardFolder.Calendar);
        }

        /// <summary>
        /// Delete CategoryList object for mailbox from specified Calendar standard folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="standardFolder">Calendar standard folder</param>
        public Response DeleteCategoryList(StandardFolder standardFolder)
        {
            return DeleteCategoryList(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Delete CategoryList object for mailbox from specified Calendar folder.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="folderId">Calendar folder identifier</param>
        public Response DeleteCategoryList(FolderId folderId)
        {
            // Deletes by name and folder, matching the name written by CreateCategoryList.
            UserConfigurationName userConfigurationName = new UserConfigurationName("CategoryList", folderId);

            return DeleteUserConfiguration(userConfigurationName);
        }

        /// <summary>
        /// Adds instant message group.
        /// </summary>
        /// <returns>Returns ImGroupInfoResponse object returned by the Service.</returns>
        /// <param name="displayName">New display name of the group</param>
        public ImGroupInfoResponse AddImGroup(string displayName)
        {
            // A null display name is rejected before any request is built.
            if (displayName == null)
            {
                throw new System.ArgumentNullException("displayName");
            }
            
            // The display name is percent-encoded, so quotes, spaces and ampersands in it cannot
            // break the query string. For example, "A&B" becomes "A%26B".
            string url = "https://outlook.office.com/ews/odata/Me/AddGroup?DisplayName='" + Uri.EscapeDataString(displayName) + "'";
             
            ImGroupInfoResponse response = null;
            
            try
            {
                using (HttpWebResponse httpResponse = GetHttpResponse(url))
                {
                    using (Stream responseStream = httpResponse.GetResponseStream())
                    {
                        // The "ToBack" argument is handed to ParseImGroupInfoResponse along with
                        // the stream.
                        response = ParseImGroupInfoResponse(responseStream, "ToBack");
                    }
                }
            }
            catch (WebException exception)
            {
                // Web failures are turned into the exception returned by HandleWebException, which
                // is given the request URL.
                Exception e = HandleWebException(exception, url);
                throw e;
            }
            catch (Exception)
            {
                throw;
            }
            
            // A response parsed without a transport error can still carry an error class. In that
            // case a ServiceRequestException is thrown with the server's code, message, XML and
            // version, so a caller never receives an error response as a return value.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string responseCode = Support.GetString(response.ResponseCode);
                string message = null;
                string xmlMessage = null;
                ServerVersionInfo serverVersion = null;

                message = response.Message;
                xmlMessage = response.XmlMessage;
                serverVersion = response.ServerVersionInfo;

                // The URL is included so the exception shows which request failed.
                ServiceRequestException serviceRequestException = new ServiceRequestException(responseCode, message, xmlMessage, url, serverVersion);
                throw serviceRequestException;
            }
            
            return response; 
        }

        /// <summary>
        /// Modifies instant message group.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="groupId">Identifier of group to be modified</param>
        /// <param name="displayName">New display name of the group</param>
        public Response SetImGroup(ItemId groupId, string displayName)
        {
            // The group id returned by GetXmlString("Id") and the display name are both
            // percent-encoded.
            string url = "https://outlook.office.com/ews/odata/Me/SetGroup?Id='" + Uri.EscapeDataString(groupId.GetXmlString("Id")) + "'&DisplayName='" + Uri.EscapeDataString(displayName) + "'";
             
            Response response = null;
            
            try
            {
                using (HttpWebResponse httpResponse = GetHttpResponse(url))
                {
                    using (Stream responseStream = httpResponse.GetResponseStream())
                    {
                        IList<Response> responseList = ParseResponse(responseStream, "SetItemField");
                        // Only the first parsed response is used. Any further entries in the list
                        // are ignored.
                        response = responseList[0];
                    }
                }
            }
            catch (WebException exception)
            {
                Exception e = HandleWebException(exception, url);
                throw e;
            }
            catch (Exception)
            {
                throw;
            }
            
            // An error-class response is turned into a ServiceRequestException instead of being
            // returned.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string responseCode = Support.GetString(response.ResponseCode);
                string message = null;
                string xmlMessage = null;
                ServerVersionInfo serverVersion = null;

                message = response.Message;
                xmlMessage = response.XmlMessage;
                serverVersion = response.ServerVersionInfo;

                ServiceRequestException serviceRequestException = new ServiceRequestException(responseCode, message, xmlMessage, url, serverVersion);
                throw serviceRequestException;
            }
            
            return response; 
        }

        /// <summary>
        /// Removes instant message group.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="groupId">Identifier of group to be removed</param>
        public Response RemoveImGroup(ItemId groupId)
        {
            // A null group id is rejected before the URL is built, because GetXmlString would be
            // called on it.
            if (groupId == null)
            {
                throw new System.ArgumentNullException("groupId");
            }
            
            // The id text from GetXmlString is percent-encoded and placed inside single quotes in the query.
            string url = "https://outlook.office.com/ews/odata/Me/RemoveGroup?Id='" + Uri.EscapeDataString(groupId.GetXmlString("Id")) + "'";
             
            Response response = null;
            
            try
            {
                using (HttpWebResponse httpResponse = GetHttpResponse(url))
                {
                    using (Stream responseStream = httpResponse.GetResponseStream())
                    {
                        // The reply is parsed with the same "SetItemField" argument as SetImGroup,
                        // and only the first response is kept.
                        IList<Response> responseList = ParseResponse(responseStream, "SetItemField");
                        response = responseList[0];
                    }
                }
            }
            catch (WebException exception)
            {
                Exception e = HandleWebException(exception, url);
                throw e;
            }
            catch (Exception)
            {
                throw;
            }
            
            // Error-class responses become exceptions, so a returned Response always has a
            // non-error class.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string responseCode = Support.GetString(response.ResponseCode);
                string message = null;
                string xmlMessage = null;
                ServerVersionInfo serverVersion = null;

                message = response.Message;
                xmlMessage = response.XmlMessage;
                serverVersion = response.ServerVersionInfo;

                ServiceRequestException serviceRequestException = new ServiceRequestException(responseCode, message, xmlMessage, url, serverVersion);
                throw serviceRequestException;
            }
            
            return response; 
        }

        /// <summary>
        /// Removes contact from instant message contact list.
        /// </summary>
        /// <returns>Returns Response object returned by the Service.</returns>
        /// <param name="contactId">Identifier of contact to be removed</param>
        public Response RemoveContactFromImList(ItemId contactId)
        {
            // All the work is done by RemoveContactFromImListInternal. This public method only
            // forwards the contact id.
            return RemoveContactFromImListInternal(contactId);
        }
	}
}
