/*
 * Lists the protection choices; combinations are their own members, not bit flags, so values
 * cannot be OR-ed together.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum ProtectType
    {
        NotSet,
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
