/*
 * Wraps the keyed-value store that EstimatingDataRegistry gives for one registry key and an
 * optional user profile, and keeps every typed setting as a string. The typed getters and setters
 * convert values to and from text and all pass through GetStringSetting and SetStringSetting.
 * Those two validate the key name, convert path and key with DataRegistryBuilder, and create keys
 * that are missing. The constructor calls Refresh, which validates the settings file on its first
 * run, warns the user and resets the file when the check fails, and then loads the store. Setup,
 * startup checks, install queries, dictionary files and file history go through protected virtual
 * Do* methods that subclasses override.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using Sage.Configuration;
using Sage.Configuration.SSV;
using Sage.Diagnostics;
using Sage.EstEventLogger;
using Sage.IO;
using Sage.UserInteraction.TaskDialog;

using Sage.EstUserAccountControl.Messages;
using Sage.EstUserAccountControl.SSV;
using Sage.EstUserAccountControl.Setup.Internal;
using Sage.EstUserAccountControl.Settings.ComCallableWrappers;

namespace Sage.EstUserAccountControl.Settings
{
	[ComVisible(false)]
	public class LegacySettings : ILegacySettings
	{
		/// <summary>
		/// Joined in front of a dialog name to form its Don't Ask key, for example "Dont Ask
		/// Print". ClearAllDontAsk matches on the lowercased form of this prefix with its spaces
		/// removed.
		/// </summary>
		const string m_dontAskPrefix = "Dont Ask ";
		private EstimatingDataRegistryKey m_estimatingDataRegistryKey;
		/// <summary>
		/// Null when the registry returns no store. Each accessor checks this first and returns
		/// false, 0, an empty string or null in that case.
		/// </summary>
		private IKeyedValues m_keyedValues;

		private UserProfile? m_profile;
		/// <summary>
		/// Makes the validation in Refresh run only on the first call for each instance.
		/// </summary>
		private bool m_hasTested;

		#region CommonSetting Interface Implementation
		public LegacySettings(EstimatingDataRegistryKey keyValue)
			: this( keyValue, null )
		{
		}

		/// <summary>
		/// Used in the messages the ArgumentValidator calls build.
		/// </summary>
		private readonly string _myTypeName = typeof(LegacySettings).FullName;

		public LegacySettings(EstimatingDataRegistryKey key, UserProfile? profile)
		{
			m_estimatingDataRegistryKey = key;
			m_profile = profile;
			// Runs inside the constructor, so the store is loaded before any accessor is used. In
			// a subclass this happens before the subclass constructor body runs.
			Refresh();
		}

		public string Name
		{
			get
			{
				return EstimatingDataRegistry.GetNameFromDataRegistryKey( SettingsId );
			}
		}

		/// <summary>
		/// Returns true when the directory already exists or is created, and false if any exception
		/// occurs.
		/// </summary>
		protected bool CheckCreateDirectory( string path )
		{
			try
			{
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		protected IKeyedValues GetKeyedValues()
		{
			return m_keyedValues;
		}

		public void Refresh()
		{
			// first time refresh
			if ( !m_hasTested )
			{
				// Validates the settings file with no profile. On failure it logs an error, shows
				// a warning dialog that names the file's full path, and resets the file to
				// defaults before the store is loaded below.
				if (!EstimatingDataRegistry.Test(SettingsId, null))
				{
					EstimatingEventLogger.WriteErrorMessage( EstimatingEventSource.EstimatingSettings, "Application preferences file failed validation check. Going to reset all settings to their default values." );

					TaskDialogSetup tdSetup = new TaskDialogSetup();

					tdSetup.CommonButtons = TaskDialogCommonButtons.Ok;
					tdSetup.MainInstructionText = GeneralStrings.SettingsValidationTaskDlg_MainInstruction;
					tdSetup.WindowTitleText = GeneralStrings.SettingsValidationTaskDlg_WindowTitle;
					tdSetup.MainIcon = TaskDialogIcon.Warning;
					tdSetup.FooterIcon = TaskDialogIcon.Information;
					tdSetup.FooterText = GeneralStrings.SettingsValidationTaskDlg_Footer;
					tdSetup.ContentText = 
						string.Format( 
								GeneralStrings.SettingsValidationTaskDlg_Content,
								EstimatingDataRegistry.GetSettingsFullPath( SettingsId, null ) );

					TaskDialogIndirect.Show( tdSetup );

					EstimatingDataRegistry.Reset( SettingsId, null );
				}

				// Set whether the check passed or a reset happened, so later calls only reload the
				// store.
				m_hasTested = true;
			}

			m_keyedValues = EstimatingDataRegistry.GetKeyedValues( m_estimatingDataRegistryKey, m_profile );
		}

		/// <summary>
		/// Returns null only when there is no store. Otherwise it returns the names of the child
		/// key-value sets under the converted path, or an empty array when there are none.
		/// </summary>
		public string[] GetKeyNames( string dataPath )
		{
			if ( m_keyedValues == null )
			{
				return null;
			}

			string keyValueSetName = EstimatingDataRegistry.GetKeyValueSetName( this.SettingsId );

			DataRegistryBuilder.ConvertDataPath( keyValueSetName, ref dataPath );

			IKeyValueSet[] mruSets = m_keyedValues.GetAllKeyValueSets( dataPath );

			List<string> mruNames = new List<string>();

			if ( mruSets != null )
			{
				foreach ( IKeyValueSet key in mruSets )
				{
					mruNames.Add( key.Key );
				}
			}

			return mruNames.ToArray();
		}

		public DataScope Scope
		{
			get
			{
				return EstimatingDataRegistry.GetDataScope( SettingsId );
			}
		}

		/// <summary>
		/// Goes through GetStringSetting, so reading a missing key through the indexer also creates
		/// it.
		/// </summary>
		public string this[ string dataPath,  string keyName ]
		{
			get
			{
				return GetStringSetting( dataPath, keyName );
			}
			set
			{
				SetStringSetting( dataPath, keyName, value );
			}
		}

		public EstimatingDataRegistryKey SettingsId
		{
			get
			{
				return m_estimatingDataRegistryKey;
			}
		}


		/// <summary>
		/// Counts the key-value sets at the root, reached with an empty path that is not converted.
		/// </summary>
		public Int32 Count
		{
			get
			{
				if ( m_keyedValues == null )
				{
					return 0;
				}

				IKeyValueSet[] allRootSets = m_keyedValues.GetAllKeyValueSets( string.Empty );

				if ( allRootSets != null )
				{
					return allRootSets.Length;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Removes every root-level key-value set, which empties the whole store for this settings
		/// id.
		/// </summary>
		public void Clear()
		{
			if ( m_keyedValues == null )
			{
				return;
			}

			IKeyValueSet[] allRootSets = m_keyedValues.GetAllKeyValueSets( string.Empty );

			if ( allRootSets == null )
			{
				return;
			}

			foreach( IKeyValueSet childKeyValueSet in allRootSets )
			{
				m_keyedValues.RemoveKey( string.Empty, childKeyValueSet.Key );
			}
		}

		public bool Contains( string dataPath, string keyName )
		{
			if ( m_keyedValues == null )
			{
				return false;
			}

			string keyValueSetName = EstimatingDataRegistry.GetKeyValueSetName( this.SettingsId );

			DataRegistryBuilder.ConvertDataPathAndKey( keyValueSetName, ref dataPath, ref keyName );

			return m_keyedValues.Contains( dataPath, keyName );
		}

		/// <summary>
		/// Returns true only when the converted key existed and was removed.
		/// </summary>
		public bool Remove(string dataPath, string keyName)
		{
			if ( m_keyedValues == null )
			{
				return false;
			}

			string keyValueSetName = EstimatingDataRegistry.GetKeyValueSetName( this.SettingsId );

			DataRegistryBuilder.ConvertDataPathAndKey( keyValueSetName, ref dataPath, ref keyName );

			if ( m_keyedValues.Contains( dataPath, keyName ) == true )
			{
				m_keyedValues.RemoveKey( dataPath, keyName );

				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// A byte array is stored as Base64; for example bytes 1, 2, 3 become "AQID". The cast
		/// requires byte[]. Any other value is stored as its TypeConverter string, or as ToString()
		/// when no converter is found, and null is stored as an empty string.
		/// </summary>
		public bool SetObjectSetting(string dataPath, string keyName, object value)
		{
			bool retVal = false;

			if ( value is System.Array )
			{
				if ( value != null )
				{
					retVal = SetStringSetting( dataPath, keyName, Convert.ToBase64String( ( byte[] )value ) ) ;
				}
				else
				{
					retVal = SetBinarySetting( dataPath, keyName, null );
				}
			}
			else
			{
				TypeConverter tc = ( value != null ) ? TypeDescriptor.GetConverter( value.GetType() ) : null;

				if ( tc != null )
				{
					retVal = SetStringSetting( dataPath, keyName, tc.ConvertToString( value ) );
				}
				else if ( value != null )
				{
					retVal = SetStringSetting( dataPath, keyName, value.ToString() ) ;
				}
				else
				{
					retVal = SetStringSetting( dataPath, keyName, string.Empty ) ;
				}
			}

			return retVal;
		}

		/// <summary>
		/// A missing or empty value gives default(T). Otherwise the TypeConverter for T parses the
		/// text, so for T = int, "42" gives 42. Reading a missing key still creates it, through
		/// GetStringSetting.
		/// </summary>
		public T GetObjectSetting< T >( string dataPath, string keyName )
		{
			string storedString = GetStringSetting( dataPath, keyName );

			if ( !string.IsNullOrEmpty( storedString ) )
			{
				TypeConverter tc = TypeDescriptor.GetConverter( typeof( T ) );

				return ( T )tc.ConvertFromString( storedString );

			}

			return ( T )default( T ); 
		}

		/// <summary>
		/// Returns false when there is no store, when the key name fails validation (the validator
		/// throws and the exception is caught), or when the store throws. A missing key is created
		/// before its value is set.
		/// </summary>
		public bool SetStringSetting(string dataPath, string keyName, string value)
		{
			if (m_keyedValues == null)
			{
				return false;
			}

			try
			{
				ArgumentValidator.ValidateNonEmptyString(
					keyName,
					"keyName",
					_myTypeName + ".SetStringSetting" );
			}
			catch (Exception)
			{
				return false;
			}

			string keyValueSetName = EstimatingDataRegistry.GetKeyValueSetName( this.SettingsId );

			DataRegistryBuilder.ConvertDataPathAndKey( keyValueSetName, ref dataPath, ref keyName );

			try
			{
				if ( !Contains( dataPath, keyName ) )
				{
					m_keyedValues.CreateKey( dataPath, keyName );
				}

				m_keyedValues.SetValue(dataPath, keyName, value);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// A missing key is created without a value and an empty string is returned, so a read
		/// leaves an empty entry behind. Any exception also gives an empty string.
		/// </summary>
		public string GetStringSetting( string dataPath, string keyName)
		{
			if (m_keyedValues == null)
			{
				return string.Empty;
			}

			try
			{
				ArgumentValidator.ValidateNonEmptyString(
					keyName,
					"keyName",
					_myTypeName + ".GetStringSetting" );
			}
			catch (Exception)
			{
				return string.Empty;
			}

			string keyValueSetName = EstimatingDataRegistry.GetKeyValueSetName( this.SettingsId );

			DataRegistryBuilder.ConvertDataPathAndKey( keyValueSetName, ref dataPath, ref keyName );

			try
			{
				if ( !Contains( dataPath, keyName ) )
				{
					m_keyedValues.CreateKey( dataPath, keyName );
					return string.Empty;
				}
				string retVal = m_keyedValues.GetValue(dataPath, keyName);
				return retVal;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// When the key is absent, the default is written to the store and then returned, so later
		/// reads find it.
		/// </summary>
		public string GetStringSetting(string dataPath, string keyName, string defaultValue)
		{
			if ( this.Contains( dataPath, keyName ))
			{
				return this.GetStringSetting(dataPath, keyName);
			}
			else
			{
				this.SetStringSetting(dataPath, keyName, defaultValue);

				return defaultValue;
			}
		}

		public bool SetBoolSetting(string dataPath, string keyName, bool value)
		{
			return SetStringSetting(dataPath, keyName, value.ToString());
		}

		/// <summary>
		/// Empty text gives false. "True" in any case or "1" gives true, and "False" or "0" gives
		/// false. Anything else goes to Convert.ToBoolean, so text such as "yes" throws and the
		/// catch returns false.
		/// </summary>
		public bool GetBoolSetting(string dataPath, string keyName)
		{
			try
			{
				string data = GetStringSetting(dataPath, keyName);
				if (string.IsNullOrEmpty(data))
				{
					return false;
				}
				else if ((String.Compare(data, true.ToString(), StringComparison.CurrentCultureIgnoreCase) == 0) || (data == "1"))    //1 is true
				{
					return true;
				}
				else if ((String.Compare(data, false.ToString(), StringComparison.CurrentCultureIgnoreCase) == 0) || (data == "0"))    //0 is false
				{
					return false;
				}
				else
				{
					return Convert.ToBoolean(data);
				}

			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Unlike the int, float and double overloads, this one does not check for an empty value.
		/// A key that exists but is empty reads as false, not as the default.
		/// </summary>
		public bool GetBoolSetting(string dataPath, string keyName, bool defaultValue)
		{
			if ( this.Contains( dataPath, keyName ))
			{
				return this.GetBoolSetting(dataPath, keyName);
			}
			else
			{
				this.SetBoolSetting(dataPath, keyName, defaultValue);

				return defaultValue;
			}
		}

		/// <summary>
		/// Null is stored as an empty string, which GetBinarySetting then reads back as null.
		/// </summary>
		public bool SetBinarySetting(string dataPath, string keyName, byte[] value)
		{
			string stringForm = string.Empty;
			if (value != null)
			{
				stringForm = Convert.ToBase64String(value);
			}

			return SetStringSetting(dataPath, keyName, stringForm);
		}

		public byte[] GetBinarySetting(string dataPath, string keyName)
		{
			string data = GetStringSetting(dataPath, keyName);
			if (!string.IsNullOrEmpty(data))
			{
				return Convert.FromBase64String(data);
			}

			return null;
		}

		public bool SetIntSetting(string dataPath, string keyName, int value)
		{
			return SetStringSetting(dataPath, keyName, value.ToString());
		}

		public int GetIntSetting(string dataPath, string keyName)
		{
			try
			{
				// Convert.ToInt32 throws on empty or non-numeric text such as "abc", and the catch
				// turns that into 0.
				return Convert.ToInt32(GetStringSetting(dataPath, keyName));
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// The default is written and returned when the key is missing or empty. A non-empty value
		/// that cannot be parsed still reads as 0.
		/// </summary>
		public int GetIntSetting(string dataPath, string keyName, int defaultValue)
		{
			if ( this.Contains( dataPath, keyName ) && !string.IsNullOrEmpty( this.GetStringSetting( dataPath, keyName ) ) )
			{
				return this.GetIntSetting(dataPath, keyName);
			}
			else
			{
				this.SetIntSetting(dataPath, keyName, defaultValue);

				return defaultValue;
			}
		}

		public bool SetFloatSetting(string dataPath, string keyName, float value)
		{
			return SetStringSetting(dataPath, keyName, value.ToString());
		}

		public float GetFloatSetting(string dataPath, string keyName)
		{
			try
			{
				return Convert.ToSingle(GetStringSetting(dataPath, keyName));
			}
			catch
			{
				return 0.0f;
			}
		}

		public float GetFloatSetting(string dataPath, string keyName, float defaultValue)
		{
			if ( this.Contains( dataPath, keyName ) && !string.IsNullOrEmpty( this.GetStringSetting( dataPath, keyName ) ) )
			{
				return this.GetFloatSetting(dataPath, keyName);
			}
			else
			{
				this.SetFloatSetting(dataPath, keyName, defaultValue);

				return defaultValue;
			}
		}

		public bool SetDoubleSetting(string dataPath, string keyName, double value)
		{
			return SetStringSetting(dataPath, keyName, value.ToString());
		}

		public double GetDoubleSetting(string dataPath, string keyName)
		{
			try
			{
				return Convert.ToDouble(GetStringSetting(dataPath, keyName));
			}
			catch
			{
				return 0.0;
			}
		}

		public double GetDoubleSetting(string dataPath, string keyName, double defaultValue)
		{
			if ( this.Contains( dataPath, keyName ) && !string.IsNullOrEmpty( this.GetStringSetting( dataPath, keyName ) ) )
			{
				return this.GetDoubleSetting(dataPath, keyName);
			}
			else
			{
				this.SetDoubleSetting(dataPath, keyName, defaultValue);

				return defaultValue;
			}
		}

		public bool SetColorSetting(string dataPath, string keyName, ColorSettings value)
		{
			return SetStringSetting(dataPath, keyName, ColorSettings.Convert(value));
		}

		public ColorSettings GetColorSetting(string dataPath, string keyName)
		{
			return ColorSettings.Parse(GetStringSetting(dataPath, keyName));
		}

		/// <summary>
		/// When the key is missing or empty, the red, green and blue parts of the default colour
		/// are copied (alpha is not kept), stored, and returned.
		/// </summary>
		public ColorSettings GetColorSetting(string dataPath, string keyName, Color defaultColor)
		{
			if ( this.Contains( dataPath, keyName ) && !string.IsNullOrEmpty( this.GetStringSetting( dataPath, keyName ) ))
			{
				return this.GetColorSetting(dataPath, keyName);
			}
			else
			{
				ColorSettings colorSettings = new ColorSettings();
				
				colorSettings.Red = Convert.ToInt32( defaultColor.R );
				colorSettings.Green = Convert.ToInt32( defaultColor.G );
				colorSettings.Blue = Convert.ToInt32( defaultColor.B );
		
				this.SetColorSetting(dataPath, keyName, colorSettings);

				return colorSettings;
			}
		}

		public bool SetRectangleSetting(string dataPath, string keyName, RectangleSetting value)
		{
			return SetStringSetting(dataPath, keyName, RectangleSetting.Convert(value));
		}

		public RectangleSetting GetRectangleSetting(string dataPath, string keyName)
		{
			return RectangleSetting.Parse( GetStringSetting(dataPath, keyName) );
		}

		public RectangleSetting GetRectangleSetting(string dataPath, string keyName, RectangleSetting defaultRectangle)
		{
			if ( this.Contains( dataPath, keyName ) && !string.IsNullOrEmpty( this.GetStringSetting( dataPath, keyName ) ) )
			{
				return RectangleSetting.Parse( this.GetStringSetting(dataPath, keyName) );
			}
			else
			{
				this.SetRectangleSetting(dataPath, keyName, defaultRectangle);

				return defaultRectangle;
			}
		}

		public bool SetWindowSetting(string dataPath, string keyName, Window value)
		{
			return SetStringSetting(dataPath, keyName, Window.Convert(value));
		}

		public Window GetWindowSetting(string dataPath, string keyName)
		{
			Window result = Window.Parse(GetStringSetting(dataPath, keyName));
			// The corrected window is returned but not written back to the store.
			checkWindowValues( ref result );
			return result;
		}

		/// <summary>
		/// A rectangle whose left is not below its right, or whose top is not below its bottom, is
		/// zeroed and set to ShowNormal. For example Left 100 and Right 100 fails the test. The
		/// result is false when a reset happened.
		/// </summary>
		private bool checkWindowValues( ref Window window )
		{
			bool retVal = true;

			if ((window.Left >= window.Right) || (window.Top >= window.Bottom))
			{
				window.Left = 0;
				window.Right = 0;
				window.Top = 0;
				window.Bottom = 0;
				window.Style = WindowShowStyle.ShowNormal;

				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// An invalid normal position is replaced by a rectangle from 0,0 to 800,600 shown
		/// normally, and the result is false in that case.
		/// </summary>
		private bool checkWindowValues( ref WindowPlacementSetting windowPlacement )
		{
			bool retVal = true;

			if ( (windowPlacement.rcNormalPosition.left >= windowPlacement.rcNormalPosition.right ) ||
				 (windowPlacement.rcNormalPosition.top >= windowPlacement.rcNormalPosition.bottom) )
			{
				windowPlacement.rcNormalPosition.left = 0;
				windowPlacement.rcNormalPosition.right = 800;
				windowPlacement.rcNormalPosition.top = 0;
				windowPlacement.rcNormalPosition.bottom = 600;
				windowPlacement.showCmd = ( uint )WindowShowStyle.ShowNormal;

				retVal = false;
			}

			return retVal;
		}

		public bool SetWindowPlacementSetting(string dataPath, string keyName, WindowPlacementSetting value)
		{
			return SetStringSetting(dataPath, keyName, WindowPlacementSetting.Convert(value));
		}

		public WindowPlacementSetting GetWindowPlacementSetting(string dataPath, string keyName)
		{
			WindowPlacementSetting result = WindowPlacementSetting.Parse(GetStringSetting(dataPath, keyName));

			// Unlike GetWindowSetting, this writes the corrected placement back so the stored
			// value is repaired.
			if ( !checkWindowValues( ref result ))
			{
				this.SetWindowPlacementSetting( dataPath, keyName, result );
			}

			return result;
		}

		public bool SetTextSettings(string dataPath, string keyName, Text value)
		{
			return SetStringSetting(dataPath, keyName, Text.Convert(value));
		}

		/// <summary>
		/// Each part is written when Ignore is None or has that part's flag set. The return value
		/// is the result of the last write performed, or true when nothing was written.
		/// </summary>
		public bool SetTextSettings(string dataPath, string backColorKeyName, string foreColorKeyName, string fontKeyName, Text value)
		{
			bool retVal = true;

			if ( ( value.Ignore == TextIgnoreFlag.None )		||
				 ( ( value.Ignore & TextIgnoreFlag.Back ) == TextIgnoreFlag.Back ) )
			{
				retVal =  SetStringSetting( dataPath, backColorKeyName, value.BackColor );
			}

			if ( ( value.Ignore == TextIgnoreFlag.None )		||
				 ( ( value.Ignore & TextIgnoreFlag.Fore ) == TextIgnoreFlag.Fore ) )
			{
				retVal =  SetStringSetting( dataPath, foreColorKeyName, value.ForeColor );
			}

			if ( ( value.Ignore == TextIgnoreFlag.None )		||
				 ( ( value.Ignore & TextIgnoreFlag.Font ) == TextIgnoreFlag.Font ) )
			{
				retVal =  SetStringSetting( dataPath, fontKeyName, value.Font );
			}

			return retVal;
		}
		
		public Text GetTextSetting(string dataPath, string keyName)
		{
			return Text.Parse(GetStringSetting(dataPath, keyName));
		}

		public bool SetFontSetting(string dataPath, string keyName, FontSettings value)
		{
			return SetStringSetting(dataPath, keyName, FontSettings.Convert(value));
		}

		public FontSettings GetFontSetting(string dataPath, string keyName)
		{
			return FontSettings.Parse(GetStringSetting(dataPath, keyName));
		}
		#endregion


		public virtual void SetDontAsk( string dlgName, int value )
		{
			string keyName = string.Format( "{0}{1}", m_dontAskPrefix, dlgName );

			// Stored as an int under the common settings data path.
			SetIntSetting( EstimatingDataRegistry.SettingsDataPath, keyName, value );
		}

		/// <summary>
		/// Get the Don't Ask value for the specified dialog.
		/// </summary>
		/// <param name="dlgName">The name or key of the dialog.</param>
		/// <returns></returns>
		public virtual int GetDontAsk( string dlgName )
		{
			return GetDontAsk( dlgName, 0 );
		}

		/// <summary>
		/// Get the Don't Ask value for the specified dialog.  If the registry value
		/// does not exist then it will be created with the specified default value.
		/// </summary>
		/// <param name="dlgName">The name or key of the dialog.</param>
		/// <param name="defaultValue">The default value to use if the registry key doesn't exist.</param>
		/// <returns></returns>
		public virtual int GetDontAsk( string dlgName, int defaultValue )
		{
			string keyName = string.Format("{0}{1}", m_dontAskPrefix, dlgName);

			return GetIntSetting( EstimatingDataRegistry.SettingsDataPath, keyName, defaultValue );
		}

		/// <summary>
		/// Returns false only when there is no store. Every key under the settings data path whose
		/// lowercase name starts with "dontask" is removed, and then the subclass hook runs.
		/// </summary>
		public bool ClearAllDontAsk()
		{
			string[] names = GetKeyNames( EstimatingDataRegistry.SettingsDataPath );

			if ( names == null )
			{
				return false;
			}

			string lowerName = m_dontAskPrefix.ToLower().Replace(" ", "");

			foreach( string name in names )
			{
				if ( name.ToLower().StartsWith( lowerName ) )
				{
					Remove( EstimatingDataRegistry.SettingsDataPath, name );
				}
			}

			DoClearAllDontAsk();

			return true;
		}

		public bool IsInstalled()
		{
			return DoIsInstalled();
		}

		public string GetFullPathExe()
		{
			return DoGetFullPathExe();
		}

		public string[] GetDictionaryFiles()
		{
			return DoGetDictionaryFiles();
		}

		public bool PerformStartupChecks( bool isEmbeddedOrAutomated )
		{
			try
			{
				// Fails early when the required estimating registry keys are not in place. On a
				// pass, HasBeenSetup is recorded as true before the subclass checks run. Any
				// exception is logged and gives false.
				if ( !SSVRegistrySharedFuncts.CheckRequiredEstimatingRegistryKeys( true ) )
				{
					return false;
				}
					
				if ( !HasBeenSetup )
				{
					this.HasBeenSetup = true;
				}

				return DoPerformStartupChecks( isEmbeddedOrAutomated );
			}
			catch ( Exception e )
			{
				EstimatingEventLogger.WriteErrorMessage( EstimatingEventSource.EstimatingSettings,
						string.Format(Strings.PerformStartupChecksExceptionMsg, e.ToString()) );
				return false;
			}
		}

		public bool PerformFirstTimeSetup()
		{
			return DoPerformFirstTimeSetup();
		}

		/// <summary>
		/// The shared recent-file list is cleared first, then the subclass can clear anything of
		/// its own.
		/// </summary>
		public void ClearFileHistory()
		{
			IRecentFileList fileHistory = this.GetFileHistory();

			if ( fileHistory != null )
			{
				fileHistory.Clear();
			}
			
			DoClearFileHistory();
		}

		public bool HasBeenSetup
		{
			get
			{
				// A missing flag is stored as false and read as false.
				return this.GetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "HasBeenSetup", false);
			}

			set
			{
				this.SetBoolSetting(EstimatingDataRegistry.SettingsDataPath, "HasBeenSetup", value);
			}
		}

		public IRecentFileList GetFileHistory()
		{
			return DoGetFileHistory();
		}



		/// <summary>
		/// Runs the startup checker only when not embedded or automated. Otherwise it returns true
		/// without running it.
		/// </summary>
		protected bool RunSSV(bool isEmbeddedOrAutomated, bool notify )
		{
			// If this is not an embedded situation then run ssv
			if ( !isEmbeddedOrAutomated )
			{
				return SSVAppStartupChecker.Exec();
			}

			return true;
		}

		/// <summary>
		/// Returns null when there is no store. The list works on this object's store, under the
		/// given base path.
		/// </summary>
		protected IRecentFileList GetRecentFileList(string baseDataPath)
		{
			if ( m_keyedValues == null )
			{
				return null;
			}

			string keyValueSetName = EstimatingDataRegistry.GetKeyValueSetName( this.SettingsId );

			return new RecentFileList( keyValueSetName, m_keyedValues, baseDataPath );
		}

		public override string ToString()
		{
			return m_estimatingDataRegistryKey.ToString();
		}

		public bool ExecGlobalSetup( IStringWriter writer )
		{
			return DoExecGlobalSetup( writer );
		}

		public bool ExecUserProfileSetup( IStringWriter writer, UserProfile profile )
		{
			return DoExecUserProfileSetup( writer, profile );
		}

		/// <summary>
		/// Only the files directly in the directory are looked at. An empty directory gives true.
		/// Extensions are compared case-insensitively with Path.GetExtension, so each entry needs
		/// its dot, as in ".txt". A null or empty list copies every file. A failed copy makes the
		/// result false, but the loop goes on with the remaining files.
		/// </summary>
		protected static bool CopyFileByExtension( IStringWriter writer, string directoryToSearch, string[] fileExtensionsArr, string destinationdirectory )
		{
			string[] allFiles = Directory.GetFiles(directoryToSearch);
			if ((allFiles == null) || (allFiles.Length == 0))
			{
				return true;
			}

			bool retVal = true;
			foreach (string file in allFiles)
			{
				// Look for this file type in our list of acceptible file types
				if ((fileExtensionsArr != null) && (fileExtensionsArr.Length > 0))
				{
					foreach (string fileExt in fileExtensionsArr)
					{
						// If we match the extension
						if (string.Compare(Path.GetExtension(file), fileExt, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
						{
							// Copy the file and check the return status
							if (!CopyFile(writer, file, Path.Combine(destinationdirectory, Path.GetFileName(file))) )
							{
								retVal = false;
								break;
							}
							// We found a match for this file so break out of current file loop
							else
							{
								break;
							}
						}
					}
				}
				else
				{
					// Copy all the files to the destination because no specific file extensions were requested
					if (!CopyFile(writer, file, Path.Combine(destinationdirectory, Path.GetFileName(file))))
					{
						retVal = false;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Copies a single file.
		/// </summary>
		/// <param name="oldFullPath">The full path to the original file.</param>
		/// <param name="newFullPath">The full path to the new file.</param>
		/// <returns></returns>
		protected static bool CopyFile(IStringWriter writer, string oldFullPath, string newFullPath)
		{
			bool doesOldFileExist = false;
			return CopyFile(writer, oldFullPath, newFullPath, out doesOldFileExist);
		}

		/// <summary>
		/// Copies a single file and tells you if the old file exists.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="oldFullPath">The full path to the original file.</param>
		/// <param name="newFullPath">The full path to the new file.</param>
		/// <param name="doesOldFileExist">Set to true if the old file exists.</param>
		/// <returns></returns>
		protected static bool CopyFile(IStringWriter writer, string oldFullPath, string newFullPath, out bool doesOldFileExist)
		{
			EstimatingLogfileHelper.WriteToLogFile(writer, SetupStrings.CopyFile,
				string.Format( SetupStrings.CopySetupFileMsg, oldFullPath));
			doesOldFileExist = false;

			if (!File.Exists(oldFullPath))
			{
				EstimatingLogfileHelper.WriteToLogFile(writer, SetupStrings.CopyFile,
					string.Format( SetupStrings.CopySetupFileNotExistMsg, oldFullPath));

				return true;
			}

			doesOldFileExist = true;

			try
			{
				File.Copy(oldFullPath,
						 newFullPath,
						 true);

				EstimatingLogfileHelper.WriteToLogFile(writer, SetupStrings.CopyFile, 
					string.Format( SetupStrings.CopySetupFileSuccessfulMsg, oldFullPath, newFullPath) );
				return true;
			}
			catch (Exception e)
			{
				EstimatingLogfileHelper.WriteToLogFile(writer, SetupStrings.CopyFile,string.Format(SetupStrings.CopyFileFailed,oldFullPath,newFullPath,e.Message));
			}

			return false;
		}

		#region Overridable methods
		//
		// Virtual methods for inheriting classes to override
		//
		protected virtual bool DoExecGlobalSetup( IStringWriter writer )
		{
			return true;
		}

		protected virtual bool DoExecUserProfileSetup( IStringWriter writer, UserProfile profile )
		{
			return true;
		}

		protected virtual void DoClearAllDontAsk()
		{
		}

		/// <summary>
		/// Reports whether the module path for this settings id exists. Only the exists flag is
		/// used, and the path itself is discarded.
		/// </summary>
		protected virtual bool DoIsInstalled()
		{
			bool exists = false;
			Sage.Configuration.Paths.Estimating.GetFullPathModules( this.SettingsId, out exists );

			return exists;
		}

		/// <summary>
		/// Returns the executable path whatever the exists flag says.
		/// </summary>
		protected virtual string DoGetFullPathExe()
		{
			bool exists = false;
			return Sage.Configuration.Paths.Estimating.GetFullPathExecutable( this.SettingsId, out exists );
		}

		/// <summary>
		/// A null base path gives a recent-file list for this settings id without any sub-path.
		/// </summary>
		protected virtual IRecentFileList DoGetFileHistory()
		{
			return GetRecentFileList( null );
		}

		protected virtual void DoClearFileHistory()
		{}

		protected virtual string[] DoGetDictionaryFiles()
		{
			return null;
		}

		protected virtual bool DoPerformStartupChecks( bool isEmbeddedOrAutomated )
		{
			return true;
		}

		protected virtual bool DoPerformFirstTimeSetup()
		{
			return true;
		}

		#endregion Overridable methods
	}
}
