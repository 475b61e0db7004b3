namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Identifies a shared item by its share ID or token.
    /// </summary>
    public class ShareId : ResourceId
    {
        /// <summary>
        /// Creates a new instance of the ShareId class.
        /// </summary>
        /// <param name="id">The share's ID or token.</param>
        public ShareId(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Computed from Id on each read; a null Id yields only the prefix, since string
        /// concatenation treats null as empty.
        /// </summary>
        public override string Path
        {
            get
            {
                return "/shares/" + Id;
            }
        }
    }
}
