// Stand-in for Sage.Windows.Forms.CompositeControls.PersistWindowStateComponent of the maker's
// Sage.Windows.Forms library: keeps a form's place, size and maximized state between runs in the
// user file <ApplicationData>/<SettingsFolderName>/<SettingsFileName> ("x y width height state").
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Sage.Windows.Forms.CompositeControls
{
    public class PersistWindowStateComponent : Component
    {
        private Form m_form;

        public PersistWindowStateComponent(IContainer container)
        {
            container.Add(this);
        }

        public bool PersistenceEnabled { get; set; }

        /// <summary>The file's name; the form's name plus "WindowState" when not set.</summary>
        public string SettingsFileName { get; set; }

        public string SettingsFolderName { get; set; }

        public Form Form
        {
            get { return m_form; }
            set
            {
                m_form = value;
                m_form.Load += (s, e) => Restore();
                m_form.FormClosing += (s, e) => Save();
            }
        }

        private string SettingsPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), SettingsFolderName ?? string.Empty,
                    string.IsNullOrEmpty(SettingsFileName) ? m_form.Name + "WindowState" : SettingsFileName);
            }
        }

        private void Restore()
        {
            if (!PersistenceEnabled || !File.Exists(SettingsPath))
            {
                return;
            }
            string[] values = File.ReadAllText(SettingsPath).Split(' ');
            int[] bounds = Array.ConvertAll(values, v => int.Parse(v, CultureInfo.InvariantCulture));
            m_form.StartPosition = FormStartPosition.Manual;
            m_form.Bounds = new Rectangle(bounds[0], bounds[1], bounds[2], bounds[3]);
            m_form.WindowState = (FormWindowState)bounds[4] == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
        }

        private void Save()
        {
            if (!PersistenceEnabled)
            {
                return;
            }
            Rectangle bounds = m_form.WindowState == FormWindowState.Normal ? m_form.Bounds : m_form.RestoreBounds;
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
            File.WriteAllText(SettingsPath, string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4}",
                bounds.X, bounds.Y, bounds.Width, bounds.Height, (int)m_form.WindowState));
        }
    }
}
