// Stand-in for Sage.UI.WindowsAPI.Macros of the maker's Sage.UI.WindowsAPI library: the Windows SDK macros.
namespace Sage.UI.WindowsAPI
{
    public static class Macros
    {
        /// <summary>A 32-bit value of two 16-bit words, as the Windows SDK's MAKELONG.</summary>
        public static uint MAKELONG(ushort low, ushort high)
        {
            return (uint)(high << 16) | low;
        }
    }
}
