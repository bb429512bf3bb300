using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.DataSchema;

namespace DradaLio.Engine.Generators.DataGenerators
{
    internal class ColumnGenerator : DataGenerator
    {
        private readonly Column _column;

        public ColumnGenerator(Package package, Column column) : base(package)
        {
            _column = column;
        }

        internal override string Generate(Macro macro, string text)
        {
            switch (macro.Value)
            {
                case "Name": return _column.Name;
                case "PascalName": return _column.PascalName;
                case "CamelName": return _column.CamelName;
                case "Type": return _column.Type;
                default:
                    throw new UnsupportedMacroException(macro, text, this);
            }
        }
    }
}
