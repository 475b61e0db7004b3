// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum MessageTrackingEventDescription
	{
		DelayedAfterTransferToPartnerOrg,
		Delivered,
		Expanded,
		FailedGeneral,
		FailedModeration,
		FailedTransportRules,
		Forwarded,
		MessageDefer,
		MovedToFolderByInboxRule,
		NotRead,
		Pending,
		PendingModeration,
		QueueRetry,
		QueueRetryNoRetryTime,
		Read,
		Resolved,
		RulesCc,
		SmtpReceive,
		SmtpSend,
		SmtpSendCrossForest,
		SmtpSendCrossSite,
		Submitted,
		TransferredToForeignOrg,
		TransferredToLegacyExchangeServer,
		TransferredToPartnerOrg
	}
}
