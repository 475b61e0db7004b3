using System;
using System.IO;
using Xunit;
using Msg = Independentsoft.Msg;

public class LicenceTests
{
    [Fact]
    public void OpeningAMessageIsRefusedOnceTheTrialDateIsPast()
    {
        byte[] saved = new Msg.Message().GetBytes();

        // The check behind Open is a trial that ends on 2023-06-30.
        if (DateTime.Now > new DateTime(2023, 6, 30))
        {
            Assert.Throws<ApplicationException>(() => new Msg.Message(new MemoryStream(saved)));
        }
        else
        {
            Assert.NotNull(new Msg.Message(new MemoryStream(saved)));
        }
    }

    [Fact]
    public void SavingRunsThroughTheTrialExpiryCheck()
    {
        // The check behind Save is marked licensed, so it lets the call through on any date.
        TrialExpiryChecker.Check();

        Assert.NotEmpty(new Msg.Message().GetBytes());
    }
}
