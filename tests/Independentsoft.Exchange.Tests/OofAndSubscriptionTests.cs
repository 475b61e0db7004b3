using System;
using Independentsoft.Exchange;
using Xunit;

[Collection("exchange")]
public class OofAndSubscriptionTests
{
    private readonly ServerFixture server;

    public OofAndSubscriptionTests(ServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void OutOfOfficeSetForAMailboxIsReadBack()
    {
        Service service = server.NewService();
        OutOfOffice settings = new OutOfOffice(OutOfOfficeState.Scheduled);
        settings.ExternalAudience = ExternalAudience.Known;
        settings.Duration = new TimeDuration(new DateTime(2026, 7, 1, 0, 0, 0, DateTimeKind.Utc), new DateTime(2026, 7, 15, 0, 0, 0, DateTimeKind.Utc));
        settings.InternalReply = new ReplyBody("Away until the 15th.", "en");

        service.SetOutOfOffice(settings, "ann@example.com");
        OutOfOfficeResponse response = service.GetOutOfOffice("ann@example.com");

        Assert.Equal(OutOfOfficeState.Scheduled, response.OutOfOffice.State);
        Assert.Equal(ExternalAudience.Known, response.ExternalAudience);
        Assert.Equal(settings.Duration.EndTime, response.OutOfOffice.Duration.EndTime.ToUniversalTime());
        Assert.Equal("Away until the 15th.", response.OutOfOffice.InternalReply.Message);
        Assert.Equal(OutOfOfficeState.Disabled, service.GetOutOfOffice("bob@example.com").OutOfOffice.State);
    }

    // The response class sits on the ResponseMessage; an error there must reach the caller.
    [Fact]
    public void OutOfOfficeWithoutAnAddressRaisesTheServersError()
    {
        ServiceRequestException error = Assert.Throws<ServiceRequestException>(() => server.NewService().GetOutOfOffice(new EmailAddress(null, "Ann")));

        Assert.Equal("No mailbox address.", error.Message);
    }

}
