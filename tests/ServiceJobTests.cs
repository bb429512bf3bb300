/*
 * Tests for the assembly-based service commands. A small data assembly is compiled once from
 * Source into a fresh temporary folder. The extractor is then checked to turn its classes,
 * methods, parameters and marker attributes into a schema model. The generate command is checked
 * to fill the class, method and parameter directives of a template from that assembly.
 */
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using DradaLio.Engine.Schema.Extractors;
using Microsoft.CSharp;
using Xunit;

namespace DradaLio.Tests
{
    public class ServiceJobTests
    {
        /// <summary>
        /// Marker attributes are declared inside the compiled source; the assertions show the
        /// extractor recognizes them by name.
        /// </summary>
        private const string Source = @"
using System;
using System.Collections.Generic;
using System.Data.Linq;

namespace ShopData
{
    public class ForServiceAttribute : Attribute { }
    public class ForCacheAttribute : Attribute { }
    public class ForAsyncAttribute : Attribute { }
    public class ForCustomBizAttribute : Attribute { }
    public class ByFKAttribute : Attribute { }
    public class NoAuthorizationAttribute : Attribute { }

    public class ShopDataContext : DataContext
    {
        public ShopDataContext(string connection) : base(connection) { }
    }

    [ForService, ForCache]
    public class CustomerInfo
    {
        public int Id { get; set; }
        [ForService, ForAsync] public List<CustomerInfo> GetByName(string name, Dictionary<string, int> filter) { return null; }
        [ForService, NoAuthorization] public virtual void Insert(CustomerInfo customer) { }
        [ByFK, ForCustomBiz] protected int CountOrders(int customerId) { return 0; }
        private void Hidden() { }
    }

    [ForService]
    public class OrderInfo
    {
        [ForCache] public static decimal Total(int orderId) { return 0; }
    }
}";

        /// <summary>
        /// A small data assembly compiled from Source.
        /// </summary>
        internal static readonly string Dll = Compile();

        private static string Compile()
        {
            // A random folder lets the output keep the fixed name ShopData.dll, which gives the
            // assembly name checked below.
            var directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            var parameters = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Data.dll", "System.Data.Linq.dll" }, Path.Combine(directory.FullName, "ShopData.dll"));
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Source);
            // Compiler messages become the failure text when compilation fails.
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
            return results.PathToAssembly;
        }

        [Fact]
        public void ExtractReadsClassesMethodsAndParameters()
        {
            var assembly = AssemblySchemaExtractor.Instance.Extract(Dll);

            // Each class is flattened to a line of its name, class flags and methods, each method
            // with its parameters and flags, so one assertion covers the whole model.
            var schema = assembly.Classes.Select(c => string.Format("{0}{1}{2}{3}: {4}", c.Name, c.ForCache ? " FC" : "", c.ForService ? " FS" : "", c.IsDbContext ? " DC" : "",
                string.Join("; ", c.Methods.Select(m => string.Format("{0} {1}({2}){3}{4}{5}{6}{7}{8}{9}{10}", m.ReturnType, m.Name,
                    string.Join(", ", m.Parameters.Select(p => p.TypeName + " " + p.Name)), m.ForService ? " FS" : "", m.ForCache ? " FC" : "", m.ForAsync ? " FA" : "",
                    m.ForCustomBiz ? " CB" : "", m.ByFK ? " BF" : "", m.NoAuthorization ? " NA" : "", m.IsVirtual ? " VM" : "", m.IsPublic ? "" : " protected")))));
            // The private method Hidden is left out and the protected CountOrders is kept. Return
            // types print as System.Int32 while parameter types print as Int32. The context class
            // is flagged DC and lists no methods.
            Assert.Equal(new[]
            {
                "ShopDataContext DC: ",
                "CustomerInfo FC FS: List<CustomerInfo> GetByName(String name, Dictionary<String, Int32> filter) FS FA; void Insert(CustomerInfo customer) FS NA VM; System.Int32 CountOrders(Int32 customerId) CB BF protected",
                "OrderInfo FS: System.Decimal Total(Int32 orderId) FC"
            }, schema);
            Assert.Equal("ShopData", assembly.Name);
        }

        [Fact]
        public void GenerateFillsEveryServiceDirective()
        {
            // <#B> reads the assembly, <#L> loops classes, <#E> methods, <#R> parameters, and
            // <#M>, <#P> and <#C> read the current method, parameter and class.
            var template = @"<#- Services -#>// <#B PascalName B#> <#B CamelName B#> v<#V Version V#>
<#L AL:[N]:<#C PascalName C#>/<#C CamelName C#>: <#E AL:, :<#M Name M#>E#>L#>
FC <#L FC:,:<#C PascalName C#>L#> FS <#L FS:,:<#C PascalName C#>L#> DC <#L DC:,:<#C PascalName C#>L#>
<#L FS:[N]:
class <#C PascalName C#>Service
{
<#E AL:[N]:    <#M ReturnType M#> <#M PascalName M#>(<#R AL:, :<#P TypeName P#> <#P CamelName P#>R#>) { <#M Return M#><#M CamelName M#>(<#R AL:, :<#P Name P#>/<#P PascalName P#>R#>); }E#>
    // FC <#E FC:,:<#M Name M#>E#> FS <#E FS:,:<#M Name M#>E#> FA <#E FA:,:<#M Name M#>E#> CB <#E CB:,:<#M Name M#>E#> BF <#E BF:,:<#M Name M#>E#> AU <#E AU:,:<#M Name M#>E#> NB <#E NB:,:<#M Name M#>E#> VM <#E VM:,:<#M Name M#>E#>
}L#>";

            // CustomerInfo and OrderInfo print as Customer and Order, and ShopDataContext as
            // ShopDataCon. The FS loop drops the context class. M Return emits return only for
            // non-void methods. Class-level FC lists Customer, yet its methods' FC list is empty;
            // only OrderInfo's Total carries ForCache. Insert, marked NoAuthorization, is the only
            // method missing from AU.
            Assert.Equal(@"// ShopData shopData v2
ShopDataCon/shopDataCon: 
Customer/customer: GetByName, Insert, CountOrders
Order/order: Total
FC Customer FS Customer,Order DC ShopDataCon
class CustomerService
{
    List<CustomerInfo> GetByName(String name, Dictionary<String, Int32> filter) { return getByName(name/Name, filter/Filter); }
    void Insert(CustomerInfo customer) { insert(customer/Customer); }
    System.Int32 CountOrders(Int32 customerId) { return countOrders(customerId/CustomerId); }
    // FC  FS GetByName,Insert FA GetByName CB CountOrders BF CountOrders AU GetByName,CountOrders NB GetByName,CountOrders VM Insert
}
class OrderService
{
    System.Decimal Total(Int32 orderId) { return total(orderId/OrderId); }
    // FC Total FS  FA  CB  BF  AU Total NB Total VM 
}", Cli.Generate(Dll, template, "Version=2"));
        }
    }
}
