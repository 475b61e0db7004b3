/*
 * Room and RoomList implement this to build JSON for updates.
 */
using System.Collections.Generic;

namespace Independentsoft.Graph
{
    public interface IUpdatable
    {
        string ToUpdateJson();

        /// <summary>
        /// An empty list writes every set field; a non-empty list writes only the named fields,
        /// even when null.
        /// </summary>
        string ToUpdateJson(IList<string> propertyNames);
    }
}
