/*
 * Describes a method parameter and renders its reflected type as source text: void for
 * System.Void, the plain type name for non-generic types, and otherwise a converted generic name
 * followed by its argument names in angle brackets.
 */
using System;
using System.Linq;
using DradaLio.Engine.Generators.ServiceGenerators;

namespace DradaLio.Engine.Schema.ServiceSchema
{
    public class Parameter : SchemaElement
    {
        private readonly Type _type;

        public Parameter(string name, Method method, Type type)
            : base(name)
        {
            Method = method;
            _type = type;
        }

        public Method Method { get; private set; }

        public string TypeName
        {
            get
            {
                if (_type == typeof(void))
                {
                    return "void";
                }

                if (!_type.IsGenericType)
                {
                    return _type.Name;
                }

                // Argument names are unqualified and not expanded further, so an argument of
                // List<int> appears as List`1.
                var arguments = _type.GetGenericArguments().Select(x => x.Name);
                var genericArgument = string.Join(", ", arguments);
                var typeName = InfoClassUtility.Convert(_type.Name);

                return string.Format("{0}<{1}>", typeName, genericArgument);
            }
        }
    }
}
