/*
 * Describes one table of a Database and classifies it from its columns: a view when no column is a
 * primary key, a mapping table when it has exactly two columns that are both primary keys. It also
 * builds a list label and an identifier from its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace DradaLio.Engine.Schema.DataSchema
{
    [Serializable]
    public class Table : SchemaElement
    {
        /// <summary>
        /// Registers itself in the owning database's Tables right away, so creating a Table changes
        /// that database; a null database throws here.
        /// </summary>
        public Table(Database database, String name)
            : base(name)
        {
            Database = database;
            Database.Tables.Add(this);
            Columns = new List<Column>();
        }
        
        public Database Database { get; private set; }
        
        public List<Column> Columns { get; private set; }
        
        public TableType TableType
        {
            get
            {
                // Type is recomputed on every read, so adding or changing a primary key column
                // changes the type and the sort order.
                if (!Columns.Exists(x => x.PrimaryKey))
                    return TableType.View;
                return TableType.Table;
            }
        }
        
        public Int32 ColumnCount { get { return Columns.Count; } }
        
        public String NameInList
        {
            // Takes the first letter of the enum name; a table "Orders" with a key and 5 columns
            // reads "[T] Orders (5)".
            get { return String.Format("[{0}] {1} ({2})", TableType.ToString()[0], Name, ColumnCount); }
        }
        
        public String Identifier
        {
            get
            {
                // BinarySearch only finds matches if CSharpKeywords is kept sorted; a match gets
                // the "@" prefix so the name can be used as a C# identifier.
                if (Array.BinarySearch(CSharpKeywords, CamelName) >= 0)
                    return "@" + CamelName;
                return CamelName;
            }
        }
        
        public override String ToString()
        {
            return Name;
        }
        
        public Boolean HasIncrementalColumn()
        {
            return Columns.Any(x => x.Identity);
        }
        
        public Boolean IsMappingTable()
        {
            // Checks position by position, so only a table of exactly two columns that both have
            // PrimaryKey set counts.
            if (ColumnCount != 2)
                return false;
            if (!Columns[0].PrimaryKey || !Columns[1].PrimaryKey)
                return false;
            return true;
        }
        
        public Boolean HasForeignKey()
        {
            return Columns.Any(x => x.ForeignKey);
        }
    }
}
