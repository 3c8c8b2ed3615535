using System;
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	/// <summary>
	/// Provides ComVisible access to the base/general estimating data.
	/// </summary>
    [ComVisible(true)]
	[Guid("53E1A180-7757-4bf9-9594-FF5C16A88127")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [AutomationProxy(true)]
    public interface IGeneralSettings : ILegacySettings
	{
        /// <summary>
        /// Gets or sets whether to use dos compatibility.
        /// </summary>
        [DispId(1)]
        bool DOSCompatibility { get; set; }

        /// <summary>
        /// Gets or sets the DOS drive
        /// </summary>
        [DispId(2)]
        string DOSDrive { get; set; }

        /// <summary>
        /// Returns the numeric formats for a given key.
        /// </summary>
        /// <param name="keyName">The key value to retrieve the subkey.</param>
        /// <param name="defaultValue">The default value to use, if not already installed.</param>
        /// <returns>An integer value of the numeric format for a particular key.</returns>
        [DispId(3)]
        int GetNumericFormats(string keyName, int defaultValue);

        /// <summary>
        /// Sets the numeric formats for a given key.
        /// </summary>
        /// <param name="keyName">The key value to retrieve the subkey.</param>
        /// <param name="value">The value to set for the numeric format key.</param>
        /// <returns>True for success.</returns>
        [DispId(4)]
        bool SetNumericFormats(string keyName, int value);

        /// <summary>
        /// Gets the Viewer command.
        /// </summary>
        /// <returns>The viewer command.</returns>
        [DispId(5)]
        string GetViewCommand();

        /// <summary>
        /// Sets the Viewer command.
        /// </summary>
        /// <param name="command">The viewer command.</param>
        [DispId(6)]
        void SetViewCommand(string command);

        /// <summary>
        /// Sets or gets the CalculatorView.
        /// </summary>
        [DispId(7)]
        CalculatorView View { get; set; }
    }
}
