/*
 * Orders Container objects by Name using the current culture's string comparison, for sorting
 * lists.
 */
using System.Collections.Generic;
using EdmxLibrary.DataObjects;

namespace EdmxLibrary.SortComparison
{
    public class SortContainer : IComparer<Container>
    {
        public int Compare(Container x, Container y)
        {
            return x.Name.CompareTo(y.Name);
        }

    }
}
