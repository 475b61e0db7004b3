using System.IO;
using System.Reflection;
using System.Text;
using Independentsoft.Webdav.Exchange;
using Independentsoft.Webdav.Exchange.Methods;
using Independentsoft.Webdav.Exchange.Recurrence;
using Independentsoft.Webdav.Exchange.Replication;
using Independentsoft.Webdav.Exchange.Sql;
using Xunit;

public class RuleTests
{
    private static readonly PropertyName Subject = new PropertyName("subject", "urn:schemas:httpmail:");
    private static readonly PropertyName Size = new PropertyName("getcontentlength", "DAV:");

    [Fact]
    public void SqlQueryJoinsClausesWithImplicitAndAndKeepsOnlyMeaningfulOperators()
    {
        Where where = new Where();
        where.Add(LogicalOperator.OR);
        where.Add(new Condition(Subject, Operator.Equals, "Budget"));
        where.Add(new Condition(Size, Operator.LessThen, 100));
        where.Add(LogicalOperator.OR);
        where.Add(LogicalOperator.AND);
        where.Add(LogicalOperator.NOT);
        where.Add(new Condition(Size, Operator.GreatThenOrEquals, 10));

        SqlQuery query = new SqlQuery(new Select(new[] { new PropertyName("displayname", "DAV:"), Subject }), new From("http://h/Inbox"), where, new OrderBy(Subject, Order.DESC));

        Assert.Equal("SELECT \"DAV:displayname\", \"urn:schemas:httpmail:subject\" FROM \"http://h/Inbox\" " +
            "WHERE x:urn:schemas:httpmail:subject eq \"Budget\" AND x:DAV:getcontentlength lt 100 OR NOT x:DAV:getcontentlength gte 10 " +
            "ORDER BY \"urn:schemas:httpmail:subject\" DESC", query.ToSql());
    }

    [Fact]
    public void WhereKeepsALeadingNot()
    {
        Where where = new Where();
        where.Add(LogicalOperator.NOT);
        where.Add(new Condition(Subject, Operator.Equals, "Budget"));

        Assert.Equal("WHERE NOT x:urn:schemas:httpmail:subject eq \"Budget\"", where.ToSql());
    }

    [Fact]
    public void SearchBodyCarriesTheQueryInTheSqlElement()
    {
        string body = new SearchMethod().GenerateRequestBody("SELECT \"DAV:displayname\" FROM \"http://h/Inbox\"");

        Assert.Equal("<D:searchrequest xmlns:D=\"DAV:\"><D:sql><![CDATA[SELECT \"DAV:displayname\" FROM \"http://h/Inbox\"]]></D:sql></D:searchrequest>", body);
    }

    [Fact]
    public void WeeklyTaskRecurrenceKeepsItsDaysThroughItsBlob()
    {
        // Monday, Wednesday and Friday.
        TaskRecurrencePattern pattern = new TaskRecurrencePattern { RecurrenceType = RecurrenceType.Weekly, Interval = 1, DayOfWeekMask = (DayOfWeekMask)0x2A, PatternStartDate = new System.DateTime(2024, 3, 4) };

        TaskRecurrencePattern read = new TaskRecurrencePattern(pattern.GetPattern());

        Assert.Equal(RecurrenceType.Weekly, read.RecurrenceType);
        Assert.Equal((DayOfWeekMask)0x2A, read.DayOfWeekMask);
        Assert.Equal(new System.DateTime(2024, 3, 4), read.PatternStartDate);
    }

    [Fact]
    public void MultiStatusParsingKeepsResponsesPropStatsAndValues()
    {
        string xml = "<?xml version=\"1.0\"?><D:multistatus xmlns:D=\"DAV:\" xmlns:e=\"urn:schemas:httpmail:\" xmlns:dt=\"urn:schemas-microsoft-com:datatypes\">" +
            "<D:response><D:href>http://h/a.eml</D:href>" +
            "<D:propstat><D:prop><e:subject>Hi</e:subject><D:resourcetype><D:collection/></D:resourcetype></D:prop><D:status>HTTP/1.1 200 OK</D:status></D:propstat>" +
            "<D:propstat><D:prop><e:to/></D:prop><D:status>HTTP/1.1 404 Not Found</D:status></D:propstat></D:response>" +
            "<D:response><D:href>http://h/b.eml</D:href><D:status>HTTP/1.1 423 Locked</D:status><dt:changetype>delete</dt:changetype></D:response>" +
            "</D:multistatus>";
        MethodInfo parse = typeof(Resource).GetMethod("GetMultiStatus", BindingFlags.NonPublic | BindingFlags.Instance);

        MultiStatus status = (MultiStatus)parse.Invoke(new Resource(), new object[] { new MemoryStream(Encoding.UTF8.GetBytes(xml)) });

        Assert.Equal(2, status.Response.Length);
        Response first = status.Response[0];
        Assert.Equal("http://h/a.eml", first.HRef);
        Assert.Equal(new[] { "HTTP/1.1 200 OK", "HTTP/1.1 404 Not Found" }, System.Array.ConvertAll(first.PropStat, p => p.Status));
        Property[] found = first.PropStat[0].Prop.Property;
        Assert.Equal(new[] { "subject", "resourcetype" }, System.Array.ConvertAll(found, p => p.Name));
        Assert.Equal("Hi", found[0].Value);
        Assert.Contains("collection", found[1].Value);
        Assert.Equal("to", Assert.Single(first.PropStat[1].Prop.Property).Name);

        Response second = status.Response[1];
        Assert.Equal("HTTP/1.1 423 Locked", second.Status);
        Assert.Equal(ChangeType.Deleted, second.ChangeType);
        Assert.Empty(second.PropStat);
    }

    [Fact]
    public void ResourceRunsTheLicenceCheckAndSendsItsTextAsUserAgent()
    {
        // The check in this part is LicenseCheck (a registered build): it passes on any date and
        // sets the text that every request carries as its User-Agent.
        Resource resource = new Resource("http://127.0.0.1:1/");

        Assert.NotEqual("", LicenseCheck.licenseText);
        Assert.Equal(LicenseCheck.licenseText, resource.GetRequest("http://127.0.0.1:1/", "GET").UserAgent);
    }
}
