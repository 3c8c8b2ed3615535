/*
 * Dispatches the command-line verb in args[0] to one call into the user-account-control library,
 * through the interfaces that the COM wrappers expose, and prints the outcome. Main switches on
 * the verb, and several cases have a when guard that requires enough arguments. When a guard
 * fails, control falls through to the usage text, which returns 2. The longer verbs (setup, help,
 * settings, task dialogs) move into helpers that return their own exit codes: 0 when done, 1 for a
 * reported failure, 2 for an unknown sub-verb. No state is shared between verbs, and each run
 * returns after the one verb it handles.
 */
using System;
using Sage.Configuration;
using Sage.Diagnostics;
using Sage.EstEventLogger;
using Sage.EstUserAccountControl.EventLogger;
using Sage.EstUserAccountControl.FileDialogs;
using Sage.EstUserAccountControl.Messages;
using Sage.EstUserAccountControl.PathChecker;
using Sage.EstUserAccountControl.ProgramsLauncher;
using Sage.EstUserAccountControl.ProgramsLauncher.ComCallableWrappers;
using Sage.EstUserAccountControl.EventLogger.ComCallableWrappers;
using Sage.EstUserAccountControl.Security;
using Sage.EstUserAccountControl.Security.ComCallableWrappers;
using Sage.EstUserAccountControl.Settings;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;
using Sage.EstUserAccountControl.Techcom;
using Sage.EstUserAccountControl.Techcom.ComCallableWrappers;

namespace SageEstUserAccountControl.Example
{
    /// <summary>
    /// Calls the library's jobs as the estimating programs do through COM, one verb each.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The file dialogs and task dialogs that some verbs show need a single-threaded apartment
        /// on the main thread.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // With no arguments the verb is the empty string, which matches no case and so leads
            // to the usage text.
            string verb = args.Length > 0 ? args[0] : "";
            switch (verb)
            {
                // The guard needs both the message type in args[1] and the text in args[2], so
                // "log warning" alone drops to usage.
                case "log" when args.Length > 2:
                    IEstimatingEventLogger logger = new EstimatingEventLoggerImpl();
                    // Enum.Parse ignores case here, so "Error" and "error" both work, while an
                    // unknown type name throws and ends the run. The event source is fixed
                    // whatever the message is.
                    logger.WriteMessage(EstimatingEventSource.EstimatingSettings, args[2], (MessageType)Enum.Parse(typeof(MessageType), args[1], true));
                    // The printed path is built here from the roaming application-data folder
                    // rather than asked of the logger.
                    Console.WriteLine("logged to " + System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sage", "EventLog.log"));
                    return 0;
                case "setup":
                    return SetupVerb(args);
                case "admin":
                    IUACSecurity security = new EstimatingUACSecurity();
                    Console.WriteLine(security.DoesHaveWindowsAdminRights() ? "admin rights" : "no admin rights");
                    return 0;
                case "help" when args.Length > 1:
                    return Help(args);
                case "settings" when args.Length > 1:
                    return SettingsVerb(args);
                case "utility":
                    ISettingsUtility utility = EstimatingSettings.Settings.GetSettingsUtility();
                    Console.WriteLine("workstation mode: " + utility.IsInWorkstationMode());
                    Console.WriteLine("registration name: \"" + utility.GetRegistrationName() + "\"");
                    Console.WriteLine("feature access control: " + utility.GetFeatureAccessControl());
                    Console.WriteLine("database settings valid: " + utility.CheckDatabaseSettings(false));
                    Console.WriteLine("database engine ready: " + utility.CheckPervasiveEngine(false));
                    return 0;
                case "startup" when args.Length > 1:
                    ILegacySettings app = EstimatingSettings.Settings.GetSettingsByName(args[1]);
                    // Only the exact word "embedded" as the third argument passes true; anything
                    // else passes false. The exit code follows the checks: 0 when they pass, 1
                    // when they fail.
                    bool passed = app.PerformStartupChecks(args.Length > 2 && args[2] == "embedded");
                    Console.WriteLine(app.Name + " startup checks " + (passed ? "passed" : "failed") + ", set up: " + app.HasBeenSetup);
                    return passed ? 0 : 1;
                case "open":
                    // The folder seeds the dialog by ref, and the folder and estimate name are
                    // printed only when the dialog returns true.
                    string folder = args.Length > 1 ? args[1] : "", estimate = "";
                    bool opened = EstimatingFileDlgMgr.FileDlgMgr.ShowOpenEstimateDlg(EstimatingDataRegistryKey.PeWin, ref folder, ref estimate);
                    Console.WriteLine(opened ? "estimate: " + estimate + ", folder: " + folder : "cancelled");
                    // A cancelled dialog still exits with 0.
                    return 0;
                case "browse":
                    string options;
                    // The chosen options folder comes back through the out parameter and is
                    // printed only when the dialog returns true.
                    bool chosen = EstimatingFileDlgMgr.FileDlgMgr.BrowseOptionsDlg(EstimatingDataRegistryKey.PeWin, args.Length > 1 ? args[1] : "", out options);
                    Console.WriteLine(chosen ? "options folder: " + options : "cancelled");
                    return 0;
                case "browsedata":
                    string dataFolder = args.Length > 1 ? args[1] : "";
                    bool picked = EstimatingFileDlgMgr.FileDlgMgr.BrowseDataFileRegistrationDlg(ref dataFolder);
                    Console.WriteLine(picked ? "data file folder: " + dataFolder : "cancelled");
                    return 0;
                case "taskdlg" when args.Length > 1:
                    return TaskDialogVerb(args[1]);
                case "checkpath" when args.Length > 1:
                    Console.WriteLine(EstimatingPathChecker.CheckPath(args[1], PathCheckOptions.NotificationOption) ? "valid" : "not valid");
                    return 0;
                case "launch" when args.Length > 1:
                    IProgramsLauncher launcher = new ProgramsLauncher();
                    // Any second argument other than "ostintegrator" or "estimating" launches the
                    // third program, so a mistyped name still starts something instead of showing
                    // usage. For "estimating", the optional file or folder goes into
                    // LaunchDataOptions and stays null when it is not given.
                    bool started = args[1] == "ostintegrator" ? launcher.LaunchOstIntegrator(IntPtr.Zero, true)
                        : args[1] == "estimating" ? launcher.LaunchEstimating(IntPtr.Zero, new LaunchDataOptions { FullPathFileOrFolder = args.Length > 2 ? args[2] : null }, true)
                        : launcher.LaunchSSV(IntPtr.Zero, true);
                    Console.WriteLine(started ? "started" : "not started");
                    return started ? 0 : 1;
            }
            // Reached for an unknown verb or a failed when guard, and returns 2.
            Console.WriteLine("usage: log <information|warning|error> <message>");
            Console.WriteLine("       admin");
            Console.WriteLine("       setup [overwrite] [nocopy]");
            Console.WriteLine("       help <file <helpFileName>|peWin <CategoryEstimater|CategoryPebasic|...>|link <SolvinorHome|News|...>>");
            Console.WriteLine("       settings <application> [<dataPath> <key> [value]|clear]");
            Console.WriteLine("       utility");
            Console.WriteLine("       startup <application> [embedded]");
            Console.WriteLine("       open [folder] | browse [folder] | browsedata [folder]");
            Console.WriteLine("       taskdlg <filesystem|general|help|license|pervasive|shell|confighub>");
            Console.WriteLine("       checkpath <path>");
            Console.WriteLine("       launch <ostintegrator|estimating [file]|ssv>");
            return 2;
        }

        /// <summary>
        /// Adapts the console to the string-writer interface that the setup object takes, so the
        /// setup's progress lines appear on screen.
        /// </summary>
        private class ConsoleLog : Sage.IO.IStringWriter
        {
            public void WriteLine(string value) { Console.WriteLine(value); }
            public void WriteLine() { Console.WriteLine(); }
        }

        /// <summary>The installer's part: the upgrade after install; "nocopy" answers the scan by keeping the databases where they are.</summary>
        private static int SetupVerb(string[] args)
        {
            // IndexOf > 0 skips index 0, the verb itself, so "overwrite" counts only as an option
            // after it. The result is the setup's second constructor argument.
            var setup = new Sage.EstUserAccountControl.Setup.UserAccountControlSetup(new ConsoleLog(), Array.IndexOf(args, "overwrite") > 0);
            // The handler must be attached before Setup() runs, because setting CopyDatafiles
            // inside it is how the scan gets its answer.
            setup.DatabasesScanned += (s, e) =>
            {
                Console.WriteLine("scanned: " + e.TotalDatabasesFound + " databases, " + e.EstimatedSize + " bytes, " + e.SourcePath + " -> " + e.DestinationPath);
                // IndexOf < 0 means "nocopy" is absent, so copying is the default: "setup nocopy"
                // sets false, while "setup" or "setup overwrite" sets true.
                e.CopyDatafiles = Array.IndexOf(args, "nocopy") < 0;
            };
            setup.DatabaseMoved += (s, e) => Console.WriteLine("moved: " + e.DatabaseName);
            bool ok = setup.Setup();
            Console.WriteLine(ok ? "setup succeeded" : "setup failed");
            return ok ? 0 : 1;
        }

        /// <summary>
        /// Shows one sample dialog for each group with fixed arguments. An unknown group returns 2
        /// without printing the usage text.
        /// </summary>
        private static int TaskDialogVerb(string group)
        {
            switch (group)
            {
                case "filesystem": TaskDialogInvoker.GetFileSystemTaskDlg().ShowFileNotFoundTaskDlg("/no/such/file.ptd", PathCheckOptions.NotificationOption); return 0;
                case "general": TaskDialogInvoker.GetGeneralTaskDlg().ShowAddressBookSelectionTaskDlg(); return 0;
                case "help": TaskDialogInvoker.GetHelpFileTaskDlg().ShowNoHelpTaskDialog(); return 0;
                // Only this group prints what its dialog returns.
                case "license": Console.WriteLine(TaskDialogInvoker.GetLicenseMgrTaskDlg().ShowRetryDemoOptionTaskDlg(true)); return 0;
                case "pervasive": PervasiveTaskDialog.ShowPervasiveDatabaseSettingsTaskDialog(); return 0;
                case "shell": ShellTaskDialog.ShowFavoritesUpdatedTaskDlg(); return 0;
                case "confighub": ConfigurationManagerTaskDialog.ShowConfigurationHubTaskDlg(true); return 0;
            }
            return 2;
        }

        /// <summary>
        /// The "peWin" and "link" sub-verbs read args[2] and so need three arguments. "file" alone
        /// passes an empty file name.
        /// </summary>
        private static int Help(string[] args)
        {
            var techcom = new EstimatingTechcomResources();
            switch (args[1])
            {
                case "file":
                    // Shows the help, or tells why it cannot.
                    HelpInvoker.InvokeHelp(null, args.Length > 2 ? args[2] : "");
                    return 0;
                case "peWin":
                    // Unlike the log verb, this Enum.Parse is case-sensitive, so the category must
                    // be spelled exactly, e.g. CategoryEstimater.
                    Console.WriteLine(techcom.GetPeWinHelpFile((ApplicationCategory)Enum.Parse(typeof(ApplicationCategory), args[2]), true));
                    return 0;
                case "link":
                    // The URL is fetched through the ITechcomResources interface, the way a COM
                    // client reaches it.
                    Console.WriteLine(((ITechcomResources)techcom).GetSolvinorWebURL((SolvinorURL)Enum.Parse(typeof(SolvinorURL), args[2])));
                    return 0;
            }
            return 2;
        }

        /// <summary>
        /// Applies at most one change, either clear or set, and then reports. It prints a key's
        /// value when one is named, then the program's exe path and the settings store path.
        /// </summary>
        private static int SettingsVerb(string[] args)
        {
            ILegacySettings settings = EstimatingSettings.Settings.GetSettingsByName(args[1]);
            if (settings == null)
            {
                Console.WriteLine("no application " + args[1]);
                return 1;
            }
            // "clear" is tested first, so "settings App clear" never writes a value. With five
            // arguments, args[4] is written under args[2] and args[3].
            if (args.Length > 2 && args[2] == "clear")
            {
                settings.Clear();
            }
            else if (args.Length > 4)
            {
                settings.SetStringSetting(args[2], args[3], args[4]);
            }
            // With exactly four arguments this only reads; after a set it reads back the value
            // just written. After "clear" there is no args[3], so nothing is printed.
            if (args.Length > 3)
            {
                Console.WriteLine(args[2] + "/" + args[3] + " = \"" + settings.GetStringSetting(args[2], args[3]) + "\"");
            }
            Console.WriteLine(settings.Name + ": " + settings.GetFullPathExe() + (settings.IsInstalled() ? "" : " (not installed)"));
            // The store path needs SettingsId, which is read from the concrete LegacySettings
            // class, so this line requires GetSettingsByName to return that type.
            Console.WriteLine("store: " + EstimatingDataRegistry.GetSettingsFullPath(((LegacySettings)settings).SettingsId, null));
            return 0;
        }
    }
}
