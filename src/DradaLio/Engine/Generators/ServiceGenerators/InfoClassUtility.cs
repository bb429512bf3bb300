namespace DradaLio.Engine.Generators.ServiceGenerators
{
    public static class InfoClassUtility
    {
        /// <summary>
        /// Drops a generic type name's arity suffix: "Dictionary`2" gives "Dictionary".
        /// </summary>
        public static string Convert(string typeName)
        {
            var index = typeName.IndexOf('`');
            return index < 0 ? typeName : typeName.Substring(0, index);
        }
    }
}
