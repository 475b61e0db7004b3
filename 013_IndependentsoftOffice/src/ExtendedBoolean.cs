/*
 * Three states; True is 0, so a default ExtendedBoolean is True.
 */
namespace Independentsoft.Office
{
    public enum ExtendedBoolean
    {
        True,
        False,
        Off
    }
}
