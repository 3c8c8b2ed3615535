// Stand-in for an assembly of the estimating engine's database.
using System.Collections.Generic;
using System.Xml;

namespace EstimatingEngine
{
    /// <summary>
    /// An assembly: id, description, unit, whether it calculates its own assembly quantity
    /// (HasAsmCalc) and its variables.
    /// </summary>
    public class EstimatingAssembly
    {
        public string Id { get; private set; }
        public string Description { get; private set; }
        public string Unit { get; private set; }
        public bool HasAsmCalc { get; private set; }
        public List<EstimatingVariable> Variables { get; private set; }

        /// <summary>Reads &lt;Assembly Id Description Unit HasAsmCalc&gt; with &lt;Variable&gt; children.</summary>
        internal static EstimatingAssembly Load(XmlElement element)
        {
            var assembly = new EstimatingAssembly
            {
                Id = element.GetAttribute("Id"),
                Description = element.GetAttribute("Description"),
                Unit = element.GetAttribute("Unit"),
                HasAsmCalc = element.GetAttribute("HasAsmCalc") == "true",
                Variables = new List<EstimatingVariable>()
            };
            foreach (XmlElement variable in element.SelectNodes("Variable"))
            {
                assembly.Variables.Add(EstimatingVariable.Load(variable));
            }
            return assembly;
        }
    }
}
