/*
 * Defines a dual COM interface that returns help file names for many product areas and opens help
 * or web links. Each getter at DispIds 1 to 24 takes includeFullPath to choose between a bare name
 * and a full path. The Invoke methods from DispId 100 take a window handle plus a
 * fullPathHelpFile, so a getter called with includeFullPath true produces a suitable argument for
 * them. The DispIds jump from 26 to 50 and then to 100, which leaves numbers free between the
 * groups.
 */
using System.Runtime.InteropServices;

namespace Sage.EstUserAccountControl.Techcom.ComCallableWrappers
{
	//-------------------------------------------------------------------------
	// ITechcomResources
	//-------------------------------------------------------------------------
	[Guid("45CFD6B1-6A24-4adc-A26A-36B8F3D7570F")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	[AutomationProxy(true)]
	public interface ITechcomResources
	{
		[DispId(1)]			string GetPeWinBasicHelpFile(bool includeFullPath);
		[DispId(2)]			string GetPeWinStandardHelpFile(bool includeFullPath);
		[DispId(3)]			string GetPeWinExtendedHelpFile(bool includeFullPath);
		[DispId(4)]			string GetPeWinViewerHelpFile(bool includeFullPath);
		[DispId(5)]			string GetPeWinPdWinHelpFile(bool includeFullPath);
	
		[DispId(6)]			string GetPtWinHelpFile(bool includeFullPath);
	
		[DispId(7)]			string GetMiWinHelpFile(bool includeFullPath);

		[DispId(8)]			string GetReportManagerHelpFile(bool includeFullPath);
		
		[DispId(9)]			string GetPdWinStandardHelpFile(bool includeFullPath);
		[DispId(10)]			string GetPdWinExtendedHelpFile(bool includeFullPath);
		[DispId(11)]			string GetPdWinDemoHelpFile(bool includeFullPath);
		
		[DispId(12)]			string GetAssemblyHelpFile(bool includeFullPath);
		[DispId(13)]			string GetModelsHelpFile(bool includeFullPath);
		[DispId(14)]			string GetSchedulingIntegratorHelpFile(bool includeFullPath);
		
		[DispId(15)]			string GetBuyoutHelpFile(bool includeFullPath);
		[DispId(16)]			string GetBuyoutDemoHelpFile(bool includeFullPath);
		
		[DispId(17)]			string GetPricerStandardHelpFile(bool includeFullPath);
		[DispId(18)]			string GetPricerExtendedHelpFile(bool includeFullPath);

		[DispId(19)]			string GetUseHTMLHelpFile(bool includeFullPath);
		
		[DispId(20)]			string GetContactCustomerSupportHelpFile(bool includeFullPath);
		[DispId(21)]			string GetDatabaseEditorHelpFile(bool includeFullPath);
		/// <summary>
		/// This is the one getter with an extra result, a checksum returned through an out
		/// parameter alongside the file name.
		/// </summary>
		[DispId(22)]			string GetPervasiveCodeMessageHelpFile(bool includeFullPath, out int checksum);
		[DispId(23)]			string GetDatabaseBuilderWizardHelpFile(bool includeFullPath);
		[DispId(24)]			string	GetChangeSoftwareRegistrationHelpFile(bool includeFullPath);

		/// <summary>
		/// The url value selects a member of SolvinorURL; the invoke variant below opens that
		/// link instead of returning it.
		/// </summary>
		[DispId(25)]			string	GetSolvinorWebURL(SolvinorURL url);
		[DispId(26)]			void	InvokeSolvinorWebURL(SolvinorURL url);

		[DispId(50)]			void InvokeShowMeDemoHelp();
		
		/// <summary>
		/// hwnd is an IntPtr, so it matches the process's native handle width on both 32-bit and
		/// 64-bit clients. The three Invoke variants differ only in opening help by index, by
		/// string topic or by integer topic id.
		/// </summary>
		[DispId(100)]			void InvokeHelpByIndex(System.IntPtr hwnd, string fullPathHelpFile);
		[DispId(101)]			void InvokeHelpByTopic(System.IntPtr hwnd, string fullPathHelpFile, string topic);
		[DispId(102)]			void InvokeHelpByTopicId(System.IntPtr hwnd, string fullPathHelpFile, int topicId);
	}
}
