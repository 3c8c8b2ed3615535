/*
 * Exercises the installer's core actions against the real machine. Registry actions create, set,
 * read and delete a key and value under the current user hive, and keep their hive and action as
 * text through XML serialization. A banned process is found by name regardless of case or
 * extension, and a patch file resolves its source and target through a registered variable. Each
 * test uses its own unique key, process name or temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;
using Sage.Install.SparrowSDK.CoreObjects;
using Sage.Install.SparrowSDK.Libraries;
using Xunit;

namespace SageInstallSparrowSDK.Tests
{
    public class CoreObjectsTests
    {
        [Fact]
        public void RegistryAction_CreatesSetsGetsAndDeletesKeyAndValue()
        {
            // A fresh GUID per run keeps the key unique, so leftovers from an earlier run cannot
            // make the get or delete steps pass.
            string subKey = @"Software\EnterpriseTests\" + Guid.NewGuid().ToString("N");
            new RegistryAction("key", Registry.CurrentUser, subKey, REGISTRY_ACTION.create_key).PerformAction();
            new RegistryAction("set", Registry.CurrentUser, subKey, REGISTRY_ACTION.set_data, "Color", "blue").PerformAction();

            var get = new RegistryAction("get", Registry.CurrentUser, subKey, REGISTRY_ACTION.get_data, "Color");
            get.PerformAction();
            Assert.Equal("blue", get.ValueData);

            new RegistryAction("del", Registry.CurrentUser, subKey, REGISTRY_ACTION.delete_value, "Color").PerformAction();
            // The same get action is reused. Once the value is deleted, its ValueData reads as an
            // empty string rather than keeping the old data.
            get.PerformAction();
            Assert.Equal("", get.ValueData);

            new RegistryAction("delkey", Registry.CurrentUser, subKey, REGISTRY_ACTION.delete_key).PerformAction();
            Assert.Null(Registry.CurrentUser.OpenSubKey(subKey));

            // A value on a missing key fails with the action named.
            var missing = new RegistryAction("set", Registry.CurrentUser, subKey, REGISTRY_ACTION.set_data, "Color", "red");
            var ex = Assert.Throws<ApplicationException>(() => missing.PerformAction());
            Assert.Contains("set_data", ex.Message);
        }

        [Fact]
        public void RegistryAction_KeepsItsHiveThroughXml()
        {
            var action = new RegistryAction("hklm", Registry.LocalMachine, @"Software\X", REGISTRY_ACTION.create_key);
            var serializer = new XmlSerializer(typeof(RegistryAction));
            var text = new StringWriter();
            serializer.Serialize(text, action);

            var read = (RegistryAction)serializer.Deserialize(new StringReader(text.ToString()));
            // The hive round-trips as its full name and the action as its enum text, rather than
            // as the registry object and enum value passed in.
            Assert.Equal("HKEY_LOCAL_MACHINE", read.BaseKey);
            Assert.Equal("create_key", read.Action);
        }

        [Fact]
        public void BannedProcess_IsRunning_FindsRunningProcessWithOrWithoutExtension()
        {
            string self = Process.GetCurrentProcess().ProcessName;
            // The test process itself is always running. Upper-casing its name shows the match
            // ignores case, and the next line shows an .exe suffix is accepted.
            Assert.True(new BannedProcess(self.ToUpper(), BANNED_PROC_HANDLING.ABORT, "", "").IsRunning());
            Assert.True(new BannedProcess(self + ".exe", BANNED_PROC_HANDLING.ABORT, "", "").IsRunning());
            Assert.False(new BannedProcess("no-such-process-" + Guid.NewGuid().ToString("N"), BANNED_PROC_HANDLING.ABORT, "", "").IsRunning());
        }

        [Fact]
        public void PatchFile_SourceAndTargetExist_ExpandVariables()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "App.dll"), "");
            File.WriteAllText(Path.Combine(root, "Payload.App.dll"), "");
            // Registers the bracketed variable for the temp folder, so every folder argument below
            // that contains it expands there.
            StrMan.SetVariable("[PatchTestRoot]", root);

            var local = new PatchFile("App.dll", "[PatchTestRoot]", "Missing.dll", "[PatchTestRoot]", false, "", false, PF_SOURCE_TYPE.LOCAL);
            Assert.True(local.SourceExists());
            Assert.False(local.TargetExists());

            // An embedded source is named folder.file.
            var embedded = new PatchFile("App.dll", Path.Combine("[PatchTestRoot]", "Payload"), "App.dll", "[PatchTestRoot]", false, "", false, PF_SOURCE_TYPE.EMBEDDED);
            Assert.True(embedded.SourceExists());
            Assert.True(embedded.TargetExists());
            Directory.Delete(root, true);
        }
    }
}
