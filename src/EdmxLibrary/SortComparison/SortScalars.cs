/*
 * Orders Scalar objects by Name using the current culture's string comparison, for sorting lists.
 */
using System.Collections.Generic;
using EdmxLibrary.DataObjects;

namespace EdmxLibrary.SortComparison
{
    public class SortScalars : IComparer<Scalar>
    {
        public int Compare(Scalar x, Scalar y)
        {
            return x.Name.CompareTo(y.Name);
        }

    }
}
