/*
 * Lists VML object kinds with implicit values in declaration order, from Button at 0 to SpinButton
 * at 18, with None last at 19.
 */
namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of object types.     
    /// </summary>
    public enum ObjectType
    {
        Button,
        Checkbox,
        Dialog,
        DropdownBox,
        Edit,
        GroupBox,
        Group,
        Label,
        AuditingLine,
        List,
        Movie,
        Note,
        Image,
        RadioButton,
        Rectangle,
        AuditingRectangle,
        ScrollBar,
        Shape,
        SpinButton,
        None,
    }
}
