/*
 * End-to-end tests for the database-schema commands, run against the Shop.dbml and Shop.edmx
 * samples. They cover generate (template directives filled from tables, views and columns), tables
 * (the listing and its warnings), updatecheck (which rewrites the schema file) and the single
 * error line that failures write. Expected strings are exact, so they fix whitespace and
 * separators as well as values.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace DradaLio.Tests
{
    public class DataJobTests
    {
        /// <summary>
        /// Shared by several tests, so the one test that changes a schema works on a copy.
        /// </summary>
        private static readonly string Dbml = Cli.Data("Shop.dbml");

        [Fact]
        public void GenerateFillsEveryDataDirectiveFromADbml()
        {
            // <#A filter:separator:body A#> loops over tables, <#O ...O#> over the current table's
            // columns, with <#T>, <#C>, <#D> and <#V> reading table, column, context and variable
            // values; <#- -#> text is dropped from the output.
            var template = @"<#- Shop's classes -#>// <#D Name D#> <#D PascalName D#> <#D CamelName D#> <#D DataContext D#> by <#V Author V#>
<#A TB:[N]:
class <#T PascalName T#> <#T Name T#> <#T CamelName T#> <#T Identifier T#><#T CommaIfHasInc T#> <#T BeginCommentIfMapping T#><#T EndCommentIfMapping T#><#T BeginCommentOnNoneFK T#>fk<#T EndCommentOnNoneFK T#>
AL <#O AL:, :<#C Name C#> <#C PascalName C#> <#C CamelName C#> <#C Type C#>O#>
PK <#O PK:,:<#C Name C#>O#> NP <#O NP:,:<#C Name C#>O#> IN <#O IN:,:<#C Name C#>O#> NI <#O NI:,:<#C Name C#>O#> NU <#O NU:,:<#C Name C#>O#> NN <#O NN:,:<#C Name C#>O#> FK <#O FK:,:<#C Name C#>O#>A#>
<#A VW::view <#T Identifier T#> <#T BeginCommentIfView T#><#T EndCommentIfView T#>A#>; <#A AL:,:<#T Name T#>A#>";

            // TB yields only the two tables and VW only the view, while AL yields all three.
            // Customer has no foreign key, so the NoneFK pair wraps the literal fk in a comment,
            // while Order prints it bare. The keyword name event comes out as @event.
            Assert.Equal(@"// Shop Shop shop ShopDataContext by Ann
class Customer Customer customer customer, /* not available for table that has no foreign keyfknot available for table that has no foreign key */
AL Id Id id System.Int32, Age Age age System.Int32?
PK Id NP Age IN Id NI Age NU Age NN Id FK 
class Order Order order order, fk
AL Id Id id System.Int32, customerId CustomerId customerId System.Int32, Version Version version System.Data.Linq.Binary
PK Id NP customerId,Version IN Id NI customerId,Version NU  NN Id,customerId,Version FK customerId
view @event /* not available for view*/; Customer,Order,Event", Cli.Generate(Dbml, template, "Author=Ann"));
        }

        [Fact]
        public void TablesListsSortedTablesAndWarns()
        {
            var result = Cli.Run("tables", Dbml);

            Assert.Equal(0, result.Code);
            // Tables come before views, and each count is the column count: Customer has Id and
            // Age, Order three columns, Event one. Customer gets the update-check warning and
            // Order the camel-name warning because of customerId.
            Assert.Equal(@"Shop
[T] Customer (2)
[T] Order (3)
[V] Event (1)
Tables with no version column that still check updates (run updatecheck): Customer
Tables with camel-named columns: Order
", result.Out);
        }

        [Fact]
        public void UpdateCheckMarksOnlyTablesWithNoVersionColumn()
        {
            // GetTempFileName creates an empty file, so the extra .dbml suffix gives a new path
            // that File.Copy can create without clashing.
            var dbml = Path.GetTempFileName() + ".dbml";
            File.Copy(Dbml, dbml);

            Assert.Equal(0, Cli.Run("updatecheck", dbml).Code);

            // Each Type element becomes Name:joined UpdateCheck values of its children, with an
            // empty entry where the attribute is absent.
            var marked = XElement.Load(dbml).Descendants().Where(x => x.Name.LocalName == "Type")
                .Select(x => (string)x.Attribute("Name") + ":" + string.Join(",", x.Elements().Select(y => (string)y.Attribute("UpdateCheck"))));
            // Order has a Version column and is left untouched, while Customer and the view get
            // Never on their columns.
            Assert.Equal(new[] { "Customer:Never,Never,", "Order:,,,", "Event:Never" }, marked);
        }

        [Theory]
        [InlineData("http://schemas.microsoft.com/ado/2009/11/edm")]
        [InlineData("http://schemas.microsoft.com/ado/2008/09/edm")]
        public void GenerateReadsTheConceptualModelOfAnEdmx(string csdlNamespace)
        {
            var edmx = Path.GetTempFileName() + ".edmx";
            // The trailing quote limits the replacement to the namespace attribute value, so the
            // same model is read under each conceptual schema namespace.
            File.WriteAllText(edmx, File.ReadAllText(Cli.Data("Shop.edmx")).Replace("http://schemas.microsoft.com/ado/2009/11/edm\"", csdlNamespace + "\""));

            var code = Cli.Generate(edmx, @"<#D DataContext D#> <#A AL:; :<#T Name T#>(<#O AL:, :<#C Type C#> <#C Name C#>O#>) key <#O PK:,:<#C Name C#>O#> id <#O IN:,:<#C Name C#>O#> fk <#O FK:,:<#C Name C#>O#>A#>");

            // Photo maps to System.Byte[]; Order has no identity column, so its id list is empty,
            // and its foreign key is Buyer.
            Assert.Equal("ShopEntities Customer(System.Int32 Id, System.Int32? Age, System.Byte[] Photo) key Id id Id fk ; Order(System.Int32 Id, System.Int32 Buyer) key Id id  fk Buyer", code);
        }

        [Theory]
        [InlineData("Shop.dbml", "<#D Foo D#>", "DatabaseGenerator does not support the macro <#D Foo D#>")]
        [InlineData("Shop.dbml", "<#V Nope V#>", "variable Nope is not exist.")]
        [InlineData("ShopData.dll", "<#L PK:,:<#C PascalName C#>L#>", "ClassLoopGenerator does not support the macro <#L PK:,:<#C PascalName C#>L#>")]
        [InlineData("Shop.txt", "", "Not yet supported")]
        public void FailuresEndInOneOopsLine(string schema, string template, string message)
        {
            // The .dll case uses the assembly that ServiceJobTests compiles.
            var path = schema.EndsWith(".dll") ? ServiceJobTests.Dll : Cli.Data(schema);

            var result = Cli.Run("generate", path, Cli.Template(template), Path.GetTempFileName());

            Assert.Equal(1, result.Code);
            // Every failure, whether an unknown macro, a missing variable or an unsupported schema
            // file, ends with exit code 1 and one Oops! line on standard error.
            Assert.Equal("Oops! " + message + Environment.NewLine, result.Error);
        }
    }
}
