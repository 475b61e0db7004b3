/*
 * Mail merge data source kinds, ten members; the zero default is AddressBook, with None at ordinal
 * nine.
 */
namespace Independentsoft.Office.Word.MailMerge
{
	public enum MailMergeSourceType
   {
       AddressBook,
       Database,
       AlternateDocumentFormat1,
       AlternateDocumentFormat2,
       Email,
       LegacyDocumentFormat,
       Aggregate,
       Native,
       TextFile,
       None
   }
}
