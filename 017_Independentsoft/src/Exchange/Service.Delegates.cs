using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net;
using System.IO;
using System.Xml.Serialization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Class represnts an Exchange Service.
	/// </summary>
    public partial class Service
    {
		private ExpandDistributionListResponse expandDistributionList(Mailbox mailbox)
		{
			string messageText = null;
			string xmlMessage = null;
			ServerVersionInfo serverVersionInfo = null;

			string httpQuery = "?Cmd=expanddl";

			// A null mailbox is allowed here: the command is then sent without a mailbox name.
			if (mailbox != null)
			{
				httpQuery = httpQuery + mailbox.ToXml("MailboxName");
			}

			httpQuery = httpQuery + "&User=";

			try
			{
				using (HttpWebResponse response = Invoke(httpQuery))
				{
					using (Stream stream = response.GetResponseStream())
					{
						ExpandDistributionListResponse expandResponse = new ExpandDistributionListResponse(stream);

						// The whole response failed: the response code, message, raw XML, query
						// and server version are bundled so the caller can see which request
						// produced the error.
						if (expandResponse.ResponseClass == ResponseClass.Error)
						{
							messageText = ResponseCodeMessages.GetErrorMessage(expandResponse.ResponseCode);
							string message = expandResponse.Message;
							xmlMessage = expandResponse.XmlMessage;
							serverVersionInfo = expandResponse.ServerVersionInfo;

							throw new ServiceRequestException(messageText, message, xmlMessage, httpQuery, serverVersionInfo);
						}

						return expandResponse;
					}
				}
			}
			catch (WebException webException)
			{
				// Transport failures are translated into the library's own exception type with the
				// query attached; any other exception passes through unchanged.
				throw ParseWebException(webException, httpQuery);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Adds a new delegate to a mailbox and grants the delegate user all default delegate permissions.
		/// </summary>
		/// <param name="mailbox">Mailbox to which a delegate is to be added</param>
		/// <param name="delegateUser">Delegate user</param>
		/// <returns><see cref="Independentsoft.Exchange.DelegateUserResponse"/> object added</returns>
		public DelegateUserResponse AddDelegate(Mailbox mailbox, DelegateUser delegateUser)
		{
            // Defaults to None, which leaves the meeting routing parameters out of the request.
            return AddDelegate(mailbox, delegateUser, DeliverMeetingRequests.None);
		}

        /// <summary>
        /// Adds a new delegate to a mailbox and grants the delegate user all default delegate permissions.
        /// </summary>
        /// <param name="mailbox">Mailbox to which a delegate is to be added</param>
        /// <param name="delegateUser">Delegate user</param>
        /// <param name="deliverMeetingRequests">Enum DeliverMeetingRequests specifies how meeting requests generated from the delegate should be processed this property instructs the server whether to deliver (route) meeting requests to the creator of the delegation, the delegateUser, both, or neither</param>
        /// <returns><see cref="Independentsoft.Exchange.DelegateUserResponse"/> object added</returns>
        public DelegateUserResponse AddDelegate(Mailbox mailbox, DelegateUser delegateUser, DeliverMeetingRequests deliverMeetingRequests)
        {
            DelegateResponse delegateResponse = null;
            IList<DelegateUser> delegateUsers = new List<DelegateUser>();
            delegateUsers.Add(delegateUser);            
            delegateResponse = AddDelegate(mailbox, delegateUsers, deliverMeetingRequests);
            // The single-user result is taken from index 0, so this relies on the server returning
            // at least one user entry when no error was thrown.
            return delegateResponse.DelegateUserResponses[0];
        }

        /// <summary>
        /// Adds a new delegate to a mailbox and grants the delegate user all default delegate permissions
        /// </summary>
        /// <param name="mailbox">Mailbox to which a delegate is to be added</param>
        /// <param name="delegateUsers">List of delegate users</param>
        /// <returns><see cref="Independentsoft.Exchange.DelegateResponse"/> object added</returns>
        public DelegateResponse AddDelegate(Mailbox mailbox, IList<DelegateUser> delegateUsers)
		{
            return AddDelegate(mailbox, delegateUsers, DeliverMeetingRequests.None);
		}

        /// <summary>
        /// Adds a new delegate to a mailbox and grants the delegate user all default delegate permissions
        /// </summary>
        /// <param name="mailbox">Mailbox to which a delegate is to be added</param>
        /// <param name="delegateUsers">List of delegate users</param>
        /// <param name="deliverMeetingRequests">Enum DeliverMeetingRequests specifies how meeting requests generated from the delegate should be processed this property instructs the server whether to deliver (route) meeting requests to the creator of the delegation, the delegateUser, both, or neither</param>
        /// <returns><see cref="Independentsoft.Exchange.DelegateResponse"/> object added</returns>
        public DelegateResponse AddDelegate(Mailbox mailbox, IList<DelegateUser> delegateUsers, DeliverMeetingRequests deliverMeetingRequests)
        {
            return InternalAddDelegate(mailbox, delegateUsers, deliverMeetingRequests);
        }

        /// <summary>
        /// Adds a new delegate to a mailbox and grants the delegate user all default delegate permissions
        /// </summary>
        /// <param name="mailbox">Mailbox to which a delegate is to be added</param>
        /// <param name="delegateUsers">List of delegate users</param>
        /// <param name="deliverMeetingRequests">Enum DeliverMeetingRequests specifies how meeting requests generated from the delegate should be processed this property instructs the server whether to deliver (route) meeting requests to the creator of the delegation, the delegateUser, both, or neither</param>
        /// <returns><see cref="Independentsoft.Exchange.DelegateResponse"/> object added</returns>
        private DelegateResponse InternalAddDelegate(Mailbox mailbox, IList<DelegateUser> delegateUsers, DeliverMeetingRequests deliverMeetingRequests)
		{
			// Both arguments are checked before any request is built, so nothing is sent for null
			// input.
			if (mailbox == null)
			{
				throw new ArgumentNullException("mailbox");
			}

			if (delegateUsers == null)
			{
				throw new ArgumentNullException("delegateUsers");
			}

			string httpQuery = "?Cmd=adddelegate";

			if (mailbox != null)
			{
				httpQuery += mailbox.ToXml("MailboxName");
			}

			httpQuery += "&UserID=";

			// Each delegate's parameter text is appended directly in list order; an empty list
			// still sends the command with no users.
			for (int i = 0; i < delegateUsers.Count; i++)
			{
				httpQuery += delegateUsers[i].ToXml();
			}

			httpQuery += "&DumpsterDiving=1";

            // The routing and aggregation parameters are sent only together and only for a routing
            // choice other than None, so the default overloads leave the server's routing setting
            // as it is.
            if (deliverMeetingRequests != DeliverMeetingRequests.None)
            {
                httpQuery += "&DeliverMeetingRequests=" + EnumUtil.ToString(deliverMeetingRequests) + "&AggregateMeetingResponses=1";
            }

            httpQuery += "&ReceiveCopiesOfMeetingMessages=1";

			try
			{
				using (HttpWebResponse response = Invoke(httpQuery))
				{
					using (Stream stream = response.GetResponseStream())
					{
						// The second argument names the element this response parser reads for
						// this command; add, update, remove and get each pass their own name.
						DelegateResponse delegateResponse = new DelegateResponse(stream, "delegateuser");

						if (delegateResponse.ResponseClass == ResponseClass.Error)
						{
							string messageText = ResponseCodeMessages.GetErrorMessage(delegateResponse.ResponseCode);
							string xmlMessage = delegateResponse.XmlMessage;
							string message = delegateResponse.Message;
							ServerVersionInfo serverVersionInfo = delegateResponse.ServerVersionInfo;

							throw new ServiceRequestException(messageText, message, xmlMessage, httpQuery, serverVersionInfo);
						}

                        // A per-user error is raised only when the response holds exactly one user
                        // entry; with two or more entries, failed users stay in
                        // DelegateUserResponses and the caller must check each one's
                        // ResponseClass.
                        if (delegateResponse.DelegateUserResponses.Count == 1 && delegateResponse.DelegateUserResponses[0].ResponseClass == ResponseClass.Error)
                        {
                            string messageText = ResponseCodeMessages.GetErrorMessage(delegateResponse.DelegateUserResponses[0].ResponseCode);
                            string xmlMessage = delegateResponse.DelegateUserResponses[0].XmlMessage;
                            string message = delegateResponse.DelegateUserResponses[0].Message;
                            // The server version comes from the outer response because the
                            // per-user entry is not read for it.
                            ServerVersionInfo serverVersionInfo = delegateResponse.ServerVersionInfo;

                            throw new ServiceRequestException(messageText, message, xmlMessage, httpQuery, serverVersionInfo);
                        }

						return delegateResponse;
					}
				}
			}
			catch (WebException webException)
			{
                // Transport failures are translated with the query attached; other exceptions,
                // including the ServiceRequestException thrown above, are rethrown unchanged.
				throw ParseWebException(webException, httpQuery);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Modifies the delegate permissions that are associated with an existing delegate.
		/// </summary>
		/// <param name="mailbox">Mailbox to which a delegate is to be updated</param>
		/// <param name="delegateUser">Delegate user to update</param>
		/// <returns>Represents the delegate permissions that are associated with an existing delegate.<see cref="Independentsoft.Exchange.DelegateUserResponse"/> object</returns>
		public DelegateUserResponse UpdateDelegate(Mailbox mailbox, DelegateUser delegateUser)
		{
            // Defaults to None, which leaves the meeting routing parameters out of the request.
            return UpdateDelegate(mailbox, delegateUser, DeliverMeetingRequests.None);
		}

        /// <summary>
        /// Modifies the delegate permissions that are associated with an existing delegate.
        /// </summary>
        /// <param name="mailbox">Mailbox to which a delegate is to be updated</param>
        /// <param name="delegateUser">Delegate user to update</param>
        /// <param name="deliverMeetingRequests">Enum DeliverMeetingRequests specifies how meeting requests generated from the delegate should be processed this property instructs the server whether to deliver (route) meeting requests to the creator of the delegation, the delegateUser, both, or neither</param>
        /// <returns>Represents the delegate permissions that are associated with an existing delegate.<see cref="Independentsoft.Exchange.DelegateUserResponse"/> object</returns>
        public DelegateUserResponse UpdateDelegate(Mailbox mailbox, DelegateUser delegateUser, DeliverMeetingRequests deliverMeetingRequests)
        {
            DelegateResponse delegateResponse = null;
            IList<DelegateUser> delegateUsers = new List<DelegateUser>();
            delegateUsers.Add(delegateUser);            
            delegateResponse = UpdateDelegate(mailbox, delegateUsers, deliverMeetingRequests);
            // Index 0 is read without a count check, so the response must contain at least one
            // user entry when no error was raised.
            return delegateResponse.DelegateUserResponses[0];
        }

        /// <summary>
        /// Modifies the delegate permissions that are associated with an existing delegate.
        /// </summary>
        /// <param name="mailbox">Mailbox to which a delegate is to be updated</param>
        /// <param name="delegateUsers">List of delegate users</param>
        /// <returns><see cref="Independentsoft.Exchange.DelegateResponse"/> object updated</returns>
        public DelegateResponse UpdateDelegate(Mailbox mailbox, IList<DelegateUser> delegateUsers)
		{
			return UpdateDelegate(mailbox, delegateUsers, DeliverMeetingRequests.None);
		}

        /// <summary>
        /// Modifies the delegate permissions that are associated with an existing delegate.
        /// </summary>
        /// <param name="mailbox">Mailbox to which a delegate is to be updated</param>
        /// <param name="delegateUsers">List of delegate users</param>
        /// <param name="deliverMeetingRequests">Enum DeliverMeetingRequests specifies how meeting requests generated from the delegate should be processed this property instructs the server whether to deliver (route) meeting requests to the creator of the delegation, the delegateUser, both, or neither</param>
        /// <returns><see cref="Independentsoft.Exchange.DelegateResponse"/> object updated</returns>
        public DelegateResponse UpdateDelegate(Mailbox mailbox, IList<DelegateUser> delegateUsers, DeliverMeetingRequests deliverMeetingRequests)
        {
            return InternalUpdateDelegate(mailbox, delegateUsers, deliverMeetingRequests);
        }

        /// <summary>
        /// Modifies the delegate permissions that are associated with an existing delegate.
        /// </summary>
        /// <param name="mailbox">Mailbox to which a delegate is to be updated</param>
        /// <param name="delegateUsers">List of delegate users</param>
        /// <param name="deliverMeetingRequests">Enum DeliverMeetingRequests specifies how meeting requests generated from the delegate should be processed this property instructs the server whether to deliver (route) meeting requests to the creator of the delegation, the delegateUser, both, or neither</param>
        /// <returns><see cref="Independentsoft.Exchange.DelegateResponse"/> object updated</returns>
        private DelegateResponse InternalUpdateDelegate(Mailbox mailbox, IList<DelegateUser> delegateUsers, DeliverMeetingRequests deliverMeetingRequests)
		{
			// Both arguments are checked before any request is built, so nothing is sent for null
			// input.
			if (mailbox == null)
			{
				throw new ArgumentNullException("mailbox");
			}

			if (delegateUsers == null)
			{
				throw new ArgumentNullException("delegateUsers");
			}

			string httpQuery = "?Cmd=modifydelegate";

			if (mailbox != null)
			{
				httpQuery += mailbox.ToXml("MailboxName");
			}

			httpQuery += "&UserID=";

			// Users are appended in list order; an empty list still sends the command with no
			// users.
			for (int i = 0; i < delegateUsers.Count; i++)
			{
				httpQuery += delegateUsers[i].ToXml();
			}

			httpQuery += "&DumpsterDiving=1";

            // Routing and aggregation are added as a pair only when a routing choice other than
            // None is given; the default overloads omit both.
            if (deliverMeetingRequests != DeliverMeetingRequests.None)
            {
                httpQuery += "&DeliverMeetingRequests=" + EnumUtil.ToString(deliverMeetingRequests) + "&AggregateMeetingResponses=1";
            }

            httpQuery += "&ModifyOptions=1";

			try
			{
				using (HttpWebResponse response = Invoke(httpQuery))
				{
					using (Stream stream = response.GetResponseStream())
					{
						// This command's results are parsed from a differently named element than
						// the add command's.
						DelegateResponse delegateResponse = new DelegateResponse(stream, "updateresult");

						if (delegateResponse.ResponseClass == ResponseClass.Error)
						{
							string messageText = ResponseCodeMessages.GetErrorMessage(delegateResponse.ResponseCode);
							string xmlMessage = delegateResponse.XmlMessage;
							string message = delegateResponse.Message;
							ServerVersionInfo serverVersionInfo = delegateResponse.ServerVersionInfo;

							throw new ServiceRequestException(messageText, message, xmlMessage, httpQuery, serverVersionInfo);
						}

                        // A per-user error is raised only when the response holds exactly one user
                        // entry; with several users, individual failures are returned in the list
                        // rather than thrown.
                        if (delegateResponse.DelegateUserResponses.Count == 1 && delegateResponse.DelegateUserResponses[0].ResponseClass == ResponseClass.Error)
                        {
                            string messageText = ResponseCodeMessages.GetErrorMessage(delegateResponse.DelegateUserResponses[0].ResponseCode);
                            string xmlMessage = delegateResponse.DelegateUserResponses[0].XmlMessage;
                            string message = delegateResponse.DelegateUserResponses[0].Message;
                            ServerVersionInfo serverVersionInfo = delegateResponse.ServerVersionInfo;

                            throw new ServiceRequestException(messageText, message, xmlMessage, httpQuery, serverVersionInfo);
                        }
						
						return delegateResponse;
					}
				}
			}
			catch (WebException webException)
			{
                // Transport failures are translated with the query attached; other exceptions are
                // rethrown unchanged.
				throw ParseWebException(webException, httpQuery);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Removes an existing delegate from a mailbox.
		/// </summary>
		/// <param name="mailbox">Mailbox user from which a delegate is to be removed</param>
		/// <param name="userId">UserId</param>
		/// <returns>Represents the delegate permissions that are associated with an existing delegate.<see cref="Independentsoft.Exchange.DelegateUserResponse"/> object</returns>
		public DelegateUserResponse RemoveDelegate(Mailbox mailbox, UserId userId)
		{
			DelegateResponse delegateResponse = null;
			IList<UserId> users = new List<UserId>();
			users.Add(userId);            
			delegateResponse = RemoveDelegate(mailbox, users);
			// Index 0 is read directly; the removal response must carry at least one user entry
			// when no error was thrown.
			return delegateResponse.DelegateUserResponses[0];
		}

		/// <summary>
		/// Removes an existing delegate from a mailbox.
		/// </summary>
		/// <param name="mailbox">Mailbox user from which a delegate is to be removed</param>
		/// <param name="users">List of users</param>
		/// <returns><see cref="Independentsoft.Exchange.DelegateResponse"/> object updated</returns>
		public DelegateResponse RemoveDelegate(Mailbox mailbox, IList<UserId> users)
		{
            return InternalRemoveDelegate(mailbox, users);
		}

        /// <summary>
		/// Removes an existing delegate from a mailbox.
		/// </summary>
		/// <param name="mailbox">Mailbox user from which a delegate is to be removed</param>
		/// <param name="users">List of users</param>
		/// <returns><see cref="Independentsoft.Exchange.DelegateResponse"/> object updated</returns>
		private DelegateResponse InternalRemoveDelegate(Mailbox mailbox, IList<UserId> users)
		{
			// Both arguments are checked before any request is built, so nothing is sent for null
			// input.
			if (mailbox == null)
			{
				throw new ArgumentNullException("mailbox");
			}

			if (users == null)
			{
				throw new ArgumentNullException("users");
			}

			string httpQuery = "?Cmd=removedelegate";

			if (mailbox != null)
			{
				httpQuery += mailbox.ToXml("MailboxName");
			}

			httpQuery += "&UserIDs";

			// Users are appended in list order; an empty list still sends the command.
			for (int i = 0; i < users.Count; i++)
			{
				httpQuery += users[i].ToXml();
			}

			httpQuery += "&EmptyOtherUserIDs=1";
			httpQuery += "&Empty=1";

			try
			{
				using (HttpWebResponse response = Invoke(httpQuery))
				{
					using (Stream stream = response.GetResponseStream())
					{
						DelegateResponse delegateResponse = new DelegateResponse(stream, "removedelegate");

						if (delegateResponse.ResponseClass == ResponseClass.Error)
						{
							string messageText = ResponseCodeMessages.GetErrorMessage(delegateResponse.ResponseCode);
							string xmlMessage = delegateResponse.XmlMessage;
							string message = delegateResponse.Message;
							ServerVersionInfo serverVersionInfo = delegateResponse.ServerVersionInfo;

							throw new ServiceRequestException(messageText, message, xmlMessage, httpQuery, serverVersionInfo);
						}

                        // A per-user error is raised only when exactly one user entry comes back;
                        // when several users are removed, each entry's ResponseClass must be
                        // checked by the caller.
                        if (delegateResponse.DelegateUserResponses.Count == 1 && delegateResponse.DelegateUserResponses[0].ResponseClass == ResponseClass.Error)
                        {
                            string messageText = ResponseCodeMessages.GetErrorMessage(delegateResponse.DelegateUserResponses[0].ResponseCode);
                            string xmlMessage = delegateResponse.DelegateUserResponses[0].XmlMessage;
                            string message = delegateResponse.DelegateUserResponses[0].Message;
                            ServerVersionInfo serverVersionInfo = delegateResponse.ServerVersionInfo;

                            throw new ServiceRequestException(messageText, message, xmlMessage, httpQuery, serverVersionInfo);
                        }
						
                        return delegateResponse;
					}
				}
			}
			catch (WebException webException)
			{
                // Transport failures are translated with the query attached; other exceptions are
                // rethrown unchanged.
				throw ParseWebException(webException, httpQuery);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
        /// Returns the settings that are associated with a delegate.
        /// </summary>
		/// <param name="mailbox">Mailbox</param>
		/// <param name="userId">UserId</param>
		/// <returns>Represents object updated <see cref="Independentsoft.Exchange.DelegateUserResponse"/></returns>
		public DelegateUserResponse GetDelegate(Mailbox mailbox, UserId userId)
		{
            return GetDelegate(mailbox, false, userId);
		}

        /// <summary>
        /// Returns the settings that are associated with a delegate.
        /// </summary>
		/// <param name="mailbox">Mailbox</param>
        /// <param name="includePermissions">Include the permissions that are associated with the delegates</param>
        /// <param name="userId">UserId</param>
        /// <returns>Represents object updated <see cref="Independentsoft.Exchange.DelegateUserResponse"/></returns>
        public DelegateUserResponse GetDelegate(Mailbox mailbox, bool includePermissions, UserId userId)
        {
            DelegateResponse delegateResponse = null;
            IList<UserId> users = new List<UserId>();
            users.Add(userId);           
            delegateResponse = GetDelegate(mailbox, includePermissions, users);
            // Index 0 is read directly; the response must contain at least one user entry for the
            // requested user when no error was thrown.
            return delegateResponse.DelegateUserResponses[0];
        }

        /// <summary>
        /// Returns the settings that are associated with a delegate.
        /// </summary>
		/// <param name="mailbox">Mailbox</param>
        /// <returns>Represents object updated <see cref="Independentsoft.Exchange.DelegateResponse"/></returns>
        public DelegateResponse GetDelegate(Mailbox mailbox)
        {
            return GetDelegate(mailbox, false);
        }

        /// <summary>
        /// Returns the settings that are associated with a delegate.
        /// </summary>
		/// <param name="mailbox">Mailbox</param>
        /// <param name="includePermissions">Include the permissions that are associated with the delegates</param>
        /// <returns>Represents object updated <see cref="Independentsoft.Exchange.DelegateResponse"/></returns>
        public DelegateResponse GetDelegate(Mailbox mailbox, bool includePermissions)
        {
            // An empty list, rather than null, is passed so the listing goes through the same path
            // and returns all delegates.
            return GetDelegate(mailbox, includePermissions, new List<UserId>());
        }

		/// <summary>
		/// Returns the settings that are associated with a delegate.
		/// </summary>
		/// <param name="mailbox">Mailbox</param>
		/// <param name="users">List of users</param>
		/// <returns>Represents object updated <see cref="Independentsoft.Exchange.DelegateResponse"/></returns>
		public DelegateResponse GetDelegate(Mailbox mailbox, IList<UserId> users)
		{
            return GetDelegate(mailbox, false, users);
		}

		/// <summary>
		/// Returns the settings that are associated with a delegate.
		/// </summary>
		/// <param name="mailbox">Mailbox</param>
        /// <param name="includePermissions">Include the permissions that are associated with the delegates</param>
        /// <param name="users">List of users</param>
		/// <returns>Represents object updated <see cref="Independentsoft.Exchange.DelegateResponse"/></returns>
		public DelegateResponse GetDelegate(Mailbox mailbox, bool includePermissions, IList<UserId> users)
		{
			// Only the mailbox is required; a null user list is treated like an empty one and
			// lists every delegate.
			if (mailbox == null)
			{
				throw new ArgumentNullException("mailbox");
			}

			// Permissions are requested explicitly as 1 or 0, so the parameter is always present
			// in the query.
			string permissionsParameter = "&IncludePermissions=1";

            if (!includePermissions)
            {
                permissionsParameter = "&IncludePermissions=0";
            }

			// The mailbox parameter is appended after these fixed parameters, so query order here
			// differs from the add, update and remove commands.
			string httpQuery = "?Cmd=getdelegate" + permissionsParameter + "&Details=1";

			httpQuery = httpQuery + mailbox.ToXml("MailboxName");

			// With no users given, the listing parameters are left out entirely so the command
			// returns every delegate of the mailbox.
			if (users != null && users.Count > 0)
			{
				httpQuery += "&UserIDs";

				for (int i = 0; i < users.Count; i++)
				{
					httpQuery += users[i].ToXml();
				}

				httpQuery += "&EmptyOtherUserIDs=1";
			}

			httpQuery += "&Output=1";

			try
			{
				using (HttpWebResponse response = Invoke(httpQuery))
				{
					using (Stream stream = response.GetResponseStream())
					{
						DelegateResponse delegateResponse = new DelegateResponse(stream, "getdelegate");

						if (delegateResponse.ResponseClass == ResponseClass.Error)
						{
							string messageText = ResponseCodeMessages.GetErrorMessage(delegateResponse.ResponseCode);
							string xmlMessage = delegateResponse.XmlMessage;
							string message = delegateResponse.Message;
							ServerVersionInfo serverVersionInfo = delegateResponse.ServerVersionInfo;

							throw new ServiceRequestException(messageText, message, xmlMessage, httpQuery, serverVersionInfo);
						}

						// A per-user error is raised only for a single returned entry, so an
						// unfiltered listing of many delegates never throws for one bad entry.
						if (delegateResponse.DelegateUserResponses.Count == 1 && delegateResponse.DelegateUserResponses[0].ResponseClass == ResponseClass.Error)
						{
							string messageText = ResponseCodeMessages.GetErrorMessage(delegateResponse.DelegateUserResponses[0].ResponseCode);
							string xmlMessage = delegateResponse.DelegateUserResponses[0].XmlMessage;
							string message = delegateResponse.DelegateUserResponses[0].Message;
							ServerVersionInfo serverVersionInfo = delegateResponse.ServerVersionInfo;

							throw new ServiceRequestException(messageText, message, xmlMessage, httpQuery, serverVersionInfo);
						}
						
						return delegateResponse;
					}
				}
			}
			catch (WebException webException)
			{
                // Transport failures are translated with the query attached; other exceptions are
                // rethrown unchanged.
				throw ParseWebException(webException, httpQuery);
			}
			catch (Exception)
			{
				throw;
			}
		}

        /// <summary>
        /// Gets the configuration information that the client requests from the server.
        /// </summary>
        /// <param name="serviceConfigurationType">Configuration information that the client requests from the server</param>
        /// <returns>Represents object updated <see cref="Independentsoft.Exchange.ServiceConfigurationResponse"/></returns>
        public ServiceConfigurationResponse GetServiceConfiguration(ServiceConfigurationType serviceConfigurationType)
        {
            // The cast picks the Mailbox overload, since a bare null would match more than one
            // overload.
            return GetServiceConfiguration((Mailbox)null, serviceConfigurationType);
        }

        /// <summary>
        /// Gets the configuration information that the client requests from the server.
        /// </summary>
        /// <param name="mailbox">Mailbox from which to find the configuration, if available</param>
        /// <param name="serviceConfigurationType">Configuration information that the client requests from the server</param>
        /// <returns>Represents object updated <see cref="Independentsoft.Exchange.ServiceConfigurationResponse"/></returns>
        public ServiceConfigurationResponse GetServiceConfiguration(Mailbox mailbox, ServiceConfigurationType serviceConfigurationType)
        {
			// A single type is wrapped in a one-item list so all overloads share the list-based
			// request.
			IList<ServiceConfigurationType> serviceConfigurationTypes = new List<ServiceConfigurationType>();
			serviceConfigurationTypes.Add(serviceConfigurationType);
            return GetServiceConfiguration(mailbox, serviceConfigurationTypes);
        }

        /// <summary>
        /// Gets the configuration information that the client requests from the server.
        /// </summary>
        /// <param name="mailbox">Mailbox from which to find the configuration, if available</param>
        /// <param name="serviceConfigurationTypes">Configuration information that the client requests from the server.<see cref="ServiceConfigurationType"/></param>
        /// <returns>Represents object updated <see cref="Independentsoft.Exchange.ServiceConfigurationResponse"/></returns>
        public ServiceConfigurationResponse GetServiceConfiguration(Mailbox mailbox, IList<ServiceConfigurationType> serviceConfigurationTypes)
        {
            return ServiceConfiguration(mailbox, serviceConfigurationTypes);
        }
    }
}
