/*
 * Node colours for a red-black tree, numbered by declaration order: Red is 0 and Black is 1.
 */
namespace Independentsoft.IO.StructuredStorage
{
    enum ObjectColor
    {
        Red,
        Black
    }
}
