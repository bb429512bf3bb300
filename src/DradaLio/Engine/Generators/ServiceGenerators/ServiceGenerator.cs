/*
 * Renders service templates by mapping each macro directive to a generator: Build hands Render the
 * allowed directive set and a factory that, per macro, creates the generator for that character
 * bound to the assembly, class, method or parameter given to Build. Loop generators receive the
 * parent whose members they iterate, and single generators receive the item itself.
 */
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
            // A new generator is made for every matching macro, so no generator state carries over
            // between macros.
            return Render(Directives, templateBody, directive =>
            {
                switch (directive)
                {
                    case 'B':
                        return new AssemblyGenerator(package, assembly);
                    // L, E and R are in Render's loop set, so their text is split into loop type,
                    // separator and body first.
                    case 'L':
                        return new ClassLoopGenerator(package, assembly);
                    case 'C':
                        return new ClassGenerator(package, @class);
                    case 'E':
                        return new MethodLoopGenerator(package, @class);
                    case 'M':
                        return new MethodGenerator(package, method);
                    case 'R':
                        return new ParameterLoopGenerator(package, method);
                    case 'P':
                        return new ParameterGenerator(package, parameter);
                    case 'V':
                        return new VariableGenerator(package);
                    case '-':
                        return new CommentGenerator(package);
                    default:
                        throw new UnsupportedMacroException(directive);
                }
            });
        }
    }
}
