/*
 * Implicitly numbered 0 to 6, so Undefined is the default value.
 */
namespace Cysaren.EST.Interfaces.Shared.Processing {
    public enum MailProcessingResult {
        Undefined,
        Failed,
        Success,
        Skipped,
        Blocked,
        Reprocess,
        ActionRequired
    }
}
