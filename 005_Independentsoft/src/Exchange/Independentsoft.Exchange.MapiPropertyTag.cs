/*
 * Publishes named MAPI property tags as shared PropertyTag objects, so callers can ask for a
 * message, folder, recipient, attachment, contact or store property by name instead of by number.
 * Each field builds one PropertyTag from a long that packs the 16-bit property ID into the high
 * half and the 16-bit value type into the low half, as the MAPI tag layout does. The class holds
 * no state beyond these static readonly fields and has no methods. The fields are created before
 * first use, in declaration order, and none reads another. Several names share one number, and
 * some IDs appear twice with different value types.
 */
namespace Independentsoft.Exchange
{
	/// <summary>
	/// Callers read the fields as MapiPropertyTag.PR_NAME. To add a tag, compute ID * 65536 + type.
	/// For ID 0x0037 with type 0x001F that is 55 * 65536 + 31 = 3604511, the number PR_SUBJECT uses
	/// below. Because the type is part of the number, one ID with two types needs two fields with
	/// two numbers.
	/// </summary>
	public class MapiPropertyTag
	{
		/// <summary>
		/// With the only constructor private, no outside code can create an instance. Every member
		/// is static, so nothing here is ever reached through an object of this class.
		/// </summary>
		private MapiPropertyTag()
		{
		}

		/// <summary>
		/// The number is the full 32-bit MAPI tag in decimal. 65539 is 0x00010003: the high 16 bits
		/// give property ID 0x0001 and the low 16 bits give type 0x0003, a 32-bit integer. Reading
		/// any other entry works the same way: divide by 65536 for the ID and take the remainder
		/// for the type.
		/// </summary>
		public static readonly PropertyTag PR_ACKNOWLEDGEMENT_MODE = new PropertyTag(65539L);

		/// <summary>
		/// 131083 = 2 * 65536 + 11, which is 0x0002000B. Type 0x000B is the MAPI Boolean, so this
		/// tag carries a true/false value.
		/// </summary>
		public static readonly PropertyTag PR_ALTERNATE_RECIPIENT_ALLOWED = new PropertyTag(131083L);

		/// <summary>
		/// 196866 = 3 * 65536 + 258, which is 0x00030102. Type 0x0102 is a binary (byte array)
		/// value. Entry IDs, search keys and other opaque blobs below use this same low half.
		/// </summary>
		public static readonly PropertyTag PR_AUTHORIZING_USERS = new PropertyTag(196866L);

		/// <summary>
		/// 262175 = 4 * 65536 + 31, which is 0x0004001F. Type 0x001F is a Unicode string.
		/// String-named tags such as PR_SUBJECT and PR_DISPLAY_NAME end in this type as well.
		/// </summary>
		public static readonly PropertyTag PR_AUTO_FORWARD_COMMENT = new PropertyTag(262175L);

		public static readonly PropertyTag PR_AUTO_FORWARDED = new PropertyTag(327691L);

		public static readonly PropertyTag PR_CONTENT_CONFIDENTIALITY_ALGORITHM_ID = new PropertyTag(393474L);

		public static readonly PropertyTag PR_CONTENT_CORRELATOR = new PropertyTag(459010L);

		public static readonly PropertyTag PR_CONTENT_IDENTIFIER = new PropertyTag(524319L);

		public static readonly PropertyTag PR_CONTENT_LENGTH = new PropertyTag(589827L);

		public static readonly PropertyTag PR_CONTENT_RETURN_REQUESTED = new PropertyTag(655371L);

		public static readonly PropertyTag PR_CONVERSATION_KEY = new PropertyTag(721154L);

		public static readonly PropertyTag PR_CONVERSION_EITS = new PropertyTag(786690L);

		public static readonly PropertyTag PR_CONVERSION_WITH_LOSS_PROHIBITED = new PropertyTag(851979L);

		public static readonly PropertyTag PR_CONVERTED_EITS = new PropertyTag(917762L);

		/// <summary>
		/// 983104 = 15 * 65536 + 64, which is 0x000F0040. Type 0x0040 is the MAPI time type, a
		/// 64-bit FILETIME. The other time and date tags here end in 64 after the same division.
		/// </summary>
		public static readonly PropertyTag PR_DEFERRED_DELIVERY_TIME = new PropertyTag(983104L);

		public static readonly PropertyTag PR_DELIVER_TIME = new PropertyTag(1048640L);

		public static readonly PropertyTag PR_DISCARD_REASON = new PropertyTag(1114115L);

		public static readonly PropertyTag PR_DISCLOSURE_OF_RECIPIENTS = new PropertyTag(1179659L);

		public static readonly PropertyTag PR_DL_EXPANSION_HISTORY = new PropertyTag(1245442L);

		public static readonly PropertyTag PR_DL_EXPANSION_PROHIBITED = new PropertyTag(1310731L);

		public static readonly PropertyTag PR_EXPIRY_TIME = new PropertyTag(1376320L);

		public static readonly PropertyTag PR_IMPLICIT_CONVERSION_PROHIBITED = new PropertyTag(1441803L);

		/// <summary>
		/// 1507331 = 23 * 65536 + 3, which is 0x00170003. Importance is stored as a 32-bit integer,
		/// not as a string.
		/// </summary>
		public static readonly PropertyTag PR_IMPORTANCE = new PropertyTag(1507331L);

		public static readonly PropertyTag PR_IPM_ID = new PropertyTag(1573122L);

		public static readonly PropertyTag PR_LATEST_DELIVERY_TIME = new PropertyTag(1638464L);

		/// <summary>
		/// 1703967 = 26 * 65536 + 31, which is 0x001A001F: ID 0x001A carrying a Unicode string.
		/// </summary>
		public static readonly PropertyTag PR_MESSAGE_CLASS = new PropertyTag(1703967L);

		public static readonly PropertyTag PR_MESSAGE_DELIVERY_ID = new PropertyTag(1769730L);

		public static readonly PropertyTag PR_MESSAGE_SECURITY_LABEL = new PropertyTag(1966338L);

		public static readonly PropertyTag PR_OBSOLETED_IPMS = new PropertyTag(2031874L);

		public static readonly PropertyTag PR_ORIGINALLY_INTENDED_RECIPIENT_NAME = new PropertyTag(2097410L);

		public static readonly PropertyTag PR_ORIGINAL_EITS = new PropertyTag(2162946L);

		public static readonly PropertyTag PR_ORIGINATOR_CERTIFICATE = new PropertyTag(2228482L);

		public static readonly PropertyTag PR_ORIGINATOR_DELIVERY_REPORT_REQUESTED = new PropertyTag(2293771L);

		public static readonly PropertyTag PR_ORIGINATOR_RETURN_ADDRESS = new PropertyTag(2359554L);

		public static readonly PropertyTag PR_PARENT_KEY = new PropertyTag(2425090L);

		public static readonly PropertyTag PR_PRIORITY = new PropertyTag(2490371L);

		public static readonly PropertyTag PR_ORIGIN_CHECK = new PropertyTag(2556162L);

		public static readonly PropertyTag PR_PROOF_OF_SUBMISSION_REQUESTED = new PropertyTag(2621451L);

		public static readonly PropertyTag PR_READ_RECEIPT_REQUESTED = new PropertyTag(2686987L);

		public static readonly PropertyTag PR_RECEIPT_TIME = new PropertyTag(2752576L);

		public static readonly PropertyTag PR_RECIPIENT_REASSIGNMENT_PROHIBITED = new PropertyTag(2818059L);

		public static readonly PropertyTag PR_REDIRECTION_HISTORY = new PropertyTag(2883842L);

		public static readonly PropertyTag PR_RELATED_IPMS = new PropertyTag(2949378L);

		public static readonly PropertyTag PR_ORIGINAL_SENSITIVITY = new PropertyTag(3014659L);

		public static readonly PropertyTag PR_LANGUAGES = new PropertyTag(3080223L);

		public static readonly PropertyTag PR_REPLY_TIME = new PropertyTag(3145792L);

		public static readonly PropertyTag PR_REPORT_TAG = new PropertyTag(3211522L);

		public static readonly PropertyTag PR_REPORT_TIME = new PropertyTag(3276864L);

		public static readonly PropertyTag PR_RETURNED_IPM = new PropertyTag(3342347L);

		public static readonly PropertyTag PR_SECURITY = new PropertyTag(3407875L);

		public static readonly PropertyTag PR_INCOMPLETE_COPY = new PropertyTag(3473419L);

		public static readonly PropertyTag PR_SENSITIVITY = new PropertyTag(3538947L);

		/// <summary>
		/// 3604511 = 55 * 65536 + 31, which is 0x0037001F. This is the full subject string.
		/// PR_SUBJECT_PREFIX (0x003D001F) and PR_NORMALIZED_SUBJECT (0x0E1D001F) are separate IDs
		/// of the same type.
		/// </summary>
		public static readonly PropertyTag PR_SUBJECT = new PropertyTag(3604511L);

		public static readonly PropertyTag PR_SUBJECT_IPM = new PropertyTag(3670274L);

		public static readonly PropertyTag PR_CLIENT_SUBMIT_TIME = new PropertyTag(3735616L);

		public static readonly PropertyTag PR_REPORT_NAME = new PropertyTag(3801119L);

		public static readonly PropertyTag PR_SENT_REPRESENTING_SEARCH_KEY = new PropertyTag(3866882L);

		public static readonly PropertyTag PR_X400_CONTENT_TYPE = new PropertyTag(3932418L);

		/// <summary>
		/// 3997727 = 61 * 65536 + 31, which is 0x003D001F. Its ID lies in the same low range as
		/// PR_SUBJECT, so both are read as Unicode strings.
		/// </summary>
		public static readonly PropertyTag PR_SUBJECT_PREFIX = new PropertyTag(3997727L);

		public static readonly PropertyTag PR_NON_RECEIPT_REASON = new PropertyTag(4063235L);

		public static readonly PropertyTag PR_RECEIVED_BY_ENTRYID = new PropertyTag(4129026L);

		public static readonly PropertyTag PR_RECEIVED_BY_NAME = new PropertyTag(4194335L);

		public static readonly PropertyTag PR_SENT_REPRESENTING_ENTRYID = new PropertyTag(4260098L);

		public static readonly PropertyTag PR_SENT_REPRESENTING_NAME = new PropertyTag(4325407L);

		public static readonly PropertyTag PR_RCVD_REPRESENTING_ENTRYID = new PropertyTag(4391170L);

		public static readonly PropertyTag PR_RCVD_REPRESENTING_NAME = new PropertyTag(4456479L);

		public static readonly PropertyTag PR_REPORT_ENTRYID = new PropertyTag(4522242L);

		public static readonly PropertyTag PR_READ_RECEIPT_ENTRYID = new PropertyTag(4587778L);

		/// <summary>
		/// PR_MESSAGE_SUBMISSION_ID, PR_MTS_ID and PR_MTS_REPORT_ID are built from the same number,
		/// 4653314 = 71 * 65536 + 258 (0x00470102, binary). They are three separate PropertyTag
		/// objects for one MAPI property. Any code that reads the number cannot tell which of the
		/// three names a caller used.
		/// </summary>
		public static readonly PropertyTag PR_MESSAGE_SUBMISSION_ID = new PropertyTag(4653314L);

		/// <summary>
		/// Same number as PR_MESSAGE_SUBMISSION_ID just above, so it names the same property under
		/// another name.
		/// </summary>
		public static readonly PropertyTag PR_MTS_ID = new PropertyTag(4653314L);

		/// <summary>
		/// Third name for 0x00470102. Changing the number here would split this name away from the
		/// other two.
		/// </summary>
		public static readonly PropertyTag PR_MTS_REPORT_ID = new PropertyTag(4653314L);

		public static readonly PropertyTag PR_PROVIDER_SUBMIT_TIME = new PropertyTag(4718656L);

		public static readonly PropertyTag PR_ORIGINAL_SUBJECT = new PropertyTag(4784159L);

		public static readonly PropertyTag PR_DISC_VAL = new PropertyTag(4849675L);

		public static readonly PropertyTag PR_ORIG_MESSAGE_CLASS = new PropertyTag(4915231L);

		public static readonly PropertyTag PR_ORIGINAL_AUTHOR_ENTRYID = new PropertyTag(4980994L);

		public static readonly PropertyTag PR_ORIGINAL_AUTHOR_NAME = new PropertyTag(5046303L);

		public static readonly PropertyTag PR_ORIGINAL_SUBMIT_TIME = new PropertyTag(5111872L);

		public static readonly PropertyTag PR_REPLY_RECIPIENT_ENTRIES = new PropertyTag(5177602L);

		public static readonly PropertyTag PR_REPLY_RECIPIENT_NAMES = new PropertyTag(5242911L);

		public static readonly PropertyTag PR_RECEIVED_BY_SEARCH_KEY = new PropertyTag(5308674L);

		public static readonly PropertyTag PR_RCVD_REPRESENTING_SEARCH_KEY = new PropertyTag(5374210L);

		public static readonly PropertyTag PR_READ_RECEIPT_SEARCH_KEY = new PropertyTag(5439746L);

		public static readonly PropertyTag PR_REPORT_SEARCH_KEY = new PropertyTag(5505282L);

		public static readonly PropertyTag PR_ORIGINAL_DELIVERY_TIME = new PropertyTag(5570624L);

		public static readonly PropertyTag PR_ORIGINAL_AUTHOR_SEARCH_KEY = new PropertyTag(5636354L);

		public static readonly PropertyTag PR_MESSAGE_TO_ME = new PropertyTag(5701643L);

		public static readonly PropertyTag PR_MESSAGE_CC_ME = new PropertyTag(5767179L);

		public static readonly PropertyTag PR_MESSAGE_RECIP_ME = new PropertyTag(5832715L);

		public static readonly PropertyTag PR_ORIGINAL_SENDER_NAME = new PropertyTag(5898271L);

		public static readonly PropertyTag PR_ORIGINAL_SENDER_ENTRYID = new PropertyTag(5964034L);

		public static readonly PropertyTag PR_ORIGINAL_SENDER_SEARCH_KEY = new PropertyTag(6029570L);

		public static readonly PropertyTag PR_ORIGINAL_SENT_REPRESENTING_NAME = new PropertyTag(6094879L);

		public static readonly PropertyTag PR_ORIGINAL_SENT_REPRESENTING_ENTRYID = new PropertyTag(6160642L);

		public static readonly PropertyTag PR_ORIGINAL_SENT_REPRESENTING_SEARCH_KEY = new PropertyTag(6226178L);

		/// <summary>
		/// 6291520 = 96 * 65536 + 64, which is 0x00600040, a time value. PR_END_DATE just below is
		/// 0x00610040, the next ID with the same type.
		/// </summary>
		public static readonly PropertyTag PR_START_DATE = new PropertyTag(6291520L);

		public static readonly PropertyTag PR_END_DATE = new PropertyTag(6357056L);

		public static readonly PropertyTag PR_OWNER_APPT_ID = new PropertyTag(6422531L);

		public static readonly PropertyTag PR_RESPONSE_REQUESTED = new PropertyTag(6488075L);

		public static readonly PropertyTag PR_SENT_REPRESENTING_ADDRTYPE = new PropertyTag(6553631L);

		public static readonly PropertyTag PR_SENT_REPRESENTING_EMAIL_ADDRESS = new PropertyTag(6619167L);

		public static readonly PropertyTag PR_ORIGINAL_SENDER_ADDRTYPE = new PropertyTag(6684703L);

		public static readonly PropertyTag PR_ORIGINAL_SENDER_EMAIL_ADDRESS = new PropertyTag(6750239L);

		public static readonly PropertyTag PR_ORIGINAL_SENT_REPRESENTING_ADDRTYPE = new PropertyTag(6815775L);

		public static readonly PropertyTag PR_ORIGINAL_SENT_REPRESENTING_EMAIL_ADDRESS = new PropertyTag(6881311L);

		/// <summary>
		/// 7340063 = 112 * 65536 + 31, which is 0x0070001F. The IDs jump from 0x0069 on the line
		/// above to 0x0070 here. Declaration order and numeric order need not match, because each
		/// field stands alone.
		/// </summary>
		public static readonly PropertyTag PR_CONVERSATION_TOPIC = new PropertyTag(7340063L);

		/// <summary>
		/// 7405826 = 113 * 65536 + 258, which is 0x00710102. It sits next to PR_CONVERSATION_TOPIC
		/// by ID but holds bytes rather than a string.
		/// </summary>
		public static readonly PropertyTag PR_CONVERSATION_INDEX = new PropertyTag(7405826L);

		public static readonly PropertyTag PR_ORIGINAL_DISPLAY_BCC = new PropertyTag(7471135L);

		public static readonly PropertyTag PR_ORIGINAL_DISPLAY_CC = new PropertyTag(7536671L);

		public static readonly PropertyTag PR_ORIGINAL_DISPLAY_TO = new PropertyTag(7602207L);

		public static readonly PropertyTag PR_RECEIVED_BY_ADDRTYPE = new PropertyTag(7667743L);

		public static readonly PropertyTag PR_RECEIVED_BY_EMAIL_ADDRESS = new PropertyTag(7733279L);

		public static readonly PropertyTag PR_RCVD_REPRESENTING_ADDRTYPE = new PropertyTag(7798815L);

		public static readonly PropertyTag PR_RCVD_REPRESENTING_EMAIL_ADDRESS = new PropertyTag(7864351L);

		public static readonly PropertyTag PR_ORIGINAL_AUTHOR_ADDRTYPE = new PropertyTag(7929887L);

		public static readonly PropertyTag PR_ORIGINAL_AUTHOR_EMAIL_ADDRESS = new PropertyTag(7995423L);

		public static readonly PropertyTag PR_ORIGINALLY_INTENDED_RECIP_ADDRTYPE = new PropertyTag(8060959L);

		public static readonly PropertyTag PR_ORIGINALLY_INTENDED_RECIP_EMAIL_ADDRESS = new PropertyTag(8126495L);

		/// <summary>
		/// 8192031 = 125 * 65536 + 31, which is 0x007D001F. The header block is carried as one
		/// Unicode string, not as a list.
		/// </summary>
		public static readonly PropertyTag PR_TRANSPORT_MESSAGE_HEADERS = new PropertyTag(8192031L);

		public static readonly PropertyTag PR_DELEGATION = new PropertyTag(8257794L);

		public static readonly PropertyTag PR_TNEF_CORRELATION_KEY = new PropertyTag(8323330L);

		/// <summary>
		/// 201326850 = 0x0C000102. It opens the 0x0C00 ID range, which holds the sender and
		/// delivery tags that follow up to PR_SENDER_EMAIL_ADDRESS.
		/// </summary>
		public static readonly PropertyTag PR_CONTENT_INTEGRITY_CHECK = new PropertyTag(201326850L);

		public static readonly PropertyTag PR_EXPLICIT_CONVERSION = new PropertyTag(201392131L);

		public static readonly PropertyTag PR_IPM_RETURN_REQUESTED = new PropertyTag(201457675L);

		public static readonly PropertyTag PR_MESSAGE_TOKEN = new PropertyTag(201523458L);

		public static readonly PropertyTag PR_NDR_REASON_CODE = new PropertyTag(201588739L);

		public static readonly PropertyTag PR_NDR_DIAG_CODE = new PropertyTag(201654275L);

		public static readonly PropertyTag PR_NON_RECEIPT_NOTIFICATION_REQUESTED = new PropertyTag(201719819L);

		public static readonly PropertyTag PR_DELIVERY_POINT = new PropertyTag(201785347L);

		public static readonly PropertyTag PR_ORIGINATOR_NON_DELIVERY_REPORT_REQUESTED = new PropertyTag(201850891L);

		public static readonly PropertyTag PR_ORIGINATOR_REQUESTED_ALTERNATE_RECIPIENT = new PropertyTag(201916674L);

		public static readonly PropertyTag PR_PHYSICAL_DELIVERY_BUREAU_FAX_DELIVERY = new PropertyTag(201981963L);

		public static readonly PropertyTag PR_PHYSICAL_DELIVERY_MODE = new PropertyTag(202047491L);

		public static readonly PropertyTag PR_PHYSICAL_DELIVERY_REPORT_REQUEST = new PropertyTag(202113027L);

		public static readonly PropertyTag PR_PHYSICAL_FORWARDING_ADDRESS = new PropertyTag(202178818L);

		public static readonly PropertyTag PR_PHYSICAL_FORWARDING_ADDRESS_REQUESTED = new PropertyTag(202244107L);

		public static readonly PropertyTag PR_PHYSICAL_FORWARDING_PROHIBITED = new PropertyTag(202309643L);

		public static readonly PropertyTag PR_PHYSICAL_RENDITION_ATTRIBUTES = new PropertyTag(202375426L);

		public static readonly PropertyTag PR_PROOF_OF_DELIVERY = new PropertyTag(202440962L);

		public static readonly PropertyTag PR_PROOF_OF_DELIVERY_REQUESTED = new PropertyTag(202506251L);

		public static readonly PropertyTag PR_RECIPIENT_CERTIFICATE = new PropertyTag(202572034L);

		public static readonly PropertyTag PR_RECIPIENT_NUMBER_FOR_ADVICE = new PropertyTag(202637343L);

		/// <summary>
		/// 202702851 - 201326592 (0x0C000000) = 1376259 = 21 * 65536 + 3, giving 0x0C150003. The
		/// recipient type is a 32-bit integer.
		/// </summary>
		public static readonly PropertyTag PR_RECIPIENT_TYPE = new PropertyTag(202702851L);

		public static readonly PropertyTag PR_REGISTERED_MAIL_TYPE = new PropertyTag(202768387L);

		public static readonly PropertyTag PR_REPLY_REQUESTED = new PropertyTag(202833931L);

		public static readonly PropertyTag PR_REQUESTED_DELIVERY_METHOD = new PropertyTag(202899459L);

		/// <summary>
		/// The sender group uses consecutive IDs with different types: ENTRYID is 0x0C190102
		/// (binary), NAME 0x0C1A001F (string), SEARCH_KEY 0x0C1D0102 (binary), ADDRTYPE 0x0C1E001F
		/// and EMAIL_ADDRESS 0x0C1F001F (strings).
		/// </summary>
		public static readonly PropertyTag PR_SENDER_ENTRYID = new PropertyTag(202965250L);

		public static readonly PropertyTag PR_SENDER_NAME = new PropertyTag(203030559L);

		public static readonly PropertyTag PR_SUPPLEMENTARY_INFO = new PropertyTag(203096095L);

		public static readonly PropertyTag PR_TYPE_OF_MTS_USER = new PropertyTag(203161603L);

		public static readonly PropertyTag PR_SENDER_SEARCH_KEY = new PropertyTag(203227394L);

		public static readonly PropertyTag PR_SENDER_ADDRTYPE = new PropertyTag(203292703L);

		public static readonly PropertyTag PR_SENDER_EMAIL_ADDRESS = new PropertyTag(203358239L);

		/// <summary>
		/// 234881044 = 0x0E000014. Type 0x0014 is a 64-bit integer, which is why this value ends in
		/// 20 rather than 3. PR_CREATION_VERSION and PR_MODIFY_VERSION below end the same way.
		/// </summary>
		public static readonly PropertyTag PR_CURRENT_VERSION = new PropertyTag(234881044L);

		public static readonly PropertyTag PR_DELETE_AFTER_SUBMIT = new PropertyTag(234946571L);

		/// <summary>
		/// PR_DISPLAY_BCC, PR_DISPLAY_CC and PR_DISPLAY_TO are 0x0E02001F, 0x0E03001F and
		/// 0x0E04001F. Each recipient list is read as one Unicode string.
		/// </summary>
		public static readonly PropertyTag PR_DISPLAY_BCC = new PropertyTag(235012127L);

		public static readonly PropertyTag PR_DISPLAY_CC = new PropertyTag(235077663L);

		public static readonly PropertyTag PR_DISPLAY_TO = new PropertyTag(235143199L);

		public static readonly PropertyTag PR_PARENT_DISPLAY = new PropertyTag(235208735L);

		public static readonly PropertyTag PR_MESSAGE_DELIVERY_TIME = new PropertyTag(235274304L);

		/// <summary>
		/// 235339779 - 234881024 (0x0E000000) = 458755 = 7 * 65536 + 3, giving 0x0E070003. The
		/// message flags are a 32-bit integer.
		/// </summary>
		public static readonly PropertyTag PR_MESSAGE_FLAGS = new PropertyTag(235339779L);

		/// <summary>
		/// PR_MESSAGE_SIZE and PR_MESSAGE_SIZE_EXTENDED share ID 0x0E08 and differ only in the low
		/// half. 235405315 ends in type 0x0003 (32-bit) and 235405332 in 0x0014 (64-bit). The two
		/// numbers differ by 17, which is 0x14 - 0x03.
		/// </summary>
		public static readonly PropertyTag PR_MESSAGE_SIZE = new PropertyTag(235405315L);

		/// <summary>
		/// Same ID as PR_MESSAGE_SIZE with type 0x0014, so sizes too large for 32 bits fit. Because
		/// the type differs, it is a distinct tag and not an alias.
		/// </summary>
		public static readonly PropertyTag PR_MESSAGE_SIZE_EXTENDED = new PropertyTag(235405332L);

		public static readonly PropertyTag PR_PARENT_ENTRYID = new PropertyTag(235471106L);

		public static readonly PropertyTag PR_SENTMAIL_ENTRYID = new PropertyTag(235536642L);

		public static readonly PropertyTag PR_CORRELATE = new PropertyTag(235667467L);

		public static readonly PropertyTag PR_CORRELATE_MTSID = new PropertyTag(235733250L);

		public static readonly PropertyTag PR_DISCRETE_VALUES = new PropertyTag(235798539L);

		public static readonly PropertyTag PR_RESPONSIBILITY = new PropertyTag(235864075L);

		public static readonly PropertyTag PR_SPOOLER_STATUS = new PropertyTag(235929603L);

		public static readonly PropertyTag PR_TRANSPORT_STATUS = new PropertyTag(235995139L);

		/// <summary>
		/// 236060685 = 0x0E12000D. Type 0x000D is an object, not a plain value.
		/// PR_MESSAGE_ATTACHMENTS (0x0E13000D) below is the same kind.
		/// </summary>
		public static readonly PropertyTag PR_MESSAGE_RECIPIENTS = new PropertyTag(236060685L);

		public static readonly PropertyTag PR_MESSAGE_ATTACHMENTS = new PropertyTag(236126221L);

		public static readonly PropertyTag PR_SUBMIT_FLAGS = new PropertyTag(236191747L);

		public static readonly PropertyTag PR_RECIPIENT_STATUS = new PropertyTag(236257283L);

		public static readonly PropertyTag PR_TRANSPORT_KEY = new PropertyTag(236322819L);

		public static readonly PropertyTag PR_MSG_STATUS = new PropertyTag(236388355L);

		public static readonly PropertyTag PR_MESSAGE_DOWNLOAD_TIME = new PropertyTag(236453891L);

		/// <summary>
		/// 236519444 = 0x0E190014, a 64-bit integer like PR_CURRENT_VERSION. PR_MODIFY_VERSION
		/// below is 0x0E1A0014.
		/// </summary>
		public static readonly PropertyTag PR_CREATION_VERSION = new PropertyTag(236519444L);

		public static readonly PropertyTag PR_MODIFY_VERSION = new PropertyTag(236584980L);

		/// <summary>
		/// 236650507 - 234881024 = 1769483 = 27 * 65536 + 11, giving 0x0E1B000B, a Boolean.
		/// </summary>
		public static readonly PropertyTag PR_HASATTACH = new PropertyTag(236650507L);

		public static readonly PropertyTag PR_BODY_CRC = new PropertyTag(236716035L);

		/// <summary>
		/// 236781599 = 0x0E1D001F: a Unicode string in the 0x0E00 range, separate from PR_SUBJECT's
		/// 0x0037.
		/// </summary>
		public static readonly PropertyTag PR_NORMALIZED_SUBJECT = new PropertyTag(236781599L);

		public static readonly PropertyTag PR_RTF_IN_SYNC = new PropertyTag(236912651L);

		public static readonly PropertyTag PR_ATTACH_SIZE = new PropertyTag(236978179L);

		public static readonly PropertyTag PR_ATTACH_NUM = new PropertyTag(237043715L);

		public static readonly PropertyTag PR_PREPROCESS = new PropertyTag(237109259L);

		public static readonly PropertyTag PR_INTERNET_ARTICLE_NUMBER = new PropertyTag(237174787L);

		public static readonly PropertyTag PR_NEWSGROUP_NAME = new PropertyTag(237240351L);

		public static readonly PropertyTag PR_ORIGINATING_MTA_CERTIFICATE = new PropertyTag(237306114L);

		public static readonly PropertyTag PR_PROOF_OF_SUBMISSION = new PropertyTag(237371650L);

		/// <summary>
		/// 237437186 = 0x0E270102. The security descriptor travels as raw bytes with the binary
		/// type.
		/// </summary>
		public static readonly PropertyTag PR_NT_SECURITY_DESCRIPTOR = new PropertyTag(237437186L);

		public static readonly PropertyTag PR_CREATOR_SID = new PropertyTag(240648450L);

		public static readonly PropertyTag PR_LAST_MODIFIER_SID = new PropertyTag(240713986L);

		/// <summary>
		/// 241041480 - 234881024 = 6160456 = 94 * 65536 + 72, giving 0x0E5E0048. Type 0x0048 is a
		/// GUID (CLSID) value, as in PR_FORM_CLSID.
		/// </summary>
		public static readonly PropertyTag PR_MIME_HANDLER_CLASSIDS = new PropertyTag(241041480L);

		public static readonly PropertyTag PR_URL_COMP_NAME_POSTFIX = new PropertyTag(241238019L);

		public static readonly PropertyTag PR_URL_COMP_NAME_SET = new PropertyTag(241303563L);

		public static readonly PropertyTag PR_SUBFOLDER_CT = new PropertyTag(241369091L);

		public static readonly PropertyTag PR_DELETED_SUBFOLDER_CT = new PropertyTag(241434627L);

		public static readonly PropertyTag PR_DELETE_TIME = new PropertyTag(241565760L);

		public static readonly PropertyTag PR_AGE_LIMIT = new PropertyTag(241631490L);

		public static readonly PropertyTag PR_TRUST_SENDER = new PropertyTag(242810883L);

		/// <summary>
		/// 244711682 = 0x0E960102, a binary value in the 0x0E00 range.
		/// </summary>
		public static readonly PropertyTag PR_ATTACH_VIRUS_SCAN_INFO = new PropertyTag(244711682L);

		/// <summary>
		/// The tags from here to PR_ENTRYID sit near the top of the 0x0Fxx range. PR_ACCESS is
		/// 0x0FF40003 and PR_INSTANCE_KEY 0x0FF60102. PR_RECORD_KEY is 0x0FF90102 and
		/// PR_OBJECT_TYPE 0x0FFE0003.
		/// </summary>
		public static readonly PropertyTag PR_ACCESS = new PropertyTag(267649027L);

		public static readonly PropertyTag PR_ROW_TYPE = new PropertyTag(267714563L);

		public static readonly PropertyTag PR_INSTANCE_KEY = new PropertyTag(267780354L);

		public static readonly PropertyTag PR_ACCESS_LEVEL = new PropertyTag(267845635L);

		public static readonly PropertyTag PR_MAPPING_SIGNATURE = new PropertyTag(267911426L);

		public static readonly PropertyTag PR_RECORD_KEY = new PropertyTag(267976962L);

		public static readonly PropertyTag PR_STORE_RECORD_KEY = new PropertyTag(268042498L);

		public static readonly PropertyTag PR_STORE_ENTRYID = new PropertyTag(268108034L);

		public static readonly PropertyTag PR_MINI_ICON = new PropertyTag(268173570L);

		public static readonly PropertyTag PR_ICON = new PropertyTag(268239106L);

		public static readonly PropertyTag PR_OBJECT_TYPE = new PropertyTag(268304387L);

		/// <summary>
		/// 268370178 = 4095 * 65536 + 258, which is 0x0FFF0102. PR_MEMBER_ENTRYID on the next line
		/// uses the same number, so both names stand for one binary property.
		/// </summary>
		public static readonly PropertyTag PR_ENTRYID = new PropertyTag(268370178L);

		/// <summary>
		/// Same number as PR_ENTRYID; only the name differs.
		/// </summary>
		public static readonly PropertyTag PR_MEMBER_ENTRYID = new PropertyTag(268370178L);

		/// <summary>
		/// 268435487 = 0x1000001F. PR_BODY is the plain-text body as a Unicode string.
		/// </summary>
		public static readonly PropertyTag PR_BODY = new PropertyTag(268435487L);

		public static readonly PropertyTag PR_REPORT_TEXT = new PropertyTag(268501023L);

		public static readonly PropertyTag PR_ORIGINATOR_AND_DL_EXPANSION_HISTORY = new PropertyTag(268566786L);

		public static readonly PropertyTag PR_REPORTING_DL_NAME = new PropertyTag(268632322L);

		public static readonly PropertyTag PR_REPORTING_MTA_CERTIFICATE = new PropertyTag(268697858L);

		public static readonly PropertyTag PR_RTF_SYNC_BODY_CRC = new PropertyTag(268828675L);

		public static readonly PropertyTag PR_RTF_SYNC_BODY_COUNT = new PropertyTag(268894211L);

		public static readonly PropertyTag PR_RTF_SYNC_BODY_TAG = new PropertyTag(268959775L);

		/// <summary>
		/// 269025538 - 268435456 (0x10000000) = 590082 = 9 * 65536 + 258, giving 0x10090102. This
		/// body form is kept as bytes, not as a string.
		/// </summary>
		public static readonly PropertyTag PR_RTF_COMPRESSED = new PropertyTag(269025538L);

		public static readonly PropertyTag PR_RTF_SYNC_PREFIX_COUNT = new PropertyTag(269484035L);

		public static readonly PropertyTag PR_RTF_SYNC_TRAILING_COUNT = new PropertyTag(269549571L);

		public static readonly PropertyTag PR_ORIGINALLY_INTENDED_RECIP_ENTRYID = new PropertyTag(269615362L);

		/// <summary>
		/// 269680898 = 0x10130102. Unlike PR_BODY (0x1000001F), this body form uses the binary
		/// type. Code that reads it as a string would be using a different tag.
		/// </summary>
		public static readonly PropertyTag PR_HTML = new PropertyTag(269680898L);

		public static readonly PropertyTag PR_INTERNET_APPROVED = new PropertyTag(271581215L);

		public static readonly PropertyTag PR_INTERNET_CONTROL = new PropertyTag(271646751L);

		public static readonly PropertyTag PR_INTERNET_DISTRIBUTION = new PropertyTag(271712287L);

		public static readonly PropertyTag PR_INTERNET_FOLLOWUP_TO = new PropertyTag(271777823L);

		public static readonly PropertyTag PR_INTERNET_LINES = new PropertyTag(271843331L);

		/// <summary>
		/// 271908895 = 4149 * 65536 + 31, which is 0x1035001F. The Internet message identifier is a
		/// Unicode string.
		/// </summary>
		public static readonly PropertyTag PR_INTERNET_MESSAGE_ID = new PropertyTag(271908895L);

		public static readonly PropertyTag PR_INTERNET_NEWSGROUPS = new PropertyTag(271974431L);

		public static readonly PropertyTag PR_INTERNET_ORGANIZATION = new PropertyTag(272039967L);

		public static readonly PropertyTag PR_INTERNET_NNTP_PATH = new PropertyTag(272105503L);

		public static readonly PropertyTag PR_INTERNET_REFERENCES = new PropertyTag(272171039L);

		public static readonly PropertyTag PR_SUPERSEDES = new PropertyTag(272236575L);

		public static readonly PropertyTag PR_POST_FOLDER_ENTRIES = new PropertyTag(272302338L);

		public static readonly PropertyTag PR_POST_FOLDER_NAMES = new PropertyTag(272367647L);

		public static readonly PropertyTag PR_POST_REPLY_FOLDER_ENTRIES = new PropertyTag(272433410L);

		public static readonly PropertyTag PR_POST_REPLY_FOLDER_NAMES = new PropertyTag(272498719L);

		public static readonly PropertyTag PR_POST_REPLY_DENIED = new PropertyTag(272564482L);

		public static readonly PropertyTag PR_NNTP_XREF = new PropertyTag(272629791L);

		public static readonly PropertyTag PR_INTERNET_PRECEDENCE = new PropertyTag(272695327L);

		public static readonly PropertyTag PR_IN_REPLY_TO_ID = new PropertyTag(272760863L);

		public static readonly PropertyTag PR_LIST_HELP = new PropertyTag(272826399L);

		public static readonly PropertyTag PR_LIST_SUBSCRIBE = new PropertyTag(272891935L);

		public static readonly PropertyTag PR_LIST_UNSUBSCRIBE = new PropertyTag(272957471L);

		/// <summary>
		/// PR_ACTION, PR_ACTION_FLAG and PR_ACTION_DATE are 0x10800003, 0x10810003 and 0x10820040:
		/// two integers followed by a time.
		/// </summary>
		public static readonly PropertyTag PR_ACTION = new PropertyTag(276824067L);

		public static readonly PropertyTag PR_ACTION_FLAG = new PropertyTag(276889603L);

		public static readonly PropertyTag PR_ACTION_DATE = new PropertyTag(276955200L);

		/// <summary>
		/// PR_FLAG_STATUS is 0x10900003. PR_FLAG_ICON (278200323 = 0x10950003) is declared before
		/// PR_FLAG_COMPLETE (277938240 = 0x10910040), so textual order does not follow ID order.
		/// That has no effect, because no field refers to another.
		/// </summary>
		public static readonly PropertyTag PR_FLAG_STATUS = new PropertyTag(277872643L);

		public static readonly PropertyTag PR_FLAG_ICON = new PropertyTag(278200323L);

		public static readonly PropertyTag PR_FLAG_COMPLETE = new PropertyTag(277938240L);

		/// <summary>
		/// The three SMTP_TEMP_TBL_DATA tags use consecutive IDs with mixed types: 0x10C00102
		/// (binary), 0x10C10003 (32-bit integer) and 0x10C20102 (binary).
		/// </summary>
		public static readonly PropertyTag PR_SMTP_TEMP_TBL_DATA = new PropertyTag(281018626L);

		public static readonly PropertyTag PR_SMTP_TEMP_TBL_DATA_2 = new PropertyTag(281083907L);

		public static readonly PropertyTag PR_SMTP_TEMP_TBL_DATA_3 = new PropertyTag(281149698L);

		/// <summary>
		/// 281215040 - 281018368 (0x10C00000) = 196672 = 3 * 65536 + 64, giving 0x10C30040, a time.
		/// PR_CAL_END_TIME and PR_CAL_RECURRING_ID follow as 0x10C40040 and 0x10C50040.
		/// </summary>
		public static readonly PropertyTag PR_CAL_START_TIME = new PropertyTag(281215040L);

		public static readonly PropertyTag PR_CAL_END_TIME = new PropertyTag(281280576L);

		public static readonly PropertyTag PR_CAL_RECURRING_ID = new PropertyTag(281346112L);

		public static readonly PropertyTag PR_DAV_SUBMIT_DATA = new PropertyTag(281411615L);

		public static readonly PropertyTag PR_CDO_EXPANSION_INDEX = new PropertyTag(281477123L);

		public static readonly PropertyTag PR_IFS_INTERNAL_DATA = new PropertyTag(281542914L);

		public static readonly PropertyTag PR_CAL_REMINDER_NEXT_TIME = new PropertyTag(281673792L);

		public static readonly PropertyTag PR_OWA_URL = new PropertyTag(284229663L);

		public static readonly PropertyTag PR_DISABLE_FULL_FIDELITY = new PropertyTag(284295179L);

		/// <summary>
		/// 284360735 = 0x10F3001F, a string. The three PR_ATTR_ tags after it are Booleans at
		/// 0x10F4000B, 0x10F5000B and 0x10F6000B.
		/// </summary>
		public static readonly PropertyTag PR_URL_COMP_NAME = new PropertyTag(284360735L);

		public static readonly PropertyTag PR_ATTR_HIDDEN = new PropertyTag(284426251L);

		public static readonly PropertyTag PR_ATTR_SYSTEM = new PropertyTag(284491787L);

		public static readonly PropertyTag PR_ATTR_READONLY = new PropertyTag(284557323L);

		/// <summary>
		/// 285212930 = 4352 * 65536 + 258, which is 0x11000102, binary. PR_P1_CONTENT_TYPE below is
		/// 0x11010102.
		/// </summary>
		public static readonly PropertyTag PR_P1_CONTENT = new PropertyTag(285212930L);

		public static readonly PropertyTag PR_P1_CONTENT_TYPE = new PropertyTag(285278466L);

		/// <summary>
		/// 805306371 = 0x30000003. It opens the 0x3000 range of common object tags, so the numbers
		/// jump here from about 2.85e8 to about 8.05e8.
		/// </summary>
		public static readonly PropertyTag PR_ROWID = new PropertyTag(805306371L);

		/// <summary>
		/// 805371935 = 0x3001001F. PR_ADDRTYPE (0x3002001F) and PR_EMAIL_ADDRESS (0x3003001F)
		/// follow as strings with consecutive IDs.
		/// </summary>
		public static readonly PropertyTag PR_DISPLAY_NAME = new PropertyTag(805371935L);

		public static readonly PropertyTag PR_ADDRTYPE = new PropertyTag(805437471L);

		public static readonly PropertyTag PR_EMAIL_ADDRESS = new PropertyTag(805503007L);

		public static readonly PropertyTag PR_COMMENT = new PropertyTag(805568543L);

		public static readonly PropertyTag PR_DEPTH = new PropertyTag(805634051L);

		public static readonly PropertyTag PR_PROVIDER_DISPLAY = new PropertyTag(805699615L);

		/// <summary>
		/// 805765184 - 805306368 = 458816 = 7 * 65536 + 64, giving 0x30070040.
		/// PR_LAST_MODIFICATION_TIME on the next field is 0x30080040, both times.
		/// </summary>
		public static readonly PropertyTag PR_CREATION_TIME = new PropertyTag(805765184L);

		public static readonly PropertyTag PR_LAST_MODIFICATION_TIME = new PropertyTag(805830720L);

		public static readonly PropertyTag PR_RESOURCE_FLAGS = new PropertyTag(805896195L);

		public static readonly PropertyTag PR_PROVIDER_DLL_NAME = new PropertyTag(805961759L);

		/// <summary>
		/// 806027522 = 0x300B0102, binary. PR_PROVIDER_UID below is 0x300C0102.
		/// </summary>
		public static readonly PropertyTag PR_SEARCH_KEY = new PropertyTag(806027522L);

		public static readonly PropertyTag PR_PROVIDER_UID = new PropertyTag(806093058L);

		public static readonly PropertyTag PR_PROVIDER_ORDINAL = new PropertyTag(806158339L);

		public static readonly PropertyTag PR_FORM_VERSION = new PropertyTag(855703583L);

		/// <summary>
		/// 855769160 - 855638016 (0x33000000) = 131144 = 2 * 65536 + 72, giving 0x33020048. The
		/// form class ID is a GUID value.
		/// </summary>
		public static readonly PropertyTag PR_FORM_CLSID = new PropertyTag(855769160L);

		public static readonly PropertyTag PR_FORM_CONTACT_NAME = new PropertyTag(855834655L);

		public static readonly PropertyTag PR_FORM_CATEGORY = new PropertyTag(855900191L);

		public static readonly PropertyTag PR_FORM_CATEGORY_SUB = new PropertyTag(855965727L);

		/// <summary>
		/// 856035331 - 855638016 = 397315 = 6 * 65536 + 4099, giving 0x33061003. 0x1003 is 0x1000
		/// (the MAPI multi-valued flag) plus 0x0003, so this tag holds a list of 32-bit integers.
		/// </summary>
		public static readonly PropertyTag PR_FORM_HOST_MAP = new PropertyTag(856035331L);

		public static readonly PropertyTag PR_FORM_HIDDEN = new PropertyTag(856096779L);

		public static readonly PropertyTag PR_FORM_DESIGNER_NAME = new PropertyTag(856162335L);

		/// <summary>
		/// 856227912 = 0x33090048, another GUID value like PR_FORM_CLSID.
		/// </summary>
		public static readonly PropertyTag PR_FORM_DESIGNER_GUID = new PropertyTag(856227912L);

		public static readonly PropertyTag PR_FORM_MESSAGE_BEHAVIOR = new PropertyTag(856293379L);

		/// <summary>
		/// 872415243 = 13312 * 65536 + 11, which is 0x3400000B, a Boolean. It opens the 0x34xx
		/// range.
		/// </summary>
		public static readonly PropertyTag PR_DEFAULT_STORE = new PropertyTag(872415243L);

		/// <summary>
		/// 873267203 = 0x340D0003, a 32-bit integer that holds bits; it is not a count.
		/// </summary>
		public static readonly PropertyTag PR_STORE_SUPPORT_MASK = new PropertyTag(873267203L);

		public static readonly PropertyTag PR_STORE_STATE = new PropertyTag(873332739L);

		public static readonly PropertyTag PR_IPM_SUBTREE_SEARCH_KEY = new PropertyTag(873464066L);

		public static readonly PropertyTag PR_IPM_OUTBOX_SEARCH_KEY = new PropertyTag(873529602L);

		public static readonly PropertyTag PR_IPM_WASTEBASKET_SEARCH_KEY = new PropertyTag(873595138L);

		public static readonly PropertyTag PR_IPM_SENTMAIL_SEARCH_KEY = new PropertyTag(873660674L);

		public static readonly PropertyTag PR_MDB_PROVIDER = new PropertyTag(873726210L);

		/// <summary>
		/// 873791501 - 872415232 = 1376269 = 21 * 65536 + 13, giving 0x3415000D, an object.
		/// </summary>
		public static readonly PropertyTag PR_RECEIVE_FOLDER_SETTINGS = new PropertyTag(873791501L);

		/// <summary>
		/// 903806979 = 0x35DF0003 and the next field, PR_IPM_SUBTREE_ENTRYID, is 0x35E00102.
		/// Numbers 65536 apart in the high half are neighbouring IDs even when their types differ.
		/// </summary>
		public static readonly PropertyTag PR_VALID_FOLDER_MASK = new PropertyTag(903806979L);

		public static readonly PropertyTag PR_IPM_SUBTREE_ENTRYID = new PropertyTag(903872770L);

		public static readonly PropertyTag PR_IPM_OUTBOX_ENTRYID = new PropertyTag(904003842L);

		public static readonly PropertyTag PR_IPM_WASTEBASKET_ENTRYID = new PropertyTag(904069378L);

		public static readonly PropertyTag PR_IPM_SENTMAIL_ENTRYID = new PropertyTag(904134914L);

		public static readonly PropertyTag PR_VIEWS_ENTRYID = new PropertyTag(904200450L);

		public static readonly PropertyTag PR_COMMON_VIEWS_ENTRYID = new PropertyTag(904265986L);

		public static readonly PropertyTag PR_FINDER_ENTRYID = new PropertyTag(904331522L);

		/// <summary>
		/// 905969667 = 0x36000003. It opens the 0x36xx range of folder and container tags.
		/// </summary>
		public static readonly PropertyTag PR_CONTAINER_FLAGS = new PropertyTag(905969667L);

		public static readonly PropertyTag PR_FOLDER_TYPE = new PropertyTag(906035203L);

		/// <summary>
		/// 906100739 = 0x36020003 and PR_CONTENT_UNREAD is 0x36030003. Both are 32-bit integers.
		/// </summary>
		public static readonly PropertyTag PR_CONTENT_COUNT = new PropertyTag(906100739L);

		public static readonly PropertyTag PR_CONTENT_UNREAD = new PropertyTag(906166275L);

		public static readonly PropertyTag PR_CREATE_TEMPLATES = new PropertyTag(906231821L);

		public static readonly PropertyTag PR_DETAILS_TABLE = new PropertyTag(906297357L);

		public static readonly PropertyTag PR_SEARCH = new PropertyTag(906428429L);

		public static readonly PropertyTag PR_SELECTABLE = new PropertyTag(906559499L);

		public static readonly PropertyTag PR_SUBFOLDERS = new PropertyTag(906625035L);

		public static readonly PropertyTag PR_STATUS = new PropertyTag(906690563L);

		public static readonly PropertyTag PR_ANR = new PropertyTag(906756127L);

		/// <summary>
		/// 906825731 - 905969664 = 856067 = 13 * 65536 + 4099, giving 0x360D1003, a multi-valued
		/// list of 32-bit integers.
		/// </summary>
		public static readonly PropertyTag PR_CONTENTS_SORT_ORDER = new PropertyTag(906825731L);

		public static readonly PropertyTag PR_CONTAINER_HIERARCHY = new PropertyTag(906887181L);

		public static readonly PropertyTag PR_CONTAINER_CONTENTS = new PropertyTag(906952717L);

		public static readonly PropertyTag PR_FOLDER_ASSOCIATED_CONTENTS = new PropertyTag(907018253L);

		public static readonly PropertyTag PR_DEF_CREATE_DL = new PropertyTag(907084034L);

		public static readonly PropertyTag PR_DEF_CREATE_MAILUSER = new PropertyTag(907149570L);

		/// <summary>
		/// 907214879 = 0x3613001F. The container class is a Unicode string.
		/// </summary>
		public static readonly PropertyTag PR_CONTAINER_CLASS = new PropertyTag(907214879L);

		/// <summary>
		/// 907280404 = 0x36140014, a 64-bit integer.
		/// </summary>
		public static readonly PropertyTag PR_CONTAINER_MODIFY_VERSION = new PropertyTag(907280404L);

		public static readonly PropertyTag PR_AB_PROVIDER_ID = new PropertyTag(907346178L);

		public static readonly PropertyTag PR_DEFAULT_VIEW_ENTRYID = new PropertyTag(907411714L);

		public static readonly PropertyTag PR_ASSOC_CONTENT_COUNT = new PropertyTag(907476995L);

		public static readonly PropertyTag PR_PACKED_NAME_PROPS = new PropertyTag(907804930L);

		/// <summary>
		/// The eight entry-ID tags from here to PR_IPM_DRAFTS_ENTRYID take consecutive IDs 0x36D0
		/// through 0x36D7. Each is binary, so the numbers rise by exactly 65536: 919601410,
		/// 919666946 and so on.
		/// </summary>
		public static readonly PropertyTag PR_IPM_APPOINTMENT_ENTRYID = new PropertyTag(919601410L);

		public static readonly PropertyTag PR_IPM_CONTACT_ENTRYID = new PropertyTag(919666946L);

		public static readonly PropertyTag PR_IPM_JOURNAL_ENTRYID = new PropertyTag(919732482L);

		public static readonly PropertyTag PR_IPM_NOTE_ENTRYID = new PropertyTag(919798018L);

		public static readonly PropertyTag PR_IPM_TASK_ENTRYID = new PropertyTag(919863554L);

		public static readonly PropertyTag PR_REMINDERS_ONLINE_ENTRYID = new PropertyTag(919929090L);

		public static readonly PropertyTag PR_REMINDERS_OFFLINE_ENTRYID = new PropertyTag(919994626L);

		public static readonly PropertyTag PR_IPM_DRAFTS_ENTRYID = new PropertyTag(920060162L);

		/// <summary>
		/// 920129794 - 905969664 = 14160130 = 216 * 65536 + 4354, giving 0x36D81102. 0x1102 is the
		/// multi-valued binary type, a list of byte arrays, unlike the single binary values above
		/// it.
		/// </summary>
		public static readonly PropertyTag PR_OUTLOOK_2003_ENTRYIDS = new PropertyTag(920129794L);

		public static readonly PropertyTag PR_FOLDER_WEBVIEWINFO = new PropertyTag(920584450L);

		public static readonly PropertyTag PR_FOLDER_XVIEWINFO_E = new PropertyTag(920649986L);

		public static readonly PropertyTag PR_FOLDER_VIEWS_ONLY = new PropertyTag(920715267L);

		/// <summary>
		/// 920916226 = 0x36E41102, also a list of byte arrays.
		/// </summary>
		public static readonly PropertyTag PR_FREEBUSY_ENTRYIDS = new PropertyTag(920916226L);

		/// <summary>
		/// 920977439 = 0x36E5001F and PR_DEF_FORM_NAME is 0x36E6001F. Both are strings.
		/// </summary>
		public static readonly PropertyTag PR_DEF_MSG_CLASS = new PropertyTag(920977439L);

		public static readonly PropertyTag PR_DEF_FORM_NAME = new PropertyTag(921042975L);

		public static readonly PropertyTag PR_GENERATE_EXCHANGE_VIEWS = new PropertyTag(921239563L);

		public static readonly PropertyTag PR_AGING_PERIOD = new PropertyTag(921436163L);

		public static readonly PropertyTag PR_AGING_GRANULARITY = new PropertyTag(921567235L);

		public static readonly PropertyTag PR_ATTACHMENT_X400_PARAMETERS = new PropertyTag(922747138L);

		/// <summary>
		/// PR_ATTACH_DATA_OBJ (922812429 = 0x3701000D, object) and PR_ATTACH_DATA_BIN (922812674 =
		/// 0x37010102, binary) share ID 0x3701. Their numbers differ by 245, which is 0x0102 -
		/// 0x000D.
		/// </summary>
		public static readonly PropertyTag PR_ATTACH_DATA_OBJ = new PropertyTag(922812429L);

		/// <summary>
		/// Same ID as PR_ATTACH_DATA_OBJ but with the binary type, so the attachment content can be
		/// addressed as bytes.
		/// </summary>
		public static readonly PropertyTag PR_ATTACH_DATA_BIN = new PropertyTag(922812674L);

		public static readonly PropertyTag PR_ATTACH_ENCODING = new PropertyTag(922878210L);

		public static readonly PropertyTag PR_ATTACH_EXTENSION = new PropertyTag(922943519L);

		public static readonly PropertyTag PR_ATTACH_FILENAME = new PropertyTag(923009055L);

		/// <summary>
		/// 923074563 - 922746880 (0x37000000) = 327683 = 5 * 65536 + 3, giving 0x37050003, a 32-bit
		/// integer.
		/// </summary>
		public static readonly PropertyTag PR_ATTACH_METHOD = new PropertyTag(923074563L);

		/// <summary>
		/// 923205663 = 0x3707001F. PR_ATTACH_LONG_FILENAME_W near the end of the class uses this
		/// same number.
		/// </summary>
		public static readonly PropertyTag PR_ATTACH_LONG_FILENAME = new PropertyTag(923205663L);

		public static readonly PropertyTag PR_ATTACH_PATHNAME = new PropertyTag(923271199L);

		public static readonly PropertyTag PR_ATTACH_RENDERING = new PropertyTag(923336962L);

		public static readonly PropertyTag PR_ATTACH_TAG = new PropertyTag(923402498L);

		public static readonly PropertyTag PR_RENDERING_POSITION = new PropertyTag(923467779L);

		public static readonly PropertyTag PR_ATTACH_TRANSPORT_NAME = new PropertyTag(923533343L);

		public static readonly PropertyTag PR_ATTACH_LONG_PATHNAME = new PropertyTag(923598879L);

		public static readonly PropertyTag PR_ATTACH_MIME_TAG = new PropertyTag(923664415L);

		public static readonly PropertyTag PR_ATTACH_ADDITIONAL_INFO = new PropertyTag(923730178L);

		/// <summary>
		/// 923926559 - 922746880 = 1179679 = 18 * 65536 + 31, giving 0x3712001F, a string.
		/// </summary>
		public static readonly PropertyTag PR_ATTACH_CONTENT_ID = new PropertyTag(923926559L);

		public static readonly PropertyTag PR_ATTACH_CONTENT_LOCATION = new PropertyTag(923992095L);

		public static readonly PropertyTag PR_ATTACH_FLAGS = new PropertyTag(924057603L);

		public static readonly PropertyTag PR_ATTACH_CONTENT_DISPOSITION = new PropertyTag(924188703L);

		/// <summary>
		/// 947912962 = 0x38800102. The type here is binary (0x0102), not the 0x0048 GUID type used
		/// by PR_FORM_CLSID.
		/// </summary>
		public static readonly PropertyTag PR_SYNCEVENT_SUPPRESS_GUID = new PropertyTag(947912962L);

		/// <summary>
		/// 956301315 = 0x39000003, a 32-bit integer. PR_TEMPLATEID below is 0x39020102, binary.
		/// </summary>
		public static readonly PropertyTag PR_DISPLAY_TYPE = new PropertyTag(956301315L);

		public static readonly PropertyTag PR_TEMPLATEID = new PropertyTag(956432642L);

		public static readonly PropertyTag PR_PRIMARY_CAPABILITY = new PropertyTag(956563714L);

		/// <summary>
		/// 972947487 = 14846 * 65536 + 31, which is 0x39FE001F, a Unicode string.
		/// </summary>
		public static readonly PropertyTag PR_SMTP_ADDRESS = new PropertyTag(972947487L);

		/// <summary>
		/// PR_7BIT_DISPLAY_NAME and PR_EMS_AB_DISPLAY_NAME_PRINTABLE are both 973013023, which is
		/// 0x39FF001F. They are one property under two names.
		/// </summary>
		public static readonly PropertyTag PR_7BIT_DISPLAY_NAME = new PropertyTag(973013023L);

		public static readonly PropertyTag PR_EMS_AB_DISPLAY_NAME_PRINTABLE = new PropertyTag(973013023L);

		/// <summary>
		/// 973078559 = 0x3A00001F. It opens the 0x3Axx range of address-book and contact tags,
		/// where most entries are strings ending in 31.
		/// </summary>
		public static readonly PropertyTag PR_ACCOUNT = new PropertyTag(973078559L);

		public static readonly PropertyTag PR_ALTERNATE_RECIPIENT = new PropertyTag(973144322L);

		public static readonly PropertyTag PR_CALLBACK_TELEPHONE_NUMBER = new PropertyTag(973209631L);

		public static readonly PropertyTag PR_CONVERSION_PROHIBITED = new PropertyTag(973275147L);

		public static readonly PropertyTag PR_DISCLOSE_RECIPIENTS = new PropertyTag(973340683L);

		public static readonly PropertyTag PR_GENERATION = new PropertyTag(973406239L);

		public static readonly PropertyTag PR_GIVEN_NAME = new PropertyTag(973471775L);

		public static readonly PropertyTag PR_GOVERNMENT_ID_NUMBER = new PropertyTag(973537311L);

		/// <summary>
		/// PR_BUSINESS_TELEPHONE_NUMBER and PR_OFFICE_TELEPHONE_NUMBER share 973602847 =
		/// 0x3A08001F.
		/// </summary>
		public static readonly PropertyTag PR_BUSINESS_TELEPHONE_NUMBER = new PropertyTag(973602847L);

		public static readonly PropertyTag PR_OFFICE_TELEPHONE_NUMBER = new PropertyTag(973602847L);

		public static readonly PropertyTag PR_HOME_TELEPHONE_NUMBER = new PropertyTag(973668383L);

		public static readonly PropertyTag PR_INITIALS = new PropertyTag(973733919L);

		public static readonly PropertyTag PR_KEYWORD = new PropertyTag(973799455L);

		public static readonly PropertyTag PR_LANGUAGE = new PropertyTag(973864991L);

		public static readonly PropertyTag PR_LOCATION = new PropertyTag(973930527L);

		public static readonly PropertyTag PR_MAIL_PERMISSION = new PropertyTag(973996043L);

		public static readonly PropertyTag PR_MHS_COMMON_NAME = new PropertyTag(974061599L);

		public static readonly PropertyTag PR_ORGANIZATIONAL_ID_NUMBER = new PropertyTag(974127135L);

		public static readonly PropertyTag PR_SURNAME = new PropertyTag(974192671L);

		public static readonly PropertyTag PR_ORIGINAL_ENTRYID = new PropertyTag(974258434L);

		public static readonly PropertyTag PR_ORIGINAL_DISPLAY_NAME = new PropertyTag(974323743L);

		public static readonly PropertyTag PR_ORIGINAL_SEARCH_KEY = new PropertyTag(974389506L);

		public static readonly PropertyTag PR_POSTAL_ADDRESS = new PropertyTag(974454815L);

		public static readonly PropertyTag PR_COMPANY_NAME = new PropertyTag(974520351L);

		public static readonly PropertyTag PR_TITLE = new PropertyTag(974585887L);

		public static readonly PropertyTag PR_DEPARTMENT_NAME = new PropertyTag(974651423L);

		public static readonly PropertyTag PR_OFFICE_LOCATION = new PropertyTag(974716959L);

		public static readonly PropertyTag PR_PRIMARY_TELEPHONE_NUMBER = new PropertyTag(974782495L);

		/// <summary>
		/// PR_BUSINESS2_TELEPHONE_NUMBER and PR_OFFICE2_TELEPHONE_NUMBER share 0x3A1B001F.
		/// PR_CELLULAR_ and PR_MOBILE_TELEPHONE_NUMBER below share 0x3A1C001F.
		/// </summary>
		public static readonly PropertyTag PR_BUSINESS2_TELEPHONE_NUMBER = new PropertyTag(974848031L);

		public static readonly PropertyTag PR_OFFICE2_TELEPHONE_NUMBER = new PropertyTag(974848031L);

		public static readonly PropertyTag PR_CELLULAR_TELEPHONE_NUMBER = new PropertyTag(974913567L);

		public static readonly PropertyTag PR_MOBILE_TELEPHONE_NUMBER = new PropertyTag(974913567L);

		public static readonly PropertyTag PR_RADIO_TELEPHONE_NUMBER = new PropertyTag(974979103L);

		public static readonly PropertyTag PR_CAR_TELEPHONE_NUMBER = new PropertyTag(975044639L);

		public static readonly PropertyTag PR_OTHER_TELEPHONE_NUMBER = new PropertyTag(975110175L);

		public static readonly PropertyTag PR_TRANSMITABLE_DISPLAY_NAME = new PropertyTag(975175711L);

		/// <summary>
		/// PR_BEEPER_TELEPHONE_NUMBER and PR_PAGER_TELEPHONE_NUMBER share 975241247 = 0x3A21001F.
		/// </summary>
		public static readonly PropertyTag PR_BEEPER_TELEPHONE_NUMBER = new PropertyTag(975241247L);

		public static readonly PropertyTag PR_PAGER_TELEPHONE_NUMBER = new PropertyTag(975241247L);

		/// <summary>
		/// 975307010 = 0x3A220102, a single binary value. PR_USER_X509_CERTIFICATE further down is
		/// a list of byte arrays instead.
		/// </summary>
		public static readonly PropertyTag PR_USER_CERTIFICATE = new PropertyTag(975307010L);

		public static readonly PropertyTag PR_PRIMARY_FAX_NUMBER = new PropertyTag(975372319L);

		public static readonly PropertyTag PR_BUSINESS_FAX_NUMBER = new PropertyTag(975437855L);

		public static readonly PropertyTag PR_HOME_FAX_NUMBER = new PropertyTag(975503391L);

		/// <summary>
		/// Each pair from here to PR_POST_OFFICE_BOX gives two names to one number. The
		/// business-address name and the generic name share IDs 0x3A26 through 0x3A2B, all strings.
		/// </summary>
		public static readonly PropertyTag PR_BUSINESS_ADDRESS_COUNTRY = new PropertyTag(975568927L);

		public static readonly PropertyTag PR_COUNTRY = new PropertyTag(975568927L);

		public static readonly PropertyTag PR_BUSINESS_ADDRESS_CITY = new PropertyTag(975634463L);

		public static readonly PropertyTag PR_LOCALITY = new PropertyTag(975634463L);

		public static readonly PropertyTag PR_BUSINESS_ADDRESS_STATE_OR_PROVINCE = new PropertyTag(975699999L);

		public static readonly PropertyTag PR_STATE_OR_PROVINCE = new PropertyTag(975699999L);

		public static readonly PropertyTag PR_BUSINESS_ADDRESS_STREET = new PropertyTag(975765535L);

		public static readonly PropertyTag PR_STREET_ADDRESS = new PropertyTag(975765535L);

		public static readonly PropertyTag PR_BUSINESS_ADDRESS_POSTAL_CODE = new PropertyTag(975831071L);

		public static readonly PropertyTag PR_POSTAL_CODE = new PropertyTag(975831071L);

		public static readonly PropertyTag PR_BUSINESS_ADDRESS_POST_OFFICE_BOX = new PropertyTag(975896607L);

		public static readonly PropertyTag PR_POST_OFFICE_BOX = new PropertyTag(975896607L);

		public static readonly PropertyTag PR_TELEX_NUMBER = new PropertyTag(975962143L);

		public static readonly PropertyTag PR_ISDN_NUMBER = new PropertyTag(976027679L);

		public static readonly PropertyTag PR_ASSISTANT_TELEPHONE_NUMBER = new PropertyTag(976093215L);

		public static readonly PropertyTag PR_HOME2_TELEPHONE_NUMBER = new PropertyTag(976158751L);

		public static readonly PropertyTag PR_ASSISTANT = new PropertyTag(976224287L);

		public static readonly PropertyTag PR_SEND_RICH_INFO = new PropertyTag(977272843L);

		/// <summary>
		/// 977338432 = 0x3A410040, a time. PR_BIRTHDAY is 0x3A420040.
		/// </summary>
		public static readonly PropertyTag PR_WEDDING_ANNIVERSARY = new PropertyTag(977338432L);

		public static readonly PropertyTag PR_BIRTHDAY = new PropertyTag(977403968L);

		public static readonly PropertyTag PR_HOBBIES = new PropertyTag(977469471L);

		public static readonly PropertyTag PR_MIDDLE_NAME = new PropertyTag(977535007L);

		public static readonly PropertyTag PR_DISPLAY_NAME_PREFIX = new PropertyTag(977600543L);

		public static readonly PropertyTag PR_PROFESSION = new PropertyTag(977666079L);

		/// <summary>
		/// PR_PREFERRED_BY_NAME and PR_REFERRED_BY_NAME share 977731615 = 0x3A47001F.
		/// </summary>
		public static readonly PropertyTag PR_PREFERRED_BY_NAME = new PropertyTag(977731615L);

		public static readonly PropertyTag PR_REFERRED_BY_NAME = new PropertyTag(977731615L);

		public static readonly PropertyTag PR_SPOUSE_NAME = new PropertyTag(977797151L);

		public static readonly PropertyTag PR_COMPUTER_NETWORK_NAME = new PropertyTag(977862687L);

		public static readonly PropertyTag PR_CUSTOMER_ID = new PropertyTag(977928223L);

		public static readonly PropertyTag PR_TTYTDD_PHONE_NUMBER = new PropertyTag(977993759L);

		public static readonly PropertyTag PR_FTP_SITE = new PropertyTag(978059295L);

		/// <summary>
		/// 978124802 - 973078528 (0x3A000000) = 5046274 = 77 * 65536 + 2, giving 0x3A4D0002. Type
		/// 0x0002 is a 16-bit integer, the only such tag among these contact fields.
		/// </summary>
		public static readonly PropertyTag PR_GENDER = new PropertyTag(978124802L);

		public static readonly PropertyTag PR_MANAGER_NAME = new PropertyTag(978190367L);

		public static readonly PropertyTag PR_NICKNAME = new PropertyTag(978255903L);

		public static readonly PropertyTag PR_PERSONAL_HOME_PAGE = new PropertyTag(978321439L);

		public static readonly PropertyTag PR_BUSINESS_HOME_PAGE = new PropertyTag(978386975L);

		/// <summary>
		/// 978452552 = 0x3A520048, a GUID value.
		/// </summary>
		public static readonly PropertyTag PR_CONTACT_VERSION = new PropertyTag(978452552L);

		/// <summary>
		/// 978522370 - 973078528 = 5443842 = 83 * 65536 + 4354, giving 0x3A531102, a list of byte
		/// arrays.
		/// </summary>
		public static readonly PropertyTag PR_CONTACT_ENTRYIDS = new PropertyTag(978522370L);

		/// <summary>
		/// 978587679 = 0x3A54101F. 0x101F is the multi-valued Unicode string type, so this holds
		/// several strings. PR_CONTACT_EMAIL_ADDRESSES (0x3A56101F) is the same kind.
		/// </summary>
		public static readonly PropertyTag PR_CONTACT_ADDRTYPES = new PropertyTag(978587679L);

		/// <summary>
		/// 978649091 = 0x3A550003, a single 32-bit integer placed between two list-valued tags.
		/// </summary>
		public static readonly PropertyTag PR_CONTACT_DEFAULT_ADDRESS_INDEX = new PropertyTag(978649091L);

		public static readonly PropertyTag PR_CONTACT_EMAIL_ADDRESSES = new PropertyTag(978718751L);

		public static readonly PropertyTag PR_COMPANY_MAIN_PHONE_NUMBER = new PropertyTag(978780191L);

		/// <summary>
		/// 978849823 = 0x3A58101F, a list of strings.
		/// </summary>
		public static readonly PropertyTag PR_CHILDRENS_NAMES = new PropertyTag(978849823L);

		public static readonly PropertyTag PR_HOME_ADDRESS_CITY = new PropertyTag(978911263L);

		public static readonly PropertyTag PR_HOME_ADDRESS_COUNTRY = new PropertyTag(978976799L);

		public static readonly PropertyTag PR_HOME_ADDRESS_POSTAL_CODE = new PropertyTag(979042335L);

		public static readonly PropertyTag PR_HOME_ADDRESS_STATE_OR_PROVINCE = new PropertyTag(979107871L);

		public static readonly PropertyTag PR_HOME_ADDRESS_STREET = new PropertyTag(979173407L);

		public static readonly PropertyTag PR_HOME_ADDRESS_POST_OFFICE_BOX = new PropertyTag(979238943L);

		public static readonly PropertyTag PR_OTHER_ADDRESS_CITY = new PropertyTag(979304479L);

		public static readonly PropertyTag PR_OTHER_ADDRESS_COUNTRY = new PropertyTag(979370015L);

		public static readonly PropertyTag PR_OTHER_ADDRESS_POSTAL_CODE = new PropertyTag(979435551L);

		public static readonly PropertyTag PR_OTHER_ADDRESS_STATE_OR_PROVINCE = new PropertyTag(979501087L);

		public static readonly PropertyTag PR_OTHER_ADDRESS_STREET = new PropertyTag(979566623L);

		public static readonly PropertyTag PR_OTHER_ADDRESS_POST_OFFICE_BOX = new PropertyTag(979632159L);

		/// <summary>
		/// 980422914 = 0x3A701102, a list of byte arrays. PR_SEND_INTERNET_ENCODING next is
		/// 0x3A710003.
		/// </summary>
		public static readonly PropertyTag PR_USER_X509_CERTIFICATE = new PropertyTag(980422914L);

		public static readonly PropertyTag PR_SEND_INTERNET_ENCODING = new PropertyTag(980484099L);

		/// <summary>
		/// 1023410434 = 15616 * 65536 + 258, which is 0x3D000102. It opens the 0x3Dxx profile and
		/// service range.
		/// </summary>
		public static readonly PropertyTag PR_STORE_PROVIDERS = new PropertyTag(1023410434L);

		public static readonly PropertyTag PR_AB_PROVIDERS = new PropertyTag(1023475970L);

		public static readonly PropertyTag PR_TRANSPORT_PROVIDERS = new PropertyTag(1023541506L);

		public static readonly PropertyTag PR_DEFAULT_PROFILE = new PropertyTag(1023672331L);

		/// <summary>
		/// 1023742210 = 0x3D051102, a list of byte arrays.
		/// </summary>
		public static readonly PropertyTag PR_AB_SEARCH_PATH = new PropertyTag(1023742210L);

		public static readonly PropertyTag PR_AB_DEFAULT_DIR = new PropertyTag(1023803650L);

		public static readonly PropertyTag PR_AB_DEFAULT_PAB = new PropertyTag(1023869186L);

		public static readonly PropertyTag PR_FILTERING_HOOKS = new PropertyTag(1023934722L);

		public static readonly PropertyTag PR_SERVICE_NAME = new PropertyTag(1024000031L);

		public static readonly PropertyTag PR_SERVICE_DLL_NAME = new PropertyTag(1024065567L);

		public static readonly PropertyTag PR_SERVICE_ENTRY_NAME = new PropertyTag(1024131103L);

		public static readonly PropertyTag PR_SERVICE_UID = new PropertyTag(1024196866L);

		public static readonly PropertyTag PR_SERVICE_EXTRA_UIDS = new PropertyTag(1024262402L);

		public static readonly PropertyTag PR_SERVICES = new PropertyTag(1024327938L);

		/// <summary>
		/// 1024397343 - 1023410176 = 987167 = 15 * 65536 + 4127, giving 0x3D0F101F, a list of
		/// strings. PR_SERVICE_DELETE_FILES is 0x3D10101F.
		/// </summary>
		public static readonly PropertyTag PR_SERVICE_SUPPORT_FILES = new PropertyTag(1024397343L);

		public static readonly PropertyTag PR_SERVICE_DELETE_FILES = new PropertyTag(1024462879L);

		public static readonly PropertyTag PR_AB_SEARCH_PATH_UPDATE = new PropertyTag(1024524546L);

		/// <summary>
		/// 1024589855 = 0x3D12001F, a single string.
		/// </summary>
		public static readonly PropertyTag PR_PROFILE_NAME = new PropertyTag(1024589855L);

		public static readonly PropertyTag PR_ADMIN_SECURITY_DESCRIPTOR = new PropertyTag(1025573122L);

		public static readonly PropertyTag PR_IDENTITY_DISPLAY = new PropertyTag(1040187423L);

		public static readonly PropertyTag PR_IDENTITY_ENTRYID = new PropertyTag(1040253186L);

		public static readonly PropertyTag PR_RESOURCE_METHODS = new PropertyTag(1040318467L);

		public static readonly PropertyTag PR_RESOURCE_TYPE = new PropertyTag(1040384003L);

		public static readonly PropertyTag PR_STATUS_CODE = new PropertyTag(1040449539L);

		public static readonly PropertyTag PR_IDENTITY_SEARCH_KEY = new PropertyTag(1040515330L);

		public static readonly PropertyTag PR_OWN_STORE_ENTRYID = new PropertyTag(1040580866L);

		public static readonly PropertyTag PR_RESOURCE_PATH = new PropertyTag(1040646175L);

		public static readonly PropertyTag PR_STATUS_STRING = new PropertyTag(1040711711L);

		public static readonly PropertyTag PR_X400_DEFERRED_DELIVERY_CANCEL = new PropertyTag(1040777227L);

		public static readonly PropertyTag PR_HEADER_FOLDER_ENTRYID = new PropertyTag(1040843010L);

		public static readonly PropertyTag PR_REMOTE_PROGRESS = new PropertyTag(1040908291L);

		public static readonly PropertyTag PR_REMOTE_PROGRESS_TEXT = new PropertyTag(1040973855L);

		public static readonly PropertyTag PR_REMOTE_VALIDATE_OK = new PropertyTag(1041039371L);

		/// <summary>
		/// 1056964611 = 0x3F000003. It opens the 0x3Fxx range, where most tags up to PR_FROM_I_HAVE
		/// sit.
		/// </summary>
		public static readonly PropertyTag PR_CONTROL_FLAGS = new PropertyTag(1056964611L);

		public static readonly PropertyTag PR_CONTROL_STRUCTURE = new PropertyTag(1057030402L);

		public static readonly PropertyTag PR_CONTROL_TYPE = new PropertyTag(1057095683L);

		public static readonly PropertyTag PR_DELTAX = new PropertyTag(1057161219L);

		public static readonly PropertyTag PR_DELTAY = new PropertyTag(1057226755L);

		public static readonly PropertyTag PR_XPOS = new PropertyTag(1057292291L);

		public static readonly PropertyTag PR_YPOS = new PropertyTag(1057357827L);

		public static readonly PropertyTag PR_CONTROL_ID = new PropertyTag(1057423618L);

		public static readonly PropertyTag PR_INITIAL_DETAILS_PANE = new PropertyTag(1057488899L);

		/// <summary>
		/// 1065353236 = 0x3F800014, a 64-bit integer, like PR_SEQID and PR_DRAFTID after it.
		/// </summary>
		public static readonly PropertyTag PR_DID = new PropertyTag(1065353236L);

		public static readonly PropertyTag PR_SEQID = new PropertyTag(1065418772L);

		public static readonly PropertyTag PR_DRAFTID = new PropertyTag(1065484308L);

		public static readonly PropertyTag PR_CHECK_IN_TIME = new PropertyTag(1065549888L);

		public static readonly PropertyTag PR_CHECK_IN_COMMENT = new PropertyTag(1065615391L);

		public static readonly PropertyTag PR_VERSION_OP_CODE = new PropertyTag(1065680899L);

		public static readonly PropertyTag PR_VERSION_OP_DATA = new PropertyTag(1065746690L);

		public static readonly PropertyTag PR_VERSION_SEQUENCE_NUMBER = new PropertyTag(1065811971L);

		public static readonly PropertyTag PR_ATTACH_ID = new PropertyTag(1065877524L);

		public static readonly PropertyTag PR_PKM_DOC_STATUS = new PropertyTag(1066205215L);

		/// <summary>
		/// 1066274847 - 1056964608 = 9310239 = 142 * 65536 + 4127, giving 0x3F8E101F, a list of
		/// strings. PR_MV_PKM_VERSION_LABELS below is 0x3F92101F.
		/// </summary>
		public static readonly PropertyTag PR_MV_PKM_OPERATION_REQ = new PropertyTag(1066274847L);

		public static readonly PropertyTag PR_PKM_DOC_INTERNAL_STATE = new PropertyTag(1066336287L);

		public static readonly PropertyTag PR_VERSIONING_FLAGS = new PropertyTag(1066401794L);

		public static readonly PropertyTag PR_PKM_LAST_UNAPPROVED_VID = new PropertyTag(1066467586L);

		public static readonly PropertyTag PR_MV_PKM_VERSION_LABELS = new PropertyTag(1066536991L);

		public static readonly PropertyTag PR_MV_PKM_VERSION_STATUS = new PropertyTag(1066602527L);

		public static readonly PropertyTag PR_PKM_INTERNAL_DATA = new PropertyTag(1066664194L);

		public static readonly PropertyTag PR_LAST_CONFLICT = new PropertyTag(1070137602L);

		public static readonly PropertyTag PR_CONFLICT_MSG_KEY = new PropertyTag(1070203138L);

		public static readonly PropertyTag PR_REPL_HEADER = new PropertyTag(1070596354L);

		public static readonly PropertyTag PR_REPL_STATUS = new PropertyTag(1070661890L);

		public static readonly PropertyTag PR_REPL_CHANGES = new PropertyTag(1070727426L);

		public static readonly PropertyTag PR_REPL_RGM = new PropertyTag(1070792962L);

		public static readonly PropertyTag PR_RMI = new PropertyTag(1070858498L);

		public static readonly PropertyTag PR_INTERNAL_POST_REPLY = new PropertyTag(1070924034L);

		public static readonly PropertyTag PR_NTSD_MODIFICATION_TIME = new PropertyTag(1070989376L);

		public static readonly PropertyTag PR_PREVIEW_UNREAD = new PropertyTag(1071120415L);

		public static readonly PropertyTag PR_PREVIEW = new PropertyTag(1071185951L);

		public static readonly PropertyTag PR_ABSTRACT = new PropertyTag(1071251487L);

		public static readonly PropertyTag PR_DL_REPORT_FLAGS = new PropertyTag(1071316995L);

		public static readonly PropertyTag PR_BILATERAL_INFO = new PropertyTag(1071382786L);

		public static readonly PropertyTag PR_MSG_BODY_ID = new PropertyTag(1071448067L);

		/// <summary>
		/// 1071513603 = 16350 * 65536 + 3, which is 0x3FDE0003, a 32-bit integer.
		/// </summary>
		public static readonly PropertyTag PR_INTERNET_CPID = new PropertyTag(1071513603L);

		public static readonly PropertyTag PR_AUTO_RESPONSE_SUPPRESS = new PropertyTag(1071579139L);

		/// <summary>
		/// PR_ACL_TABLE (0x3FE0000D, object) and PR_ACL_DATA (0x3FE00102, binary) share ID 0x3FE0.
		/// The same split holds for PR_RULES_TABLE and PR_RULES_DATA at 0x3FE1.
		/// </summary>
		public static readonly PropertyTag PR_ACL_TABLE = new PropertyTag(1071644685L);

		public static readonly PropertyTag PR_ACL_DATA = new PropertyTag(1071644930L);

		/// <summary>
		/// 1071710221 = 0x3FE1000D; PR_RULES_DATA on the next field is 0x3FE10102, 245 higher.
		/// </summary>
		public static readonly PropertyTag PR_RULES_TABLE = new PropertyTag(1071710221L);

		public static readonly PropertyTag PR_RULES_DATA = new PropertyTag(1071710466L);

		public static readonly PropertyTag PR_FOLDER_DESIGN_FLAGS = new PropertyTag(1071775747L);

		public static readonly PropertyTag PR_DELEGATED_BY_RULE = new PropertyTag(1071841291L);

		public static readonly PropertyTag PR_DESIGN_IN_PROGRESS = new PropertyTag(1071906827L);

		public static readonly PropertyTag PR_SECURE_ORIGINATION = new PropertyTag(1071972363L);

		public static readonly PropertyTag PR_PUBLISH_IN_ADDRESS_BOOK = new PropertyTag(1072037899L);

		public static readonly PropertyTag PR_RESOLVE_METHOD = new PropertyTag(1072103427L);

		public static readonly PropertyTag PR_ADDRESS_BOOK_DISPLAY_NAME = new PropertyTag(1072168991L);

		public static readonly PropertyTag PR_EFORMS_LOCALE_ID = new PropertyTag(1072234499L);

		public static readonly PropertyTag PR_HAS_DAMS = new PropertyTag(1072300043L);

		public static readonly PropertyTag PR_DEFERRED_SEND_NUMBER = new PropertyTag(1072365571L);

		public static readonly PropertyTag PR_DEFERRED_SEND_UNITS = new PropertyTag(1072431107L);

		public static readonly PropertyTag PR_EXPIRY_NUMBER = new PropertyTag(1072496643L);

		public static readonly PropertyTag PR_EXPIRY_UNITS = new PropertyTag(1072562179L);

		/// <summary>
		/// 1072627776 = 0x3FEF0040, a time, amid the integer expiry and deferral tags.
		/// </summary>
		public static readonly PropertyTag PR_DEFERRED_SEND_TIME = new PropertyTag(1072627776L);

		public static readonly PropertyTag PR_CONFLICT_ENTRYID = new PropertyTag(1072693506L);

		public static readonly PropertyTag PR_MESSAGE_LOCALE_ID = new PropertyTag(1072758787L);

		public static readonly PropertyTag PR_RULE_TRIGGER_HISTORY = new PropertyTag(1072824578L);

		public static readonly PropertyTag PR_MOVE_TO_STORE_ENTRYID = new PropertyTag(1072890114L);

		public static readonly PropertyTag PR_MOVE_TO_FOLDER_ENTRYID = new PropertyTag(1072955650L);

		public static readonly PropertyTag PR_STORAGE_QUOTA_LIMIT = new PropertyTag(1073020931L);

		public static readonly PropertyTag PR_EXCESS_STORAGE_USED = new PropertyTag(1073086467L);

		public static readonly PropertyTag PR_SVR_GENERATING_QUOTA_MSG = new PropertyTag(1073152031L);

		/// <summary>
		/// 1073217567 = 16376 * 65536 + 31, which is 0x3FF8001F. PR_CREATOR_ENTRYID next is
		/// 0x3FF90102.
		/// </summary>
		public static readonly PropertyTag PR_CREATOR_NAME = new PropertyTag(1073217567L);

		public static readonly PropertyTag PR_CREATOR_ENTRYID = new PropertyTag(1073283330L);

		/// <summary>
		/// This field reuses PR_ACTION_FLAG's number, 276889603 (0x10810003), so the two names
		/// stand for one property.
		/// </summary>
		public static readonly PropertyTag PR_LAST_VERB_EXECUTED = new PropertyTag(276889603L);

		/// <summary>
		/// Same number as PR_ACTION_DATE, 276955200 (0x10820040), a time.
		/// </summary>
		public static readonly PropertyTag PR_LAST_VERB_EXECUTION_TIME = new PropertyTag(276955200L);

		/// <summary>
		/// 1073348639 = 0x3FFA001F. PR_LAST_MODIFIER_ENTRYID is 0x3FFB0102.
		/// </summary>
		public static readonly PropertyTag PR_LAST_MODIFIER_NAME = new PropertyTag(1073348639L);

		public static readonly PropertyTag PR_LAST_MODIFIER_ENTRYID = new PropertyTag(1073414402L);

		/// <summary>
		/// 1073479711 = 0x3FFC001F, a single string.
		/// </summary>
		public static readonly PropertyTag PR_REPLY_RECIPIENT_SMTP_PROXIES = new PropertyTag(1073479711L);

		public static readonly PropertyTag PR_MESSAGE_CODEPAGE = new PropertyTag(1073545219L);

		public static readonly PropertyTag PR_EXTENDED_ACL_DATA = new PropertyTag(1073611010L);

		public static readonly PropertyTag PR_FROM_I_HAVE = new PropertyTag(1073676299L);

		/// <summary>
		/// 1073741827 = 0x40000003. From here to PR_IDSET_GIVEN every ID in the 0x40xx range
		/// carries a 32-bit integer, except PR_NEW_FX_FOLDER (0x40110102, binary).
		/// </summary>
		public static readonly PropertyTag PR_NEW_ATTACH = new PropertyTag(1073741827L);

		public static readonly PropertyTag PR_START_EMBED = new PropertyTag(1073807363L);

		public static readonly PropertyTag PR_END_EMBED = new PropertyTag(1073872899L);

		public static readonly PropertyTag PR_START_RECIP = new PropertyTag(1073938435L);

		public static readonly PropertyTag PR_END_RECIP = new PropertyTag(1074003971L);

		public static readonly PropertyTag PR_END_CC_RECIP = new PropertyTag(1074069507L);

		public static readonly PropertyTag PR_END_BCC_RECIP = new PropertyTag(1074135043L);

		public static readonly PropertyTag PR_END_P1_RECIP = new PropertyTag(1074200579L);

		public static readonly PropertyTag PR_START_TOP_FLD = new PropertyTag(1074331651L);

		public static readonly PropertyTag PR_START_SUB_FLD = new PropertyTag(1074397187L);

		public static readonly PropertyTag PR_END_FOLDER = new PropertyTag(1074462723L);

		public static readonly PropertyTag PR_START_MESSAGE = new PropertyTag(1074528259L);

		public static readonly PropertyTag PR_END_MESSAGE = new PropertyTag(1074593795L);

		public static readonly PropertyTag PR_END_ATTACH = new PropertyTag(1074659331L);

		public static readonly PropertyTag PR_EC_WARNING = new PropertyTag(1074724867L);

		public static readonly PropertyTag PR_START_FAI_MSG = new PropertyTag(1074790403L);

		public static readonly PropertyTag PR_NEW_FX_FOLDER = new PropertyTag(1074856194L);

		public static readonly PropertyTag PR_INCR_SYNC_CHG = new PropertyTag(1074921475L);

		public static readonly PropertyTag PR_INCR_SYNC_DEL = new PropertyTag(1074987011L);

		public static readonly PropertyTag PR_INCR_SYNC_END = new PropertyTag(1075052547L);

		public static readonly PropertyTag PR_INCR_SYNC_MSG = new PropertyTag(1075118083L);

		public static readonly PropertyTag PR_FX_DEL_PROP = new PropertyTag(1075183619L);

		public static readonly PropertyTag PR_IDSET_GIVEN = new PropertyTag(1075249155L);

		public static readonly PropertyTag PR_SENDER_FLAGS = new PropertyTag(1075380227L);

		public static readonly PropertyTag PR_SENT_REPRESENTING_FLAGS = new PropertyTag(1075445763L);

		public static readonly PropertyTag PR_RCVD_BY_FLAGS = new PropertyTag(1075511299L);

		public static readonly PropertyTag PR_RCVD_REPRESENTING_FLAGS = new PropertyTag(1075576835L);

		public static readonly PropertyTag PR_ORIGINAL_SENDER_FLAGS = new PropertyTag(1075642371L);

		public static readonly PropertyTag PR_ORIGINAL_SENT_REPRESENTING_FLAGS = new PropertyTag(1075707907L);

		public static readonly PropertyTag PR_REPORT_FLAGS = new PropertyTag(1075773443L);

		public static readonly PropertyTag PR_READ_RECEIPT_FLAGS = new PropertyTag(1075838979L);

		/// <summary>
		/// 1075904523 = 0x4018000B, a Boolean among the 0x40xx flag integers.
		/// </summary>
		public static readonly PropertyTag PR_SOFT_DELETES = new PropertyTag(1075904523L);

		/// <summary>
		/// 1076625666 - 1073741824 (0x40000000) = 2883842 = 44 * 65536 + 258, giving 0x402C0102,
		/// binary.
		/// </summary>
		public static readonly PropertyTag PR_MESSAGE_SUBMISSION_ID_FROM_CLIENT = new PropertyTag(1076625666L);

		public static readonly PropertyTag PR_SENDER_SIMPLE_DISP_NAME = new PropertyTag(1076887583L);

		public static readonly PropertyTag PR_SENT_REPRESENTING_SIMPLE_DISP_NAME = new PropertyTag(1076953119L);

		public static readonly PropertyTag PR_CREATOR_SIMPLE_DISP_NAME = new PropertyTag(1077411871L);

		public static readonly PropertyTag PR_ORG_ADDR_TYPE = new PropertyTag(1077739551L);

		public static readonly PropertyTag PR_ORG_EMAIL_ADDR = new PropertyTag(1077805087L);

		public static readonly PropertyTag PR_CREATOR_FLAGS = new PropertyTag(1079574531L);

		public static readonly PropertyTag PR_MODIFIER_FLAGS = new PropertyTag(1079640067L);

		public static readonly PropertyTag PR_ORIGINATOR_FLAGS = new PropertyTag(1079705603L);

		public static readonly PropertyTag PR_REPORT_DESTINATION_FLAGS = new PropertyTag(1079771139L);

		public static readonly PropertyTag PR_ORIGINAL_AUTHOR_FLAGS = new PropertyTag(1079836675L);

		public static readonly PropertyTag PR_ORIGINATOR_SEARCH_KEY = new PropertyTag(1080099074L);

		public static readonly PropertyTag PR_REPORT_DESTINATION_SEARCH_KEY = new PropertyTag(1080295682L);

		public static readonly PropertyTag PR_ER_FLAG = new PropertyTag(1080360963L);

		/// <summary>
		/// 1080557826 = 0x40680102. This subject-named tag uses the binary type, unlike PR_SUBJECT
		/// (0x0037001F).
		/// </summary>
		public static readonly PropertyTag PR_INTERNET_SUBJECT = new PropertyTag(1080557826L);

		public static readonly PropertyTag PR_INTERNET_SENT_REPRESENTING_NAME = new PropertyTag(1080623362L);

		/// <summary>
		/// 1493303299 = 0x59020003 and PR_MSG_EDITOR_FORMAT is 0x59090003. Both are integers in the
		/// 0x59xx range.
		/// </summary>
		public static readonly PropertyTag PR_INET_MAIL_OVERRIDE_FORMAT = new PropertyTag(1493303299L);

		public static readonly PropertyTag PR_MSG_EDITOR_FORMAT = new PropertyTag(1493762051L);

		/// <summary>
		/// 1610678275 = 0x60010003, the only entry in the 0x60xx range.
		/// </summary>
		public static readonly PropertyTag PR_DOTSTUFF_STATE = new PropertyTag(1610678275L);

		/// <summary>
		/// 1704984596 = 0x65A00014, a 64-bit integer.
		/// </summary>
		public static readonly PropertyTag PR_RULE_SERVER_RULE_ID = new PropertyTag(1704984596L);

		public static readonly PropertyTag PR_REPLY_TEMPLATE_ID = new PropertyTag(1707213058L);

		/// <summary>
		/// PR_SOURCE_KEY through PR_PREDECESSOR_CHANGE_LIST are 0x65E00102 to 0x65E30102, all
		/// binary and 65536 apart.
		/// </summary>
		public static readonly PropertyTag PR_SOURCE_KEY = new PropertyTag(1709179138L);

		public static readonly PropertyTag PR_PARENT_SOURCE_KEY = new PropertyTag(1709244674L);

		public static readonly PropertyTag PR_CHANGE_KEY = new PropertyTag(1709310210L);

		public static readonly PropertyTag PR_PREDECESSOR_CHANGE_LIST = new PropertyTag(1709375746L);

		public static readonly PropertyTag PR_SYNCHRONIZE_FLAGS = new PropertyTag(1709441027L);

		public static readonly PropertyTag PR_AUTO_ADD_NEW_SUBS = new PropertyTag(1709506571L);

		public static readonly PropertyTag PR_NEW_SUBS_GET_AUTO_ADD = new PropertyTag(1709572107L);

		public static readonly PropertyTag PR_MESSAGE_SITE_NAME = new PropertyTag(1709637663L);

		public static readonly PropertyTag PR_MESSAGE_PROCESSED = new PropertyTag(1709703179L);

		public static readonly PropertyTag PR_RULE_MSG_STATE = new PropertyTag(1709768707L);

		public static readonly PropertyTag PR_RULE_MSG_USER_FLAGS = new PropertyTag(1709834243L);

		public static readonly PropertyTag PR_RULE_MSG_PROVIDER = new PropertyTag(1709899807L);

		public static readonly PropertyTag PR_RULE_MSG_NAME = new PropertyTag(1709965343L);

		public static readonly PropertyTag PR_RULE_MSG_LEVEL = new PropertyTag(1710030851L);

		public static readonly PropertyTag PR_RULE_MSG_PROVIDER_DATA = new PropertyTag(1710096642L);

		public static readonly PropertyTag PR_RULE_MSG_ACTIONS = new PropertyTag(1710162178L);

		public static readonly PropertyTag PR_RULE_MSG_CONDITION = new PropertyTag(1710227714L);

		public static readonly PropertyTag PR_RULE_MSG_CONDITION_LCID = new PropertyTag(1710292995L);

		public static readonly PropertyTag PR_RULE_MSG_VERSION = new PropertyTag(1710358530L);

		public static readonly PropertyTag PR_RULE_MSG_SEQUENCE = new PropertyTag(1710424067L);

		public static readonly PropertyTag PR_PREVENT_MSG_CREATE = new PropertyTag(1710489611L);

		/// <summary>
		/// 1710555200 = 0x65F50040, a time.
		/// </summary>
		public static readonly PropertyTag PR_IMAP_INTERNAL_DATE = new PropertyTag(1710555200L);

		/// <summary>
		/// 1711276035 = 0x66000003. It opens the 0x66xx range, the largest block here; many later
		/// examples subtract 1711276032 (0x66000000) first.
		/// </summary>
		public static readonly PropertyTag PR_PROFILE_VERSION = new PropertyTag(1711276035L);

		public static readonly PropertyTag PR_PROFILE_CONFIG_FLAGS = new PropertyTag(1711341571L);

		public static readonly PropertyTag PR_PROFILE_HOME_SERVER = new PropertyTag(1711407135L);

		public static readonly PropertyTag PR_PROFILE_USER = new PropertyTag(1711472671L);

		public static readonly PropertyTag PR_PROFILE_CONNECT_FLAGS = new PropertyTag(1711538179L);

		public static readonly PropertyTag PR_PROFILE_TRANSPORT_FLAGS = new PropertyTag(1711603715L);

		public static readonly PropertyTag PR_PROFILE_UI_STATE = new PropertyTag(1711669251L);

		public static readonly PropertyTag PR_PROFILE_UNRESOLVED_NAME = new PropertyTag(1711734815L);

		public static readonly PropertyTag PR_PROFILE_UNRESOLVED_SERVER = new PropertyTag(1711800351L);

		/// <summary>
		/// PR_PROFILE_OPEN_FLAGS (1711865859 = 0x66090003) and PR_PROFILE_BINDING_ORDER (1711865887
		/// = 0x6609001F) share ID 0x6609. One is an integer and the other a string; the numbers
		/// differ by 28.
		/// </summary>
		public static readonly PropertyTag PR_PROFILE_OPEN_FLAGS = new PropertyTag(1711865859L);

		public static readonly PropertyTag PR_PROFILE_BINDING_ORDER = new PropertyTag(1711865887L);

		public static readonly PropertyTag PR_PROFILE_TYPE = new PropertyTag(1711931395L);

		public static readonly PropertyTag PR_PROFILE_MAILBOX = new PropertyTag(1711996959L);

		public static readonly PropertyTag PR_PROFILE_SERVER = new PropertyTag(1712062495L);

		public static readonly PropertyTag PR_PROFILE_MAX_RESTRICT = new PropertyTag(1712128003L);

		public static readonly PropertyTag PR_PROFILE_AB_FILES_PATH = new PropertyTag(1712193567L);

		public static readonly PropertyTag PR_PROFILE_FAVFLD_DISPLAY_NAME = new PropertyTag(1712259103L);

		public static readonly PropertyTag PR_PROFILE_OFFLINE_STORE_PATH = new PropertyTag(1712324639L);

		public static readonly PropertyTag PR_PROFILE_OFFLINE_INFO = new PropertyTag(1712390402L);

		public static readonly PropertyTag PR_PROFILE_HOME_SERVER_DN = new PropertyTag(1712455711L);

		/// <summary>
		/// 1712525343 - 1711276032 = 1249311 = 19 * 65536 + 4127, giving 0x6613101F, a list of
		/// strings.
		/// </summary>
		public static readonly PropertyTag PR_PROFILE_HOME_SERVER_ADDRS = new PropertyTag(1712525343L);

		public static readonly PropertyTag PR_PROFILE_SERVER_DN = new PropertyTag(1712586783L);

		public static readonly PropertyTag PR_PROFILE_FAVFLD_COMMENT = new PropertyTag(1712652319L);

		public static readonly PropertyTag PR_PROFILE_ALLPUB_DISPLAY_NAME = new PropertyTag(1712717855L);

		public static readonly PropertyTag PR_PROFILE_ALLPUB_COMMENT = new PropertyTag(1712783391L);

		/// <summary>
		/// PR_DISABLE_WINSOCK (0x66180003, integer) and PR_IN_TRANSIT (0x6618000B, Boolean) share
		/// ID 0x6618 and differ by 8.
		/// </summary>
		public static readonly PropertyTag PR_DISABLE_WINSOCK = new PropertyTag(1712848899L);

		public static readonly PropertyTag PR_IN_TRANSIT = new PropertyTag(1712848907L);

		/// <summary>
		/// PR_PROFILE_AUTH_PACKAGE (0x66190003, integer) and PR_USER_ENTRYID (0x66190102, binary)
		/// share ID 0x6619.
		/// </summary>
		public static readonly PropertyTag PR_PROFILE_AUTH_PACKAGE = new PropertyTag(1712914435L);

		public static readonly PropertyTag PR_USER_ENTRYID = new PropertyTag(1712914690L);

		public static readonly PropertyTag PR_USER_NAME = new PropertyTag(1712979999L);

		public static readonly PropertyTag PR_MAILBOX_OWNER_ENTRYID = new PropertyTag(1713045762L);

		public static readonly PropertyTag PR_MAILBOX_OWNER_NAME = new PropertyTag(1713111071L);

		public static readonly PropertyTag PR_OOF_STATE = new PropertyTag(1713176587L);

		public static readonly PropertyTag PR_SCHEDULE_FOLDER_ENTRYID = new PropertyTag(1713242370L);

		public static readonly PropertyTag PR_IPM_DAF_ENTRYID = new PropertyTag(1713307906L);

		public static readonly PropertyTag PR_NON_IPM_SUBTREE_ENTRYID = new PropertyTag(1713373442L);

		public static readonly PropertyTag PR_EFORMS_REGISTRY_ENTRYID = new PropertyTag(1713438978L);

		public static readonly PropertyTag PR_SPLUS_FREE_BUSY_ENTRYID = new PropertyTag(1713504514L);

		/// <summary>
		/// 1714618399 = 0x6633001F, yet it is declared between 0x66220102 and 0x66230102. Its place
		/// in the file has no effect on its value.
		/// </summary>
		public static readonly PropertyTag PR_HIERARCHY_SERVER = new PropertyTag(1714618399L);

		public static readonly PropertyTag PR_OFFLINE_ADDRBOOK_ENTRYID = new PropertyTag(1713570050L);

		public static readonly PropertyTag PR_EFORMS_FOR_LOCALE_ENTRYID = new PropertyTag(1713635586L);

		public static readonly PropertyTag PR_FREE_BUSY_FOR_LOCAL_SITE_ENTRYID = new PropertyTag(1713701122L);

		public static readonly PropertyTag PR_ADDRBOOK_FOR_LOCAL_SITE_ENTRYID = new PropertyTag(1713766658L);

		public static readonly PropertyTag PR_OFFLINE_MESSAGE_ENTRYID = new PropertyTag(1713832194L);

		public static readonly PropertyTag PR_GW_MTSIN_ENTRYID = new PropertyTag(1713897730L);

		public static readonly PropertyTag PR_GW_MTSOUT_ENTRYID = new PropertyTag(1713963266L);

		public static readonly PropertyTag PR_TRANSFER_ENABLED = new PropertyTag(1714028555L);

		public static readonly PropertyTag PR_TEST_LINE_SPEED = new PropertyTag(1714094338L);

		/// <summary>
		/// 1714159629 = 0x662C000D, an object. The three tags after it (0x662D to 0x662F) are
		/// objects as well.
		/// </summary>
		public static readonly PropertyTag PR_HIERARCHY_SYNCHRONIZER = new PropertyTag(1714159629L);

		public static readonly PropertyTag PR_CONTENTS_SYNCHRONIZER = new PropertyTag(1714225165L);

		public static readonly PropertyTag PR_COLLECTOR = new PropertyTag(1714290701L);

		public static readonly PropertyTag PR_FAST_TRANSFER = new PropertyTag(1714356237L);

		public static readonly PropertyTag PR_IPM_FAVORITES_ENTRYID = new PropertyTag(1714422018L);

		public static readonly PropertyTag PR_IPM_PUBLIC_FOLDERS_ENTRYID = new PropertyTag(1714487554L);

		public static readonly PropertyTag PR_STORE_OFFLINE = new PropertyTag(1714552843L);

		public static readonly PropertyTag PR_CHANGE_ADVISOR = new PropertyTag(1714683917L);

		public static readonly PropertyTag PR_FAVORITES_DEFAULT_NAME = new PropertyTag(1714749471L);

		public static readonly PropertyTag PR_SYS_CONFIG_FOLDER_ENTRYID = new PropertyTag(1714815234L);

		/// <summary>
		/// 1714880584 - 1711276032 = 3604552 = 55 * 65536 + 72, giving 0x66370048, a GUID.
		/// </summary>
		public static readonly PropertyTag PR_CHANGE_NOTIFICATION_GUID = new PropertyTag(1714880584L);

		public static readonly PropertyTag PR_FOLDER_CHILD_COUNT = new PropertyTag(1714946051L);

		public static readonly PropertyTag PR_RIGHTS = new PropertyTag(1715011587L);

		public static readonly PropertyTag PR_HAS_RULES = new PropertyTag(1715077131L);

		public static readonly PropertyTag PR_ADDRESS_BOOK_ENTRYID = new PropertyTag(1715142914L);

		public static readonly PropertyTag PR_PUBLIC_FOLDER_ENTRYID = new PropertyTag(1715208450L);

		public static readonly PropertyTag PR_OFFLINE_FLAGS = new PropertyTag(1715273731L);

		public static readonly PropertyTag PR_HIERARCHY_CHANGE_NUM = new PropertyTag(1715339267L);

		public static readonly PropertyTag PR_HAS_MODERATOR_RULES = new PropertyTag(1715404811L);

		public static readonly PropertyTag PR_DELETED_MSG_COUNT = new PropertyTag(1715470339L);

		public static readonly PropertyTag PR_DELETED_FOLDER_COUNT = new PropertyTag(1715535875L);

		public static readonly PropertyTag PR_OLDEST_DELETED_ON = new PropertyTag(1715601472L);

		public static readonly PropertyTag PR_DELETED_ASSOC_MSG_COUNT = new PropertyTag(1715666947L);

		public static readonly PropertyTag PR_REPLICA_SERVER = new PropertyTag(1715732511L);

		public static readonly PropertyTag PR_CLIENT_ACTIONS = new PropertyTag(1715798274L);

		public static readonly PropertyTag PR_DAM_ORIGINAL_ENTRYID = new PropertyTag(1715863810L);

		public static readonly PropertyTag PR_DAM_BACK_PATCHED = new PropertyTag(1715929099L);

		public static readonly PropertyTag PR_RULE_ERROR = new PropertyTag(1715994627L);

		public static readonly PropertyTag PR_RULE_ACTION_TYPE = new PropertyTag(1716060163L);

		public static readonly PropertyTag PR_HAS_NAMED_PROPERTIES = new PropertyTag(1716125707L);

		/// <summary>
		/// 1716191252 = 0x664B0014, a 64-bit integer.
		/// </summary>
		public static readonly PropertyTag PR_REPLICA_VERSION = new PropertyTag(1716191252L);

		public static readonly PropertyTag PR_RULE_ACTION_NUMBER = new PropertyTag(1716518915L);

		public static readonly PropertyTag PR_RULE_FOLDER_ENTRYID = new PropertyTag(1716584706L);

		public static readonly PropertyTag PR_ACTIVE_USER_ENTRYID = new PropertyTag(1716650242L);

		public static readonly PropertyTag PR_X400_ENVELOPE_TYPE = new PropertyTag(1716715523L);

		public static readonly PropertyTag PR_MSG_FOLD_TIME = new PropertyTag(1716781120L);

		public static readonly PropertyTag PR_ICS_CHANGE_KEY = new PropertyTag(1716846850L);

		public static readonly PropertyTag PR_GW_ADMIN_OPERATIONS = new PropertyTag(1717043203L);

		public static readonly PropertyTag PR_INTERNET_CONTENT = new PropertyTag(1717108994L);

		public static readonly PropertyTag PR_HAS_ATTACH_FROM_IMAIL = new PropertyTag(1717174283L);

		public static readonly PropertyTag PR_ORIGINATOR_NAME = new PropertyTag(1717239839L);

		public static readonly PropertyTag PR_ORIGINATOR_ADDR = new PropertyTag(1717305375L);

		public static readonly PropertyTag PR_ORIGINATOR_ADDRTYPE = new PropertyTag(1717370911L);

		public static readonly PropertyTag PR_ORIGINATOR_ENTRYID = new PropertyTag(1717436674L);

		public static readonly PropertyTag PR_ARRIVAL_TIME = new PropertyTag(1717502016L);

		public static readonly PropertyTag PR_TRACE_INFO = new PropertyTag(1717567746L);

		public static readonly PropertyTag PR_SUBJECT_TRACE_INFO = new PropertyTag(1717633282L);

		public static readonly PropertyTag PR_RECIPIENT_NUMBER = new PropertyTag(1717698563L);

		public static readonly PropertyTag PR_MTS_SUBJECT_ID = new PropertyTag(1717764354L);

		public static readonly PropertyTag PR_REPORT_DESTINATION_NAME = new PropertyTag(1717829663L);

		public static readonly PropertyTag PR_REPORT_DESTINATION_ENTRYID = new PropertyTag(1717895426L);

		public static readonly PropertyTag PR_CONTENT_SEARCH_KEY = new PropertyTag(1717960962L);

		public static readonly PropertyTag PR_FOREIGN_ID = new PropertyTag(1718026498L);

		public static readonly PropertyTag PR_FOREIGN_REPORT_ID = new PropertyTag(1718092034L);

		public static readonly PropertyTag PR_FOREIGN_SUBJECT_ID = new PropertyTag(1718157570L);

		/// <summary>
		/// PR_INTERNAL_TRACE_INFO and PR_PROMOTE_PROP_ID_LIST are both 1718223106 (0x666A0102,
		/// binary), so they name the same property.
		/// </summary>
		public static readonly PropertyTag PR_INTERNAL_TRACE_INFO = new PropertyTag(1718223106L);

		public static readonly PropertyTag PR_PROMOTE_PROP_ID_LIST = new PropertyTag(1718223106L);

		public static readonly PropertyTag PR_IN_CONFLICT = new PropertyTag(1718353931L);

		public static readonly PropertyTag PR_LONGTERM_ENTRYID_FROM_TABLE = new PropertyTag(1718616322L);

		/// <summary>
		/// PR_MEMBER_ID (0x66710014, 64-bit), PR_MEMBER_NAME (0x6672001F, string) and
		/// PR_MEMBER_RIGHTS (0x66730003, integer) form one row with three types.
		/// </summary>
		public static readonly PropertyTag PR_MEMBER_ID = new PropertyTag(1718681620L);

		public static readonly PropertyTag PR_MEMBER_NAME = new PropertyTag(1718747167L);

		public static readonly PropertyTag PR_MEMBER_RIGHTS = new PropertyTag(1718812675L);

		/// <summary>
		/// PR_RULE_ID is 0x66740014 (64-bit integer) and PR_RULE_IDS is 0x66750102 (binary). They
		/// are different IDs with different types.
		/// </summary>
		public static readonly PropertyTag PR_RULE_ID = new PropertyTag(1718878228L);

		public static readonly PropertyTag PR_RULE_IDS = new PropertyTag(1718944002L);

		public static readonly PropertyTag PR_RULE_SEQUENCE = new PropertyTag(1719009283L);

		public static readonly PropertyTag PR_RULE_STATE = new PropertyTag(1719074819L);

		public static readonly PropertyTag PR_RULE_USER_FLAGS = new PropertyTag(1719140355L);

		/// <summary>
		/// 1719206141 - 1711276032 = 7930109 = 121 * 65536 + 253, giving 0x667900FD. Type 0x00FD is
		/// the MAPI restriction type, not a plain value.
		/// </summary>
		public static readonly PropertyTag PR_RULE_CONDITION = new PropertyTag(1719206141L);

		public static readonly PropertyTag PR_PROFILE_MOAB = new PropertyTag(1719336991L);

		public static readonly PropertyTag PR_PROFILE_MOAB_GUID = new PropertyTag(1719402527L);

		public static readonly PropertyTag PR_PROFILE_MOAB_SEQ = new PropertyTag(1719468035L);

		public static readonly PropertyTag PR_IMPLIED_RESTRICTIONS = new PropertyTag(1719603458L);

		/// <summary>
		/// 1719664894 - 1711276032 = 8388862 = 128 * 65536 + 254, giving 0x668000FE. Type 0x00FE is
		/// the MAPI rule-actions type.
		/// </summary>
		public static readonly PropertyTag PR_RULE_ACTIONS = new PropertyTag(1719664894L);

		public static readonly PropertyTag PR_RULE_PROVIDER = new PropertyTag(1719730207L);

		public static readonly PropertyTag PR_RULE_NAME = new PropertyTag(1719795743L);

		public static readonly PropertyTag PR_RULE_LEVEL = new PropertyTag(1719861251L);

		public static readonly PropertyTag PR_RULE_PROVIDER_DATA = new PropertyTag(1719927042L);

		public static readonly PropertyTag PR_LAST_FULL_BACKUP = new PropertyTag(1719992384L);

		public static readonly PropertyTag PR_PROFILE_ADDR_INFO = new PropertyTag(1720123650L);

		public static readonly PropertyTag PR_PROFILE_OPTIONS_DATA = new PropertyTag(1720254722L);

		/// <summary>
		/// PR_EVENTS_ROOT_FOLDER_ENTRYID and PR_NNTP_ARTICLE_FOLDER_ENTRYID share 1720320258
		/// (0x668A0102).
		/// </summary>
		public static readonly PropertyTag PR_EVENTS_ROOT_FOLDER_ENTRYID = new PropertyTag(1720320258L);

		public static readonly PropertyTag PR_NNTP_ARTICLE_FOLDER_ENTRYID = new PropertyTag(1720320258L);

		public static readonly PropertyTag PR_NNTP_CONTROL_FOLDER_ENTRYID = new PropertyTag(1720385794L);

		public static readonly PropertyTag PR_NEWSGROUP_ROOT_FOLDER_ENTRYID = new PropertyTag(1720451330L);

		public static readonly PropertyTag PR_INBOUND_NEWSFEED_DN = new PropertyTag(1720516639L);

		public static readonly PropertyTag PR_OUTBOUND_NEWSFEED_DN = new PropertyTag(1720582175L);

		/// <summary>
		/// 1720647744 = 0x668F0040, a time.
		/// </summary>
		public static readonly PropertyTag PR_DELETED_ON = new PropertyTag(1720647744L);

		public static readonly PropertyTag PR_REPLICATION_STYLE = new PropertyTag(1720713219L);

		public static readonly PropertyTag PR_REPLICATION_SCHEDULE = new PropertyTag(1720779010L);

		public static readonly PropertyTag PR_REPLICATION_MESSAGE_PRIORITY = new PropertyTag(1720844291L);

		public static readonly PropertyTag PR_OVERALL_MSG_AGE_LIMIT = new PropertyTag(1720909827L);

		public static readonly PropertyTag PR_REPLICATION_ALWAYS_INTERVAL = new PropertyTag(1720975363L);

		public static readonly PropertyTag PR_REPLICATION_MSG_SIZE = new PropertyTag(1721040899L);

		public static readonly PropertyTag PR_IS_NEWSGROUP_ANCHOR = new PropertyTag(1721106443L);

		public static readonly PropertyTag PR_IS_NEWSGROUP = new PropertyTag(1721171979L);

		public static readonly PropertyTag PR_REPLICA_LIST = new PropertyTag(1721237762L);

		public static readonly PropertyTag PR_OVERALL_AGE_LIMIT = new PropertyTag(1721303043L);

		public static readonly PropertyTag PR_INTERNET_CHARSET = new PropertyTag(1721368607L);

		/// <summary>
		/// 1721434132 = 0x669B0014. This and the next two DELETED_..._SIZE_EXTENDED tags are 64-bit
		/// integers.
		/// </summary>
		public static readonly PropertyTag PR_DELETED_MESSAGE_SIZE_EXTENDED = new PropertyTag(1721434132L);

		public static readonly PropertyTag PR_DELETED_NORMAL_MESSAGE_SIZE_EXTENDED = new PropertyTag(1721499668L);

		public static readonly PropertyTag PR_DELETED_ASSOC_MESSAGE_SIZE_EXTENDED = new PropertyTag(1721565204L);

		public static readonly PropertyTag PR_SECURE_IN_SITE = new PropertyTag(1721630731L);

		public static readonly PropertyTag PR_NT_USER_NAME = new PropertyTag(1721761823L);

		public static readonly PropertyTag PR_LOCALE_ID = new PropertyTag(1721827331L);

		public static readonly PropertyTag PR_LAST_LOGON_TIME = new PropertyTag(1721892928L);

		public static readonly PropertyTag PR_LAST_LOGOFF_TIME = new PropertyTag(1721958464L);

		public static readonly PropertyTag PR_STORAGE_LIMIT_INFORMATION = new PropertyTag(1722023939L);

		public static readonly PropertyTag PR_NEWSGROUP_COMPONENT = new PropertyTag(1722089503L);

		public static readonly PropertyTag PR_NEWSFEED_INFO = new PropertyTag(1722155266L);

		public static readonly PropertyTag PR_INTERNET_NEWSGROUP_NAME = new PropertyTag(1722220575L);

		public static readonly PropertyTag PR_FOLDER_FLAGS = new PropertyTag(1722286083L);

		public static readonly PropertyTag PR_LAST_ACCESS_TIME = new PropertyTag(1722351680L);

		public static readonly PropertyTag PR_RESTRICTION_COUNT = new PropertyTag(1722417155L);

		public static readonly PropertyTag PR_CATEG_COUNT = new PropertyTag(1722482691L);

		public static readonly PropertyTag PR_CACHED_COLUMN_COUNT = new PropertyTag(1722548227L);

		public static readonly PropertyTag PR_NORMAL_MSG_W_ATTACH_COUNT = new PropertyTag(1722613763L);

		public static readonly PropertyTag PR_ASSOC_MSG_W_ATTACH_COUNT = new PropertyTag(1722679299L);

		public static readonly PropertyTag PR_RECIPIENT_ON_NORMAL_MSG_COUNT = new PropertyTag(1722744835L);

		public static readonly PropertyTag PR_RECIPIENT_ON_ASSOC_MSG_COUNT = new PropertyTag(1722810371L);

		public static readonly PropertyTag PR_ATTACH_ON_NORMAL_MSG_COUNT = new PropertyTag(1722875907L);

		public static readonly PropertyTag PR_ATTACH_ON_ASSOC_MSG_COUNT = new PropertyTag(1722941443L);

		/// <summary>
		/// PR_NORMAL_MESSAGE_SIZE (0x66B30003) and PR_NORMAL_MESSAGE_SIZE_EXTENDED (0x66B30014)
		/// share ID 0x66B3. PR_ASSOC_MESSAGE_SIZE does the same at 0x66B4, just like
		/// PR_MESSAGE_SIZE.
		/// </summary>
		public static readonly PropertyTag PR_NORMAL_MESSAGE_SIZE = new PropertyTag(1723006979L);

		public static readonly PropertyTag PR_NORMAL_MESSAGE_SIZE_EXTENDED = new PropertyTag(1723006996L);

		public static readonly PropertyTag PR_ASSOC_MESSAGE_SIZE = new PropertyTag(1723072515L);

		public static readonly PropertyTag PR_ASSOC_MESSAGE_SIZE_EXTENDED = new PropertyTag(1723072532L);

		public static readonly PropertyTag PR_FOLDER_PATHNAME = new PropertyTag(1723138079L);

		public static readonly PropertyTag PR_OWNER_COUNT = new PropertyTag(1723203587L);

		public static readonly PropertyTag PR_CONTACT_COUNT = new PropertyTag(1723269123L);

		public static readonly PropertyTag PR_CODE_PAGE_ID = new PropertyTag(1724055555L);

		public static readonly PropertyTag PR_RETENTION_AGE_LIMIT = new PropertyTag(1724121091L);

		public static readonly PropertyTag PR_DISABLE_PERUSER_READ = new PropertyTag(1724186635L);

		public static readonly PropertyTag PR_INTERNET_PARSE_STATE = new PropertyTag(1724252418L);

		public static readonly PropertyTag PR_INTERNET_MESSAGE_INFO = new PropertyTag(1724317954L);

		/// <summary>
		/// 1728053279 - 1711276032 = 16777247 = 256 * 65536 + 31, giving 0x6700001F, a string.
		/// </summary>
		public static readonly PropertyTag PR_PST_PATH = new PropertyTag(1728053279L);

		public static readonly PropertyTag PR_PST_REMEMBER_PW = new PropertyTag(1728118795L);

		/// <summary>
		/// PR_OST_ENCRYPTION and PR_PST_ENCRYPTION share 1728184323 (0x67020003).
		/// </summary>
		public static readonly PropertyTag PR_OST_ENCRYPTION = new PropertyTag(1728184323L);

		public static readonly PropertyTag PR_PST_ENCRYPTION = new PropertyTag(1728184323L);

		public static readonly PropertyTag PR_PST_PW_SZ_OLD = new PropertyTag(1728249887L);

		public static readonly PropertyTag PR_PST_PW_SZ_NEW = new PropertyTag(1728315423L);

		public static readonly PropertyTag PR_SORT_LOCALE_ID = new PropertyTag(1728380931L);

		public static readonly PropertyTag PR_URL_NAME = new PropertyTag(1728512031L);

		public static readonly PropertyTag PR_LOCAL_COMMIT_TIME = new PropertyTag(1728643136L);

		public static readonly PropertyTag PR_LOCAL_COMMIT_TIME_MAX = new PropertyTag(1728708672L);

		public static readonly PropertyTag PR_DELETED_COUNT_TOTAL = new PropertyTag(1728774147L);

		/// <summary>
		/// 1728839752 = 0x670C0048, a GUID.
		/// </summary>
		public static readonly PropertyTag PR_AUTO_RESET = new PropertyTag(1728839752L);

		public static readonly PropertyTag PR_URL_COMP_NAME_HASH = new PropertyTag(1729101827L);

		/// <summary>
		/// The PR_MSG_FOLDER_TEMPLATE_RES_ tags mix types. RES_2 is 0x67110003 (integer), RES_4 to
		/// RES_6 are Booleans, RES_7 to RES_9 are binary, and RES_10 to RES_12 are strings. PR_RANK
		/// (0x67120003) sits between RES_2 and RES_4.
		/// </summary>
		public static readonly PropertyTag PR_MSG_FOLDER_TEMPLATE_RES_2 = new PropertyTag(1729167363L);

		public static readonly PropertyTag PR_RANK = new PropertyTag(1729232899L);

		public static readonly PropertyTag PR_MSG_FOLDER_TEMPLATE_RES_4 = new PropertyTag(1729298443L);

		public static readonly PropertyTag PR_MSG_FOLDER_TEMPLATE_RES_5 = new PropertyTag(1729363979L);

		public static readonly PropertyTag PR_MSG_FOLDER_TEMPLATE_RES_6 = new PropertyTag(1729429515L);

		public static readonly PropertyTag PR_MSG_FOLDER_TEMPLATE_RES_7 = new PropertyTag(1729495298L);

		public static readonly PropertyTag PR_MSG_FOLDER_TEMPLATE_RES_8 = new PropertyTag(1729560834L);

		public static readonly PropertyTag PR_MSG_FOLDER_TEMPLATE_RES_9 = new PropertyTag(1729626370L);

		public static readonly PropertyTag PR_MSG_FOLDER_TEMPLATE_RES_10 = new PropertyTag(1729691679L);

		public static readonly PropertyTag PR_MSG_FOLDER_TEMPLATE_RES_11 = new PropertyTag(1729757215L);

		public static readonly PropertyTag PR_MSG_FOLDER_TEMPLATE_RES_12 = new PropertyTag(1729822751L);

		public static readonly PropertyTag PR_PF_PLATINUM_HOME_MDB = new PropertyTag(1730019339L);

		public static readonly PropertyTag PR_PF_PROXY_REQUIRED = new PropertyTag(1730084875L);

		public static readonly PropertyTag PR_INTERNET_FREE_DOC_INFO = new PropertyTag(1730150658L);

		public static readonly PropertyTag PR_PF_OVER_HARD_QUOTA_LIMIT = new PropertyTag(1730215939L);

		public static readonly PropertyTag PR_PF_MSG_SIZE_LIMIT = new PropertyTag(1730281475L);

		public static readonly PropertyTag PR_CONNECTION_MODULUS = new PropertyTag(1732444163L);

		public static readonly PropertyTag PR_DELIVER_TO_DN = new PropertyTag(1732509727L);

		/// <summary>
		/// PR_MIME_SIZE (0x67460003) is a 32-bit integer. PR_FILE_SIZE_EXTENDED (0x67470014) is a
		/// 64-bit integer with the next ID.
		/// </summary>
		public static readonly PropertyTag PR_MIME_SIZE = new PropertyTag(1732640771L);

		public static readonly PropertyTag PR_FILE_SIZE_EXTENDED = new PropertyTag(1732706324L);

		/// <summary>
		/// PR_FID, PR_PARENT_FID, PR_MID, PR_CATEG_ID, PR_PARENT_CATEG_ID and PR_INST_ID run from
		/// 0x6748 to 0x674D, all 64-bit integers.
		/// </summary>
		public static readonly PropertyTag PR_FID = new PropertyTag(1732771860L);

		public static readonly PropertyTag PR_PARENT_FID = new PropertyTag(1732837396L);

		public static readonly PropertyTag PR_MID = new PropertyTag(1732902932L);

		public static readonly PropertyTag PR_CATEG_ID = new PropertyTag(1732968468L);

		public static readonly PropertyTag PR_PARENT_CATEG_ID = new PropertyTag(1733034004L);

		public static readonly PropertyTag PR_INST_ID = new PropertyTag(1733099540L);

		public static readonly PropertyTag PR_INSTANCE_NUM = new PropertyTag(1733165059L);

		public static readonly PropertyTag PR_ADDRBOOK_MID = new PropertyTag(1733230612L);

		public static readonly PropertyTag PR_ICS_NOTIF = new PropertyTag(1733296131L);

		public static readonly PropertyTag PR_ARTICLE_NUM_NEXT = new PropertyTag(1733361667L);

		public static readonly PropertyTag PR_IMAP_LAST_ARTICLE_ID = new PropertyTag(1733427203L);

		public static readonly PropertyTag PR_NOT_822_RENDERABLE = new PropertyTag(1733492747L);

		public static readonly PropertyTag PR_LTID = new PropertyTag(1733820674L);

		public static readonly PropertyTag PR_CN_EXPORT = new PropertyTag(1733886210L);

		public static readonly PropertyTag PR_PCL_EXPORT = new PropertyTag(1733951746L);

		/// <summary>
		/// 1734021378 = 0x675B1102, a list of byte arrays; PR_CN_EXPORT and PR_PCL_EXPORT above
		/// hold single binary values.
		/// </summary>
		public static readonly PropertyTag PR_CN_MV_EXPORT = new PropertyTag(1734021378L);

		public static readonly PropertyTag PR_PF_QUOTA_STYLE = new PropertyTag(1735983107L);

		public static readonly PropertyTag PR_PF_STORAGE_QUOTA = new PropertyTag(1736114179L);

		public static readonly PropertyTag PR_SEARCH_FLAGS = new PropertyTag(1736638467L);

		/// <summary>
		/// 1739194379 = 0x67AA000B, a Boolean.
		/// </summary>
		public static readonly PropertyTag PR_ASSOCIATED = new PropertyTag(1739194379L);

		public static readonly PropertyTag PR_PROFILE_SECURE_MAILBOX = new PropertyTag(1743782146L);

		/// <summary>
		/// 1744830495 = 0x6800001F. It opens the 0x68xx range; later examples subtract 1744830464
		/// (0x68000000).
		/// </summary>
		public static readonly PropertyTag PR_MAILBEAT_BOUNCE_SERVER = new PropertyTag(1744830495L);

		public static readonly PropertyTag PR_MAILBEAT_REQUEST_SENT = new PropertyTag(1744896064L);

		public static readonly PropertyTag PR_USENET_SITE_NAME = new PropertyTag(1744961567L);

		public static readonly PropertyTag PR_MAILBEAT_REQUEST_RECEIVED = new PropertyTag(1745027136L);

		public static readonly PropertyTag PR_MAILBEAT_REQUEST_PROCESSED = new PropertyTag(1745092672L);

		public static readonly PropertyTag PR_MAILBEAT_REPLY_SENT = new PropertyTag(1745223744L);

		public static readonly PropertyTag PR_MAILBEAT_REPLY_SUBMIT = new PropertyTag(1745289280L);

		public static readonly PropertyTag PR_MAILBEAT_REPLY_RECEIVED = new PropertyTag(1745354816L);

		public static readonly PropertyTag PR_MAILBEAT_REPLY_PROCESSED = new PropertyTag(1745420352L);

		/// <summary>
		/// 1749291039 - 1744830464 = 4460575 = 68 * 65536 + 4127, giving 0x6844101F, a list of
		/// strings. PR_DELEGATES_ENTRYIDS next is 0x68451102, a list of byte arrays.
		/// </summary>
		public static readonly PropertyTag PR_DELEGATES_DISPLAY_NAMES = new PropertyTag(1749291039L);

		public static readonly PropertyTag PR_DELEGATES_ENTRYIDS = new PropertyTag(1749356802L);

		public static readonly PropertyTag PR_FREEBUSY_START_RANGE = new PropertyTag(1749483523L);

		public static readonly PropertyTag PR_FREEBUSY_END_RANGE = new PropertyTag(1749549059L);

		public static readonly PropertyTag PR_FREEBUSY_EMAIL_ADDRESS = new PropertyTag(1749614623L);

		/// <summary>
		/// The free/busy tags come in pairs. Each MONTHS tag is a list of 32-bit integers
		/// (0x684F1003, 0x68511003, 0x68531003, 0x68551003), and each EVENTS tag is a list of byte
		/// arrays on the next ID.
		/// </summary>
		public static readonly PropertyTag PR_FREEBUSY_ALL_MONTHS = new PropertyTag(1750011907L);

		public static readonly PropertyTag PR_FREEBUSY_ALL_EVENTS = new PropertyTag(1750077698L);

		public static readonly PropertyTag PR_FREEBUSY_TENTATIVE_MONTHS = new PropertyTag(1750142979L);

		public static readonly PropertyTag PR_FREEBUSY_TENTATIVE_EVENTS = new PropertyTag(1750208770L);

		public static readonly PropertyTag PR_FREEBUSY_BUSY_MONTHS = new PropertyTag(1750274051L);

		public static readonly PropertyTag PR_FREEBUSY_BUSY_EVENTS = new PropertyTag(1750339842L);

		public static readonly PropertyTag PR_FREEBUSY_OOF_MONTHS = new PropertyTag(1750405123L);

		public static readonly PropertyTag PR_FREEBUSY_OOF_EVENTS = new PropertyTag(1750470914L);

		/// <summary>
		/// 1751646272 = 0x68680040, a time.
		/// </summary>
		public static readonly PropertyTag PR_FREEBUSY_LAST_MODIFIED = new PropertyTag(1751646272L);

		public static readonly PropertyTag PR_FREEBUSY_NUM_MONTHS = new PropertyTag(1751711747L);

		public static readonly PropertyTag PR_DELEGATES_SEE_PRIVATE = new PropertyTag(1751846915L);

		public static readonly PropertyTag PR_PERSONAL_FREEBUSY = new PropertyTag(1751908610L);

		public static readonly PropertyTag PR_PROCESS_MEETING_REQUESTS = new PropertyTag(1751973899L);

		public static readonly PropertyTag PR_DECLINE_RECURRING_MEETING_REQUESTS = new PropertyTag(1752039435L);

		public static readonly PropertyTag PR_DECLINE_CONFLICTING_MEETING_REQUESTS = new PropertyTag(1752104971L);

		/// <summary>
		/// 1879113986 = 0x70010102. The PR_VD_ tags occupy 0x7001 to 0x7007.
		/// </summary>
		public static readonly PropertyTag PR_VD_BINARY = new PropertyTag(1879113986L);

		public static readonly PropertyTag PR_VD_STRINGS = new PropertyTag(1879179295L);

		public static readonly PropertyTag PR_VD_FLAGS = new PropertyTag(1879244803L);

		public static readonly PropertyTag PR_VD_LINK_TO = new PropertyTag(1879310594L);

		public static readonly PropertyTag PR_VD_VIEW_FOLDER = new PropertyTag(1879376130L);

		public static readonly PropertyTag PR_VD_NAME = new PropertyTag(1879441439L);

		public static readonly PropertyTag PR_VD_VERSION = new PropertyTag(1879506947L);

		/// <summary>
		/// PR_FAV_DISPLAY_NAME and PR_FAV_DISPLAY_ALIAS share 2080374815 (0x7C00001F).
		/// </summary>
		public static readonly PropertyTag PR_FAV_DISPLAY_NAME = new PropertyTag(2080374815L);

		public static readonly PropertyTag PR_FAV_DISPLAY_ALIAS = new PropertyTag(2080374815L);

		public static readonly PropertyTag PR_FAV_PUBLIC_SOURCE_KEY = new PropertyTag(2080506114L);

		public static readonly PropertyTag PR_OST_OSTID = new PropertyTag(2080637186L);

		/// <summary>
		/// 2081030155 = 0x7C0A000B, a Boolean.
		/// </summary>
		public static readonly PropertyTag PR_STORE_SLOWLINK = new PropertyTag(2081030155L);

		/// <summary>
		/// 2097217539 = 0x7D010003. The PR_FAV_ tags here use the 0x7Dxx range.
		/// </summary>
		public static readonly PropertyTag PR_FAV_AUTOSUBFOLDERS = new PropertyTag(2097217539L);

		public static readonly PropertyTag PR_FAV_PARENT_SOURCE_KEY = new PropertyTag(2097283330L);

		public static readonly PropertyTag PR_FAV_LEVEL_MASK = new PropertyTag(2097348611L);

		public static readonly PropertyTag PR_FAV_INHERIT_AUTO = new PropertyTag(2097610755L);

		public static readonly PropertyTag PR_FAV_DEL_SUBS = new PropertyTag(2097676546L);

		/// <summary>
		/// PR_EXCEPTION_STARTTIME (0x7FFB0040) and PR_EXCEPTION_ENDTIME (0x7FFC0040) are times.
		/// PR_ATTACHMENT_LINKID (0x7FFA0003) is declared after them despite its lower ID.
		/// </summary>
		public static readonly PropertyTag PR_EXCEPTION_STARTTIME = new PropertyTag(2147156032L);

		public static readonly PropertyTag PR_EXCEPTION_ENDTIME = new PropertyTag(2147221568L);

		public static readonly PropertyTag PR_ATTACHMENT_LINKID = new PropertyTag(2147090435L);

		public static readonly PropertyTag PR_ATTACHMENT_FLAGS = new PropertyTag(2147287043L);

		public static readonly PropertyTag PR_ATTACHMENT_HIDDEN = new PropertyTag(2147352587L);

		/// <summary>
		/// 2147418123 = 0x7FFF000B, the largest number in this class. It is still below 2^31 =
		/// 2147483648, so every tag here fits in a signed 32-bit integer even though the literals
		/// are longs.
		/// </summary>
		public static readonly PropertyTag PR_ATTACHMENT_CONTACTPHOTO = new PropertyTag(2147418123L);

		/// <summary>
		/// PR_ATTACH_EXTENSION_W, PR_ATTACH_FILENAME_W and PR_ATTACH_LONG_FILENAME_W repeat the
		/// numbers of PR_ATTACH_EXTENSION (0x3703001F), PR_ATTACH_FILENAME (0x3704001F) and
		/// PR_ATTACH_LONG_FILENAME (0x3707001F). Each pair names one string property.
		/// </summary>
		public static readonly PropertyTag PR_ATTACH_EXTENSION_W = new PropertyTag(922943519L);

		public static readonly PropertyTag PR_ATTACH_FILENAME_W = new PropertyTag(923009055L);

		public static readonly PropertyTag PR_ATTACH_LONG_FILENAME_W = new PropertyTag(923205663L);
	}
}
