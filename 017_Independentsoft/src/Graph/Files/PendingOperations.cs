namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Indicates that there are no conflict(s) but rather operation(s) that are currently pending on the item.
    /// </summary>
    public class PendingOperations
    {
        private readonly PendingContentUpdate pendingContentUpdate;

        /// <summary>
        /// Indicates that there are pending changes on the DriveItem's content.
        /// </summary>
        public PendingContentUpdate PendingContentUpdate
        {
            get { return pendingContentUpdate; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PendingOperations" /> class.
        /// </summary>
        public PendingOperations()
        {
        }

        /// <summary>
        /// PendingContentUpdate stays null when the response has no pending content change.
        /// </summary>
        internal PendingOperations(Json.Parser.JsonObject e)
        {
            Json.Parser.JsonObject pendingContentUpdateValue = e.GetObjectValue("pendingContentUpdate");

            if (pendingContentUpdateValue != null)
            {
                pendingContentUpdate = new PendingContentUpdate(pendingContentUpdateValue);
            }
        }
    }
}
