// Stand-in for the estimating application's COM type library (PEDataObj): one estimate.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("c2d91b1f-e40e-47bf-bcdc-4137ac140cfd")]
    public interface IPEEstimate
    {
        IPEEstInformation EstInformation { get; }
        IPEKeyedSet EstItems { get; }
        IPEKeyedSet EstAddonKeyedSet { get; }

        /// <summary>The WBS levels (IPEWBSDefinition), indexed from 1.</summary>
        IPEArray WBSDefinitions { get; }

        /// <summary>The distinct item locations (string), indexed from 1.</summary>
        IPEArray Locations { get; }
    }
}
