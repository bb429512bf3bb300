using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.ServiceSchema;

namespace DradaLio.Engine.Generators.ServiceGenerators
{
    internal class ParameterGenerator : ServiceGenerator
    {
        public ParameterGenerator(Package package, Parameter parameter) : base(package)
        {
            Parameter = parameter;
        }

        public Parameter Parameter { get; private set; }

        /// <summary>
        /// Only Name, PascalName, CamelName and TypeName are supported. Any other value throws.
        /// </summary>
        internal override string Generate(Macro macro, string text)
        {
            switch (macro.Value)
            {
                case "Name":
                    return Parameter.Name;
                case "PascalName":
                    return Parameter.PascalName;
                case "CamelName":
                    return Parameter.CamelName;
                case "TypeName":
                    return Parameter.TypeName;
                default:
                    throw new UnsupportedMacroException(macro, text, this);
            }
        }
    }
}
