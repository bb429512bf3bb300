/*
 * Handles comment macros by returning an empty string, so their text is dropped from the rendered
 * output.
 */
using DradaLio.Engine.Generators.DataGenerators;
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.DataSchema;

namespace DradaLio.Engine.Generators
{
    internal class CommentGenerator : DataGenerator
    {
        public CommentGenerator(Package package) : base(package) { }

        internal override string Generate(Macro macro, string text)
        {
            return string.Empty;
        }
    }
}
