/*
 * Origin of a message being processed; values are spaced by ten, and FileImport's hex 0x14 is
 * likewise 20, so 10 to 60 form even steps.
 */
namespace Cysaren.EST.Interfaces.Shared.Processing {
    public enum MessageProcessingSource {
        None = 0,
        OwaImport = 10,
        FileImport = 0x14,
        Exchange = 40,
        [System.Obsolete("hMail is no longer supported and value is only kept for de-serialization purposes, see EST-3741.")]
        HMail = 50,
        [System.Obsolete("E-MailRelay is no longer used; the mode was repurposed as Archive Access Only. Value 60 is kept for backward compatibility / de-serialization purposes, see ArchiveAccessOnlyMode plan.")]
        EMailRelay = 60,
    }
}
