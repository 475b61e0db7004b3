/*
 * Holds the settings of a Service object (HTTP behavior, credentials, OAuth values, impersonation,
 * server version, time zone and culture) as properties that read and write their backing fields
 * directly, with no checks. The private helpers use those settings. The property-path pruners
 * strip paths from a caller's list, in place, when RequestServerVersion does not allow them or
 * when they are always excluded. The endpoint builders turn Tenant into a token URL, and the
 * static callback accepts a server certificate only when the TLS handshake reports no policy
 * errors. The pruners read RequestServerVersion when they are called, so it must be set before
 * they run.
 */
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public partial class Service
	{
		/// <summary>
		/// Gets the additional HTTP headers represented as a collection of key/value pairs used in HTTP header.
		/// </summary>
		public IDictionary<string, string> Headers
		{
			// There is no setter: callers add or change headers by editing the returned dictionary
			// itself.
			get { return headers; }
		}

		public OAuthToken OAuthToken
		{
			get { return oauthToken; }
			set { oauthToken = value; }
		}

		public string ClientId
		{
			get { return clientId; }
			set { clientId = value; }
		}

		/// <summary>
		/// Read by the parameterless GetTenantEndpoint. Null selects the path with common in place
		/// of a tenant name.
		/// </summary>
		public string Tenant
		{
			get { return tenant; }
			set { tenant = value; }
		}

		public IList<string> Scope
		{
			// Get-only: scopes are added to or removed from the returned list in place.
			get { return scope; }
		}

		public string Username
		{
			get { return username; }
			set { username = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		public string ClientSecret
		{
			get { return clientSecret; }
			set { clientSecret = value; }
		}

		public string ClientAssertion
		{
			get { return clientAssertion; }
			set { clientAssertion = value; }
		}

		public string AuthorizationCode
		{
			get { return authorizationCode; }
			set { authorizationCode = value; }
		}

		public string AuthorizationCodeRedirectUri
		{
			get { return authorizationCodeRedirectUri; }
			set { authorizationCodeRedirectUri = value; }
		}

		public string DeviceCode
		{
			get { return deviceCode; }
			set { deviceCode = value; }
		}

		/// <summary>
		/// Gets a value indicating whether gets or sets a value indicating whether the request should follow redirection responses.
		/// </summary>
		public bool AllowAutoRedirect
		{
			get { return allowAutoRedirect; }
			set { allowAutoRedirect = value; }
		}

		/// <summary>
		/// Gets a value indicating whether gets and sets a value indicating whether to buffer the data sent to the Internet resource.
		/// </summary>
		public bool AllowWriteStreamBuffering
		{
			get { return allowWriteStreamBuffering; }
			set { allowWriteStreamBuffering = value; }
		}

		/// <summary>
		/// Gets a value indicting whether writes to a request stream are buffered or sent immediately to the network.
		/// </summary>
		public bool SendChunked
		{
			get { return chunked; }
			set { chunked = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the Authenticate header is sent with HTTP requests after the first time WebRequest has been authenticated. 
		/// </summary>
		public bool PreAuthenticate
		{
			get { return preAuthenticate; }
			set { preAuthenticate = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the connection is persistent.
		/// </summary>
		public bool KeepAlive
		{
			get { return keepAlive; }
			set { keepAlive = value; }
		}

		/// <summary>
		/// Gets and sets the integer time in milliseconds to wait before the request times out.
		/// </summary>
		public int Timeout
		{
			get { return timeout; }
			set { timeout = value; }
		}

		/// <summary>
		/// Gets the cookies associated with the request.
		/// </summary>
		public CookieContainer CookieContainer
		{
			get { return cookies; }
			set { cookies = value; }
		}

		/// <summary>
		/// Gets the security certificates associated with the request.
		/// </summary>
		public X509Certificate ClientCertificate
		{
			get { return certificate; }
			set { certificate = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the session state of the WebReqeust.
		/// </summary>
		public bool UnsafeAuthenticatedConnectionSharing
		{
			get { return unsafeAuthenticatedConnectionSharing; }
			set { unsafeAuthenticatedConnectionSharing = value; }
		}

		/// <summary>
		/// Gets the network credentials used for authenticating the request with the Exchange server.
		/// </summary>
		public ICredentials Credentials
		{
			get { return credentials; }
			set { credentials = value; }
		}

		/// <summary>
		/// Gets proxy information for the Internet WebRequest.
		/// </summary>
		public WebProxy Proxy
		{
			get { return proxy; }
			set { proxy = value; }
		}

		/// <summary>
		/// Gets or sets service url.
		/// </summary>
		public string Url
		{
			get { return url; }
			set { url = value; }
		}

		/// <summary>
		/// Gets or sets character encoding.
		/// </summary>
		public Encoding RequestEncoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		public Identity ExchangeImpersonation
		{
			get { return identity; }
			set { identity = value; }
		}

		/// <summary>
		/// Gets or sets the schema version that are used when sending a request.
		/// </summary>
		public RequestServerVersion RequestServerVersion
		{
			// Decides which paths RemovePropertyPaths and RemoveFolderPropertyPaths strip. Change
			// it before those run to alter their result.
			get { return requestServerVersion; }
			set { requestServerVersion = value; }
		}

		public DateTimePrecision DateTimePrecision
		{
			get { return dateTimePrecision; }
			set { dateTimePrecision = value; }
		}

		public TimeZoneDefinition TimeZoneContext
		{
			get { return timeZone; }
			set { timeZone = value; }
		}

		public string MailboxCulture
		{
			get { return mailboxCulture; }
			set { mailboxCulture = value; }
		}

		/// <summary>
		/// Gets the response headers.
		/// </summary>
		public WebHeaderCollection ResponseHeaders
		{
			// There is no setter, so only code inside the class can replace this collection.
			get { return responseHeaders; }
		}

		public string ConnectionGroupName
		{
			get { return connectionGroupName; }
			set { connectionGroupName = value; }
		}

		/// <summary>
		/// Prunes the caller's list in place and returns nothing. Each IList.Remove takes out only
		/// the first entry equal to the given path, and returns false without throwing when none is
		/// present, so paths the caller never asked for are passed over. A null list throws
		/// NullReferenceException on the first call.
		/// </summary>
		private void RemovePropertyPaths(IList<PropertyPath> propertyPaths)
		{
			// Both MeetingTimeZone paths are removed for every server version, before any version
			// test.
			propertyPaths.Remove(AppointmentPropertyPath.MeetingTimeZone);
			propertyPaths.Remove(MeetingRequestPropertyPath.MeetingTimeZone);

			// Taken only when the version is exactly Exchange2007; Exchange2007SP1 and the later
			// values keep these paths.
			if (RequestServerVersion == RequestServerVersion.Exchange2007)
			{
				propertyPaths.Remove(ItemPropertyPath.EffectiveRights);
				propertyPaths.Remove(AppointmentPropertyPath.Uid);
				propertyPaths.Remove(AppointmentPropertyPath.Uid);
				propertyPaths.Remove(AppointmentPropertyPath.Uid);
			}

			// Taken for Exchange2007 and Exchange2007SP1 only. For example, with Exchange2010 this
			// block is skipped and ConversationId stays, while UniqueBody is still taken out by
			// the unconditional list further down.
			if (RequestServerVersion == RequestServerVersion.Exchange2007 || RequestServerVersion == RequestServerVersion.Exchange2007SP1)
			{
				propertyPaths.Remove(ItemPropertyPath.IsAssociated);
				propertyPaths.Remove(ItemPropertyPath.WebClientEditFormQueryString);
				propertyPaths.Remove(ItemPropertyPath.WebClientReadFormQueryString);
				propertyPaths.Remove(ItemPropertyPath.ConversationId);
				propertyPaths.Remove(ItemPropertyPath.UniqueBody);
				propertyPaths.Remove(AppointmentPropertyPath.StartTimeZone);
				propertyPaths.Remove(AppointmentPropertyPath.EndTimeZone);
				propertyPaths.Remove(MeetingRequestPropertyPath.StartTimeZone);
				propertyPaths.Remove(MeetingRequestPropertyPath.EndTimeZone);
			}

			// Every version named here, from Exchange2007 through Exchange2010SP2, loses these
			// item and contact paths. Exchange2013 and any other value not listed keep them.
			if (RequestServerVersion == RequestServerVersion.Exchange2007 || RequestServerVersion == RequestServerVersion.Exchange2007SP1 || RequestServerVersion == RequestServerVersion.Exchange2010 || RequestServerVersion == RequestServerVersion.Exchange2010SP1 || RequestServerVersion == RequestServerVersion.Exchange2010SP2)
			{
				propertyPaths.Remove(ItemPropertyPath.StoreEntryId);
				propertyPaths.Remove(ContactPropertyPath.PhoneticFullName);
				propertyPaths.Remove(ContactPropertyPath.DirectoryId);
				propertyPaths.Remove(ContactPropertyPath.ManagerMailbox);
				propertyPaths.Remove(ContactPropertyPath.Alias);
				propertyPaths.Remove(ContactPropertyPath.PhoneticLastName);
				propertyPaths.Remove(ContactPropertyPath.DirectReports);
				propertyPaths.Remove(ContactPropertyPath.PhoneticFirstName);
				propertyPaths.Remove(ContactPropertyPath.MSExchangeCertificate);
				propertyPaths.Remove(ContactPropertyPath.Notes);
				propertyPaths.Remove(ContactPropertyPath.Photo);
				propertyPaths.Remove(ContactPropertyPath.UserSMIMECertificate);
			}

			// Written as exclusions, so any version value except Exchange2013, Exchange2013SP1 and
			// Exchange2016 enters this block, including the 2007 and 2010 values. Traced with
			// Exchange2010SP2: this block and the one before it run and both Exchange2007 tests
			// fail, so Flag, Preview and StoreEntryId are removed while IsAssociated stays.
			if (RequestServerVersion != RequestServerVersion.Exchange2013 && RequestServerVersion != RequestServerVersion.Exchange2013SP1 && RequestServerVersion != RequestServerVersion.Exchange2016)
			{
				propertyPaths.Remove(ItemPropertyPath.Flag);
				propertyPaths.Remove(AppointmentPropertyPath.EnhancedLocation);
				propertyPaths.Remove(MeetingRequestPropertyPath.ReminderNextTime);
				propertyPaths.Remove(AppointmentPropertyPath.OnlineMeetingSettings);
				propertyPaths.Remove(AppointmentPropertyPath.StartWallClock);
				propertyPaths.Remove(AppointmentPropertyPath.EndWallClock);
				propertyPaths.Remove(AppointmentPropertyPath.JoinOnlineMeetingUrl);
				propertyPaths.Remove(ItemPropertyPath.InstanceKey);
				propertyPaths.Remove(AppointmentPropertyPath.ReminderNextTime);
				propertyPaths.Remove(ItemPropertyPath.RetentionTag);
				propertyPaths.Remove(ItemPropertyPath.RetentionDate);
				propertyPaths.Remove(ItemPropertyPath.IconIndex);
				propertyPaths.Remove(MeetingRequestPropertyPath.StartWallClock);
				propertyPaths.Remove(MeetingRequestPropertyPath.OnlineMeetingSettings);
				propertyPaths.Remove(MeetingRequestPropertyPath.EnhancedLocation);
				propertyPaths.Remove(MeetingRequestPropertyPath.JoinOnlineMeetingUrl);
				propertyPaths.Remove(ItemPropertyPath.Preview);
				propertyPaths.Remove(MeetingRequestPropertyPath.EndWallClock);
				propertyPaths.Remove(ItemPropertyPath.ArchiveTag);
				propertyPaths.Remove(MeetingRequestPropertyPath.ChangeHighlights);
			}

			// From here on nothing depends on the version. These paths are stripped from every
			// request, so a path added to this list is removed even for Exchange2016.
			propertyPaths.Remove(ItemPropertyPath.Body);
			propertyPaths.Remove(AppointmentPropertyPath.Resources);
			propertyPaths.Remove(AppointmentPropertyPath.ConflictingMeetingCount);
			propertyPaths.Remove(AppointmentPropertyPath.AdjacentMeetingCount);
			propertyPaths.Remove(AppointmentPropertyPath.FirstOccurrence);
			propertyPaths.Remove(AppointmentPropertyPath.LastOccurrence);
			propertyPaths.Remove(AppointmentPropertyPath.ModifiedOccurrences);
			propertyPaths.Remove(MeetingMessagePropertyPath.AppointmentId);
			propertyPaths.Remove(MeetingMessagePropertyPath.IsDelegated);
			propertyPaths.Remove(MeetingMessagePropertyPath.IsOutOfDate);
			propertyPaths.Remove(MeetingRequestPropertyPath.Recurrence);
			propertyPaths.Remove(MeetingRequestPropertyPath.FirstOccurrence);
			propertyPaths.Remove(MeetingRequestPropertyPath.LastOccurrence);
			propertyPaths.Remove(AppointmentPropertyPath.DeletedOccurrences);
			propertyPaths.Remove(AppointmentPropertyPath.MeetingTimeZone);
			propertyPaths.Remove(MessagePropertyPath.InternetMessageHeaders);
			propertyPaths.Remove(MeetingRequestPropertyPath.OptionalAttendees);
			propertyPaths.Remove(MeetingRequestPropertyPath.Resources);
			propertyPaths.Remove(MeetingRequestPropertyPath.ConflictingMeetingCount);
			propertyPaths.Remove(ItemPropertyPath.NextPredictedAction);
			propertyPaths.Remove(ItemPropertyPath.GroupingAction);
			propertyPaths.Remove(AppointmentPropertyPath.OriginalStartTime);
			propertyPaths.Remove(MessagePropertyPath.BccRecipients);
			propertyPaths.Remove(MessagePropertyPath.ReplyTo);
			propertyPaths.Remove(TaskPropertyPath.Recurrence);
			propertyPaths.Remove(AppointmentPropertyPath.IsCancelled);
			propertyPaths.Remove(AppointmentPropertyPath.RequiredAttendees);
			propertyPaths.Remove(AppointmentPropertyPath.OptionalAttendees);
			propertyPaths.Remove(MeetingRequestPropertyPath.ModifiedOccurrences);
			propertyPaths.Remove(MeetingRequestPropertyPath.DeletedOccurrences);
			propertyPaths.Remove(MeetingRequestPropertyPath.MeetingTimeZone);
			propertyPaths.Remove(MeetingRequestPropertyPath.OriginalStartTime);
			propertyPaths.Remove(MeetingRequestPropertyPath.IsCancelled);
			propertyPaths.Remove(MeetingRequestPropertyPath.RequiredAttendees);
			propertyPaths.Remove(ItemPropertyPath.Attachments);
			propertyPaths.Remove(ItemPropertyPath.MimeContent);
			propertyPaths.Remove(ItemPropertyPath.UniqueBody);
			propertyPaths.Remove(MeetingRequestPropertyPath.AdjacentMeetingCount);
			propertyPaths.Remove(MeetingRequestPropertyPath.ConflictingMeetings);
			propertyPaths.Remove(MeetingRequestPropertyPath.AdjacentMeetings);
			propertyPaths.Remove(MessagePropertyPath.ResponseItems);
			propertyPaths.Remove(MessagePropertyPath.ToRecipients);
			propertyPaths.Remove(MessagePropertyPath.CcRecipients);
			propertyPaths.Remove(ItemPropertyPath.BlockStatus);
			propertyPaths.Remove(ItemPropertyPath.HasBlockedImages);
			propertyPaths.Remove(ItemPropertyPath.TextBody);
			propertyPaths.Remove(AppointmentPropertyPath.ConflictingMeetings);
			propertyPaths.Remove(AppointmentPropertyPath.AdjacentMeetings);
			propertyPaths.Remove(AppointmentPropertyPath.Recurrence);
			propertyPaths.Remove(MeetingRequestPropertyPath.MeetingRequestType);
			propertyPaths.Remove(MessagePropertyPath.BodyRtf);
		}

		/// <summary>
		/// The folder counterpart of RemovePropertyPaths, applied to shape.PropertyPaths in place
		/// with the same kind of version tests. With Exchange2013, Exchange2013SP1 or Exchange2016
		/// neither block runs and the shape is left untouched.
		/// </summary>
		private void RemoveFolderPropertyPaths(FolderShape shape)
		{
			if (RequestServerVersion == RequestServerVersion.Exchange2007)
			{
				bool success = shape.PropertyPaths.Remove(FolderPropertyPath.EffectiveRights);
			}

			if (RequestServerVersion != RequestServerVersion.Exchange2013 && RequestServerVersion != RequestServerVersion.Exchange2013SP1 && RequestServerVersion != RequestServerVersion.Exchange2016)
			{
				shape.PropertyPaths.Remove(FolderPropertyPath.RetentionTag);
				shape.PropertyPaths.Remove(FolderPropertyPath.DistinguishedFolderId);
				shape.PropertyPaths.Remove(FolderPropertyPath.ArchiveTag);
			}
		}

		/// <summary>
		/// Strips PermissionSet and ManagedFolderInformation whatever the server version, unlike
		/// the other folder pruner.
		/// </summary>
		private void RemoveManagedFolderPropertyPaths(FolderShape shape)
		{
			shape.PropertyPaths.Remove(FolderPropertyPath.PermissionSet);
			shape.PropertyPaths.Remove(FolderPropertyPath.ManagedFolderInformation);
		}

		/// <summary>
		/// Uses the current Tenant property, so Tenant must be set first to get a tenant-specific
		/// endpoint.
		/// </summary>
		private string GetTenantEndpoint()
		{
			return GetTenantEndpoint(this.Tenant);
		}

		/// <summary>
		/// A non-null tenant is inserted exactly as given as the path segment before /oauth2/token,
		/// with no escaping or check. Null falls back to the path that has common in that segment.
		/// </summary>
		private string GetTenantEndpoint(string tenant)
		{
			if (tenant != null)
			{
				return "https://login.windows.net/" + tenant + "/oauth2/token";
			}

			return "https://login.windows.net/common/oauth2/token";
		}

		/// <summary>
		/// Matches the RemoteCertificateValidationCallback shape. Sender, certificate and chain are
		/// not inspected, and the result is true only for SslPolicyErrors.None, so a name mismatch,
		/// an unavailable certificate or a chain error each makes the handshake fail.
		/// </summary>
		private static bool CertificateValidationCallBack(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
		{
			return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
		}
	}
}
