using System;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Describes how the message was retrieved from the Exchange Server and to which archive it was imported.
    /// </summary>
    public enum MessageSource
    {
        /// <summary>
        /// Numeric values are fixed explicitly, so existing members must keep the values they have.
        /// </summary>
        ExchangeReceived = 0,
        ExchangeReceivedOWA = 1,
        ExchangeReceivedOutlook = 2,
        FileImport = 3,
        ExchangeImport = 4,

        /// <summary>
        /// hMail is no longer supported and value is only kept for de-serialization purposes, see EST-3741.
        /// </summary>
        [Obsolete("hMail is no longer supported and value is only kept for de-serialization purposes, see EST-3741.")]
        hMailReceived = 5
    }
}
