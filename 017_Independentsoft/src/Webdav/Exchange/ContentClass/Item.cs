namespace Independentsoft.Webdav.Exchange.ContentClass
{
    public class Item
    {
    }
}
