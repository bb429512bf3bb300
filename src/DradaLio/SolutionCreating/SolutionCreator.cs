/*
 * Builds a new solution on disk from a template folder. Create fills a shared placeholder table
 * with the solution name, target directory and a new upper-case GUID per slot, then copies the
 * template tree into directory/solutionName. It then walks the copy, substituting every
 * placeholder in .mps files and swapping the default name for the new one in file and folder
 * names. The table and the name live in static fields, so Create must fill them before
 * StartReplacing and ReplaceFile read them.
 */
namespace DradaLio.SolutionCreating
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public static class SolutionCreator
    {
        /// <summary>
        /// Text in template file and folder names that is swapped for the requested solution name.
        /// </summary>
        private const string DefaultSolutionName = "AdventureWorks";

        /// <summary>
        /// Maps each $Placeholder$ token to its value; refilled on every Create call and read by
        /// ReplaceFile.
        /// </summary>
        private static readonly Dictionary<string, string> _dictionary = new Dictionary<string, string>();

        private static string _solutionName;

        /// <summary>
        /// Path of directory/solutionName/solutionName.sln, set only when Create finishes without
        /// an exception.
        /// </summary>
        public static String SolutionFilePath { get; private set; }

        /// <summary>
        /// Returns null on success and the exception message on failure, so callers check the
        /// return value instead of catching; files copied before a failure stay on disk.
        /// </summary>
        public static String Create(
            String solutionTemplate,
            String solutionName,
            String directory)
        {
            try
            {
                _solutionName = solutionName;
                var solutionDirectory = Path.Combine(directory, _solutionName); // Placeholders under SolutionCreating dir will be copyed to this dir

                // Construct replacement dictionary
                _dictionary.Clear();
                // The table was cleared just above; without that, Add would throw on keys left
                // over from an earlier call.
                _dictionary.Add("$SolutionName$", _solutionName);
                _dictionary.Add("$SolutionDirectory$", solutionDirectory);

                // Each slot gets its own new GUID, so every generated solution has distinct
                // project and item-group IDs.
                _dictionary.Add("$SolutionID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$SolutionItemGroupID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$SolutionFileID1$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$SolutionFileID2$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$DataID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$DataComID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$DataItemGroupID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$ServiceID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$ServiceComID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$ServiceItemGroupID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$BizID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$BizComID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$BizItemGroupID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$TestConsoleID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$TestConsoleComID$", Guid.NewGuid().ToUpper());
                _dictionary.Add("$TestConsoleItemGroupID$", Guid.NewGuid().ToUpper());

                // The template path is relative, so it resolves against the process's current
                // directory; existing target files are overwritten.
                CopyFolder("SolutionCreating" + Path.DirectorySeparatorChar + solutionTemplate, solutionDirectory);

                // Replacement runs on the copy, leaving the template folder untouched.
                StartReplacing(solutionDirectory);

                SolutionFilePath = Path.Combine(solutionDirectory, _solutionName + ".sln");

                return null;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        private static void StartReplacing(String root)
        {
            // Replace file contents and name
            var files = Directory.GetFiles(root);

            foreach (var file in files)
            {
                var extension = Path.GetExtension(file);

                // Only .mps files are rewritten and renamed; any other file stays as copied.
                if (extension != ".mps")
                {
                    continue;
                }

                // Replace file contents
                var newFileContent = ReplaceFile(file);

                File.WriteAllText(file, newFileContent, Encoding.UTF8);

                // Replace file name
                var newFile = file.ReplaceFileName(DefaultSolutionName, _solutionName);

                // ReplaceFileName also drops the last four characters, so with the name MySol,
                // AdventureWorks.sln.mps becomes MySol.sln.
                File.Move(file, newFile);
            }

            // Replace directory names
            var directories = Directory.GetDirectories(root);

            foreach (var directory in directories)
            {
                // Children are handled before this folder is renamed, so their paths still resolve
                // under the old name.
                StartReplacing(directory);

                // Replace directory name
                var newDir = directory.ReplaceDirectoryName(DefaultSolutionName, _solutionName);

                // A folder whose name lacks the default name keeps its path, and no move is
                // attempted.
                if (directory != newDir)
                {
                    Directory.Move(directory, newDir);
                }
            }
        }

        private static String ReplaceFile(String file)
        {
            var text = File.ReadAllText(file);

            // Keys are applied one after another in the table's enumeration order, each replacing
            // all occurrences.
            foreach (var pair in _dictionary)
            {
                text = text.Replace(pair.Key, pair.Value);
            }

            return text;
        }

        private static void CopyFolder(String sourceFolder, String outputFolder)
        {
            // Create output folder
            Directory.CreateDirectory(outputFolder);

            // Copy files under sourceFolder to outputFolder
            var files = Directory.GetFiles(sourceFolder);

            foreach (var file in files)
            {
                File.Copy(file, Path.Combine(outputFolder, Path.GetFileName(file)), true);
            }

            // If no directory exists under sourceFolder, exit
            // Otherwise call self reentrantly before exit
            var directories = Directory.GetDirectories(sourceFolder);

            foreach (var directory in directories)
            {
                // The last path segment names the folder to recreate under the output folder,
                // mirroring the tree depth first.
                var parts = directory.Split(Path.DirectorySeparatorChar);
                var folderName = parts[parts.Length - 1];
                CopyFolder(directory, Path.Combine(outputFolder, folderName));
            }
        }
    }
}
