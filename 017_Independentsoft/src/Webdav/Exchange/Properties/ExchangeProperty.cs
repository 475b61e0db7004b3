using System;

namespace Independentsoft.Webdav.Exchange.Properties
{
    /// <summary>
    /// Unlike DocumentProperty, this class has no base type, so only the fields declared here are
    /// reachable through it, and it has no instance members to create.
    /// </summary>
    public class ExchangeProperty
    {
        /// <summary>
        /// The declarations are kept in alphabetical order, while the assignments in the static
        /// constructor follow a different order. To find where a field gets its value, search by
        /// name rather than by position.
        /// </summary>
        public static readonly PropertyName AddressBookDisplayName;
        public static readonly PropertyName AdminFolderDescription;
        public static readonly PropertyName Alias;
        public static readonly PropertyName AltRecipient;
        public static readonly PropertyName Archive;
        public static readonly PropertyName Companies;
        public static readonly PropertyName ContentExpiryAgeLimit;
        public static readonly PropertyName ContentState;
        public static readonly PropertyName DeletedItemFlags;
        public static readonly PropertyName DeletedItemsAgeLimit;
        public static readonly PropertyName DelivContLength;
        public static readonly PropertyName DeliverAndRedirect;
        public static readonly PropertyName DeliveryReportRequested;
        public static readonly PropertyName DisablePerUserRead;
        public static readonly PropertyName EnableReminders;
        /// <summary>
        /// ExtensionAttribute1 through ExtensionAttribute10 are ten separate fields, not an array,
        /// so code cannot pick one by index; the digit is part of each name string, for example
        /// ExtensionAttribute7 passes "ExtensionAttribute7".
        /// </summary>
        public static readonly PropertyName ExtensionAttribute1;
        public static readonly PropertyName ExtensionAttribute2;
        public static readonly PropertyName ExtensionAttribute3;
        public static readonly PropertyName ExtensionAttribute4;
        public static readonly PropertyName ExtensionAttribute5;
        public static readonly PropertyName ExtensionAttribute6;
        public static readonly PropertyName ExtensionAttribute7;
        public static readonly PropertyName ExtensionAttribute8;
        public static readonly PropertyName ExtensionAttribute9;
        public static readonly PropertyName ExtensionAttribute10;
        public static readonly PropertyName FolderSize;
        public static readonly PropertyName FreeBusyPublishAmount;
        public static readonly PropertyName HardLinkList;
        public static readonly PropertyName HomeMDB;
        public static readonly PropertyName LongDateFormat;
        public static readonly PropertyName MDBOverHardQuotaLimit;
        public static readonly PropertyName MDBOverQuotaLimit;
        public static readonly PropertyName MDBStorageQuota;
        public static readonly PropertyName MDBUseDefaults;
        /// <summary>
        /// MID is used as it stands; its string is the same three letters.
        /// </summary>
        public static readonly PropertyName MID;
        public static readonly PropertyName MileAge;
        public static readonly PropertyName NoAging;
        public static readonly PropertyName NTSecurityDescriptor;
        public static readonly PropertyName OriginalDate;
        public static readonly PropertyName OriginalDisplayBCC;
        public static readonly PropertyName OriginalDisplayCC;
        public static readonly PropertyName OriginalDisplayTo;
        public static readonly PropertyName OriginalSenderName;
        public static readonly PropertyName OriginalSubject;
        public static readonly PropertyName OutlookFolderClass;
        public static readonly PropertyName OutlookMessageClass;
        public static readonly PropertyName PatternEnd;
        public static readonly PropertyName PatternStart;
        public static readonly PropertyName PermanentUrl;
        public static readonly PropertyName PublicDelegates;
        public static readonly PropertyName PublicFoldereMailAddress;
        public static readonly PropertyName PublishInAddressBook;
        public static readonly PropertyName ReceiptTime;
        public static readonly PropertyName RecipientLimit;
        public static readonly PropertyName ReminderInterval;
        public static readonly PropertyName ReplicationMessagePriority;
        public static readonly PropertyName ReplicationSchedule;
        public static readonly PropertyName ReplicationStyle;
        public static readonly PropertyName Sensitivity;
        public static readonly PropertyName ShortDateFormat;
        /// <summary>
        /// This field's name is used as it stands, and the string passed for it repeats it exactly,
        /// so lookups send "StorageQuotaIssueQarningLimit".
        /// </summary>
        public static readonly PropertyName StorageQuotaIssueQarningLimit;
        public static readonly PropertyName TargetAddress;
        public static readonly PropertyName TextEncodedOrAddress;
        public static readonly PropertyName TimeFormat;
        public static readonly PropertyName TimeZone;
        public static readonly PropertyName WeekStartDay;
        public static readonly PropertyName WorkDayEndTime;
        public static readonly PropertyName WorkDays;
        public static readonly PropertyName WorkDayStartTime;
        public static readonly PropertyName YomiFirstName;
        public static readonly PropertyName YomiLastName;
        public static readonly PropertyName YomiOrganization;
        /// <summary>
        /// The runtime runs this explicit static constructor once, before the first read of any
        /// field in this class. If one PropertyName construction threw, the whole type would fail
        /// with TypeInitializationException and no field, even one assigned earlier, could be used.
        /// </summary>
        static ExchangeProperty()
        {
            // Every assignment repeats the namespace literal instead of using a shared constant,
            // so a search for "urn:schemas:exchangeapplication:" finds every property in this
            // namespace, including the ones in ExchangeSecurityProperty.
            AddressBookDisplayName = new PropertyName("AddressBookDisplayName", "urn:schemas:exchangeapplication:");
            HomeMDB = new PropertyName("HomeMDB", "urn:schemas:exchangeapplication:");
            LongDateFormat = new PropertyName("LongDateFormat", "urn:schemas:exchangeapplication:");
            MDBOverHardQuotaLimit = new PropertyName("MDBOverHardQuotaLimit", "urn:schemas:exchangeapplication:");
            TimeZone = new PropertyName("TimeZone", "urn:schemas:exchangeapplication:");
            WeekStartDay = new PropertyName("WeekStartDay", "urn:schemas:exchangeapplication:");
            WorkDayEndTime = new PropertyName("WorkDayEndTime", "urn:schemas:exchangeapplication:");
            AdminFolderDescription = new PropertyName("AdminFolderDescription", "urn:schemas:exchangeapplication:");
            Alias = new PropertyName("Alias", "urn:schemas:exchangeapplication:");
            AltRecipient = new PropertyName("AltRecipient", "urn:schemas:exchangeapplication:");
            ContentState = new PropertyName("ContentState", "urn:schemas:exchangeapplication:");
            DeletedItemFlags = new PropertyName("DeletedItemFlags", "urn:schemas:exchangeapplication:");
            DeletedItemsAgeLimit = new PropertyName("DeletedItemsAgeLimit", "urn:schemas:exchangeapplication:");
            // The ExtensionAttribute fields are assigned out of numeric order (8, 9, 10, then 5,
            // 6, 7, then 2, 3, 4, with 1 much later). This is harmless because each line only
            // builds a new object and reads no other field.
            ExtensionAttribute8 = new PropertyName("ExtensionAttribute8", "urn:schemas:exchangeapplication:");
            ExtensionAttribute9 = new PropertyName("ExtensionAttribute9", "urn:schemas:exchangeapplication:");
            ExtensionAttribute10 = new PropertyName("ExtensionAttribute10", "urn:schemas:exchangeapplication:");
            ReplicationMessagePriority = new PropertyName("ReplicationMessagePriority", "urn:schemas:exchangeapplication:");
            ReplicationSchedule = new PropertyName("ReplicationSchedule", "urn:schemas:exchangeapplication:");
            ReplicationStyle = new PropertyName("ReplicationStyle", "urn:schemas:exchangeapplication:");
            WorkDays = new PropertyName("WorkDays", "urn:schemas:exchangeapplication:");
            WorkDayStartTime = new PropertyName("WorkDayStartTime", "urn:schemas:exchangeapplication:");
            YomiFirstName = new PropertyName("YomiFirstName", "urn:schemas:exchangeapplication:");
            ExtensionAttribute5 = new PropertyName("ExtensionAttribute5", "urn:schemas:exchangeapplication:");
            ExtensionAttribute6 = new PropertyName("ExtensionAttribute6", "urn:schemas:exchangeapplication:");
            ExtensionAttribute7 = new PropertyName("ExtensionAttribute7", "urn:schemas:exchangeapplication:");
            Sensitivity = new PropertyName("Sensitivity", "urn:schemas:exchangeapplication:");
            ShortDateFormat = new PropertyName("ShortDateFormat", "urn:schemas:exchangeapplication:");
            StorageQuotaIssueQarningLimit = new PropertyName("StorageQuotaIssueQarningLimit", "urn:schemas:exchangeapplication:");
            ExtensionAttribute2 = new PropertyName("ExtensionAttribute2", "urn:schemas:exchangeapplication:");
            ExtensionAttribute3 = new PropertyName("ExtensionAttribute3", "urn:schemas:exchangeapplication:");
            ExtensionAttribute4 = new PropertyName("ExtensionAttribute4", "urn:schemas:exchangeapplication:");
            Archive = new PropertyName("Archive", "urn:schemas:exchangeapplication:");
            Companies = new PropertyName("Companies", "http://schemas.microsoft.com/exchange/");
            ContentExpiryAgeLimit = new PropertyName("ContentExpiryAgeLimit", "urn:schemas:exchangeapplication:");
            MDBOverQuotaLimit = new PropertyName("MDBOverQuotaLimit", "urn:schemas:exchangeapplication:");
            MDBStorageQuota = new PropertyName("MDBStorageQuota", "urn:schemas:exchangeapplication:");
            MDBUseDefaults = new PropertyName("MDBUseDefaults", "urn:schemas:exchangeapplication:");
            DelivContLength = new PropertyName("DelivContLength", "urn:schemas:exchangeapplication:");
            DeliverAndRedirect = new PropertyName("DeliverAndRedirect", "urn:schemas:exchangeapplication:");
            DeliveryReportRequested = new PropertyName("DeliveryReportRequested", "urn:schemas:exchangeapplication:");
            FolderSize = new PropertyName("FolderSize", "urn:schemas:exchangeapplication:");
            FreeBusyPublishAmount = new PropertyName("FreeBusyPublishAmount", "urn:schemas:exchangeapplication:");
            HardLinkList = new PropertyName("HardLinkList", "urn:schemas:exchangeapplication:");
            NTSecurityDescriptor = new PropertyName("NTSecurityDescriptor", "urn:schemas:exchangeapplication:");
            OriginalDate = new PropertyName("OriginalDate", "urn:schemas:exchangeapplication:");
            OriginalDisplayBCC = new PropertyName("OriginalDisplayBCC", "urn:schemas:exchangeapplication:");
            OriginalDisplayCC = new PropertyName("OriginalDisplayCC", "urn:schemas:exchangeapplication:");
            OriginalDisplayTo = new PropertyName("OriginalDisplayTo", "urn:schemas:exchangeapplication:");
            OriginalSenderName = new PropertyName("OriginalSenderName", "urn:schemas:exchangeapplication:");
            OriginalSubject = new PropertyName("OriginalSubject", "urn:schemas:exchangeapplication:");
            OutlookFolderClass = new PropertyName("OutlookFolderClass", "urn:schemas:exchangeapplication:");
            OutlookMessageClass = new PropertyName("OutlookMessageClass", "urn:schemas:exchangeapplication:");
            PatternEnd = new PropertyName("PatternEnd", "urn:schemas:exchangeapplication:");
            PatternStart = new PropertyName("PatternStart", "urn:schemas:exchangeapplication:");
            // As in every line here, the first argument matches the field name exactly, so
            // PermanentUrl passes "PermanentUrl"; a typo in either one would be caught only by
            // comparing them by eye.
            PermanentUrl = new PropertyName("PermanentUrl", "urn:schemas:exchangeapplication:");
            DisablePerUserRead = new PropertyName("DisablePerUserRead", "urn:schemas:exchangeapplication:");
            EnableReminders = new PropertyName("EnableReminders", "urn:schemas:exchangeapplication:");
            ExtensionAttribute1 = new PropertyName("ExtensionAttribute1", "urn:schemas:exchangeapplication:");
            YomiLastName = new PropertyName("YomiLastName", "urn:schemas:exchangeapplication:");
            YomiOrganization = new PropertyName("YomiOrganization", "urn:schemas:exchangeapplication:");
            MID = new PropertyName("MID", "urn:schemas:exchangeapplication:");
            MileAge = new PropertyName("MileAge", "urn:schemas:exchangeapplication:");
            NoAging = new PropertyName("NoAging", "urn:schemas:exchangeapplication:");
            PublicDelegates = new PropertyName("PublicDelegates", "urn:schemas:exchangeapplication:");
            // This string repeats the field name exactly, lowercase "e" included, so what is sent
            // is "PublicFoldereMailAddress".
            PublicFoldereMailAddress = new PropertyName("PublicFoldereMailAddress", "urn:schemas:exchangeapplication:");
            PublishInAddressBook = new PropertyName("PublishInAddressBook", "urn:schemas:exchangeapplication:");
            ReceiptTime = new PropertyName("ReceiptTime", "urn:schemas:exchangeapplication:");
            RecipientLimit = new PropertyName("RecipientLimit", "urn:schemas:exchangeapplication:");
            ReminderInterval = new PropertyName("ReminderInterval", "urn:schemas:exchangeapplication:");
            TargetAddress = new PropertyName("TargetAddress", "urn:schemas:exchangeapplication:");
            TextEncodedOrAddress = new PropertyName("TextEncodedOrAddress", "urn:schemas:exchangeapplication:");
            // TimeFormat is the last assignment. Any field added to the declarations needs a line
            // here too, or it stays null.
            TimeFormat = new PropertyName("TimeFormat", "urn:schemas:exchangeapplication:");
        }
    }
}
