/*
 * Protection choices with no [Flags] attribute, so each combination is its own member:
 * ContentPositionSize is 6, not a bitwise OR.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum ProtectType
    {
        Content,
        Position,
        Size,
        ContentPosition,
        ContentSize,
        PositionSize,
        ContentPositionSize,
        None
    }
}
