/*
 * Abstract TrackChange subtype, adding no members, that RunPropertiesRevision derives from.
 */
namespace Independentsoft.Office.Word
{
    public abstract class RunPropertiesChange : TrackChange
    {
        protected RunPropertiesChange()
        {
        }
    }
}
