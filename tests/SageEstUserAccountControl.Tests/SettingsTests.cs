/*
 * Exercises the settings classes through their COM interfaces against the per-application settings
 * files. Values written by one instance are read by a new one, and Clear restores the defaults.
 * Name lookup maps program names to settings objects, and the DBE and PdWin objects store
 * structured entries. A corrupt file is reported, removed and replaced.
 */
using System;
using System.IO;
using System.Linq;
using Sage.Configuration;
using Sage.EstUserAccountControl.Settings;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
using Xunit;

namespace SageEstUserAccountControl.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void PeWinSettings_ReadWriteAndClear_ThroughTheStore()
        {
            IPeWinSettings first = new PeWinSettings();
            // The default before any write is true.
            Assert.True(first.ShowOverlineDescription);
            first.ShowOverlineDescription = false;
            first.ShowOverlineGrandTotals = true;

            // A second instance reads the same store.
            IPeWinSettings second = new PeWinSettings();
            Assert.False(second.ShowOverlineDescription);
            Assert.True(second.ShowOverlineGrandTotals);
            // Writing creates the PeWin settings file.
            Assert.True(File.Exists(EstimatingDataRegistry.GetSettingsFullPath(EstimatingDataRegistryKey.PeWin, null)));

            ((LegacySettings)second).Clear();
            Assert.True(second.ShowOverlineDescription);
            // The pattern always matches, so this asserts that a fresh instance reads the cleared
            // grand-totals flag as false.
            Assert.False(new PeWinSettings() is IPeWinSettings s && s.ShowOverlineGrandTotals);
        }

        [Fact]
        public void GetSettingsByName_FindsTheApplicationInAnyCase_AsTheJobCostInterfaceCallsIt()
        {
            // "PEWin" here and "pewin" below reach the same object, so the lookup ignores case.
            string exe = EstimatingSettings.Settings.GetSettingsByName("PEWin").GetFullPathExe();
            Assert.Equal(Path.Combine(Paths.Estimating.InstallationFolder, "PeWin.exe"), exe);
            Assert.Same(PeWinSettings.Settings, EstimatingSettings.Settings.GetSettingsByName("pewin"));
            Assert.Equal(EstimatingDataRegistryKey.BoWin, ((LegacySettings)EstimatingSettings.Settings.GetSettingsByName("BOWin")).SettingsId);
            // An unknown name gives null.
            Assert.Null(EstimatingSettings.Settings.GetSettingsByName("NoSuchProgram"));
        }

        [Fact]
        public void DbeSettings_SnapinsButtonBarAndFilters_ComeBackAsStored()
        {
            IDBESettings dbe = new DBESettings();
            Assert.Equal("Record Types", dbe.GetButtonBar().CurrentWindow);
            // Before anything is stored, the defaults come back.
            Assert.Equal(FilterLayout.DefaultFilter, dbe.GetFilterLayout("ItemDialog").CurrentFilter);

            // Stored without braces, so either spelling finds the snap-in.
            dbe.SetSnapin("{1234-AB}", new Snapin { Anchored = false, AnchoredSlot = 2, Available = true, DockLocation = 3, Visible = false });
            Snapin snapin = dbe.GetSnapin("1234-AB");
            Assert.Equal(new object[] { false, 2, true, 3, false }, new object[] { snapin.Anchored, snapin.AnchoredSlot, snapin.Available, snapin.DockLocation, snapin.Visible });

            dbe.SetButtonBar(new ButtonBar { CurrentWindow = "Items", GroupID = 4, IsTree = true, Width = 220 });
            // A new instance, so the values come from the store and not from the object that wrote
            // them.
            ButtonBar bar = new DBESettings() is IDBESettings d ? d.GetButtonBar() : null;
            Assert.Equal(new object[] { "Items", 4, true, 220 }, new object[] { bar.CurrentWindow, bar.GroupID, bar.IsTree, bar.Width });

            dbe.SetFilterLayout("ItemDialog", new FilterLayout { CurrentFilter = "Open", CurrentLayout = "Wide" });
            Assert.Equal("Wide", dbe.GetFilterLayout("ItemDialog").CurrentLayout);
            // Layouts are kept per dialog name; another dialog still gets the default.
            Assert.Equal(FilterLayout.DefaultLayout, dbe.GetFilterLayout("OtherDialog").CurrentLayout);
        }

        [Fact]
        public void PdWinSettings_ButtonMaps_RoundTripAndAreListed()
        {
            IPdWinSettings pdwin = new PdWinSettings();
            pdwin.UpdateButtonMapping("Wacom", new DigitizerButtonMap { Map = "1=Point;2=Line", OverrideWintabSettings = true, DeviceType = 2, NumButtons = 16 });
            DigitizerButtonMap map = pdwin.GetButtonMap("Wacom");
            Assert.Equal(new object[] { "1=Point;2=Line", true, 2, 16 }, new object[] { map.Map, map.OverrideWintabSettings, map.DeviceType, map.NumButtons });
            // An unknown device gives an empty map, not null.
            Assert.Equal("", pdwin.GetButtonMap("Other").Map);
            // Exactly one layout name, so the store must hold no other map.
            Assert.Equal(new[] { "Wacom" }, pdwin.GetLayoutNames());
        }

        [Fact]
        public void BrokenSettingsFile_IsReportedAndReset()
        {
            string file = EstimatingDataRegistry.GetSettingsFullPath(EstimatingDataRegistryKey.TRASER, null);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The XML is cut off mid-attribute, so it cannot be parsed.
            File.WriteAllText(file, "<Settings><Key Name=");

            LegacySettings settings = null;
            var shown = Dialogs.Answer(() => settings = new TraserSettings());
            Assert.Single(shown);
            Assert.Contains(file, shown[0]);
            // Construction deletes the bad file; the same instance then writes a new one that a
            // later instance reads.
            Assert.False(File.Exists(file));
            settings.SetStringSetting("Settings", "Unit", "ft");
            Assert.Equal("ft", new TraserSettings().GetStringSetting("Settings", "Unit"));
        }
    }
}
