/*
 * Header and footer content extends IContentElement and adds a Clone that returns
 * IHeaderFooterContent.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public interface IHeaderFooterContent : IContentElement
    {
        IHeaderFooterContent Clone();
    }
}
