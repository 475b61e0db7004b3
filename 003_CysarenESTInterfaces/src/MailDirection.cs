using System;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Describes the direction of mail traffic
    /// </summary>
    [Flags]
    [Serializable]
    public enum MailDirection
    {
        /// <summary>
        /// No mail traffic
        /// </summary>
        None = 0,
        /// <summary>
        /// Mail coming in
        /// </summary>
        Incoming = 32,
        /// <summary>
        /// Mail going out
        /// </summary>
        Outgoing = 512,
        /// <summary>
        /// Mail going from one recipient to another in the same directory
        /// </summary>
        Internal = 1024
    }
}
