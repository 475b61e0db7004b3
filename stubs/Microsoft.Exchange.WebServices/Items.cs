// Stand-in for the EWS Managed API's item types (the package is not served): part 003 names them
// in the documentation of ExchangeConvertException only.
namespace Microsoft.Exchange.WebServices.Data
{
    public class Appointment
    {
    }

    public class MeetingMessage
    {
    }
}
