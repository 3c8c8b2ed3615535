// Stand-in for IWshRuntimeLibrary.WshShell of Windows Script Host.
namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string pathLink);
    }
}
