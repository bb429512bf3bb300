/*
 * Distinguishes whether a schema object is a table or a view.
 */
namespace DradaLio.Engine.Schema
{
    public enum TableType
    {
        Table,
        View
    }
}
