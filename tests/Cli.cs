/*
 * Helpers that run Program.Main in-process with Console.Out and Console.Error redirected to string
 * writers, so tests can check the exit code and both streams. Console redirection is process-wide,
 * which is why the assembly attribute turns off parallel test runs; concurrent tests would mix
 * their output. Generate builds on Run and Template: it writes the template to a temp file, runs
 * the generate command into another temp file and returns that file's text.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DradaLio.Tests
{
    /// <summary>
    /// Runs DradaLio's commands as the start command does, with the console captured.
    /// </summary>
    internal static class Cli
    {
        public static string Data(string name)
        {
            // Test data is looked up in a Data folder beside the test assembly, not beside the
            // current directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        public static (int Code, string Out, string Error) Run(params string[] args)
        {
            var output = new StringWriter();
            var error = new StringWriter();
            // Saved before redirecting so the finally block can restore them even when Main
            // throws.
            var (oldOutput, oldError) = (Console.Out, Console.Error);
            Console.SetOut(output);
            Console.SetError(error);
            try
            {
                var code = Program.Main(args);
                return (code, output.ToString(), error.ToString());
            }
            finally
            {
                Console.SetOut(oldOutput);
                Console.SetError(oldError);
            }
        }

        public static string Template(string text)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        public static string Generate(string schema, string template, params string[] variables)
        {
            var output = Path.GetTempFileName();
            // Argument order is command, schema, template path, output path, then any Name=Value
            // variable pairs.
            var result = Run(new[] { "generate", schema, Template(template), output }.Concat(variables).ToArray());
            // The captured error text becomes the failure message, so a failed generate shows the
            // tool's own complaint.
            Assert.True(result.Code == 0, result.Error);
            return File.ReadAllText(output);
        }
    }
}
