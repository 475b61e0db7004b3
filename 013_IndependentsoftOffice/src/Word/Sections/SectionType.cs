/*
 * Section break kinds; the zero default is Continuous, with None last.
 */
namespace Independentsoft.Office.Word.Sections
{
	public enum SectionType
   {
       Continuous,
       EvenPage,
       NextColumn,
       NextPage,
       OddPage,
       None
   }
}
