using System.Collections.Specialized;

namespace Cysaren.Utils
{
    public class StringCollectionEx : StringCollection
    {
    }
}
