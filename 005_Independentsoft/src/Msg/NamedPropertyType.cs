/*
 * Tells whether a named property is keyed by a number or a string; Numerical is 0.
 */
namespace Independentsoft.Msg
{
    enum NamedPropertyType
    {
        Numerical,
        String
    }
}
