/*
 * Rewrites the last segment of a path, swapping source text for target text, to rename generated
 * files and folders.
 */
namespace DradaLio.SolutionCreating
{
    using System;
    using System.IO;

    public static class StringExtensions
    {
        public static String ReplaceFileName(
            this String text,
            String source,
            String target)
        {
            var fileName = Path.GetFileName(text);
            var dir = Path.GetDirectoryName(text);
            var newText = Path.Combine(dir, fileName.Replace(source, target));
            // Drops the final four characters, which strips a four-character extension such as
            // .mps.
            return newText.Substring(0, newText.Length - 4);
        }

        public static String ReplaceDirectoryName(
            this String text,
            String source,
            String target)
        {
            // Splits only on backslash, so the last segment is the folder name on Windows-style
            // paths.
            var parts = text.Split('\\');

            parts[parts.Length - 1] = parts[parts.Length - 1].Replace(source, target);
            
            return String.Join("\\", parts);
        }
    }
}
