/*
 * Lists the ruby alignments; NotSet is zero, the default for unassigned fields.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum RubyAlignment
    {
        NotSet,
        Left,
        Center,
        Right,
        DistributeLetter,
        DistributeSpace,
        None
    }
}
