/*
 * Tests UserAccountControlSetup, which moves an old estimating layout into per-user locations. One
 * test builds that layout on disk, in HKEY_USERS and in the machine's profile list, runs the whole
 * setup and checks the log text of each step and its effects. Other tests use reflection to reach
 * the internal MoveDatabasesStep and FireDatabaseScanned, and one runs PtWin's global setup. Each
 * test cleans up what it made in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Sage.Configuration;
using Sage.EstPervasiveDriverUtils.DataFileTool;
using Sage.EstUserAccountControl.Settings;
using Sage.EstUserAccountControl.Setup;
using Sage.IO;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// Keeps the setup's log in memory; ToString joins the lines with newlines so assertions
        /// can search the whole log as one string.
        /// </summary>
        private class Log : IStringWriter
        {
            public readonly List<string> Lines = new List<string>();
            public void WriteLine(string value) { Lines.Add(value); }
            public void WriteLine() { Lines.Add(""); }
            public override string ToString() { return string.Join("\n", Lines); }
        }

        /// <summary>
        /// SID-shaped key used under HKEY_USERS and under ProfileList, so the profile search can
        /// tie those user values to the profile folder.
        /// </summary>
        private const string m_sid = "S-1-5-21-1000-uac-test";

        [Fact]
        public void Setup_RunsItsSixStepsOnAnOldLayout()
        {
            string install = Paths.Estimating.InstallationFolder;
            string profileFolder = Path.Combine(Path.GetTempPath(), "uac-profile-" + Guid.NewGuid().ToString("N"));
            // The PeWin folder marks PeWin as installed; the .dct and catalog files are expected
            // to be deleted, and the log file to be copied to the log folder.
            string[] made = { Path.Combine(install, "PeWin"), Path.Combine(install, "old.dct"), Path.Combine(install, "BsifClientCatalog.xml"), Path.Combine(install, "pewinlog.txt") };
            Directory.CreateDirectory(made[0]);
            File.WriteAllText(made[1], "dict");
            File.WriteAllText(made[2], "<catalog/>");
            File.WriteAllText(made[3], "log");
            using (RegistryKey user = Registry.Users.CreateSubKey(m_sid + @"\Software\Solvinor\PeWin"))
            {
                user.SetValue("Grid Color", "Red");
                user.SetValue("Dont Ask Overwrite", 1);
            }
            // The log folder must exist first, or the settings step has nowhere to copy
            // pewinlog.txt.
            Directory.CreateDirectory(Path.GetDirectoryName(Paths.Estimating.LogfileFolderItem("pewinlog.txt")));
            // Set to 1 so the cleanup step can be seen to reset it to 0.
            PeWinSettings.Settings.SetDontAsk("Replace", 1);
            // The using block keeps this ProfileImagePath value in place for the whole run.
            using (new MachineValues().Set(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\" + m_sid, "ProfileImagePath", profileFolder))
            {
                try
                {
                    Log log = new Log();
                    UserProfile profile = new UserProfile("uac", profileFolder, m_sid);
                    bool result = new UserAccountControlSetup(log, true).Setup();
                    string text = log.ToString();

                    // The log text is the failure message, so a failing run shows what each step
                    // reported.
                    Assert.True(result, text);
                    foreach (string step in new[] { "Find Estimating Profiles", "Registry Transfer", "Settings Transform", "Delete Files", "Move Databases", "Post Setup Cleanup" })
                        Assert.Contains("Step " + step + " completed: Pass", text);
                    // Steps run in order: the profile search comes before cleanup.
                    Assert.True(text.IndexOf("Find Estimating Profiles") < text.IndexOf("Post Setup Cleanup"));
                    // Profiles: the machine's profile with estimating settings was found.
                    Assert.Contains("The profile of " + Path.GetFileName(profileFolder) + " holds estimating settings.", text);
                    // Registry values moved into that profile's settings store.
                    IKeyedValues values = EstimatingDataRegistry.GetKeyedValues(EstimatingDataRegistryKey.PeWin, profile);
                    // "Grid Color" is read back as "GridColor", so the transfer stores it without
                    // the space.
                    Assert.Equal("Red", values.GetValue(EstimatingDataRegistry.SettingsDataPath, "GridColor"));
                    // Settings transformed: PeWin is installed, its log file copied to the log folder.
                    Assert.True(File.Exists(Paths.Estimating.LogfileFolderItem("pewinlog.txt")));
                    // Files deleted.
                    Assert.False(File.Exists(made[1]));
                    Assert.False(File.Exists(made[2]));
                    // Databases: none under Program Files here (Mono names no such folder).
                    Assert.Contains("No databases found under " + Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), text);
                    Assert.DoesNotContain("problem transferring", text);
                    // Cleanup: the "don't ask" flags are cleared.
                    Assert.Equal(0, PeWinSettings.Settings.GetDontAsk("Replace"));
                    Assert.Contains("Reset the settings history of PeWin.", text);
                }
                finally
                {
                    // The false argument keeps the delete from throwing if the key is already
                    // gone.
                    Registry.Users.DeleteSubKeyTree(m_sid, false);
                    foreach (string f in made)
                        if (File.Exists(f)) File.Delete(f);
                    Directory.Delete(made[0], true);
                    if (Directory.Exists(profileFolder)) Directory.Delete(profileFolder, true);
                }
            }
        }

        [Fact]
        public void PtWinGlobalSetup_CopiesTheGatewayMenuIntoItsEstimateFolder()
        {
            string source = Paths.Estimating.InstallationFolderItem("ptwin.mnu");
            string target = Paths.Estimating.GetFolderPathByAppItem(EstimatingSpecialFolder.EstimateFolders, EstimatingDataRegistryKey.PtWin, "ptwin.mnu");
            File.WriteAllText(source, "menu");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            try
            {
                // ExecGlobalSetup is reached through LegacySettings, and it should copy ptwin.mnu
                // from the install folder into the PtWin estimate folder.
                Assert.True(((LegacySettings)PtWinSettings.Settings).ExecGlobalSetup(new Log()));
                Assert.Equal("menu", File.ReadAllText(target));
            }
            finally
            {
                File.Delete(source);
            }
        }

        /// <summary>Writes a data file: one header layout (H1) with one row of the given columns.</summary>
        private static void writeDataFile(string fullPath, params string[] columnsAndValues)
        {
            // Each pair is a column name and its value, for example ("GOLDPTH", db, "JCDIR", "")
            // gives two columns in one row; an odd count throws at i + 1.
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            DataSet ds = new DataSet("DataFile");
            DataTable table = ds.Tables.Add("H1");
            DataRow row = table.NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                table.Columns.Add(columnsAndValues[i]);
                row[columnsAndValues[i]] = columnsAndValues[i + 1];
            }
            table.Rows.Add(row);
            // The schema goes into the file so ReadXml with ReadSchema gets back the same table
            // and columns.
            ds.WriteXml(fullPath, XmlWriteMode.WriteSchema);
        }

        [Fact]
        public void MoveDatabases_CopiesToTheDataFolder_RewritesPathColumns_AndRaisesDatabaseMoved()
        {
            string source = Path.Combine(Path.GetTempPath(), "uac-src-" + Guid.NewGuid().ToString("N"));
            // A random name keeps the database from clashing with folders already in the shared
            // default data folder.
            string name = "Db" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string sampleName = "Sample" + name;
            // Databases under Jobs are expected directly under the data folder, and those under
            // Sample Databases under its "Previously Installed Databases" folder.
            string db = Path.Combine(source, "Jobs", name);
            string sample = Path.Combine(source, "Sample Databases", sampleName);
            writeDataFile(Path.Combine(db, "GOLDPTH.pdd"), "GOLDPTH", db, "JCDIR", "");
            File.WriteAllText(Path.Combine(db, "notes.txt"), "kept with the database");
            writeDataFile(Path.Combine(sample, "GOLDPTH.pdd"), "GOLDPTH", sample, "JCDIR", "");
            string moved = Path.Combine(Paths.Estimating.DefaultDataFolder, name);
            string movedSample = Path.Combine(Paths.Estimating.DefaultDataFolderItem("Previously Installed Databases"), sampleName);
            try
            {
                Log log = new Log();
                UserAccountControlSetup setup = new UserAccountControlSetup(log, true);
                List<string> events = new List<string>();
                setup.DatabaseMoved += (s, e) => events.Add(e.DatabaseName);
                Type stepType = typeof(UserAccountControlSetup).Assembly.GetType("Sage.EstUserAccountControl.Setup.Internal.MoveDatabasesStep");
                // The step is built with the same log and flag as the setup and with the setup
                // itself, so its DatabaseMoved event reaches the handler above.
                object step = Activator.CreateInstance(stepType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { log, true, setup }, null);
                // Calls a non-public instance method of the step by name with one argument.
                Func<string, object, object> call = (m, arg) => stepType.GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(step, new[] { arg });

                FileScanner scanner = new FileScanner();
                scanner.Search(source, true, true);
                Assert.True((bool)call("copyPeWinDatabases", scanner.Results));
                Assert.True(File.Exists(Path.Combine(moved, "notes.txt")));
                Assert.True(File.Exists(Path.Combine(movedSample, "GOLDPTH.pdd")));
                Assert.Contains(name, events);

                FileScanner found = new FileScanner();
                found.Search(Paths.Estimating.DefaultDataFolder, true, true);
                // Fixup rewrites each path column to where the database now lies and logs a column
                // that is empty instead of changing it.
                call("fixupPeWinDatabases", found.Results);
                DataSet ds = new DataSet();
                ds.ReadXml(Path.Combine(moved, "GOLDPTH.pdd"), XmlReadMode.ReadSchema);
                Assert.Equal(moved, (string)ds.Tables["H1"].Rows[0]["GOLDPTH"]);
                Assert.Contains("Column JCDIR value '' in database " + name + " is empty.", log.ToString());

                // A file already copied in this run is not copied again.
                File.Delete(Path.Combine(moved, "notes.txt"));
                // The same step instance remembers what it copied, so the deleted notes.txt is not
                // copied again.
                Assert.True((bool)call("copyPeWinDatabases", scanner.Results));
                Assert.False(File.Exists(Path.Combine(moved, "notes.txt")));
            }
            finally
            {
                foreach (string dir in new[] { source, moved, movedSample })
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DatabasesScanned_SubscriberDecidesTheCopy()
        {
            UserAccountControlSetup setup = new UserAccountControlSetup(new Log(), false);
            MethodInfo fire = typeof(UserAccountControlSetup).GetMethod("FireDatabaseScanned", BindingFlags.Instance | BindingFlags.NonPublic);
            // With no subscriber the copy goes ahead, so the call returns true.
            Assert.True((bool)fire.Invoke(setup, new object[] { 2, 10L, "a", "b" }));
            int seen = 0;
            // The handler gets the first argument as the count found and can veto the copy by
            // setting CopyDatafiles to false.
            setup.DatabasesScanned += (s, e) => { seen = e.TotalDatabasesFound; e.CopyDatafiles = false; };
            Assert.False((bool)fire.Invoke(setup, new object[] { 2, 10L, "a", "b" }));
            Assert.Equal(2, seen);
        }
    }
}
