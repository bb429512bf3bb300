using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.ServiceSchema;


namespace DradaLio.Engine.Generators.ServiceGenerators
{
    public abstract class ServiceGenerator : Generator
    {
        /// <summary>
        /// The character after "&lt;#" picks the generator in Build, and '-' marks a comment. The
        /// backreference requires the same character before "#&gt;". For example, "&lt;#C
        /// PascalName C#&gt;" is one macro.
        /// </summary>
        private const string Directives = "BLCEMRPV-";

        protected ServiceGenerator(Package package) : base(package) { }

        public static string Build(Package package, Assembly assembly, Class @class, Method method, Parameter parameter, string templateBody)
        {
            return Render(Directives, templateBody, directive =>
            {
                Generator genenrator;
                switch (directive)
                {
                    case 'B':
                        genenrator = new AssemblyGenerator(package, assembly);
                        break;
                    case 'L':
                        genenrator = new ClassLoopGenerator(package, assembly);
                        break;
                    case 'C':
                        genenrator = new ClassGenerator(package, @class);
                        break;
                    case 'E':
                        genenrator = new MethodLoopGenerator(package, @class);
                        break;
                    case 'M':
                        genenrator = new MethodGenerator(package, method);
                        break;
                    case 'R':
                        genenrator = new ParameterLoopGenerator(package, method);
                        break;
                    case 'P':
                        genenrator = new ParameterGenerator(package, parameter);
                        break;
                    case 'V':
                        genenrator = new VariableGenerator(package);
                        break;
                    case '-':
                        genenrator = new CommentGenerator(package);
                        break;
                    default:
                        throw new UnsupportedMacroException(directive);
                }
                return genenrator;
            });
        }
    }
}
