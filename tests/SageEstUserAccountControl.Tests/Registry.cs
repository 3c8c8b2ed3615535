/*
 * Each Set records an undo step before writing. Dispose replays those steps newest first, so the
 * registry ends as it was before the first Set.
 */
using System;
using Microsoft.Win32;

namespace SageEstUserAccountControl.Tests
{
    /// <summary>
    /// Sets HKEY_LOCAL_MACHINE values for a test and on Dispose puts back what was there before.
    /// </summary>
    public sealed class MachineValues : IDisposable
    {
        private readonly System.Collections.Generic.List<Action> m_undo = new System.Collections.Generic.List<Action>();

        public MachineValues Set(string subKey, string name, object value)
        {
            using (RegistryKey existing = Registry.LocalMachine.OpenSubKey(subKey))
            {
                // For a missing key the undo deletes the whole subkey tree, including anything
                // created under it later. For an existing key it puts back the old value, or
                // removes the value if there was none.
                object old = existing?.GetValue(name);
                if (existing == null)
                    m_undo.Add(() => Registry.LocalMachine.DeleteSubKeyTree(subKey, false));
                else
                    m_undo.Add(() => { using (var key = Registry.LocalMachine.CreateSubKey(subKey)) { if (old == null) key.DeleteValue(name, false); else key.SetValue(name, old); } });
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(subKey))
            {
                if (value == null)
                    key.DeleteValue(name, false);
                else
                    key.SetValue(name, value);
            }
            return this;
        }

        public void Dispose()
        {
            // Newest first: after Set(k, v, "no") and Set(k, v, "YES"), undo writes "no" and then
            // the original value.
            for (int i = m_undo.Count - 1; i >= 0; i--)
                m_undo[i]();
        }
    }
}
