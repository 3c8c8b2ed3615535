// Stand-in for a variable of the estimating engine's database (a formula or an assembly variable).
using System.Xml;

namespace EstimatingEngine
{
    /// <summary>
    /// A variable: name (a name ending in "?" is a yes/no variable), unit, help text, default,
    /// minimum and maximum (numbers written in the invariant culture; empty = none).
    /// </summary>
    public class EstimatingVariable
    {
        public string Name { get; private set; }
        public string Unit { get; private set; }
        public string Help { get; private set; }
        public string Default { get; private set; }
        public string Min { get; private set; }
        public string Max { get; private set; }

        public bool IsYesNo
        {
            get { return Name.EndsWith("?"); }
        }

        public EstimatingVariable(string name)
        {
            Name = name;
            Unit = Help = Default = Min = Max = "";
        }

        /// <summary>Reads &lt;Variable Name Unit Help Default Min Max/&gt;.</summary>
        internal static EstimatingVariable Load(XmlElement element)
        {
            return new EstimatingVariable(element.GetAttribute("Name"))
            {
                Unit = element.GetAttribute("Unit"),
                Help = element.GetAttribute("Help"),
                Default = element.GetAttribute("Default"),
                Min = element.GetAttribute("Min"),
                Max = element.GetAttribute("Max")
            };
        }

        /// <summary>The six strings name, unit, help, default, min, max.</summary>
        public string[] ToArray()
        {
            return new[] { Name, Unit, Help, Default, Min, Max };
        }
    }
}
