using System.Linq;
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.ServiceSchema;

namespace DradaLio.Engine.Generators.ServiceGenerators
{
    internal class ParameterLoopGenerator : ServiceGenerator
    {
        private readonly Method _method;

        public ParameterLoopGenerator(Package package, Method method) : base(package)
        {
            _method = method;
        }

        /// <summary>
        /// Renders macro.Value once per parameter, with the separator between parameters. AL is
        /// the only loop type.
        /// </summary>
        internal override string Generate(Macro macro, string text)
        {
            if (macro.LoopType != LoopType.AL)
                throw new UnsupportedMacroException(macro, text, this);
            return string.Join(macro.Separator, _method.Parameters.Select(x => Build(Package, _method.Class.Assembly, _method.Class, _method, x, macro.Value)));
        }
    }
}
