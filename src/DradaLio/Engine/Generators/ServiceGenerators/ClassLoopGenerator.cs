using System.Collections.Generic;
using System.Linq;
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.ServiceSchema;

namespace DradaLio.Engine.Generators.ServiceGenerators
{
    internal class ClassLoopGenerator : ServiceGenerator
    {
        private readonly Assembly _assembly;

        public ClassLoopGenerator(Package package, Assembly assembly) : base(package)
        {
            _assembly = assembly;
        }

        /// <summary>
        /// Renders macro.Value once per selected class, with the separator between classes.
        /// </summary>
        internal override string Generate(Macro macro, string text)
        {
            List<Class> list;
            switch (macro.LoopType)
            {
                case LoopType.AL:
                    list = _assembly.Classes;
                    break;
                case LoopType.FC:
                    list = _assembly.Classes.FindAll(x => x.ForCache);
                    break;
                case LoopType.FS:
                    list = _assembly.Classes.FindAll(x => x.ForService);
                    break;
                case LoopType.DC:
                    list = _assembly.Classes.FindAll(x => x.IsDbContext);
                    break;
                default:
                    throw new UnsupportedMacroException(macro, text, this);
            }
            return string.Join(macro.Separator, list.Select(x => Build(Package, _assembly, x, null, null, macro.Value)));
        }
    }
}
