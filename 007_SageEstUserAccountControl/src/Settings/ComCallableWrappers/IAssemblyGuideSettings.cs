/*
 * Declares the COM contract for the assembly guide's settings: an earliest version, three colours
 * stored as strings, two generation options, and a set of folder paths and a root file.
 */
using System.Runtime.InteropServices;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual), AutomationProxy(true), Guid("49A97C30-018E-40da-9807-03467B0CA654")]
    public interface IAssemblyGuideSettings : ILegacySettings
    {
        [DispId(1)]
        string EarliestVersion
        {
            get;
            set;
        }
        [DispId(2)]
        string FormulaColor
        {
            get;
            set;
        }
        [DispId(3)]
        bool GenVariableAll
        {
            get;
            set;
        }
        /// <summary>
        /// GenAssemblySelect is a plain int rather than an enum, so COM sees no named values for
        /// it.
        /// </summary>
        [DispId(4)]
        int GenAssemblySelect
        {
            get;
            set;
        }
        [DispId(5)]
        string TableColor
        {
            get;
            set;
        }

        [DispId(6)]
        string VariableColor
        {
            get;
            set;
        }
        /// <summary>
        /// The properties from here down are all strings that hold folder or file locations; none
        /// of them takes a key or index.
        /// </summary>
        [DispId(7)]
        string AssemblyFolder
        {
            get;
            set;
        }
        [DispId(8)]
        string AttFileFolder
        {
            get;
            set;
        }
        [DispId(9)]
        string GroupFolder
        {
            get;
            set;
        }

        [DispId(10)]
        string RootFile
        {
            get;
            set;
        }

        [DispId(11)]
        string RootFolder
        {
            get;
            set;
        }
        [DispId(12)]
        string StandardFileFolder
        {
            get;
            set;
        }

        [DispId(13)]
        string VariableFolder
        {
            get;
            set;
        }
    }
}
