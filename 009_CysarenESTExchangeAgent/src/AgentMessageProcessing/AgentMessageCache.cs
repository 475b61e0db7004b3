using System.Diagnostics;
using System.Runtime.CompilerServices;
using Cysaren.EST.Exchange.Agent.AgentMailObjects;
using Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Collections;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;

namespace Cysaren.EST.Exchange.Agent.AgentMessageProcessing
{
    /// <summary>
    /// Cache to store mails which should not be processed again. The Store near in time to the 
    /// Agent and SMTP Receive agent can trigger the same EndOfDataHandler events for a given mail. 
    /// This cache tries to filter out those mails, to avoid multiple processing of duplicate mails. 
    /// </summary>
    internal static class AgentMessageCache
    {
        #region Methods

        /// <summary>
        /// Adds Exchange message meta data to the Agent cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void AddMailToCache(ExchangeMessageCacheMetaData pMsgCacheMetaData)
        {
            // Entries are keyed by the metadata Key; the stored value is what IsMailDuplicate
            // looks up under the same key.
            ObjectCache.AddItemToCache<ExchangeMessageCacheMetaData>(pMsgCacheMetaData.Key, pMsgCacheMetaData);
        }

        /// <summary>
        /// Checks if mail is present in cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool IsMailDuplicate(ExchangeMessageCacheMetaData pMsgCacheMetaData)
        {
            // A null result means the key was never added or has since been removed, and the mail
            // is treated as first seen.
            var cachedMessage = ObjectCache.GetObject<ExchangeMessageCacheMetaData>(pMsgCacheMetaData.Key);
            if (cachedMessage == null)
            {
                SimpleWindowsEventLog.Write("IsMailDuplicate: First : " + pMsgCacheMetaData.MessageID,
                    EventLogEntryType.Information, true);
                return false;
            }

            SimpleWindowsEventLog.Write("IsMailDuplicate: IN CACHE : " + pMsgCacheMetaData.MessageID,
                EventLogEntryType.Information, true);
            return true;
        }

        /// <summary>
        /// Synchronized on the type, like the other members, so add, check and remove never
        /// interleave.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void RemoveMailFromCache(ExchangeMessageCacheMetaData pMsgCacheMetaData)
        {
            // Called from FinishProcessing so a later delivery with the same key is no longer seen
            // as a duplicate once processing has ended.
            ObjectCache.RemoveItem(pMsgCacheMetaData.Key);
        }

        #endregion
    }
}
