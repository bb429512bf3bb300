namespace $SolutionName$.TestConsole
{
    internal static class Program
    {
        private static void Main()
        {
            System.Console.WriteLine("$SolutionName$");
        }
    }
}
