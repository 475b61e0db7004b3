/*
 * Lists the two colors, Red and Black, available to the structured storage code.
 */
namespace Independentsoft.IO.StructuredStorage
{
    internal enum Color
    {
        Red,
        Black
    }
}
