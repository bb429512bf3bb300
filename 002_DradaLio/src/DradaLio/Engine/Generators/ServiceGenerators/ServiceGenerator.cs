using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using DradaLio.Engine.Packages;
using DradaLio.Engine.Schema;
using DradaLio.Engine.Schema.ServiceSchema;


namespace DradaLio.Engine.Generators.ServiceGenerators
{
    public abstract class ServiceGenerator : Generator
    {
        /// <summary>
        /// The character after "&lt;#" picks the generator in Build, and '-' marks a comment. The
        /// backreference requires the same character before "#&gt;". For example, "&lt;#C
        /// PascalName C#&gt;" is one macro.
        /// </summary>
        private const string Directives = "BLCEMRPV-";
        private static readonly string RegularExpression = @"<#([" + Directives + @"]).*?\1#>";

        protected ServiceGenerator(Package package) : base(package) { }

        public static string Build(Package package, Assembly assembly, Class @class, Method method, Parameter parameter, string templateBody)
        {
            // Singleline lets a macro span lines. The lazy ".*?" ends each match at the first
            // closing tag with the same character.
            var regex = new Regex(RegularExpression, RegexOptions.Singleline);
            var matches = regex.Matches(templateBody);
            // Split also returns the captured directive character between pieces. For example,
            // "a<#C x C#>b" gives "a", "C", "b". RemoveDirectives drops the captured characters so
            // that tokens[i] precedes matches[i].
            var tokens = regex.Split(templateBody);

            tokens = RemoveDirectives(tokens);

            var sb = new StringBuilder();
            for (var i = 0; i < tokens.Length; i++)
            {
                sb.Append(tokens[i]);

                if (i < tokens.Length - 1)
                {
                    Generator genenrator;
                    // Value[2] is the directive character, because every match starts with "<#".
                    switch (char.ToUpper(matches[i].Value[2]))
                    {
                        case 'B':
                            genenrator = new AssemblyGenerator(package, assembly);
                            break;
                        case 'L':
                            genenrator = new ClassLoopGenerator(package, assembly);
                            break;
                        case 'C':
                            genenrator = new ClassGenerator(package, @class);
                            break;
                        case 'E':
                            genenrator = new MethodLoopGenerator(package, @class);
                            break;
                        case 'M':
                            genenrator = new MethodGenerator(package, method);
                            break;
                        case 'R':
                            genenrator = new ParameterLoopGenerator(package, method);
                            break;
                        case 'P':
                            genenrator = new ParameterGenerator(package, parameter);
                            break;
                        case 'V':
                            genenrator = new VariableGenerator(package);
                            break;
                        case '-':
                            genenrator = new CommentGenerator(package);
                            break;
                        default:
                            throw new UnsupportedMacroException(char.ToUpper(matches[i].Value[2]));
                    }

                    var macro = ExtractMacro(matches[i].Value);
                    // The full macro text is passed so that generators can report it in
                    // exceptions.
                    var generatedString = genenrator.Generate(macro, matches[i].Value);
                    sb.Append(generatedString);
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
                var seperatory = macro.Value.Split(new char[] { ':' }, 3);

                if (seperatory[0].Length != 0)
                {
                    macro.LoopType = (LoopType)Enum.Parse(typeof(LoopType), seperatory[0]);
                }

                // [N] becomes a newline and [T] a tab. For example, "AL:,[N]:body" gives
                // LoopType.AL, the separator comma plus newline, and the body "body".
                macro.Seperator = seperatory[1].Replace("[N]", Environment.NewLine).Replace("[T]", "\t");
                macro.Value = seperatory[2];

                // Removes one leading line break so a body written on the line after the header
                // does not emit it. Substring(2) assumes a two-character NewLine.
                if (macro.Value.StartsWith(Environment.NewLine))
                {
                    macro.Value = macro.Value.Substring(2);
                }
            }
            return macro;
        }

        private static string[] RemoveDirectives(string[] tokens)
        {
            var list = new List<string>();
            foreach (var token in tokens)
            {
                if (token.Length != 1 || !Directives.Contains(token))
                {
                    list.Add(token);
                }
            }
            return list.ToArray();
        }
    }
}
