/*
 * Holds a named schema assembly and the Class objects gathered under it, which start as an empty
 * list.
 */
using System.Collections.Generic;

namespace DradaLio.Engine.Schema.ServiceSchema
{
    public class Assembly : SchemaElement
    {
        public Assembly(string name)
            : base(name)
        {
            Classes = new List<Class>();
        }

        public List<Class> Classes { get; private set; }
    }
}
