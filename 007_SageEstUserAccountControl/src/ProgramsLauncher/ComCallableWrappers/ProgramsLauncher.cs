/*
 * Declares the COM contract for starting the suite's other programs from a caller's window. Each
 * Launch method takes the owner window handle and a notify flag and returns a bool. The launchers
 * that open data also take a LaunchDataOptions, which carries credentials, a target path and a
 * LaunchContext. LaunchEstimatingTools also takes an EstimatingToolsAction.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.ProgramsLauncher.ComCallableWrappers
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true)]
    [Guid("C9A0D5D3-9565-45cd-BDBE-89CA8270756A")]
    public interface IProgramsLauncher
    {
        [DispId(1)]
        bool LaunchFileTools(IntPtr hwnd, string workingDirectory, bool notify);
        [DispId(2)]
        bool LaunchSSV(IntPtr hwnd, bool notify);
        [DispId(3)]
        bool LaunchEstimatingTools(IntPtr hwnd, EstimatingToolsAction action, LaunchDataOptions ldoptions, bool notify);
        [DispId(4)]
        bool LaunchMetricon(IntPtr hwnd, bool notify);
        [DispId(5)]
        bool LaunchReportManager(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify);
        [DispId(6)]
        bool LaunchEstimating(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify);
        [DispId(7)]
        bool LaunchBuyout(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify);
        [DispId(8)]
        bool LaunchDatabaseEditor(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify);
        [DispId(9)]
        bool LaunchDigitizer(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify);
        [DispId(10)]
        bool LaunchAddressBook(IntPtr hwnd, LaunchDataOptions ldoptions, bool notify);
        [DispId(11)]
        bool LaunchPEP(IntPtr hwnd, bool notify);
        [DispId(12)]
        bool LaunchOstIntegrator(IntPtr hwnd, bool notify);
    }

    [ComVisible(true)]
    public enum EstimatingToolsAction
    {
        None = 0,
        CheckFileIntegrity = 1,
        Upgrade = 2
    }

    [ComVisible(true)]
    public enum LaunchContext
    {
        Normal = 0x0,
        DatabaseBuilderWizard = 0x1
    }

    /// <summary>
    /// A C# struct has sequential layout by default, so field order is its unmanaged layout.
    /// Reordering or inserting fields breaks COM callers that fill this struct.
    /// </summary>
    [ComVisible(true)]
    public struct LaunchDataOptions
    {
        /// <summary>
        /// Each string field is marshalled as a COM BSTR rather than a plain character pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string Username;
        [MarshalAs(UnmanagedType.BStr)]
        public string Password;
        [MarshalAs(UnmanagedType.BStr)]
        public string FullPathFileOrFolder;
        /// <summary>
        /// Context is an enum, so COM sees it as a 32-bit integer, 0 or 1.
        /// </summary>
        public LaunchContext Context;
    }
}
