// Stand-in for the installer engine's tsRegistryAnalyzer, whose public properties StrMan turns
// into variables. The engine's named registry keys are not known here, so it offers none.
namespace Sage.Install.SparrowSDK.Libraries
{
    public class tsRegistryAnalyzer
    {
        public bool Initialized
        {
            get { return true; }
        }
    }
}
