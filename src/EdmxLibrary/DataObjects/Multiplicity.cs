/*
 * Gives the counts at a relationship end fixed numeric values: zero or one, one, or many.
 */
namespace EdmxLibrary.DataObjects
{
    public enum Multiplicity
    {
        ZeroOrOne = 0,
        One = 1,
        Many = 2
    }
}
