using System.Collections.Generic;

namespace DradaLio.Engine.Packages
{
    /// <summary>
    /// What a template run needs beside the schema: the variables that &lt;#V Name V#&gt; reads
    /// and the kind of schema its templates read.
    /// </summary>
    public class Package
    {
        public Package()
        {
            Variables = new Dictionary<string, string>();
        }

        public Dictionary<string, string> Variables { get; private set; }

        public TemplateSourceType TemplateSourceType { get; set; }
    }
}
