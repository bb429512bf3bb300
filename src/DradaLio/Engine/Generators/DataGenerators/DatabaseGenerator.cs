/*
 * Answers a database-level macro by returning one property of the database given at construction,
 * chosen by the macro's exact, case-sensitive value. Any other value throws
 * UnsupportedMacroException.
 */
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.DataSchema;

namespace DradaLio.Engine.Generators.DataGenerators
{
    internal class DatabaseGenerator : DataGenerator
    {
        private readonly Database _database;

        public DatabaseGenerator(Package package, Database database) : base(package)
        {
            _database = database;
        }

        internal override string Generate(Macro macro, string text)
        {
            // macro.Value arrives with surrounding whitespace trimmed, so only the name itself has
            // to match a case label.
            switch (macro.Value)
            {
                case "Name":
                    return _database.Name;
                case "PascalName":
                    return _database.PascalName;
                case "CamelName":
                    return _database.CamelName;
                case "DataContext":
                    return _database.DataContext;
                default:
                    throw new UnsupportedMacroException(macro, text, this);
            }
        }
    }
}
