/*
 * Orders Entity objects by Name using the current culture's string comparison, for sorting lists.
 */
using System.Collections.Generic;
using EdmxLibrary.DataObjects;

namespace EdmxLibrary.SortComparison
{
    public class SortEntities : IComparer<Entity>
    {
        public int Compare(Entity x, Entity y)
        {
            return x.Name.CompareTo(y.Name);
        }

    }
}
