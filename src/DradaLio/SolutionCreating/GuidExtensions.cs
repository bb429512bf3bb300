/*
 * Formats a Guid as hyphenated 32-digit text in upper case.
 */
namespace DradaLio.SolutionCreating
{
    using System;

    public static class GuidExtensions
    {
        public static String ToUpper(this Guid guid)
        {
            return guid.ToString("D").ToUpper();
        }
    }
}
