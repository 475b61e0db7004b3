/*
 * Label follower choices; here the last member is Nothing (2), and there is no None.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum LabelFollowedBy
    {
        ListTab,
        Space,
        Nothing
    }
}
