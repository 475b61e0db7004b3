namespace Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Collections
{
    /// <summary>
    /// all objects that should be cached in the ObjectCache class
    /// have to implement this method.
    /// </summary>
    public interface ICacheObject
    {
        /// <summary>
        /// Cache key used by ObjectCache; must be non-null and unique among cached items.
        /// </summary>
        string Key { get; }
    }

}
