/*
 * Abstract base that lets named items be copied without knowing their subtype.
 */
namespace Independentsoft.Office.Odf
{
    public abstract class NamedElement
    {
        public abstract NamedElement CloneNamedElement();
    }
}
