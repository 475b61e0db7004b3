using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Independentsoft.Exchange;
using Xunit;
using Day = Independentsoft.Exchange.DayOfWeek;

/// <summary>The rules the jobs rest on: restrictions, views and recurrence as XML, the readers, and the errors Service raises.</summary>
[Collection("exchange")]
public class RuleTests
{
    private readonly ServerFixture server;

    public RuleTests(ServerFixture server)
    {
        this.server = server;
    }

    // A T read by its own (internal) reader from an element the way a server sends it (types namespace under t:).
    private static T Read<T>(string xml)
    {
        XmlNamespaceManager names = new XmlNamespaceManager(new NameTable());
        names.AddNamespace("t", "http://schemas.microsoft.com/exchange/services/2006/types");
        XmlTextReader reader = new XmlTextReader(xml, XmlNodeType.Element, new XmlParserContext(null, names, null, XmlSpace.None));
        return (T)Activator.CreateInstance(typeof(T), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { reader }, null);
    }

    // What the client sent for a call (the stand-in hands back the last request).
    private string Sent(Action<Service> call)
    {
        call(server.NewService());
        return server.LastRequest();
    }

    [Fact]
    public void RestrictionsNestAndEscapeTheirValues()
    {
        string xml = new And(new IsEqualTo(ItemPropertyPath.Subject, "a&b<c"), new Contains(ItemPropertyPath.Body, "y", ContainmentMode.Substring, ContainmentComparison.IgnoreCase)).ToString();

        Assert.StartsWith("<t:And>", xml);
        Assert.EndsWith("</t:And>", xml);
        Assert.Contains("FieldURI=\"item:Subject\"", xml);
        Assert.Contains("Value=\"a&amp;b&lt;c\"", xml);
        Assert.Contains("ContainmentMode=\"Substring\" Containment=\"IgnoreCase\"", xml);
    }

    // Element and attribute names as the EWS schema has them for FindItem and FindFolder; a page size set
    // through MaxEntriesReturned is sent like one given to the constructor.
    [Fact]
    public void ViewsWriteTheSchemasPagingElements()
    {
        IndexedPageView indexed = new IndexedPageView(5, IndexBasePoint.End);
        indexed.MaxEntriesReturned = 10;
        DateTime start = new DateTime(2026, 3, 2, 10, 0, 0, DateTimeKind.Utc);

        Assert.Contains("<t:IndexedPageItemView MaxEntriesReturned=\"10\" Offset=\"5\" BasePoint=\"End\" />", Sent(s => s.FindItem(StandardFolder.Notes, indexed)));
        Assert.Contains("<t:FractionalPageItemView MaxEntriesReturned=\"50\" Numerator=\"1\" Denominator=\"4\"/>", Sent(s => s.FindItem(StandardFolder.Notes, new FractionalPageView(1, 4, 50))));
        Assert.Contains("CalendarView MaxEntriesReturned=\"5\" StartTime=\"2026-03-02T10:00:00Z\" EndTime=\"2026-03-03T10:00:00Z\"/>", Sent(s => s.FindItem(StandardFolder.Calendar, new CalendarView(start, start.AddDays(1), 5))));
        Assert.Contains("<ContactsView InitialName=\"A&amp;B\" FinalName=\"M\" />", Sent(s => s.FindItem(StandardFolder.Contacts, new ContactsView("A&B", "M"))));
        Assert.Contains("<t:IndexedPageFolderView MaxEntriesReturned=\"2\" Offset=\"0\" BasePoint=\"Beginning\" />", Sent(s => s.FindFolder(StandardFolder.Inbox, new IndexedPageView(0, IndexBasePoint.Beginning, 2))));
    }

    // A request, here with a client time zone in its header, is XML whose prefixes are declared, with the zone's
    // definition as the TimeZoneContext's element.
    [Fact]
    public void RequestWithAClientTimeZoneIsNamespaceWellFormed()
    {
        XmlNamespaceManager names = new XmlNamespaceManager(new NameTable());
        names.AddNamespace("t", "http://schemas.microsoft.com/exchange/services/2006/types");
        XmlTextReader reader = new XmlTextReader("<t:TimeZoneDefinition Id=\"W. Europe Standard Time\"/>", XmlNodeType.Element, new XmlParserContext(null, names, null, XmlSpace.None));
        reader.MoveToContent();
        Service service = server.NewService();
        service.TimeZoneContext = (TimeZoneDefinition)Activator.CreateInstance(typeof(TimeZoneDefinition), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { reader, "TimeZoneDefinition" }, null);

        XmlDocument request = new XmlDocument();
        request.LoadXml(Sent(s => service.FindItem(StandardFolder.Inbox)));

        Assert.Equal("W. Europe Standard Time", request.SelectSingleNode("//t:TimeZoneContext/t:TimeZoneDefinition/@Id", names).Value);
        Assert.NotNull(request.SelectSingleNode("//t:RequestServerVersion", names));
    }

    // The appointment carries the pattern and range as the schema writes them; each reader gives back what was written.
    [Fact]
    public void RecurrencePatternsAndRangesAreWrittenAndReadBack()
    {
        WeeklyRecurrencePattern weekly = new WeeklyRecurrencePattern(2, new List<Day> { Day.Monday, Day.Wednesday });
        EndDateRecurrenceRange until = new EndDateRecurrenceRange(new DateTime(2026, 3, 2), new DateTime(2026, 6, 29));
        Appointment appointment = new Appointment();
        appointment.StartTime = new DateTime(2026, 3, 2, 9, 0, 0, DateTimeKind.Utc);
        appointment.EndTime = appointment.StartTime.AddHours(1);
        appointment.Recurrence = new Recurrence(weekly, until);

        string sent = Sent(s => s.CreateItem(appointment, StandardFolder.Journal));
        WeeklyRecurrencePattern weeklyRead = Read<WeeklyRecurrencePattern>(weekly.ToString());
        EndDateRecurrenceRange untilRead = Read<EndDateRecurrenceRange>(until.ToString());
        NumberedRecurrenceRange countRead = Read<NumberedRecurrenceRange>(new NumberedRecurrenceRange(new DateTime(2026, 3, 2), 10).ToString());

        Assert.Contains("<t:WeeklyRecurrence><t:Interval>2</t:Interval><t:DaysOfWeek>Monday Wednesday</t:DaysOfWeek></t:WeeklyRecurrence>" +
            "<t:EndDateRecurrence><t:StartDate>2026-03-02</t:StartDate><t:EndDate>2026-06-29</t:EndDate></t:EndDateRecurrence>", sent);
        Assert.Equal(2, weeklyRead.Interval);
        Assert.Equal(weekly.Days, weeklyRead.Days);
        Assert.Equal(new[] { until.StartDate, until.EndDate }, new[] { untilRead.StartDate, untilRead.EndDate });
        Assert.Equal(new DateTime(2026, 3, 2), countRead.StartDate);
        Assert.Equal(10, countRead.OccurrenceCount);
    }

    // A relative yearly pattern (as in a time zone's rules) is written and read under the schema's element name.
    [Fact]
    public void RelativeYearlyPatternIsWrittenAndReadUnderTheSchemasName()
    {
        RelativeYearlyRecurrencePattern pattern = new RelativeYearlyRecurrencePattern(Month.October, new List<Day> { Day.Sunday }, DayOfWeekIndex.Last);
        string xml = pattern.ToString();

        Assert.StartsWith("<t:RelativeYearlyRecurrence>", xml);
        Assert.EndsWith("</t:RelativeYearlyRecurrence>", xml);
        RelativeYearlyRecurrencePattern read = ReadWithin<RelativeYearlyRecurrencePattern>(xml);

        Assert.Equal(Month.October, read.Month);
        Assert.Equal(DayOfWeekIndex.Last, read.DayIndex);
        Assert.Equal(pattern.Days, read.Days);
    }

    // Each operation reads its Error response message into the exception's ResponseCode.
    [Fact]
    public void ErrorResponseMessagesRaiseTheirResponseCode()
    {
        Service service = server.NewService();
        ItemId missing = new ItemId("missing");

        Assert.Equal("ErrorItemNotFound", Assert.Throws<ServiceRequestException>(() => service.MoveItem(missing, StandardFolder.Inbox)).ResponseCode);
        Assert.Equal("ErrorItemNotFound", Assert.Throws<ServiceRequestException>(() => service.DeleteItem(missing)).ResponseCode);
        Assert.Equal("ErrorInvalidAttachmentId", Assert.Throws<ServiceRequestException>(() => service.GetAttachment("missing")).ResponseCode);
    }

    // A SOAP fault (HTTP 500) becomes a ServiceRequestException with the fault and its detail; a 401 stays the WebException.
    [Fact]
    public void SoapFaultAndRefusedLoginRaiseTheirExceptions()
    {
        ServiceRequestException fault = Assert.Throws<ServiceRequestException>(() => server.NewService().GetPersona(new ItemId("persona1")));

        Assert.IsType<WebException>(fault.InnerException);
        Assert.Equal("s:Client", fault.FaultCode);
        Assert.Contains("GetPersona", fault.FaultString);
        Assert.Equal("ErrorInternalServerError", fault.ResponseCode);
        Assert.Contains("GetPersona", fault.Message);

        using (ServerFixture guarded = new ServerFixture("ann secret"))
        {
            string url = "http://127.0.0.1:" + guarded.Port + "/EWS/Exchange.asmx";
            WebException refused = Assert.Throws<WebException>(() => new Service(url, new NetworkCredential("ann", "wrong")).FindItem(StandardFolder.Inbox));

            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)refused.Response).StatusCode);
            Assert.Equal(ResponseClass.Success, new Service(url, new NetworkCredential("ann", "secret")).FindItem(StandardFolder.Inbox).ResponseClass);
        }
    }

    // An item attached to an item is listed by GetItem and read back whole by GetAttachment.
    [Fact]
    public void ItemAttachmentIsListedAndReadBackWithItsItem()
    {
        Service service = server.NewService();
        Message inner = new Message();
        inner.Subject = "Inner";
        ItemId id = service.CreateItem(new Message(), StandardFolder.Drafts);

        service.CreateAttachment(new ItemAttachment(inner), id);
        AttachmentInfo listed = service.GetItem(id).Attachments[0];

        Assert.Equal("Inner", Assert.IsType<ItemAttachmentInfo>(listed).Name);
        Assert.Equal("Inner", ((ItemAttachment)service.GetAttachment(listed.Id)).Item.Subject);
    }

    // ParentId of a post (through the stand-in) and of the meeting messages a server delivers (a MeetingCancellation
    // is read up to a hidden-string end tag, a placeholder that never comes, so it is not read here).
    [Fact]
    public void PostsAndMeetingMessagesKnowTheirFolder()
    {
        Service service = server.NewService();
        string xml = "<t:{0}><t:ItemId Id=\"m1\" ChangeKey=\"1\"/><t:ParentFolderId Id=\"inbox\" ChangeKey=\"1\"/></t:{0}>";

        ItemId post = service.CreateItem(new Post("Notice"), StandardFolder.PublicFoldersRoot);

        Assert.Equal("publicfoldersroot", service.GetItem(post).ParentId.Id);
        Assert.Equal("inbox", Read<MeetingMessage>(string.Format(xml, "MeetingMessage")).ParentId.Id);
        Assert.Equal("inbox", Read<MeetingRequest>(string.Format(xml, "MeetingRequest")).ParentId.Id);
    }

    // A reader that does not stop at its element's end reads on and, at the end of the input, never returns.
    private static T ReadWithin<T>(string xml)
    {
        System.Threading.Tasks.Task<T> reading = System.Threading.Tasks.Task.Run(() => Read<T>(xml));

        Assert.True(reading.Wait(TimeSpan.FromSeconds(10)), typeof(T).Name + " was not read to its end");
        return reading.Result;
    }

    // The response objects of a message (a tentative accept, a reply with its new body) end at their own end
    // tags, and the message's later fields are read.
    [Fact]
    public void ResponseObjectsOfAMessageAreReadToTheirEnd()
    {
        Message message = ReadWithin<Message>("<t:Message><t:ResponseObjects><t:TentativelyAcceptItem/>" +
            "<t:ReplyToItem><t:NewBodyContent BodyType=\"Text\">Thanks</t:NewBodyContent></t:ReplyToItem></t:ResponseObjects>" +
            "<t:Subject>Plans</t:Subject></t:Message>");

        Assert.Equal(2, message.ResponseItems.Count);
        Assert.IsType<TentativelyAcceptItem>(message.ResponseItems[0]);
        Assert.Equal("Thanks", ((ReplyItem)message.ResponseItems[1]).NewBody.Text);
        Assert.Equal("Plans", message.Subject);
    }

    // A reply-all response object ends at its own end tag as well.
    [Fact]
    public void ReplyAllResponseObjectOfAMessageIsReadToItsEnd()
    {
        Message message = ReadWithin<Message>("<t:Message><t:ResponseObjects>" +
            "<t:ReplyAllToItem><t:NewBodyContent BodyType=\"Text\">To all</t:NewBodyContent></t:ReplyAllToItem><t:ForwardItem/></t:ResponseObjects>" +
            "<t:Subject>Plans</t:Subject></t:Message>");

        Assert.Equal(2, message.ResponseItems.Count);
        Assert.Equal("To all", Assert.IsType<ReplyAllItem>(message.ResponseItems[0]).NewBody.Text);
        Assert.Equal("Plans", message.Subject);
    }

    // An inbox rule with conditions and exceptions, as GetInboxRules answers it, is read to its actions.
    [Fact]
    public void RuleWithConditionsAndExceptionsIsReadToItsActions()
    {
        Rule rule = ReadWithin<Rule>("<t:Rule><t:DisplayName>News</t:DisplayName>" +
            "<t:Conditions><t:ContainsSubjectStrings><t:String>news</t:String></t:ContainsSubjectStrings></t:Conditions>" +
            "<t:Exceptions><t:ContainsSubjectStrings><t:String>draft</t:String></t:ContainsSubjectStrings></t:Exceptions>" +
            "<t:Actions><t:Delete>true</t:Delete></t:Actions></t:Rule>");

        Assert.Equal("News", rule.DisplayName);
        Assert.Equal(new[] { "draft" }, rule.Exceptions.ContainsSubjectStrings);
        Assert.True(rule.Actions.Delete);
    }

    // xs:dateTime values of a post reply come back as sent (not as the time they were read).
    [Fact]
    public void PostReplyDatesAreReadBackAsSent()
    {
        Service service = server.NewService();
        PostReplyItem reply = new PostReplyItem(service.CreateItem(new Post("Question"), StandardFolder.PublicFoldersRoot));
        reply.RetentionDate = new DateTime(2027, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        ItemId id = service.CreateItem(reply, StandardFolder.PublicFoldersRoot);

        Assert.Equal(reply.RetentionDate, service.GetItem(id).RetentionDate.ToUniversalTime());
    }

    // Values a reader once kept under names of its own reach their properties: a post's and a message's policy
    // tag (sent from RetentionTag as well), a task's attachments.
    [Fact]
    public void PolicyTagAndTaskAttachmentsReachTheirProperties()
    {
        Service service = server.NewService();
        Post post = new Post("Tagged");
        Message message = new Message();
        post.RetentionTag = message.RetentionTag = new RetentionTag("tag1", true);
        ItemId task = service.CreateItem(new Task(), StandardFolder.Drafts);
        service.CreateAttachment(new FileAttachment(new byte[] { 1 }, "a.bin"), task);

        Assert.Equal("tag1", service.GetItem(service.CreateItem(post, StandardFolder.PublicFoldersRoot)).RetentionTag.Value);
        Assert.Equal("tag1", service.GetItem(service.CreateItem(message, StandardFolder.Drafts)).RetentionTag.Value);
        Assert.Single(service.GetItem(task).Attachments);
    }

    // A folder read with its hidden flag sends that flag once when created again, and false once it is cleared.
    [Fact]
    public void FolderReadAsHiddenSendsItsFlagOnce()
    {
        string xml = "<t:Folder><t:DisplayName>Quiet</t:DisplayName><t:ExtendedProperty><t:ExtendedFieldURI PropertyTag=\"0x10f4\" PropertyType=\"Boolean\"/>" +
            "<t:Value>true</t:Value></t:ExtendedProperty></t:Folder>";
        Folder hidden = Read<Folder>(xml);
        Folder shown = Read<Folder>(xml);
        shown.IsHidden = false;

        string sentHidden = Sent(s => s.CreateFolderPath(new List<Folder> { hidden }, StandardFolder.Inbox));
        string sentShown = Sent(s => s.CreateFolderPath(new List<Folder> { shown }, StandardFolder.Inbox));

        Assert.Single(Regex.Matches(sentHidden, "PropertyTag=\"0x10f4\""));
        Assert.Single(Regex.Matches(sentShown, "PropertyTag=\"0x10f4\""));
        Assert.Contains("<t:Value>false</t:Value>", sentShown);
    }

    // An upload item made from a stream that hands out its bytes a few at a time (as a network stream does) holds them all.
    [Fact]
    public void UploadItemReadsAStreamGivenInPieces()
    {
        string mime = "Subject: Pieces\r\n\r\nBody text\r\n";

        Assert.Equal(Convert.ToBase64String(Encoding.ASCII.GetBytes(mime)), new UploadItem(new TrickleStream(Encoding.ASCII.GetBytes(mime))).Data);
    }

    // An autodiscover protocol block gives each control-panel link from its own element (retention tags from
    // EcpUrl-ret, email aggregation from EcpUrl-aggr), not from a neighbour's; a web protocol block reports type Web.
    [Fact]
    public void AutodiscoverProtocolReadsEachControlPanelLinkFromItsElement()
    {
        string block = "<{0} xmlns=\"http://schemas.microsoft.com/exchange/2010/Autodiscover\"><Protocol><EcpUrl-extinst>ext</EcpUrl-extinst>" +
            "<EcpUrl-tm>team</EcpUrl-tm><EcpUrl-ret>ret</EcpUrl-ret><EcpUrl-aggr>aggr</EcpUrl-aggr></Protocol></{0}>";
        Independentsoft.Exchange.Autodiscover.ExchangeProtocol inside = Read<Independentsoft.Exchange.Autodiscover.InternalAccess>(string.Format(block, "InternalAccess")).ExchangeProtocol;
        Independentsoft.Exchange.Autodiscover.ExchangeProtocol outside = Read<Independentsoft.Exchange.Autodiscover.ExternalAccess>(string.Format(block, "ExternalAccess")).ExchangeProtocol;

        Assert.Equal(new[] { "ret", "aggr" }, new[] { inside.ExchangeControlPanelRetentionTagsUrl, inside.ExchangeControlPanelEmailAggregationUrl });
        Assert.Equal("ret", outside.ExchangeControlPanelRetentionTagsUrl);
        Assert.Equal(Independentsoft.Exchange.Autodiscover.ProtocolType.Web, Read<Independentsoft.Exchange.Autodiscover.InternalAccess>(
            "<InternalAccess xmlns=\"http://schemas.microsoft.com/exchange/2010/Autodiscover\"><Protocol><Type>WEB</Type></Protocol></InternalAccess>").WebProtocol.Type);
    }

    // An attributed extended property (as a persona carries it) is read with its property and attributions, to its own end.
    [Fact]
    public void AttributedExtendedPropertyIsReadWithItsValue()
    {
        ExtendedPropertyAttributedValue read = ReadWithin<ExtendedPropertyAttributedValue>("<t:ExtendedPropertyAttributedValue><t:Value>" +
            "<t:ExtendedFieldURI PropertyTag=\"0x3a45\" PropertyType=\"String\"/><t:Value>Dr.</t:Value></t:Value>" +
            "<t:Attributions><t:Attribution>0</t:Attribution></t:Attributions></t:ExtendedPropertyAttributedValue>");

        Assert.Equal("Dr.", read.Value.Value);
        Assert.Equal(0x3a45, ((PropertyTag)read.Value.PropertyPath).Tag);
        Assert.Equal(new[] { "0" }, read.Attributions);
    }
}
