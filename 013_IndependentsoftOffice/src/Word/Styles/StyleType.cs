/*
 * Style kinds; a zero-initialized value is Character, with None last.
 */
namespace Independentsoft.Office.Word.Styles
{
	 public enum StyleType
   {
       Character,
       Numbering,
       Paragraph,
       Table,
       None
   }
}
