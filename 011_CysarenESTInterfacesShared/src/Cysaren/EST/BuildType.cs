/*
 * Kinds of product build; Unknown is 0, the default value.
 */
namespace Cysaren.EST {
    public enum BuildType {
        Unknown = 0,
        Debug = 1,
        Release = 2,
        Internal = 3,
        OpenSource = 4,
        OpenTest = 5,
        Commercial = 6,
        OpenTestShowAll = 7,
    }
}
