using System;
using System.Collections.Specialized;
using System.IO;

namespace Cysaren.EST.Interfaces.AgentExchangeMessage
{
    /// <summary>
    /// Wraps a message handled by an Exchange transport agent, so archiving code sees only this
    /// interface and not the Exchange types.
    /// </summary>
    public interface IExchangeAgentDataWrapper
    {
        /// <summary>
        /// Gets the time and date the message was delivered to the server, in Coordinated Universal Time (UTC).
        /// </summary>
        DateTime DateTimeReceived { get; }

        /// <summary>
        /// Gets the email address of the message sender.
        /// </summary>
        string FromAddress { get; }

        /// <summary>
        /// Gets the message class of the message being transported.
        /// </summary>
        string MapiMessageClass { get; }

        /// <summary>
        /// Indicates whether the message sender has completed the step by step authentication process.
        /// </summary>
        bool IsSenderAuthenticated { get; }

        /// <summary>
        /// Gets the message identifier of the message being transported.
        /// </summary>
        string MessageId { get; }

        /// <summary>
        /// Size of the MimeStream.
        /// </summary>
        int MimeStreamLength { get; }

        /// <summary>
        /// Contains the recipients of the message, including To, Cc, and Bcc recipients. Readonly property. Use RecipientsAdd() and 
        /// RecipientsClear() to add more recipients.
        /// </summary>
        StringCollection Recipients { get; }

        /// <summary>
        /// Gets the method in which the message arrived for SMTP. For message submission, this is the address and port the message was 
        /// sent from. For message relay, this is the IP address and port of the computer that delivered the message to this connector.
        /// </summary>
        string RemoteEndPointAddress { get; }

        /// <summary>
        /// Gets the date and time that the message was sent. This value is defined in RFC 2822.
        /// </summary>
        DateTime SentTime { get; }

        /// <summary>
        /// Gets the subject of the current message. This value is defined in RFC 2822.
        /// </summary>
        string Subject { get; }

        /// <summary>
        /// gets a stream of the Mime stream.
        /// </summary>
        Stream GetMimeReadStream();

        /// <summary>
        /// Returns a stream for writing the message MIME content. Paired with GetMimeReadStream,
        /// which reads the same content.
        /// </summary>
        Stream GetMimeWriteStream();

        /// <summary>
        /// Determines whether a property is present in the message and has the specified value. This method is case insensitive.
        /// </summary>
        /// <param name="pName">The name of the property to look for (case-insensitive).</param>
        /// <param name="pValue">The required value of the property that was found (case-insensitive).</param>
        /// <returns>True if the message contains any context properties with the specified name and value, otherwise false.</returns>
        bool MailPropertiesContains(string pName, string pValue);

        /// <summary>
        /// Determines whether an agent property is present in the message and has the specified value. Agent properties are accessed by 
        /// using the namespace '\ExchangeTransport\Agent'. Agent properties are case-insensitive.
        /// </summary>
        /// <param name="pKey">The key of the agent property to look for (the namespace must be included).</param>
        /// <returns>True if the message contains any context properties with the specified key, otherwise false.</returns>
        bool MailPropertiesContainsKey(string pKey);

        /// <summary>
        /// Adds the specified agent property to the message. Agent properties are accessed by using the namespace '\ExchangeTransport\Agent'. 
        /// Agent properties are case-insensitive.
        /// </summary>
        /// <param name="pName">The name of the property.</param>
        /// <param name="pValue">The value of the property.</param>
        void MailPropertyAdd(string pName, string pValue);

        /// <summary>
        /// Adds a recipient to the RecipientL property.
        /// </summary>
        /// <param name="pRecipient">Recipient email address.</param>
        void RecipientsAdd(string pRecipient);

        /// <summary>
        /// Removes all recipients from the RecipientL property.
        /// </summary>
        void RecipientsClear();

        /// <summary>
        /// Defers response of message submission until later.
        /// </summary>
        /// <param name="pStatusCode">The status code as defined in SMTP.</param>
        /// <param name="pEnhancedStatusCode">The enhanced status code.</param>
        /// <param name="pStatusText">The responding text that is sent along with this status code. Use this parameter if you want to 
        /// specify a custom error message.</param>
        void RejectMessage(string pStatusCode, string pEnhancedStatusCode, string[] pStatusText);
    }
}
