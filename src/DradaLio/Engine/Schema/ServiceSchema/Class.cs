/*
 * Describes a schema class inside an Assembly, with its methods and three flags that are set at
 * construction and can be changed later. Its Pascal and camel names drop the last four characters
 * of Name before conversion.
 */
using System.Collections.Generic;

namespace DradaLio.Engine.Schema.ServiceSchema
{
    public class Class : SchemaElement
    {
        public Class(string name, Assembly assembly, bool forCache, bool forService, bool isDbContext)
            : base(name)
        {
            Assembly = assembly;
            Methods = new List<Method>();
            ForCache = forCache;
            ForService = forService;
            IsDbContext = isDbContext;
        }

        public Assembly Assembly { get; private set; }
        public List<Method> Methods { get; private set; }

        public bool ForCache { get; set; }

        public bool ForService { get; set; }

        public bool IsDbContext { get; set; }

        public override string PascalName
        {
            get
            {
                // Name must have at least four characters or Substring throws; for example, a
                // ten-character Name is converted from its first six.
                return ToPascalName(Name.Substring(0, Name.Length-4));
            }
        }

        public override string CamelName
        {
            get
            {
                return ToCamelName(Name.Substring(0, Name.Length - 4));
            }
        }
    }
}
