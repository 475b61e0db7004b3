namespace Independentsoft.Webdav.Exchange
{
    public class Subscription
    {
    }
}
