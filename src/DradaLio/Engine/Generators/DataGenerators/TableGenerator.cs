/*
 * Answers table-level macros for one table. Name forms and the identifier come straight from the
 * table. Paired marker macros open and close a C-style block comment around template text when the
 * table is a view, is a mapping table, or has no foreign key.
 */
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.DataSchema;

namespace DradaLio.Engine.Generators.DataGenerators
{
    internal class TableGenerator : DataGenerator
    {
        private readonly Table _table;

        public TableGenerator(Package package, Table table) : base(package)
        {
            _table = table;
        }

        internal override string Generate(Macro macro, string text)
        {
            switch (macro.Value)
            {
                case "Name": return _table.Name;
                case "PascalName": return _table.PascalName;
                case "CamelName": return _table.CamelName;
                case "BeginCommentIfView":
                    if (_table.TableType == TableType.View)
                        return "/* not available for view";
                    break;
                case "EndCommentIfView":
                    if (_table.TableType == TableType.View) 
                        return "*/";
                    break;
                // Emits "," only when the table has an incremental column, and nothing otherwise.
                case "CommaIfHasInc":
                    if (_table.HasIncrementalColumn()) 
                        return ",";
                    break;
                case "BeginCommentIfMapping":
                    if (_table.IsMappingTable()) 
                        return "/* not available for mapping table that has only two columns.";
                    break;
                case "EndCommentIfMapping":
                    if (_table.IsMappingTable()) 
                        return "not available for mapping table that has only two columns. */";
                    break;
                case "BeginCommentOnNoneFK":
                    if (_table.HasForeignKey() == false) 
                        return "/* not available for table that has no foreign key";
                    break;
                case "EndCommentOnNoneFK":
                    if (_table.HasForeignKey() == false) 
                        return "not available for table that has no foreign key */";
                    break;
                case "Identifier":
                    return _table.Identifier;
                default:
                    throw new UnsupportedMacroException(macro, text, this);
            }

            // Conditional cases whose condition is false break to here and emit nothing, so the
            // macro text is removed.
            return string.Empty;
        }
    }
}
