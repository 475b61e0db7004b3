namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Provides information about a drive's storage space quota.
    /// </summary>
    public class Quota
    {
        private readonly long total;
        private readonly long used;
        private readonly long remaining;
        private readonly long deleted;
        private readonly StorageSpaceState state;
        private readonly StoragePlanInformation storagePlanInformation;

        /// <summary>
        /// Gets the total quota (in bytes).
        /// </summary>
        public long Total
        {
            get { return total; }
        }

        /// <summary>
        /// Gets the used quota (in bytes). This value may not be updated immediately after changes.
        /// </summary>
        public long Used
        {
            get { return used; }
        }

        /// <summary>
        /// Gets the remaining quota (in bytes). This value may not be updated immediately after changes.
        /// </summary>
        public long Remaining
        {
            get { return remaining; }
        }

        /// <summary>
        /// Gets the quota that has been consumed by files in the recycle bin. This value may not be updated immediately after changes.
        /// </summary>
        public long Deleted
        {
            get { return deleted; }
        }

        /// <summary>
        /// Gets the state of the storage space.
        /// </summary>
        public StorageSpaceState State
        {
            get { return state; }
        }

        /// <summary>
        /// Gets details for the storageplan available on a drive resource.
        /// </summary>
        public StoragePlanInformation StoragePlanInformation
        {
            get { return storagePlanInformation; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Quota" /> class.
        /// </summary>
        public Quota()
        {
        }

        /// <summary>
        /// The long values default to the getter's result for missing keys, so a zero cannot be
        /// told apart from an absent key. Remaining is read as sent, not computed from Total minus
        /// Used.
        /// </summary>
        internal Quota(Json.Parser.JsonObject e)
        {
            total = e.GetLongValue("total");
            used = e.GetLongValue("used");
            remaining = e.GetLongValue("remaining");
            deleted = e.GetLongValue("deleted");
            string quotaStateValue = e.GetStringValue("state");

            // State keeps its enum default when the key is absent.
            if (quotaStateValue != null)
            {
                state = StringHelper.GetStorageSpaceState(quotaStateValue);
            }

            Json.Parser.JsonObject storagePlanInformationValue = e.GetObjectValue("storagePlanInformation");

            if (storagePlanInformationValue != null)
            {
                storagePlanInformation = new StoragePlanInformation(storagePlanInformationValue);
            }
        }
    }
}
