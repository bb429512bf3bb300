namespace DradaLio.Engine.Schema
{
    /// <summary>
    /// A template loop marker: its text, loop kind and Separator string.
    /// </summary>
    public class Macro
    {
        public string Value { get; set; }
        public LoopType LoopType { get; set; }
        public string Separator { get; set; }
    }
}
