using System;
using System.Runtime.InteropServices;
using Sage.Configuration;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
    /// <summary>
    /// Provides ComVisible access to a single estimating settings object.
    /// </summary>
    [ComVisible(true)]
    [Guid("5B6A0B44-46B9-4b68-A1A2-DBB03E108CC0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [AutomationProxy(true)]
    public interface ILegacySettings
    {
        /// <summary>
        /// Gets the name of this particular settings.
        /// </summary>
        [DispId(1)]
        string Name { get; }

        /// <summary>
        /// Gets the key names given a specified data path.
        /// </summary>
        /// <param name="dataPath">The data path to search for key names.</param>
        /// <returns>The array of key names.</returns>
        [DispId(2)]
        string[] GetKeyNames(string dataPath);

        /// <summary>
        /// The setting scope (application or user).
        /// </summary>
        [DispId(3)]
        DataScope Scope { get; }

        /// <summary>
        /// Gets the count of settings for this settings object.
        /// </summary>
        [DispId(4)]
        int Count { get; }

        /// <summary>
        /// Clears the settings of this particular settings object.
        /// </summary>
        [DispId(5)]
        void Clear();

        /// <summary>
        /// Determines whether this Settings object contains a specific estimating data path/key name.
        /// </summary>
        /// <param name="dataPath">The registry to evaluate.</param>
        /// <param name="keyName">The key name to search for.</param>
        /// <returns>True if the given value exists.</returns>
        [DispId(6)]
        bool Contains(string dataPath, string keyName);

        /// <summary>
        /// Removes an estimating data path/key name from the settings object.
        /// </summary>
        /// <param name="dataPath">The relative path to the key (not the file name extension).</param>
        /// <param name="keyName">The key name to remove.</param>
        /// <returns>True for success.</returns>
        [DispId(7)]
        bool Remove(string dataPath, string keyName);

        // Settings functions -------------------------------------
        /// <summary>
        /// Sets a string setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(8)]
        bool SetStringSetting(string dataPath, string keyName, string value);

        /// <summary>
        /// Gets a string setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(9)]
        string GetStringSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a boolean setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(10)]
        bool SetBoolSetting(string dataPath, string keyName, bool value);

        /// <summary>
        /// Gets a boolean setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(11)]
        bool GetBoolSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a binary setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(12)]
        bool SetBinarySetting(string dataPath, string keyName, byte[] value);

        /// <summary>
        /// Gets a binary setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(13)]
        byte[] GetBinarySetting(string dataPath, string keyName);

        /// <summary>
        /// Sets an integer setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(14)]
        bool SetIntSetting(string dataPath, string keyName, int value);

        /// <summary>
        /// Gets an integer setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(15)]
        int GetIntSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a float setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(16)]
        bool SetFloatSetting(string dataPath, string keyName, float value);

        /// <summary>
        /// Gets a float setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(17)]
        float GetFloatSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a double setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(18)]
        bool SetDoubleSetting(string dataPath, string keyName, double value);

        /// <summary>
        /// Gets a double setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(19)]
        double GetDoubleSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a color setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(20)]
        bool SetColorSetting(string dataPath, string keyName, ColorSettings value);

        /// <summary>
        /// Gets a color setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(21)]
        ColorSettings GetColorSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a window setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(22)]
        bool SetWindowSetting(string dataPath, string keyName, Window value);

        /// <summary>
        /// Gets a window setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(23)]
        Window GetWindowSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a window placement setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(24)]
        bool SetWindowPlacementSetting(string dataPath, string keyName, WindowPlacementSetting value);

        /// <summary>
        /// Gets a window placement setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(25)]
        WindowPlacementSetting GetWindowPlacementSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a text setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(26)]
        bool SetTextSettings(string dataPath, string keyName, Text value);

        /// <summary>
        /// Gets a text setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(27)]
        Text GetTextSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a font setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(28)]
        bool SetFontSetting(string dataPath, string keyName, FontSettings value);

        /// <summary>
        /// Gets a font setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(29)]
        FontSettings GetFontSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a rectangle setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        /// <returns>True for success.</returns>
        [DispId(30)]
        bool SetRectangleSetting(string dataPath, string keyName, RectangleSetting value);

        /// <summary>
        /// Gets a rectangle setting value.
        /// </summary>
        /// <param name="dataPath">The registry path/data path to set.</param>
        /// <param name="keyName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(31)]
        RectangleSetting GetRectangleSetting(string dataPath, string keyName);

        /// <summary>
        /// Sets a don't ask before setting.
        /// </summary>
        /// <param name="dlgName">The key name to set.</param>
        /// <param name="value">The key value to set.</param>
        [DispId(32)]
        void SetDontAsk(string dlgName, int value);

        /// <summary>
        /// Gets a don't ask before setting value.
        /// </summary>
        /// <param name="dlgName">The key name to set.</param>
        /// <returns>The data path/key value.</returns>
        [DispId(33)]
        int GetDontAsk(string dlgName);

        /// <summary>
        /// Clears the settings of all don't ask before key values.
        /// </summary>
        /// <returns>True for success.</returns>
        [DispId(34)]
        bool ClearAllDontAsk();

        /// <summary>
        /// Determines whether this product has been installed or not.
        /// </summary>
        /// <returns>True if this product has been installed.</returns>
        [DispId(35)]
        bool IsInstalled();

        /// <summary>
        /// Retrieves all dictionary files available on the system.
        /// </summary>
        /// <returns>The array of dictionary files.</returns>
        [DispId(36)]
        string[] GetDictionaryFiles();

        /// <summary>
        /// Performs the Startup Checking for this estimating settings object.
        /// </summary>
        /// <param name="isEmbeddedOrAutomated">Indicates whether this application is connected
        /// to an automation engine (either embedded or automated).</param>
        /// <returns>True for success.</returns>
        [DispId(37)]
        bool PerformStartupChecks(bool isEmbeddedOrAutomated);

        /// <summary>
        /// Performs the first time setup for this estimating settings object.
        /// </summary>
        /// <returns>True for success.</returns>
        [DispId(38)]
        bool PerformFirstTimeSetup();

        /// <summary>
        /// Retrieves an instance of the RecentFileList object for this particular
        /// Settings object.
        /// </summary>
        /// <returns>The recent file list.</returns>
        [DispId(39)]
        IRecentFileList GetFileHistory();

        /// <summary>
        /// Clears the file history for this particular Settings object.
        /// </summary>
        [DispId(40)]
        void ClearFileHistory();

        /// <summary>
        /// Gets or sets whether this user has been setup or not. 
        /// </summary>
        [DispId(41)]
        bool HasBeenSetup { get; set; }

        /// <summary>
        /// Gets the full path to the application executable.
        /// </summary>
        /// <returns>The fully qualified path to the executable.</returns>
        [DispId(42)]
        string GetFullPathExe();
    }
}
