namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Form and drawing object kinds; Button is the zero default and None is 19.
	/// </summary>
	public enum ObjectType
	{
		Button, Checkbox, Dialog, DropdownBox, Edit, GroupBox, Group, Label, AuditingLine, List, Movie, Note, Image, RadioButton, Rectangle, AuditingRectangle, ScrollBar, Shape, SpinButton, None
	}
}
