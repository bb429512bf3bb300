using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.ServiceSchema;

namespace DradaLio.Engine.Generators.ServiceGenerators
{
    internal class MethodGenerator : ServiceGenerator
    {
        public MethodGenerator(Package package, Method method) : base(package)
        {
            Method = method;
        }

        public Method Method { get; private set; }

        /// <summary>
        /// Return gives "return " for a non-void method and nothing for a void one. Any other
        /// value than those below throws.
        /// </summary>
        internal override string Generate(Macro macro, string text)
        {
            switch (macro.Value)
            {
                case "Name":
                    return Method.Name;
                case "PascalName":
                    return Method.PascalName;
                case "CamelName":
                    return Method.CamelName;
                case "ReturnType":
                    return Method.ReturnType;
                case "Return":
                    return Method.GetTextForNonVoid("return ");
                default:
                    throw new UnsupportedMacroException(macro, text, this);
            }
        }
    }
}
