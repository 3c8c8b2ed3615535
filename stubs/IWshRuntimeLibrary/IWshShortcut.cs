// Stand-in for IWshRuntimeLibrary.IWshShortcut of Windows Script Host: a shortcut file's fields.
namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        int WindowStyle { get; set; }
        void Save();
    }
}
