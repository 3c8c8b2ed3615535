/*
 * Defines a dual COM interface of utility calls with no properties. It covers registration and
 * activation codes looked up by serial number, workstation-mode and access checks, job-cost import
 * file names, splash data setup, and database and engine checks. Most calls return a bool, and
 * GetLocalServerPath returns its path through an out parameter.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Sage.Configuration;
using Sage.UI.CommonDialogs;

namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	[Guid("3566B505-FEB4-495c-A40F-117F2B8EF7F5")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	[AutomationProxy(true)]
	public interface ISettingsUtility
	{
		[DispId(1)]
		string GetRegistrationName();
	
		[DispId(2)]
		string GetActivationCode( string serialNumber );
		
		[DispId(3)]
		bool SetActivationCode( string serialNumber, string code );
			
		[DispId(4)]
		bool IsInWorkstationMode();
		
		[DispId(5)]
		bool IsAccessible(EstimatingDataRegistryKey key);

		[DispId(6)]
		bool GetLocalServerPath( string fullPathClsid, out string fullPathToServer );
		
		[DispId(7)]
		bool SetJobCostImportEstimateFilename( string jcFilename );
		
		[DispId(8)]
		bool SetJobCostImportCommitmentsFilename( string jcFilename );
		
		/// <summary>
		/// Takes an ITSApplicationData object from one of the imported namespaces and returns
		/// nothing, so the caller has no result to check.
		/// </summary>
		[DispId(9)]
		void SetupSplashAboutData( string applicationName, string productId, string activationCode, ITSApplicationData appData );
		
		[DispId(10)]
		bool CheckDatabaseSettings(bool notify);	
		
		[DispId(11)]
		bool GetFeatureAccessControl();	
		
		[DispId(12)]
		bool CheckPervasiveEngine(bool notify);
	}
}
