using System;
using DradaLio.Engine.Schema;

namespace DradaLio.Engine.Generators
{
    public class UnsupportedMacroException : Exception
    {
        public UnsupportedMacroException(Macro macro, string text, Generator generator)
            : base(string.Format("{0} does not support the macro {1}", generator.GetType().Name, text))
        {
        }

        public UnsupportedMacroException(char directive)
            : base(string.Format("The directive {0} is not supported.", directive))
        {
        }
    }
}
