using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DradaLio.Engine.Components;
using DradaLio.Engine.Generators.DataGenerators;
using DradaLio.Engine.Generators.ServiceGenerators;
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema.Extractors;
using DradaLio.Properties;
using DradaLio.SolutionCreating;

namespace DradaLio
{
    public static class Program
    {
        private const string Usage = @"Usage:
  DradaLio tables <schema.dbml|schema.edmx>
  DradaLio updatecheck <schema.dbml>
  DradaLio generate <schema.dbml|schema.edmx|assembly.dll> <template file> <output file> [Name=Value ...]
  DradaLio solution <template> <solution name> <directory>";

        public static int Main(string[] args)
        {
            try
            {
                switch (args.Length == 0 ? null : args[0])
                {
                    case "tables" when args.Length == 2:
                        return Tables(args[1]);
                    case "updatecheck" when args.Length == 2:
                        return UpdateCheck(args[1]);
                    case "generate" when args.Length >= 4:
                        return Generate(args[1], args[2], args[3], args.Skip(4));
                    case "solution" when args.Length == 4:
                        return Solution(args[1], args[2], args[3]);
                    default:
                        Console.WriteLine(Usage);
                        return 1;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(Resources.Oops + " " + e.Message);
                return 1;
            }
        }

        private static bool HasExtension(string schemaPath, params string[] extensions)
        {
            return extensions.Contains(Path.GetExtension(schemaPath).ToLower());
        }

        private static string Supported(string schemaPath, params string[] extensions)
        {
            if (!HasExtension(schemaPath, extensions))
                throw new NotSupportedException(Resources.Not_yet_supported);
            return schemaPath;
        }

        private static int Tables(string schemaPath)
        {
            var database = DbmlSchemaExtractor.Instance.Extract(Supported(schemaPath, ".dbml", ".edmx"));
            database.SortTables();
            Console.WriteLine(database.Name);
            foreach (var table in database.Tables)
                Console.WriteLine(table.NameInList);

            // Only a .dbml has update checks for updatecheck to turn off.
            var unupdatable = DbmlSchemaExtractor.Instance.GetUnupdatableTypes(database.Tables);
            if (unupdatable.Count > 0 && HasExtension(schemaPath, ".dbml"))
                Console.WriteLine("Tables with no version column that still check updates (run updatecheck): " + string.Join(", ", unupdatable));
            var camelNamed = DbmlSchemaExtractor.Instance.GetCamelNamedTypes(database.Tables);
            if (camelNamed.Count > 0)
                Console.WriteLine("Tables with camel-named columns: " + string.Join(", ", camelNamed));
            return 0;
        }

        private static int UpdateCheck(string dbmlPath)
        {
            if (!Utility.AddUpdateCheckAttribute(Supported(dbmlPath, ".dbml")))
            {
                Console.Error.WriteLine(string.Format(Resources.Can_t_save_to__0__, dbmlPath));
                return 1;
            }
            Console.WriteLine(Resources.UpdateCheck_Never_has_added_to_all_columns);
            return 0;
        }

        private static int Generate(string schemaPath, string templatePath, string outputPath, IEnumerable<string> variables)
        {
            var package = new Package();
            foreach (var pair in variables.Select(x => x.Split(new[] { '=' }, 2)))
                package.Variables[pair[0]] = pair[1];
            if (HasExtension(schemaPath, ".dll", ".exe"))
                package.TemplateSourceType = TemplateSourceType.DataAssembly;

            var template = File.ReadAllText(templatePath);
            var code = package.TemplateSourceType == TemplateSourceType.DataAssembly
                ? ServiceGenerator.Build(package, AssemblySchemaExtractor.Instance.Extract(schemaPath), null, null, null, template)
                : DataGenerator.Build(package, DbmlSchemaExtractor.Instance.Extract(Supported(schemaPath, ".dbml", ".edmx")), null, null, template);
            File.WriteAllText(outputPath, code);
            Console.WriteLine(Resources.Code_generation_has_done + ". " + Resources.Saved + ": " + outputPath);
            return 0;
        }

        private static int Solution(string template, string solutionName, string directory)
        {
            var error = SolutionCreator.Create(template, solutionName, directory);
            if (error != null)
            {
                Console.Error.WriteLine(Resources.Failed_to_generate_a_solution_ + error);
                return 1;
            }
            Console.WriteLine(Resources.The_Solution_has_been_generated + ": " + SolutionCreator.SolutionFilePath);
            return 0;
        }
    }
}
