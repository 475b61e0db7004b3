// Stand-in for Google.Apis.Calendar.v3 (not served by a registry): the service, its resources and
// requests that part 001 calls, written on the served Google.Apis client library (BaseClientService,
// ClientServiceRequest), which does the HTTP, JSON and credential work.
using System;
using System.Collections.Generic;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.Calendar.v3
{
    public class CalendarService : BaseClientService
    {
        public CalendarService(BaseClientService.Initializer initializer) : base(initializer)
        {
            Events = new EventsResource(this);
            CalendarList = new CalendarListResource(this);
            Calendars = new CalendarsResource(this);
            Colors = new ColorsResource(this);
        }

        public class Scope
        {
            public static string Calendar = "https://www.googleapis.com/auth/calendar";
        }

        public override IList<string> Features { get { return new string[0]; } }
        public override string Name { get { return "calendar"; } }
        public override string BaseUri
        {
            get { return BaseUriOverride ?? Environment.GetEnvironmentVariable("GOOGLE_CALENDAR_BASE_URI") ?? "https://www.googleapis.com/calendar/v3/"; }
        }
        public override string BasePath { get { return "calendar/v3/"; } }
        public override string BatchUri { get { return BaseUri + "batch"; } }
        public override string BatchPath { get { return "batch"; } }

        public virtual EventsResource Events { get; private set; }
        public virtual CalendarListResource CalendarList { get; private set; }
        public virtual CalendarsResource Calendars { get; private set; }
        public virtual ColorsResource Colors { get; private set; }
    }

    /// <summary>A request of the service: method, path and body; path and query parameters are the properties marked RequestParameter.</summary>
    public class CalendarBaseServiceRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        private readonly string method;
        private readonly string path;
        private readonly object body;

        internal CalendarBaseServiceRequest(IClientService service, string method, string path, object body = null) : base(service)
        {
            this.method = method;
            this.path = path;
            this.body = body;
            InitParameters();
        }

        public override string MethodName { get { return path; } }
        public override string RestPath { get { return path; } }
        public override string HttpMethod { get { return method; } }
        protected override object GetBody() { return body; }

        protected void Add(string name, string type)
        {
            RequestParameters[name] = new Parameter { Name = name, IsRequired = type == "path", ParameterType = type };
        }
    }

    public class EventsResource
    {
        private readonly IClientService service;
        public EventsResource(IClientService service) { this.service = service; }

        public virtual InsertRequest Insert(Event body, string calendarId) { return new InsertRequest(service, body, calendarId); }
        public virtual GetRequest Get(string calendarId, string eventId) { return new GetRequest(service, calendarId, eventId); }
        public virtual UpdateRequest Update(Event body, string calendarId, string eventId) { return new UpdateRequest(service, body, calendarId, eventId); }
        public virtual DeleteRequest Delete(string calendarId, string eventId) { return new DeleteRequest(service, calendarId, eventId); }
        public virtual ListRequest List(string calendarId) { return new ListRequest(service, calendarId); }
        public virtual InstancesRequest Instances(string calendarId, string eventId) { return new InstancesRequest(service, calendarId, eventId); }

        public class InsertRequest : CalendarBaseServiceRequest<Event>
        {
            public InsertRequest(IClientService service, Event body, string calendarId) : base(service, "POST", "calendars/{calendarId}/events", body)
            { CalendarId = calendarId; Add("calendarId", "path"); }
            [RequestParameter("calendarId", RequestParameterType.Path)] public virtual string CalendarId { get; private set; }
        }

        public class GetRequest : CalendarBaseServiceRequest<Event>
        {
            public GetRequest(IClientService service, string calendarId, string eventId) : base(service, "GET", "calendars/{calendarId}/events/{eventId}")
            { CalendarId = calendarId; EventId = eventId; Add("calendarId", "path"); Add("eventId", "path"); }
            [RequestParameter("calendarId", RequestParameterType.Path)] public virtual string CalendarId { get; private set; }
            [RequestParameter("eventId", RequestParameterType.Path)] public virtual string EventId { get; private set; }
        }

        public class UpdateRequest : CalendarBaseServiceRequest<Event>
        {
            public UpdateRequest(IClientService service, Event body, string calendarId, string eventId) : base(service, "PUT", "calendars/{calendarId}/events/{eventId}", body)
            { CalendarId = calendarId; EventId = eventId; Add("calendarId", "path"); Add("eventId", "path"); }
            [RequestParameter("calendarId", RequestParameterType.Path)] public virtual string CalendarId { get; private set; }
            [RequestParameter("eventId", RequestParameterType.Path)] public virtual string EventId { get; private set; }
        }

        public class DeleteRequest : CalendarBaseServiceRequest<string>
        {
            public DeleteRequest(IClientService service, string calendarId, string eventId) : base(service, "DELETE", "calendars/{calendarId}/events/{eventId}")
            { CalendarId = calendarId; EventId = eventId; Add("calendarId", "path"); Add("eventId", "path"); }
            [RequestParameter("calendarId", RequestParameterType.Path)] public virtual string CalendarId { get; private set; }
            [RequestParameter("eventId", RequestParameterType.Path)] public virtual string EventId { get; private set; }
        }

        public class ListRequest : CalendarBaseServiceRequest<Events>
        {
            public ListRequest(IClientService service, string calendarId) : base(service, "GET", "calendars/{calendarId}/events")
            { CalendarId = calendarId; Add("calendarId", "path"); Add("timeMin", "query"); Add("timeMax", "query"); Add("pageToken", "query"); }
            [RequestParameter("calendarId", RequestParameterType.Path)] public virtual string CalendarId { get; private set; }
            [RequestParameter("timeMin", RequestParameterType.Query)] public virtual DateTime? TimeMin { get; set; }
            [RequestParameter("timeMax", RequestParameterType.Query)] public virtual DateTime? TimeMax { get; set; }
            [RequestParameter("pageToken", RequestParameterType.Query)] public virtual string PageToken { get; set; }
        }

        public class InstancesRequest : CalendarBaseServiceRequest<Events>
        {
            public InstancesRequest(IClientService service, string calendarId, string eventId) : base(service, "GET", "calendars/{calendarId}/events/{eventId}/instances")
            { CalendarId = calendarId; EventId = eventId; Add("calendarId", "path"); Add("eventId", "path"); Add("timeMin", "query"); Add("timeMax", "query"); Add("pageToken", "query"); }
            [RequestParameter("calendarId", RequestParameterType.Path)] public virtual string CalendarId { get; private set; }
            [RequestParameter("eventId", RequestParameterType.Path)] public virtual string EventId { get; private set; }
            [RequestParameter("timeMin", RequestParameterType.Query)] public virtual DateTime? TimeMin { get; set; }
            [RequestParameter("timeMax", RequestParameterType.Query)] public virtual DateTime? TimeMax { get; set; }
            [RequestParameter("pageToken", RequestParameterType.Query)] public virtual string PageToken { get; set; }
        }
    }

    public class CalendarListResource
    {
        private readonly IClientService service;
        public CalendarListResource(IClientService service) { this.service = service; }

        public virtual ListRequest List() { return new ListRequest(service); }
        public virtual GetRequest Get(string calendarId) { return new GetRequest(service, calendarId); }
        public virtual UpdateRequest Update(CalendarListEntry body, string calendarId) { return new UpdateRequest(service, body, calendarId); }

        public class ListRequest : CalendarBaseServiceRequest<CalendarList>
        {
            public ListRequest(IClientService service) : base(service, "GET", "users/me/calendarList") { }
        }

        public class GetRequest : CalendarBaseServiceRequest<CalendarListEntry>
        {
            public GetRequest(IClientService service, string calendarId) : base(service, "GET", "users/me/calendarList/{calendarId}")
            { CalendarId = calendarId; Add("calendarId", "path"); }
            [RequestParameter("calendarId", RequestParameterType.Path)] public virtual string CalendarId { get; private set; }
        }

        public class UpdateRequest : CalendarBaseServiceRequest<CalendarListEntry>
        {
            public UpdateRequest(IClientService service, CalendarListEntry body, string calendarId) : base(service, "PUT", "users/me/calendarList/{calendarId}", body)
            { CalendarId = calendarId; Add("calendarId", "path"); }
            [RequestParameter("calendarId", RequestParameterType.Path)] public virtual string CalendarId { get; private set; }
        }
    }

    public class CalendarsResource
    {
        private readonly IClientService service;
        public CalendarsResource(IClientService service) { this.service = service; }

        public virtual InsertRequest Insert(Data.Calendar body) { return new InsertRequest(service, body); }
        public virtual DeleteRequest Delete(string calendarId) { return new DeleteRequest(service, calendarId); }

        public class InsertRequest : CalendarBaseServiceRequest<Data.Calendar>
        {
            public InsertRequest(IClientService service, Data.Calendar body) : base(service, "POST", "calendars", body) { }
        }

        public class DeleteRequest : CalendarBaseServiceRequest<string>
        {
            public DeleteRequest(IClientService service, string calendarId) : base(service, "DELETE", "calendars/{calendarId}")
            { CalendarId = calendarId; Add("calendarId", "path"); }
            [RequestParameter("calendarId", RequestParameterType.Path)] public virtual string CalendarId { get; private set; }
        }
    }

    public class ColorsResource
    {
        private readonly IClientService service;
        public ColorsResource(IClientService service) { this.service = service; }

        public virtual GetRequest Get() { return new GetRequest(service); }

        public class GetRequest : CalendarBaseServiceRequest<Colors>
        {
            public GetRequest(IClientService service) : base(service, "GET", "colors") { }
        }
    }
}
