using DradaLio.Engine.Components;
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;

namespace DradaLio.Engine.Generators
{
    internal class VariableGenerator : Generator
    {
        public VariableGenerator(Package package) : base(package) { }

        /// <summary>
        /// Answers the package variable that the macro names.
        /// </summary>
        internal override string Generate(Macro macro, string text)
        {
            string value;
            if (!Package.Variables.TryGetValue(macro.Value, out value))
                throw new VariableNotExistException(macro.Value);
            return value;
        }
    }
}
