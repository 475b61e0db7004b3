/*
 * Document kinds Email, Letter or None; the zero default is Email.
 */
namespace Independentsoft.Office.Word
{
    public enum DocumentType
    {
        Email,
        Letter,
        None
    }
}
