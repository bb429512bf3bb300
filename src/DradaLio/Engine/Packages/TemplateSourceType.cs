/*
 * Enumerates the two template source kinds: Dbml and a data assembly.
 */
namespace DradaLio.Engine.Packages {
    public enum TemplateSourceType
    {
        Dbml,
        DataAssembly
    }
}
