/*
 * List style content contract whose only member is a Clone returning IListStyleContent.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public interface IListStyleContent
    {
        IListStyleContent Clone();
    }
}
