/*
 * Expands a column-loop macro for one table. It picks a subset of the table's columns by the
 * macro's loop type, renders the macro body once per column through Build, and joins the results
 * with the macro's separator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.DataSchema;

namespace DradaLio.Engine.Generators.DataGenerators
{
    internal class ColumnLoopGenerator : DataGenerator
    {
        private readonly Table _table;

        public ColumnLoopGenerator(Package package, Table table) : base(package)
        {
            _table = table;
        }

        internal override string Generate(Macro macro, string text)
        {
            List<Column> list;
            // Each case filters the table's columns on one flag and keeps their original order. A
            // loop type not listed here throws UnsupportedMacroException.
            switch (macro.LoopType)
            {
                case LoopType.AL:
                    list = _table.Columns;
                    break;
                case LoopType.PK:
                    list = _table.Columns.FindAll(x => x.PrimaryKey);
                    break;
                case LoopType.NP:
                    list = _table.Columns.FindAll(x => !x.PrimaryKey);
                    break;
                case LoopType.IN:
                    list = _table.Columns.FindAll(x => x.Identity);
                    break;
                case LoopType.NI:
                    list = _table.Columns.FindAll(x => !x.Identity);
                    break;
                case LoopType.NU:
                    list = _table.Columns.FindAll(x => x.Nullable);
                    break;
                case LoopType.NN:
                    list = _table.Columns.FindAll(x => !x.Nullable);
                    break;
                case LoopType.FK:
                    list = _table.Columns.FindAll(x => x.ForeignKey);
                    break;
                default:
                    throw new UnsupportedMacroException(macro, text, this);
            }
            
            var sb = new StringBuilder();
            // The separator goes only between items. For example, columns Id, Name and Age with
            // separator ", " give three renderings joined by two separators and no trailing one.
            // An empty selection yields an empty string.
            for (var i = 0; i < list.Count; i++)
            {
                sb.Append(Build(Package, _table.Database, _table, list[i], macro.Value));
                if (i != list.Count - 1)
                {
                    sb.Append(macro.Separator);
                }
            }
            return sb.ToString();
        }
    }
}
