/*
 * Answers class macros by returning the PascalName or CamelName of the class given at
 * construction. Any other macro value throws UnsupportedMacroException.
 */
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.ServiceSchema;

namespace DradaLio.Engine.Generators.ServiceGenerators
{
    internal class ClassGenerator : ServiceGenerator
    {
        public ClassGenerator(Package package, Class @class) : base(package)
        {
            Class = @class;
        }

        public Class Class { get; private set; }

        internal override string Generate(Macro macro, string text)
        {
            // Matching is exact and case-sensitive on the trimmed macro value, so "pascalName"
            // falls to the default and throws.
            switch (macro.Value)
            {
                case "PascalName":
                    return Class.PascalName;
                case "CamelName":
                    return Class.CamelName;
                default:
                    throw new UnsupportedMacroException(macro, text, this);
            }
        }
    }
}
