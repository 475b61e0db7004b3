/*
 * Adds a public parameterless constructor to the partial MapiProperty class.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
    public partial class MapiProperty
    {
        /// <summary>
        /// The body is empty, so construction does no setup of its own.
        /// </summary>
        public MapiProperty()
        {
        }
    }
}
