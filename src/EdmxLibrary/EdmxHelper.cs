using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using EdmxLibrary.DataObjects;

namespace EdmxLibrary
{
    public static class EdmxHelper
    {
        /// <summary>
        /// EDM types with no System type of their name, and the CLR type each stands for.
        /// </summary>
        private static readonly Dictionary<string, string> ClrTypes = new Dictionary<string, string> { { "Binary", "Byte[]" }, { "Time", "TimeSpan" } };

        /// <summary>
        /// Reads the conceptual model (CSDL) of a version 2 or version 3 .edmx. Each
        /// EntityContainer gives a Container holding the schema's entity types in file order.
        /// </summary>
        public static List<Container> Parse(string path)
        {
            var schema = XElement.Load(path).Descendants().First(x => x.Name.LocalName == "ConceptualModels").Elements().First();
            var ns = schema.Name.Namespace;

            // Properties named by the Dependent of a ReferentialConstraint, as "Entity.Property".
            var foreignKeys = new HashSet<string>();
            foreach (var association in schema.Elements(ns + "Association"))
            {
                foreach (var dependent in association.Descendants(ns + "Dependent"))
                {
                    var end = association.Elements(ns + "End").First(x => (string)x.Attribute("Role") == (string)dependent.Attribute("Role"));
                    var entityName = ((string)end.Attribute("Type")).Split('.').Last();
                    foreach (var propertyRef in dependent.Elements(ns + "PropertyRef"))
                        foreignKeys.Add(entityName + "." + (string)propertyRef.Attribute("Name"));
                }
            }

            var containers = new List<Container>();
            foreach (var element in schema.Elements(ns + "EntityContainer"))
            {
                var container = new Container { Name = (string)element.Attribute("Name") };
                foreach (var entityType in schema.Elements(ns + "EntityType"))
                {
                    var entity = new Entity { Name = (string)entityType.Attribute("Name") };
                    var keys = entityType.Elements(ns + "Key").Elements(ns + "PropertyRef").Select(x => (string)x.Attribute("Name")).ToList();
                    foreach (var property in entityType.Elements(ns + "Property"))
                    {
                        var name = (string)property.Attribute("Name");
                        var typeName = ((string)property.Attribute("Type")).Split('.').Last();
                        entity.GetProperties().Add(new Scalar
                        {
                            Name = name,
                            ScalarType = new DataType { Namespace = "System", Name = ClrTypes.ContainsKey(typeName) ? ClrTypes[typeName] : typeName },
                            IsKey = keys.Contains(name),
                            Nullable = (string)property.Attribute("Nullable") != "false",
                            Identity = property.Attributes().Any(x => x.Name.LocalName == "StoreGeneratedPattern" && x.Value == "Identity"),
                            ForeignKey = foreignKeys.Contains(entity.Name + "." + name)
                        });
                    }
                    container.Entities.Add(entity);
                }
                containers.Add(container);
            }
            return containers;
        }
    }
}
