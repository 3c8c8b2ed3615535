/*
 * Runs one installer-library job chosen by the verb in args[0] and prints what it did; an unknown
 * verb prints usage and returns 2. The helpers index into args directly, so each verb needs the
 * argument count shown in its usage line. The patchfile verb first stores its variables in the
 * shared StrMan table, because it expands the file's source and target paths through those
 * variables before printing them.
 */
using System;
using Microsoft.Win32;
using Sage.Install.SparrowSDK.CoreObjects;
using Sage.Install.SparrowSDK.Libraries;
using Sage.Install.SparrowSDK.ToolKits.PMDAutomator;

namespace SageInstallSparrowSDK.Example
{
    /// <summary>
    /// Calls the library's jobs as the installer engine does, one verb each.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string verb = args.Length > 0 ? args[0] : "";
            switch (verb)
            {
                case "pmd":
                    return Pmd(args);
                case "registry":
                    return RegistryVerb(args);
                case "banned":
                    // The process name in args[1] is required; the printed text reports only
                    // whether that process is running.
                    Console.WriteLine(args[1] + (new BannedProcess(args[1], BANNED_PROC_HANDLING.ABORT, "", "").IsRunning() ? " is running" : " is not running"));
                    return 0;
                case "patchfile":
                    return PatchFileVerb(args);
            }
            Console.WriteLine("usage: pmd <updateFolder> [manifest]");
            Console.WriteLine("       registry <create_key|create_value|set_data|get_data|delete_value|delete_key> <HKCU subkey> [valueName] [data]");
            Console.WriteLine("       banned <processName>");
            Console.WriteLine("       patchfile <sourceFolder> <sourceFile> <targetFolder> <targetFile> [[Var]=value ...]");
            return 2;
        }

        private static int Pmd(string[] args)
        {
            // An absent manifest argument is passed as an empty string, and args[1], the update
            // folder, is required.
            string manifest = args.Length > 2 ? args[2] : "";
            var automator = new PMDVersionAutomator(VERSIONING_ACTION.SET_MAX_BY_SOURCE_UPDATE,
                VERSIONING_METHOD.SET_MAX_EQUALS_MINUS_ONE, manifest, "", args[1], "");
            bool done = automator.Execute();
            // After Execute, the manifest at automator.SourcePMD is loaded again, so the printed
            // MaxVersion values are those in the file after the run. The exit code follows
            // Execute's result alone.
            foreach (Product product in Patch.LoadXML(automator.SourcePMD).Products)
            {
                foreach (PatchFile file in product.Files)
                {
                    Console.WriteLine(file.SourceFile + " MaxVersion=" + file.MaxVersion);
                }
            }
            return done ? 0 : 1;
        }

        private static int RegistryVerb(string[] args)
        {
            // The action is built as do_nothing and then gets the verb text through Action, so the
            // string (e.g. create_key) picks the operation. A missing value name becomes empty and
            // missing data becomes null.
            var action = new RegistryAction("example", Registry.CurrentUser, args[2], REGISTRY_ACTION.do_nothing,
                args.Length > 3 ? args[3] : "", args.Length > 4 ? args[4] : null);
            action.Action = args[1];
            action.PerformAction();
            Console.WriteLine(action.Action + " " + action.BaseKey + "\\" + action.SubKey +
                (action.ValueName != "" ? " " + action.ValueName + "=" + action.ValueData : ""));
            return 0;
        }

        private static int PatchFileVerb(string[] args)
        {
            // Arguments from index 5 on are Var=value pairs split at their first '=', so
            // "Dir=C:\a=b" sets Dir to "C:\a=b".
            for (int i = 5; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                StrMan.SetVariable(args[i].Substring(0, eq), args[i].Substring(eq + 1));
            }
            // The constructor takes each file name before its folder, for both the source and the
            // target, so the positional arguments are swapped here.
            var file = new PatchFile(args[2], args[1], args[4], args[3], false, "", false, PF_SOURCE_TYPE.LOCAL);
            // Source() and Target() can contain variables, so ExpVar expands them with the values
            // set above before printing.
            Console.WriteLine("source " + StrMan.ExpVar(file.Source()) + (file.SourceExists() ? " exists" : " is missing"));
            Console.WriteLine("target " + StrMan.ExpVar(file.Target()) + (file.TargetExists() ? " exists" : " is missing"));
            return 0;
        }
    }
}
