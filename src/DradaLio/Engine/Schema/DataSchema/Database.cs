/*
 * Holds a named database schema as a list of tables, which Table's constructor fills by adding
 * each new table to it. SortTables orders that list by table type and then by name, and ToString
 * renders the name followed by one tab-indented line per table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DradaLio.Engine.Schema.DataSchema;
namespace DradaLio.Engine.Schema.DataSchema
{
    [Serializable]
    public class Database : SchemaElement
    {
        public Database(String name)
            : base(name)
        {
            Tables = new List<Table>();
        }
        
        public List<Table> Tables { get; private set; }
        
        public String DataContext { get; set; }
        
        public void SortTables()
        {
            Tables.Sort(new Comparison<Table>(CompareTables));
        }
        
        /// <summary>
        /// Compares the TableType enum values first, so tables of one type group together; only
        /// within a type do names decide, using culture-sensitive String.CompareTo.
        /// </summary>
        private Int32 CompareTables(Table x, Table y)
        {
            if (x.TableType != y.TableType)
                return x.TableType.CompareTo(y.TableType);
            return x.Name.CompareTo(y.Name);
        }
        
        public override String ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(Name);
            
            foreach (Table item in Tables)
            {
                sb.AppendLine("\t" + item);
            }
            
            // The trailing blank line separates this block when several databases are printed one
            // after another.
            sb.AppendLine();
            return sb.ToString();
        }
    }
}
