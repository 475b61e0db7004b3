namespace Independentsoft.Email.Imap
{
    /// <summary>
    /// The IMAP SEARCH keys that SearchCriteria writes (RFC 3501, section 6.4.4).
    /// </summary>
    internal static class SearchKey
    {
        internal const string ALL = "ALL";
        internal const string AND = "AND";
        internal const string ANSWERED = "ANSWERED";
        internal const string BCC = "BCC";
        internal const string BEFORE = "BEFORE";
        internal const string BODY = "BODY";
        internal const string CC = "CC";
        internal const string CHARSET = "CHARSET";
        internal const string DELETED = "DELETED";
        internal const string DRAFT = "DRAFT";
        internal const string FLAGGED = "FLAGGED";
        internal const string FROM = "FROM";
        internal const string HEADER = "HEADER";
        internal const string KEYWORD = "KEYWORD";
        internal const string LARGER = "LARGER";
        internal const string NEW = "NEW";
        internal const string NOT = "NOT";
        internal const string OLD = "OLD";
        internal const string ON = "ON";
        internal const string OR = "OR";
        internal const string RECENT = "RECENT";
        internal const string SEEN = "SEEN";
        internal const string SENTBEFORE = "SENTBEFORE";
        internal const string SENTON = "SENTON";
        internal const string SENTSINCE = "SENTSINCE";
        internal const string SINCE = "SINCE";
        internal const string SMALLER = "SMALLER";
        internal const string SUBJECT = "SUBJECT";
        internal const string TEXT = "TEXT";
        internal const string TO = "TO";
        internal const string UID = "UID";
        internal const string UNANSWERED = "UNANSWERED";
        internal const string UNDELETED = "UNDELETED";
        internal const string UNDRAFT = "UNDRAFT";
        internal const string UNFLAGGED = "UNFLAGGED";
        internal const string UNKEYWORD = "UNKEYWORD";
        internal const string UNSEEN = "UNSEEN";
    }
}
