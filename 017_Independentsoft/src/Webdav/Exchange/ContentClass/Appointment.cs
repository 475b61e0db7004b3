namespace Independentsoft.Webdav.Exchange.ContentClass
{
    public class Appointment : Item
    {
    }
}
