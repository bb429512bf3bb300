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
                Generator generator;
                switch (directive)
                {
                    case 'B':
                        generator = new AssemblyGenerator(package, assembly);
                        break;
                    case 'L':
                        generator = new ClassLoopGenerator(package, assembly);
                        break;
                    case 'C':
                        generator = new ClassGenerator(package, @class);
                        break;
                    case 'E':
                        generator = new MethodLoopGenerator(package, @class);
                        break;
                    case 'M':
                        generator = new MethodGenerator(package, method);
                        break;
                    case 'R':
                        generator = new ParameterLoopGenerator(package, method);
                        break;
                    case 'P':
                        generator = new ParameterGenerator(package, parameter);
                        break;
                    case 'V':
                        generator = new VariableGenerator(package);
                        break;
                    case '-':
                        generator = new CommentGenerator(package);
                        break;
                    default:
                        throw new UnsupportedMacroException(directive);
                }
                return generator;
            });
        }
    }
}
