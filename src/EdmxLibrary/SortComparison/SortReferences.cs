/*
 * Orders Reference objects by Name using the current culture's string comparison, for sorting
 * lists.
 */
using System.Collections.Generic;
using EdmxLibrary.DataObjects;

namespace EdmxLibrary.SortComparison
{
    public class SortReferences : IComparer<Reference>
    {
        public int Compare(Reference x, Reference y)
        {
            return x.Name.CompareTo(y.Name);
        }

    }
}
