/*
 * Holds a workbook session's id and whether its changes persist. The internal constructor reads
 * both once from JSON and they are exposed read-only. The public constructor leaves them null and
 * false.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class WorkbookSessionInfo
    {
        private readonly string id;
        private readonly bool persistChanges;

        public string Id
        {
            get
            {
                return id;
            }
        }

        public bool PersistChanges
        {
            get
            {
                return persistChanges;
            }
        }

        public WorkbookSessionInfo()
        {
        }

        internal WorkbookSessionInfo(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            persistChanges = jsonObject.GetBooleanValue("persistChanges");
        }
    }
}
