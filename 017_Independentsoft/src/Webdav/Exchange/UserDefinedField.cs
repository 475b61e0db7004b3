namespace Independentsoft.Webdav.Exchange
{
    public class UserDefinedField
    {
    }
}
