/*
 * Ruby alignments; five choices precede None, which has value 5.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum RubyAlignment
    {
        Left,
        Center,
        Right,
        DistributeLetter,
        DistributeSpace,
        None
    }
}
