/*
 * Checks that the solution command copies the Default template under a new project name. It checks
 * the generated file set and that no dollar placeholders remain. It also checks that each GUID in
 * the files is uppercase and that there are six distinct ones. An unknown template name must
 * instead fail with exit code 1 and a leading error message.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace DradaLio.Tests
{
    public class SolutionTests
    {
        [Fact]
        public void SolutionCopiesTheTemplateUnderTheNewName()
        {
            var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var root = Path.Combine(directory, "Shop");

            var result = Cli.Run("solution", "Default", "Shop", directory);

            Assert.Equal(0, result.Code);
            // Paths are made relative to the new solution folder and sorted, so the comparison
            // ignores enumeration order.
            var files = Directory.GetFiles(root, "*", SearchOption.AllDirectories).Select(x => x.Substring(root.Length + 1)).OrderBy(x => x).ToArray();
            Assert.Equal(new[] { "Shop.Biz/Shop.Biz.csproj", "Shop.Data/Shop.Data.csproj", "Shop.Service/Shop.Service.csproj", "Shop.sln", "Shop.TestConsole/Program.cs", "Shop.TestConsole/Shop.TestConsole.csproj" }, files);
            var text = string.Concat(files.Select(x => File.ReadAllText(Path.Combine(root, x))));
            Assert.DoesNotContain("$", text);
            // Only GUIDs wrapped in braces are collected, and repeats across files are counted
            // once.
            var guids = Regex.Matches(text, @"\{([0-9A-Fa-f-]{36})\}").Cast<Match>().Select(x => x.Groups[1].Value).Distinct().ToArray();
            Assert.Equal(6, guids.Length);
            Assert.All(guids, x => Assert.Equal(x.ToUpper(), x));

            result = Cli.Run("solution", "Missing", "Shop", directory);

            Assert.Equal(1, result.Code);
            Assert.StartsWith("Failed to generate a solution: ", result.Error);
        }
    }
}
