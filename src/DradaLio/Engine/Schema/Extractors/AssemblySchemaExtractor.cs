using System;
using System.Data.Linq;
using System.Linq;
using System.Reflection;
using DradaLio.Engine.Schema.ServiceSchema;
using Assembly = DradaLio.Engine.Schema.ServiceSchema.Assembly;

namespace DradaLio.Engine.Schema.Extractors
{
    public class AssemblySchemaExtractor
    {
        private static AssemblySchemaExtractor _instance;
        public static AssemblySchemaExtractor Instance
        {
            get { return _instance ?? (_instance = new AssemblySchemaExtractor()); }
        }

        private AssemblySchemaExtractor()
        {
        }

        /// <summary>
        /// Reads a compiled data assembly by reflection: its public classes that are not
        /// attributes, the public and protected methods each declares, property and event
        /// accessors left out, and their parameters. Flags come from attributes matched by name.
        /// </summary>
        public Assembly Extract(string filePath)
        {
            var loaded = System.Reflection.Assembly.LoadFrom(filePath);
            var assembly = new Assembly(loaded.GetName().Name);

            foreach (var type in loaded.GetExportedTypes().Where(x => x.IsClass && !typeof(Attribute).IsAssignableFrom(x)))
            {
                var @class = new Class(type.Name, assembly, Has(type, "ForCacheAttribute"), Has(type, "ForServiceAttribute"), typeof(DataContext).IsAssignableFrom(type));
                assembly.Classes.Add(@class);

                var methods = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                    .Where(x => (x.IsPublic || x.IsFamily || x.IsFamilyOrAssembly) && !x.IsSpecialName);
                foreach (var info in methods)
                {
                    // A generic return type is written as Parameter.TypeName writes a parameter's.
                    var returnType = info.ReturnType.IsGenericType ? new Parameter(null, null, info.ReturnType).TypeName : info.ReturnType.FullName;
                    var method = new Method(info.Name, @class, returnType, Has(info, "ForServiceAttribute"), Has(info, "ForCacheAttribute"),
                        Has(info, "ForAsyncAttribute"), Has(info, "ForCustomBizAttribute"), Has(info, "ByFKAttribute"),
                        Has(info, "NoAuthorizationAttribute"), info.IsVirtual && !info.IsFinal, info.IsPublic);
                    @class.Methods.Add(method);

                    foreach (var parameter in info.GetParameters())
                        method.Parameters.Add(new Parameter(parameter.Name, method, parameter.ParameterType));
                }
            }
            return assembly;
        }

        private static bool Has(MemberInfo member, string attributeName)
        {
            return member.GetCustomAttributes(true).Any(x => x.GetType().Name == attributeName);
        }
    }
}
