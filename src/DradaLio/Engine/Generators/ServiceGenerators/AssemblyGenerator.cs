/*
 * Answers assembly macros by returning the PascalName or CamelName of the assembly given at
 * construction. Any other macro value throws UnsupportedMacroException.
 */
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.ServiceSchema;

namespace DradaLio.Engine.Generators.ServiceGenerators
{
    internal class AssemblyGenerator : ServiceGenerator
    {
        public AssemblyGenerator(Package package, Assembly assembly) : base(package)
        {
            Assembly = assembly;
        }

        /// <summary>
        /// Set once by the constructor and read by the name cases in Generate.
        /// </summary>
        public Assembly Assembly { get; private set; }

        internal override string Generate(Macro macro, string text)
        {
            switch (macro.Value)
            {
                case "PascalName":
                    return Assembly.PascalName;
                case "CamelName":
                    return Assembly.CamelName;
                default:
                    throw new UnsupportedMacroException(macro, text, this);
            }
        }
    }
}
