/*
 * Defines named constants for security-related properties, each a PropertyName pairing a local
 * name with the namespace "urn:schemas:exchangeapplication:". The static constructor builds all
 * fifteen fields on first access to the type. The namespace matches ExchangeProperty, but none of
 * the names here repeat a name declared there, so the two classes together form one set of
 * distinct names in that namespace.
 */
namespace Independentsoft.Webdav.Exchange.Properties
{
    public class ExchangeSecurityProperty
    {
        public static readonly PropertyName AdminDescriptor;
        public static readonly PropertyName Creator;
        public static readonly PropertyName Descriptor;
        public static readonly PropertyName LastModifier;
        public static readonly PropertyName OriginalAuthor;
        public static readonly PropertyName OriginalSender;
        public static readonly PropertyName OriginalSentRepresenting;
        public static readonly PropertyName Originator;
        public static readonly PropertyName ReadReceiptFrom;
        public static readonly PropertyName ReceivedBy;
        public static readonly PropertyName ReceivedRepresenting;
        public static readonly PropertyName ReportDestination;
        public static readonly PropertyName ReportFrom;
        public static readonly PropertyName Sender;
        public static readonly PropertyName SentRepresenting;
        static ExchangeSecurityProperty()
        {
            // Assignment order differs from declaration order but does not matter, since no line
            // reads another field. Each first argument matches its field name exactly; for
            // example, OriginalSentRepresenting passes "OriginalSentRepresenting".
            AdminDescriptor = new PropertyName("AdminDescriptor", "urn:schemas:exchangeapplication:");
            ReportFrom = new PropertyName("ReportFrom", "urn:schemas:exchangeapplication:");
            ReportDestination = new PropertyName("ReportDestination", "urn:schemas:exchangeapplication:");
            Descriptor = new PropertyName("Descriptor", "urn:schemas:exchangeapplication:");
            ReceivedRepresenting = new PropertyName("ReceivedRepresenting", "urn:schemas:exchangeapplication:");
            ReceivedBy = new PropertyName("ReceivedBy", "urn:schemas:exchangeapplication:");
            OriginalSender = new PropertyName("OriginalSender", "urn:schemas:exchangeapplication:");
            OriginalSentRepresenting = new PropertyName("OriginalSentRepresenting", "urn:schemas:exchangeapplication:");
            OriginalAuthor = new PropertyName("OriginalAuthor", "urn:schemas:exchangeapplication:");
            Sender = new PropertyName("Sender", "urn:schemas:exchangeapplication:");
            ReadReceiptFrom = new PropertyName("ReadReceiptFrom", "urn:schemas:exchangeapplication:");
            LastModifier = new PropertyName("LastModifier", "urn:schemas:exchangeapplication:");
            Creator = new PropertyName("Creator", "urn:schemas:exchangeapplication:");
            Originator = new PropertyName("Originator", "urn:schemas:exchangeapplication:");
            // SentRepresenting is the last field assigned; a field added above without a line here
            // would stay null.
            SentRepresenting = new PropertyName("SentRepresenting", "urn:schemas:exchangeapplication:");
        }
    }
}
