using System;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Serializable, so renaming or reordering members can break data already stored with these
    /// values.
    /// </summary>
    [Serializable]
    public enum ArchiveClientType
    {
        /// <summary>
        /// Defines that the Client is a Main GUI Client
        /// </summary>
        MainGui,
        /// <summary>
        /// Defines that the Client is an Outlook Addin
        /// </summary>
        OlAddin
    }
}
