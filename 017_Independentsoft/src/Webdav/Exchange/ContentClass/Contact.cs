namespace Independentsoft.Webdav.Exchange.ContentClass
{
    public class Contact : Item
    {
    }
}
