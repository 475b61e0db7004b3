namespace Independentsoft.Webdav.Exchange
{
    public class SearchResultRecord
    {
    }
}
