using System;

namespace Cysaren.RedisClients.Clients.SpecificImplementations.MailCaching.Interfaces
{
    /// <summary>
    /// Mail content cache shared by the agents and the mail processing service, keyed by the
    /// message's EstMailID.
    /// </summary>
    public interface IMailCacheCreatorClient : IDisposable
    {
        void Connect(string pPassword);

        /// <summary>Stores the content under the mail ID; it expires after pTimeToLive.</summary>
        void Store(Guid pEstMailID, byte[] pMailContent, TimeSpan pTimeToLive);

        /// <summary>The content stored under the mail ID, or null when there is none.</summary>
        byte[] Retrieve(Guid pEstMailID);

        void Remove(Guid pEstMailID);
    }
}
