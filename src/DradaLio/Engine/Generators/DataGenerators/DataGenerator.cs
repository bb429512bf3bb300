using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema.DataSchema;

namespace DradaLio.Engine.Generators.DataGenerators
{
    public abstract class DataGenerator : Generator
    {
        /// <summary>
        /// The data side's directives: D database, A table loop, T table, O column loop, C column,
        /// V variable and '-' comment.
        /// </summary>
        private const string Directives = "DATOCV-";

        protected DataGenerator(Package package) : base(package) { }

        public static string Build(Package package, Database database, Table table, Column column, string templateBody)
        {
            return Render(Directives, templateBody, directive =>
            {
                switch (directive)
                {
                    case 'D':
                        return new DatabaseGenerator(package, database);
                    case 'A':
                        return new TableLoopGenerator(package, database);
                    case 'T':
                        return new TableGenerator(package, table);
                    case 'O':
                        return new ColumnLoopGenerator(package, table);
                    case 'C':
                        return new ColumnGenerator(package, column);
                    case 'V':
                        return new VariableGenerator(package);
                    case '-':
                        return new CommentGenerator(package);
                    default:
                        throw new UnsupportedMacroException(directive);
                }
            });
        }
    }
}
