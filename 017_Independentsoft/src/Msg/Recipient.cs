using System;

namespace Independentsoft.Msg
{
    /// <summary>
    /// A recipient of a message: its names, addresses, type and keys.
    /// </summary>
    public class Recipient
    {
        private string displayName;
        private string displayName7Bit;
        private string transmitableDisplayName;
        private string emailAddress;
        private string smtpAddress;
        private string addressType;
        private string originatingEmailAddress;
        private string originatingAddressType;
        private RecipientType recipientType;
        private DisplayType displayType;
        private ObjectType objectType;
        private byte[] entryId;
        private byte[] searchKey;
        private byte[] instanceKey;
        private byte[] recordKey;
        private bool responsibility;
        private bool sendRichInfo;
        private int sendInternetEncoding;

        public Recipient()
        {
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string DisplayName7Bit
        {
            get { return displayName7Bit; }
            set { displayName7Bit = value; }
        }

        public string TransmitableDisplayName
        {
            get { return transmitableDisplayName; }
            set { transmitableDisplayName = value; }
        }

        public string EmailAddress
        {
            get { return emailAddress; }
            set { emailAddress = value; }
        }

        public string SmtpAddress
        {
            get { return smtpAddress; }
            set { smtpAddress = value; }
        }

        public string AddressType
        {
            get { return addressType; }
            set { addressType = value; }
        }

        public string OriginatingEmailAddress
        {
            get { return originatingEmailAddress; }
            set { originatingEmailAddress = value; }
        }

        public string OriginatingAddressType
        {
            get { return originatingAddressType; }
            set { originatingAddressType = value; }
        }

        public RecipientType RecipientType
        {
            get { return recipientType; }
            set { recipientType = value; }
        }

        public DisplayType DisplayType
        {
            get { return displayType; }
            set { displayType = value; }
        }

        public ObjectType ObjectType
        {
            get { return objectType; }
            set { objectType = value; }
        }

        public byte[] EntryId
        {
            get { return entryId; }
            set { entryId = value; }
        }

        public byte[] SearchKey
        {
            get { return searchKey; }
            set { searchKey = value; }
        }

        public byte[] InstanceKey
        {
            get { return instanceKey; }
            set { instanceKey = value; }
        }

        public byte[] RecordKey
        {
            get { return recordKey; }
            set { recordKey = value; }
        }

        public bool Responsibility
        {
            get { return responsibility; }
            set { responsibility = value; }
        }

        public bool SendRichInfo
        {
            get { return sendRichInfo; }
            set { sendRichInfo = value; }
        }

        public int SendInternetEncoding
        {
            get { return sendInternetEncoding; }
            set { sendInternetEncoding = value; }
        }
    }
}
