/*
 * Merge field mapping kinds; the zero default is DBColumn, with None last.
 */
namespace Independentsoft.Office.Word.MailMerge
{
	public enum MergeFieldMappingType
   {
       DBColumn,
       NotMapped,
       None
   }
}
