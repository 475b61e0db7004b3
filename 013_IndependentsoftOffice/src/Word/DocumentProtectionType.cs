using System;

namespace Independentsoft.Office.Word
{
	/// <summary>
    /// Type of formatting restriction to enforce upon the document.
	/// </summary>
    public enum DocumentProtectionType
    {
        /// <summary>
        /// Annotating document when saving a document containing an annotation restriction will remove all annotating on the document, and will prevent annotating within the Microsoft Word application.
        /// </summary>
        Comments,
        /// <summary>
        /// Filling in forms when protecting a document for filling in forms, document will only contain form fields and not restrict filling the form out. Filling out forms in Microsoft Word requires that only form fields can be edited in the document.
        /// </summary>
        Forms,
        /// <summary>
        /// Prevent any edits  when saving a document with the read only restriction will prevent any editing, and will prevent applying any style formatting to the contents of this document through a saved XML file.
        /// </summary>
        ReadOnly,
        /// <summary>
        /// Track changes to a document when tracked changes are forced on, the Microsoft Word application will force changes to be tracked and prevent removing any changes from within the Microsoft Word application.
        /// </summary>
        TrackedChanges,
        /// <summary>
        ///  Specifies no protection.
        /// </summary>
        None
    }
}
