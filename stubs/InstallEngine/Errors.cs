// Stand-in for the installer engine's Resources.Errors texts that 010 formats.
namespace Sage.Install.SparrowSDK.Resources
{
    public static class Errors
    {
        /// <summary>
        /// {0}: the registry action, {1}: what went wrong.
        /// </summary>
        public static string ERROR_APPLYING_REGISTRY_ACTION_2
        {
            get { return "Error applying registry action {0}: {1}"; }
        }
    }
}
