// Stand-in for Sage.PInvoke.Winmm of the maker's Sage.PInvoke library. On Windows PlaySound goes to
// winmm.dll; elsewhere a .wav file is played through System.Media.SoundPlayer and a null name stops it.
using System;
using System.Media;
using System.Runtime.InteropServices;

namespace Sage.PInvoke
{
    public static class Winmm
    {
        private static SoundPlayer m_player;

        public static bool PlaySound(string soundName, IntPtr hmod, SoundFlags flags)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return NativePlaySound(soundName, hmod, flags);
            }
            try
            {
                if (m_player != null)
                {
                    m_player.Stop();
                    m_player = null;
                }
                if (soundName == null)
                {
                    return true;
                }
                m_player = new SoundPlayer(soundName);
                if ((flags & SoundFlags.Async) != 0)
                {
                    m_player.Play();
                }
                else
                {
                    m_player.PlaySync();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        [DllImport("winmm.dll", EntryPoint = "PlaySoundW", CharSet = CharSet.Unicode)]
        private static extern bool NativePlaySound(string soundName, IntPtr hmod, SoundFlags flags);
    }
}
