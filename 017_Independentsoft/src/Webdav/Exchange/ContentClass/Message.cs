namespace Independentsoft.Webdav.Exchange.ContentClass
{
    public class Message : Item
    {
    }
}
