/*
 * Builds GET request URIs for a set of service operations, sends each through GetResponse and
 * parses the returned stream into a typed response: non-indexable item statistics, reminders,
 * reminder actions, user photos, retention policy tags, and app install, uninstall and disable.
 * Public overloads fill in default arguments and forward to one private worker per operation. Each
 * shown worker builds a query string relative to service.asmx and ends it with format=xml before
 * sending. Each shown worker also turns a response whose class is Error into a
 * ServiceRequestException carrying the code, message, XML and request URI. A WebException is
 * passed to GetWebException together with that URI, and any other exception is rethrown unchanged.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using Independentsoft.Exchange.Autodiscover;

namespace Independentsoft.Exchange
{
	public partial class Service
	{		
		/// <summary>
		/// Mailboxes are escaped one by one and each is followed by a comma, so the list keeps a
		/// trailing comma. For example, ["a@x", "b@y"] with searchArchive true gives
		/// "service.asmx/GetNonIndexableItemStatistics?&amp;mailboxes=a%40x,b%40y,&amp;format=xml".
		/// </summary>
		private GetNonIndexableItemStatisticsResponse GetNonIndexableItemStatistics(IList<string> mailboxes, bool searchArchive)
		{
			int index = 0;
			string xmlMessage = null;
			string message = null;
			ServerVersionInfo serverVersionInfo = null;
			ServiceRequestException exception = null;
			string uri = "service.asmx/GetNonIndexableItemStatistics?";
			// A null or empty list leaves the mailboxes parameter out entirely, and the URI
			// becomes "...?format=xml" or "...?searchArchive=false&format=xml".
			if (mailboxes != null)
			{
				int mailboxesCount = mailboxes.Count;
				if (mailboxesCount > 0)
				{
					uri += "&mailboxes=";
					while (index < mailboxes.Count)
					{
						uri += Uri.EscapeDataString(mailboxes[index]) + ",";
						index++;
					}
					uri += "&";
				}
			}
			// Only false is written to the query; true adds nothing.
			if (!searchArchive)
			{
				uri += "searchArchive=false&";
			}
			uri += "format=xml";
			try
			{
				GetNonIndexableItemStatisticsResponse response;
				using (HttpWebResponse httpWebResponse = GetResponse(uri))
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						response = new GetNonIndexableItemStatisticsResponse(responseStream);
					}
				}
				// A parsed reply can still report failure, so the response class is checked after
				// the stream is closed and turned into an exception that also carries the URI.
				if (response.ResponseClass == ResponseClass.Error)
				{
					string responseCode = ResponseCodeTool.ToString(response.ResponseCode);
					message = response.Message;
					xmlMessage = response.XmlMessage;
					serverVersionInfo = response.ServerVersionInfo;
					exception = new ServiceRequestException(responseCode, message, xmlMessage, uri, serverVersionInfo);
					throw exception;
				}
				return response;
			}
			catch (WebException exc)
			{
				// GetWebException receives the URI so the resulting exception can name the request
				// that failed.
				Exception ex = GetWebException(exc, uri);
				throw ex;
			}
			catch (Exception)
			{
				// The bare throw keeps the stack trace, including for the ServiceRequestException
				// thrown above, which is not a WebException.
				throw;
			}
		}
		/// <summary>
		/// DateTime.MinValue acts as "not set", so neither time bound is sent.
		/// </summary>
		public GetRemindersResponse GetReminders()
		{
			return GetReminders(DateTime.MinValue, DateTime.MinValue, ReminderType.All);
		}
		public GetRemindersResponse GetReminders(ReminderType reminderType)
		{
			return GetReminders(DateTime.MinValue, DateTime.MinValue, reminderType);
		}
		public GetRemindersResponse GetReminders(DateTime beginTime, DateTime endTime)
		{
			return GetReminders(beginTime, endTime, ReminderType.All);
		}
		public GetRemindersResponse GetReminders(DateTime beginTime, DateTime endTime, ReminderType reminderType)
		{
			// A maxItems of -1 tells GetReminders1 to leave maxItems out of the query.
			return GetReminders(beginTime, endTime, reminderType, -1);
		}
		public GetRemindersResponse GetReminders(DateTime beginTime, DateTime endTime, int maxItems)
		{
			return GetReminders(beginTime, endTime, ReminderType.All, maxItems);
		}
		public GetRemindersResponse GetReminders(DateTime beginTime, DateTime endTime, ReminderType reminderType, int maxItems)
		{
			return GetReminders1(beginTime, endTime, reminderType, maxItems);
		}
		/// <summary>
		/// Each optional parameter is appended with a leading "&amp;", so the first one follows "?"
		/// directly, as in "?&amp;beginTime=". With only maxItems 10 and ReminderType.None, the
		/// result is "service.asmx/GetReminders?&amp;maxItems=10&amp;format=xml".
		/// </summary>
		private GetRemindersResponse GetReminders1(DateTime beginTime, DateTime endTime, ReminderType reminderType, int maxItems)
		{
			string xmlMessage = null;
			string message = null;
			ServerVersionInfo serverVersionInfo = null;
			string uri = "service.asmx/GetReminders?";
			// Any value later than MinValue counts as set. It is converted to UTC and written in
			// the sortable "s" pattern (yyyy-MM-ddTHH:mm:ss) with a literal Z appended. The
			// invariant culture keeps the digits and separators fixed.
			if (beginTime.CompareTo(DateTime.MinValue) > 0)
			{
				string rUri = uri + "&beginTime=";
				uri = rUri + beginTime.ToUniversalTime().ToString("s", CultureInfo.InvariantCulture) + "Z";
			}
			if (endTime.CompareTo(DateTime.MinValue) > 0)
			{
				string rUri1 = uri + "&endTime=";
				uri = rUri1 + endTime.ToUniversalTime().ToString("s", CultureInfo.InvariantCulture) + "Z";
			}
			// Zero and any positive count are sent, and every negative value is omitted.
			if (maxItems > -1)
			{
				uri = string.Concat(uri, "&maxItems=", maxItems);
			}
			// Only None suppresses the parameter; All, the default of the shorter overloads, is
			// sent through ReminderTypeTool.
			if (reminderType != ReminderType.None)
			{
				uri = uri + "&reminderType=" + ReminderTypeTool.ToString(reminderType);
			}
			uri += "&format=xml";
			try
			{
				GetRemindersResponse response;
				using (HttpWebResponse httpWebResponse = GetResponse(uri))
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						response = new GetRemindersResponse(responseStream);
					}
				}
				if (response.ResponseClass == ResponseClass.Error)
				{
					string responseCode = ResponseCodeTool.ToString(response.ResponseCode);
					message = response.Message;
					xmlMessage = response.XmlMessage;
					serverVersionInfo = response.ServerVersionInfo;
					ServiceRequestException serviceRequestException = new ServiceRequestException(responseCode, message, xmlMessage, uri, serverVersionInfo);
					throw serviceRequestException;
				}
				return response;
			}
			catch (WebException webException)
			{
				Exception exception = GetWebException(webException, uri);
				throw exception;
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// The single action is wrapped in a one-element list and sent through the list overload.
		/// </summary>
		public PerformReminderActionResponse PerformReminderAction(ItemId ItemId, ReminderActionType type)
		{
			ReminderItemAction reminderItemAction = new ReminderItemAction(ItemId, type);
			return PerformReminderAction(reminderItemAction);
		}
		public PerformReminderActionResponse PerformReminderAction(ItemId ItemId, ReminderActionType type, DateTime newReminderTime)
		{
			ReminderItemAction reminderItemAction = new ReminderItemAction(ItemId, type, newReminderTime);
			return PerformReminderAction(reminderItemAction);
		}
		public PerformReminderActionResponse PerformReminderAction(ReminderItemAction reminderItemAction)
		{
			IList<ReminderItemAction> reminderItemActions = new List<ReminderItemAction>();
			reminderItemActions.Add(reminderItemAction);
			return PerformReminderAction(reminderItemActions);
		}
		public PerformReminderActionResponse PerformReminderAction(IList<ReminderItemAction> reminderItemActions)
		{
			return PerformReminderAction1(reminderItemActions);
		}
		/// <summary>
		/// Each action's Encode() output is appended directly after "?" with no separator added
		/// here, so that output must carry its own "&amp;" delimiters. An empty list yields
		/// "service.asmx/PerformReminderAction?&amp;format=xml", and a null list throws in the
		/// foreach before any request is made.
		/// </summary>
		private PerformReminderActionResponse PerformReminderAction1(IList<ReminderItemAction> reminderItemActions)
		{
			string message = null;
			string xmlMessage = null;
			ServerVersionInfo serverVersionInfo = null;
			ServiceRequestException exception = null;
			string uri = "service.asmx/PerformReminderAction?";
			foreach (ReminderItemAction reminderItemAction in reminderItemActions)
			{
				uri += reminderItemAction.Encode();
			}
			uri += "&format=xml";
			try
			{
				PerformReminderActionResponse response;
				using (HttpWebResponse httpWebResponse = GetResponse(uri))
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						response = new PerformReminderActionResponse(responseStream);
					}
				}
				if (response.ResponseClass == ResponseClass.Error)
				{
					string responseCode = ResponseCodeTool.ToString(response.ResponseCode);
					message = response.Message;
					xmlMessage = response.XmlMessage;
					serverVersionInfo = response.ServerVersionInfo;
					exception = new ServiceRequestException(responseCode, message, xmlMessage, uri, serverVersionInfo);
					throw exception;
				}
				return response;
			}
			catch (WebException exc)
			{
				Exception ex = GetWebException(exc, uri);
				throw ex;
			}
			catch (Exception)
			{
				throw;
			}
		}
		public GetUserPhotoResponse GetUserPhoto(string emailAddress, UserPhotoSizeType type)
		{
			return GetUserPhoto1(emailAddress, type);
		}
		/// <summary>
		/// The address is escaped with Uri.EscapeDataString, which throws ArgumentNullException for
		/// null, and the requested size is written as UserPhotoSizeTypeTool text.
		/// </summary>
		private GetUserPhotoResponse GetUserPhoto1(string emailAddress, UserPhotoSizeType type)
		{
			string message = null;
			string xmlMessage = null;
			ServerVersionInfo serverVersionInfo = null;
			ServiceRequestException exception = null;
			string uri = "service.asmx/GetUserPhoto?";
			uri = uri + "email=" + Uri.EscapeDataString(emailAddress);
			uri = uri + "&sizerequested=" + UserPhotoSizeTypeTool.ToString(type);
			uri += "&format=xml";
			try
			{
				GetUserPhotoResponse response;
				using (HttpWebResponse httpWebResponse = GetResponse(uri))
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						response = new GetUserPhotoResponse(responseStream);
					}
				}
				if (response.ResponseClass == ResponseClass.Error)
				{
					string responseCode = ResponseCodeTool.ToString(response.ResponseCode);
					message = response.Message;
					xmlMessage = response.XmlMessage;
					serverVersionInfo = response.ServerVersionInfo;
					exception = new ServiceRequestException(responseCode, message, xmlMessage, uri, serverVersionInfo);
					throw exception;
				}
				return response;
			}
			catch (WebException exc)
			{
				Exception ex = GetWebException(exc, uri);
				throw ex;
			}
			catch (Exception)
			{
				throw;
			}
		}
		public GetUserRetentionPolicyTagsResponse GetUserRetentionPolicyTags()
		{
			return GetUserRetentionPolicyTags1();
		}
		/// <summary>
		/// Takes no input, so the URI is a fixed string with format=xml already included.
		/// </summary>
		private GetUserRetentionPolicyTagsResponse GetUserRetentionPolicyTags1()
		{
			string message = null;
			string xmlMessage = null;
			ServerVersionInfo serverVersionInfo = null;
			ServiceRequestException exception = null;
			string uri = "service.asmx/GetUserRetentionPolicyTags?format=xml";
			try
			{
				GetUserRetentionPolicyTagsResponse response;
				using (HttpWebResponse httpWebResponse = GetResponse(uri))
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						response = new GetUserRetentionPolicyTagsResponse(responseStream);
					}
				}
				if (response.ResponseClass == ResponseClass.Error)
				{
					string responseCode = ResponseCodeTool.ToString(response.ResponseCode);
					message = response.Message;
					xmlMessage = response.XmlMessage;
					serverVersionInfo = response.ServerVersionInfo;
					exception = new ServiceRequestException(responseCode, message, xmlMessage, uri, serverVersionInfo);
					throw exception;
				}
				return response;
			}
			catch (WebException exc)
			{
				Exception ex = GetWebException(exc, uri);
				throw ex;
			}
			catch (Exception)
			{
				throw;
			}
		}
		public Response InstallApp(string manifest)
		{
			return InstallApp1(manifest);
		}
		/// <summary>
		/// The manifest text is escaped into the query string, so its whole content travels in the
		/// URI.
		/// </summary>
		private Response InstallApp1(string manifest)
		{
			string message = null;
			string xmlMessage = null;
			ServerVersionInfo serverVersionInfo = null;
			ServiceRequestException exception = null;
			string uri = "service.asmx/InstallApp?";
			uri = uri + "manifest=" + Uri.EscapeDataString(manifest);
			uri += "&format=xml";
			try
			{
				Response response;
				using (HttpWebResponse httpWebResponse = GetResponse(uri))
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						// The general GetResponse overload parses the stream with the element name
						// "line". Only the first response in the returned list is kept and
						// checked.
						IList<Response> responses = GetResponse(responseStream, "line");
						response = responses[0];
					}
				}
				if (response.ResponseClass == ResponseClass.Error)
				{
					string responseCode = ResponseCodeTool.ToString(response.ResponseCode);
					message = response.Message;
					xmlMessage = response.XmlMessage;
					serverVersionInfo = response.ServerVersionInfo;
					exception = new ServiceRequestException(responseCode, message, xmlMessage, uri, serverVersionInfo);
					throw exception;
				}
				return response;
			}
			catch (WebException exc)
			{
				Exception ex = GetWebException(exc, uri);
				throw ex;
			}
			catch (Exception)
			{
				throw;
			}
		}
		public Response UninstallApp(string id)
		{
			return UninstallApp1(id);
		}
		/// <summary>
		/// Same flow as InstallApp1, but it sends the escaped id and reads the first response
		/// parsed under "listing".
		/// </summary>
		private Response UninstallApp1(string id)
		{
			string message = null;
			string xmlMessage = null;
			ServerVersionInfo serverVersionInfo = null;
			ServiceRequestException exception = null;
			string uri = "service.asmx/UninstallApp?";
			uri = uri + "id=" + Uri.EscapeDataString(id);
			uri += "&format=xml";
			try
			{
				Response response;
				using (HttpWebResponse httpWebResponse = GetResponse(uri))
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						IList<Response> responses = GetResponse(responseStream, "listing");
						response = responses[0];
					}
				}
				if (response.ResponseClass == ResponseClass.Error)
				{
					string responseCode = ResponseCodeTool.ToString(response.ResponseCode);
					message = response.Message;
					xmlMessage = response.XmlMessage;
					serverVersionInfo = response.ServerVersionInfo;
					exception = new ServiceRequestException(responseCode, message, xmlMessage, uri, serverVersionInfo);
					throw exception;
				}
				return response;
			}
			catch (WebException exc)
			{
				Exception ex = GetWebException(exc, uri);
				throw ex;
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Without a reason, DisableReason.None is passed to the worker.
		/// </summary>
		public Response DisableApp(string id)
		{
			return DisableApp1(id, DisableReason.None);
		}
		public Response DisableApp(string id, DisableReason reason)
		{
			return DisableApp1(id, reason);
		}
	}
}
