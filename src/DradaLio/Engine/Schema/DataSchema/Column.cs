using System;
using System.Data.Linq.Mapping;

namespace DradaLio.Engine.Schema.DataSchema
{
    [Serializable]
    public class Column : SchemaElement
    {
        public Column(Table table, String name)
            : base(name)
        {
            table.Columns.Add(this);
        }

        public Boolean PrimaryKey { get; set; }

        public Boolean Identity { get; set; }

        public Boolean Nullable { get; set; }

        public Boolean ForeignKey { get; set; }

        public Boolean IsVersion { get; set; }

        public UpdateCheck UpdateCheck { get; set; }

        public String Type { get; set; }

        public Boolean IsCamelName { get { return Char.IsLower(Name[0]); } }
    }
}
