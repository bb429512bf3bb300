using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;

namespace DradaLio.Engine.Generators
{
    /// <summary>
    /// Generator is the abstract class responsible for replacing a macro's text with its target value.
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

        /// <summary>
        /// Copies the text between macros and hands each macro whose directive is one of
        /// directives to the generator that createGenerator makes for that character.
        /// </summary>
        protected static string Render(string directives, string templateBody, Func<char, Generator> createGenerator)
        {
            // Singleline lets a macro span lines. The lazy ".*?" ends each match at the first
            // closing tag with the same character.
            var regex = new Regex(@"<#([" + directives + @"]).*?\1#>", RegexOptions.Singleline);
            var matches = regex.Matches(templateBody);
            // Split also returns the captured directive character between pieces. For example,
            // "a<#C x C#>b" gives "a", "C", "b". RemoveDirectives drops the captured characters so
            // that tokens[i] precedes matches[i].
            var tokens = regex.Split(templateBody);

            tokens = RemoveDirectives(tokens, directives);

            var sb = new StringBuilder();
            for (var i = 0; i < tokens.Length; i++)
            {
                sb.Append(tokens[i]);

                if (i < tokens.Length - 1)
                {
                    // Value[2] is the directive character, because every match starts with "<#".
                    var generator = createGenerator(char.ToUpper(matches[i].Value[2]));
                    var macro = ExtractMacro(matches[i].Value);
                    // The full macro text is passed so that generators can report it in
                    // exceptions.
                    sb.Append(generator.Generate(macro, matches[i].Value));
                }
            }
            return sb.ToString();
        }

        private static Macro ExtractMacro(string text)
        {
            var macro = new Macro();

            // Drops the three-character opener and the three-character closer, then trims. For
            // example, "<#C PascalName C#>" gives "PascalName".
            macro.Value = text.Substring(3, text.Length - 6).Trim();

            // For loop directives, the value must be "LoopType:separator:body" with at least two
            // colons. A limit of 3 keeps colons inside the body. An empty LoopType leaves the
            // default.
            if ("AOLER".IndexOf(text[2]) >= 0)
            {
                var parts = macro.Value.Split(new char[] { ':' }, 3);

                if (parts[0].Length != 0)
                {
                    macro.LoopType = (LoopType)Enum.Parse(typeof(LoopType), parts[0]);
                }

                // [N] becomes a newline and [T] a tab. For example, "AL:,[N]:body" gives
                // LoopType.AL, the separator comma plus newline, and the body "body".
                macro.Separator = parts[1].Replace("[N]", Environment.NewLine).Replace("[T]", "\t");
                macro.Value = parts[2];

                // Removes one leading line break so a body written on the line after the header
                // does not emit it.
                if (macro.Value.StartsWith(Environment.NewLine))
                {
                    macro.Value = macro.Value.Substring(Environment.NewLine.Length);
                }
            }
            return macro;
        }

        private static string[] RemoveDirectives(string[] tokens, string directives)
        {
            var list = new List<string>();
            foreach (var token in tokens)
            {
                if (token.Length != 1 || !directives.Contains(token))
                {
                    list.Add(token);
                }
            }
            return list.ToArray();
        }
    }
}
