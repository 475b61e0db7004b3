namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Glossary entry type; None, declared last, is not the default value.
	/// </summary>
	public enum GlossaryDocumentEntryType
    {
        /// <summary>
        /// Automatically replace the name of an entry with its contents
        /// </summary>
        AutomaticallyReplaceNameWithContent,
        /// <summary>
        /// Entries below this one have no descriptions; the names carry their meaning.
        /// </summary>
        StructuredDocumentTagPlaceholderText,
        FormFieldHelpText,
        Normal,
        AutoCorrectEntry,
        AutoTextUserInterfaceEntry,
        None
    }
}
