using System.Collections.Generic;

namespace EdmxLibrary.DataObjects
{
    public class Entity
    {
        private readonly List<Scalar> _properties = new List<Scalar>();

        public string Name { get; set; }

        /// <summary>
        /// The entity's scalar properties in file order.
        /// </summary>
        public List<Scalar> GetProperties()
        {
            return _properties;
        }
    }
}
