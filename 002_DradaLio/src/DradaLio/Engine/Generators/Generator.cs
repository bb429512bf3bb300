using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;

namespace DradaLio.Engine.Generators
{
    /// <summary>
    /// Generator is abstract class that has reponsibility of deserting text with target value.
    /// </summary>
    public abstract class Generator
    {
        /// <summary>
        /// Generator constructor sets Package property to package argument value.
        /// </summary>
        /// <param name="package"></param>
        protected Generator(Package package) { Package = package; }

        /// <summary>
        /// Package property is responsible for storing Package information that contains macro value.
        /// </summary>
        protected Package Package { get; private set; }

        /// <summary>
        /// Generate method generates target text that should be proper by starting character.
        /// </summary>
        /// <param name="macro"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        internal abstract string Generate(Macro macro, string text);
    }
}
