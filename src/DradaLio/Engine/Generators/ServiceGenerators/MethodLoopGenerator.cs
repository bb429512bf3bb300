using System.Collections.Generic;
using System.Linq;
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.ServiceSchema;

namespace DradaLio.Engine.Generators.ServiceGenerators
{
    internal class MethodLoopGenerator : ServiceGenerator
    {
        private readonly Class _class;

        public MethodLoopGenerator(Package package, Class @class) : base(package)
        {
            _class = @class;
        }

        /// <summary>
        /// Renders macro.Value once per selected method, with the separator between methods.
        /// </summary>
        internal override string Generate(Macro macro, string text)
        {
            List<Method> list;
            switch (macro.LoopType)
            {
                case LoopType.AL:
                    list = _class.Methods;
                    break;
                case LoopType.FC:
                    list = _class.Methods.FindAll(x => x.ForCache);
                    break;
                case LoopType.FS:
                    list = _class.Methods.FindAll(x => x.ForService);
                    break;
                case LoopType.FA:
                    list = _class.Methods.FindAll(x => x.ForAsync);
                    break;
                case LoopType.CB:
                    list = _class.Methods.FindAll(x => x.ForCustomBiz);
                    break;
                case LoopType.BF:
                    list = _class.Methods.FindAll(x => x.ByFK);
                    break;
                case LoopType.AU:
                    list = _class.Methods.FindAll(x => !x.NoAuthorization);
                    break;
                case LoopType.NB:
                    list = _class.Methods.FindAll(x => x.NotInBaseBiz);
                    break;
                case LoopType.VM:
                    list = _class.Methods.FindAll(x => x.IsVirtual);
                    break;
                default:
                    throw new UnsupportedMacroException(macro, text, this);
            }
            return string.Join(macro.Separator, list.Select(x => Build(Package, _class.Assembly, _class, x, null, macro.Value)));
        }
    }
}
