// Stand-in for the estimating application's COM type library (PEDataObj): the open estimates.
using System.Runtime.InteropServices;

namespace Interop.PEDataObj
{
    [Guid("d71a012b-ac8b-4029-bc10-a36ff4a9ea7f")]
    public interface IPEEstimates
    {
        /// <summary>Creates the estimate file (".pee" added when the name has no extension); fails when it exists.</summary>
        IPEEstimate QuickCreate(string name, string password, string databasePath);

        /// <summary>Opens an existing estimate file.</summary>
        IPEEstimate QuickConnect(string name, string password);

        /// <summary>Saves and closes an open estimate; a name not open is ignored.</summary>
        void Close(string name);
    }
}
