/*
 * Abstract base pairing an Id with a Path that each subclass defines.
 */
using System.Xml.Schema;

namespace Independentsoft.Graph
{
    public abstract class OutlookResourceId
    {
        public string Id { set; get; }

        public abstract string Path { get; }
    }
}
