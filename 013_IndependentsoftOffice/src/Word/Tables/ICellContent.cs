/*
 * Cell content contract whose Clone returns an ICellContent.
 */
namespace Independentsoft.Office.Word.Tables
{
    public interface ICellContent : IContentElement
    {
        ICellContent Clone();
    }
}
