using System;
using System.Data;

namespace DradaLio.Engine.Configuration
{
    /// <summary>
    /// Typed DataSet over a LINQ to SQL .dbml: Database, Table, Type, Column and Association
    /// nested as in the file. Every attribute is read as text; elements it doesn't hold, such as
    /// Connection and Function, are passed over by ReadXml.
    /// </summary>
    public class DbmlDataSet : DataSet
    {
        public DbmlDataSet()
        {
            Namespace = "http://schemas.microsoft.com/linqtosql/dbml/2007";
            Database = Add(new DbmlTable<DatabaseRow>("Database", x => new DatabaseRow(x)), null, "Name", "Class");
            var table = Add(new DbmlTable<TableRow>("Table", x => new TableRow(x)), Database);
            var type = Add(new DbmlTable<TypeRow>("Type", x => new TypeRow(x)), table, "Name");
            Add(new DbmlTable<ColumnRow>("Column", x => new ColumnRow(x)), type,
                "Name", "Member", "Type", "DbType", "IsPrimaryKey", "CanBeNull", "IsVersion", "UpdateCheck");
            Add(new DbmlTable<AssociationRow>("Association", x => new AssociationRow(x)), type, "ThisKey", "IsForeignKey");
        }

        public DbmlTable<DatabaseRow> Database { get; private set; }

        /// <summary>
        /// Adds the table with its attributes and a hidden key, nested in parent through a
        /// relation named after the table.
        /// </summary>
        private T Add<T>(T table, DataTable parent, params string[] attributes) where T : DataTable
        {
            Tables.Add(table);
            var key = table.Columns.Add(table.TableName + "_Id", typeof(int));
            key.AutoIncrement = true;
            key.ColumnMapping = MappingType.Hidden;
            foreach (var attribute in attributes)
                table.Columns.Add(attribute).ColumnMapping = MappingType.Attribute;
            if (parent != null)
            {
                var parentKey = table.Columns.Add(parent.TableName + "_Id", typeof(int));
                parentKey.ColumnMapping = MappingType.Hidden;
                Relations.Add(table.TableName, parent.Columns[parent.TableName + "_Id"], parentKey).Nested = true;
            }
            return table;
        }

        public class DbmlTable<TRow> : DataTable where TRow : DataRow
        {
            private readonly Func<DataRowBuilder, TRow> _newRow;

            internal DbmlTable(string name, Func<DataRowBuilder, TRow> newRow) : base(name) { _newRow = newRow; }

            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            protected override Type GetRowType() { return typeof(TRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return _newRow(builder); }
        }

        public abstract class DbmlRow : DataRow
        {
            internal DbmlRow(DataRowBuilder builder) : base(builder) { }

            protected string Text(string attribute) { return this[attribute] as string; }

            protected T[] Children<T>(string relation) { return Array.ConvertAll(GetChildRows(relation), x => (T)(object)x); }
        }

        public class DatabaseRow : DbmlRow
        {
            internal DatabaseRow(DataRowBuilder builder) : base(builder) { }
            public string Name { get { return Text("Name"); } }
            public string Class { get { return Text("Class"); } }
            public TableRow[] GetTableRows() { return Children<TableRow>("Table"); }
        }

        public class TableRow : DbmlRow
        {
            internal TableRow(DataRowBuilder builder) : base(builder) { }
            public TypeRow[] GetTypeRows() { return Children<TypeRow>("Type"); }
        }

        public class TypeRow : DbmlRow
        {
            internal TypeRow(DataRowBuilder builder) : base(builder) { }
            public string Name { get { return Text("Name"); } }
            public ColumnRow[] GetColumnRows() { return Children<ColumnRow>("Column"); }
            public AssociationRow[] GetAssociationRows() { return Children<AssociationRow>("Association"); }
        }

        public class ColumnRow : DbmlRow
        {
            internal ColumnRow(DataRowBuilder builder) : base(builder) { }
            public string Name { get { return Text("Name"); } }
            public string Member { get { return Text("Member"); } }
            public string Type { get { return Text("Type"); } }
            public string DbType { get { return Text("DbType"); } }
            public string IsPrimaryKey { get { return Text("IsPrimaryKey"); } }
            public string CanBeNull { get { return Text("CanBeNull"); } }
            public string IsVersion { get { return Text("IsVersion"); } }
            public string UpdateCheck { get { return Text("UpdateCheck"); } }
            public bool IsMemberNull() { return IsNull("Member"); }
            public bool IsIsPrimaryKeyNull() { return IsNull("IsPrimaryKey"); }
            public bool IsIsVersionNull() { return IsNull("IsVersion"); }
            public bool IsUpdateCheckNull() { return IsNull("UpdateCheck"); }
        }

        public class AssociationRow : DbmlRow
        {
            internal AssociationRow(DataRowBuilder builder) : base(builder) { }
            public string ThisKey { get { return Text("ThisKey"); } }
            public string IsForeignKey { get { return Text("IsForeignKey"); } }
            public bool IsIsForeignKeyNull() { return IsNull("IsForeignKey"); }
        }
    }
}
