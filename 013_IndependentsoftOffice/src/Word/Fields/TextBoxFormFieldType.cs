/*
 * Text box form field kinds; an unassigned value reads as Calculated.
 */
namespace Independentsoft.Office.Word.Fields
{
	public enum TextBoxFormFieldType
    {
        Calculated,
        CurrentDate,
        CurrentTime,
        Date,
        Number,
        Regular,
        None
    }
}
