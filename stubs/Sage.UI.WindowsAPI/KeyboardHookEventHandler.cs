// Stand-in for Sage.UI.WindowsAPI.KeyboardHookEventHandler of the maker's Sage.UI.WindowsAPI library.
namespace Sage.UI.WindowsAPI
{
    public delegate void KeyboardHookEventHandler(object sender, KeyboardHookEventArgs arguments);
}
