/*
 * Processing outcome for a message: how its delivery flow continues, a custom SMTP reject response
 * and the result classification.
 */
namespace Cysaren.EST.Interfaces.Shared.WCF.Contracts.WcfMessages.WcfResultMessages {
    using Processing;
    public interface IWcfResultMessage : IWcfMessage  {
        #region Interface properties

        MessageFlowStatus MessageFlowStatus { get; }

        string CustomRejectSmtpResponse { get; }

        MailProcessingResult ProcessingResult { get; }
        #endregion
    }
}
