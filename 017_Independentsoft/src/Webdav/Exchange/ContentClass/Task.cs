namespace Independentsoft.Webdav.Exchange.ContentClass
{
    public class Task : Item
    {
    }
}
