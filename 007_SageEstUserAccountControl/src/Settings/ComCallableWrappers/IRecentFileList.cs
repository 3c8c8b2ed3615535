/*
 * Defines a dual COM interface for a list of file paths that clients manage by integer index, with
 * no-argument ReadList and WriteList calls.
 */
using System.Runtime.InteropServices;
namespace Sage.EstUserAccountControl.Settings.ComCallableWrappers
{
	[Guid("19BA09EB-8C3F-486f-BEE4-E4B6D47EDA71")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComVisible(true)]
	[AutomationProxy(true)]
	public interface IRecentFileList
	{
        [DispId(1)] 
        void Clear() ;

		[DispId(2)]
		int GetSize() ;

		[DispId(3)]
		void Remove(int index)  ;

		[DispId(4)]
		void Add(string path);

		[DispId(5)]
		void ReadList() ;

		[DispId(6)]
		void WriteList() ;
	
		/// <summary>
		/// Returns a bool and passes both strings back through out parameters, so script clients
		/// need by-reference variables to receive them.
		/// </summary>
		[DispId(7)]
		bool GetDisplayName(int index, out string displayName, out string fullPath) ;
	}
}
