/*
 * Expands a table loop macro by choosing the database's tables, only its tables, or only its views
 * from the macro's loop type, then rendering the macro body once per chosen table through Build
 * and joining the pieces with the macro's separator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.DataSchema;

namespace DradaLio.Engine.Generators.DataGenerators
{
    internal class TableLoopGenerator : DataGenerator
    {
        private readonly Database _database;

        public TableLoopGenerator(Package package, Database database) : base(package)
        {
            _database = database;
        }

        /// <summary>
        /// Renders macro.Value once per selected table with no column in scope. The separator goes
        /// only between tables. Other loop types throw Exception.
        /// </summary>
        internal override string Generate(Macro macro, string text)
        {
            List<Table> list;
            switch (macro.LoopType)
            {
                case LoopType.AL:
                    // AL hands back the database's own Tables list, while TB and VW build new
                    // filtered lists with FindAll.
                    list = _database.Tables;
                    break;
                case LoopType.TB:
                    list = _database.Tables.FindAll(x => x.TableType == TableType.Table);
                    break;
                case LoopType.VW:
                    list = _database.Tables.FindAll(x => x.TableType == TableType.View);
                    break;
                default:
                    throw new Exception();
            }

            var sb = new StringBuilder();
            for (var i = 0; i < list.Count; i++)
            {
                // Each table is passed along with the Database it references itself, rather than
                // _database, and a null column.
                sb.Append(Build(Package, list[i].Database, list[i], null, macro.Value));
                if (i != list.Count - 1)
                {
                    sb.Append(macro.Separator);
                }
            }
            return sb.ToString();
        }
    }
}
