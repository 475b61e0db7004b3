namespace Independentsoft.Office.Word.MailMerge
{
	/// <summary>
	///Option which specifies which type of mail merge the document should be performing when opened. 
	/// </summary>
    public enum MailMergeDocumentType
    {
        /// <summary>
        /// The document should merge records into a document catalog.
        /// </summary>
        Catalog,
        /// <summary>
        /// The document should merge records as emails.
        /// </summary>
        Email,
        /// <summary>
        /// The document should merge records as envelopes.
        /// </summary>
        Envelope,
        /// <summary>
        /// The document should merge the records as faxes.
        /// </summary>
        Fax,
        /// <summary>
        ///  The document should merge records into form letters.
        /// </summary>
        FormLetter,
        /// <summary>
        ///  The document should merge records as mailing labels.
        /// </summary>
        MailingLabel,
        /// <summary>
        /// No document type specified.
        /// </summary>
        None
    }
}
