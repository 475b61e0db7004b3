using System;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Create an outlook category in the user's mailbox.
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when category parameter is null.</exception>
        public async Task<OutlookCategory> CreateOutlookCategoryAsync(OutlookCategory category)
        {
            // A default UserId sends the request for the signed-in user's own mailbox, as the
            // summary describes.
            return await CreateOutlookCategory(category, new Users.UserId()).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
}
