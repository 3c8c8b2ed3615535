namespace Sage.EstTdk 
{
	using System;
	using System.Runtime.InteropServices;
	using Sage.Configuration;
	using Sage.PInvoke;
	using Sage.Security.Cryptography;
	using Sage.Tdkpt247;

	public class TdkWrapper
	{
		bool m_getRegistrationNameStatus = false;
		string m_registrationName;

		#region constructors and initialization
 
		// we want to use assembly resolution capabilities that are inherently available in any Sage.LS1.LibraryManagement based utility
		static TdkWrapper()
		{
			// Lets assemblies in the shared folder be resolved. Any failure is ignored so that the
			// type can still load.
			try{Sage.Configuration.LibraryManager.AddSupplementaryResolveDirectory( Sage.Configuration.Paths.SharedFolder );}
			catch{}
		}


		public TdkWrapper()
		{
			// Runs before the try block, so a rejected caller throws out of the constructor rather
			// than being swallowed.
			Sage.Security.Cryptography.AssemblySecurityUtility.ValidateCallingAssembly(); 

			// Access the TDK dll's that the SSV Plug-in uses
			// If they cannot be accessed, we need to lock down the printing capabilities
			try
			{
				// If initWrapper throws, the status stays false and the registration name stays
				// null.
				m_getRegistrationNameStatus = initWrapper();
			}
			catch(Exception)
			{
				// this is where it sometimes throws a Type Mismatch, so we will just catch the exception and move on
			}
		}

		private bool initWrapper()
		{
			tdkClass tdk = new tdkClass();

			// this is an official Sage Estimating sanctioned way of obtaining the company registration name
			uint pid = Kernel32.GetCurrentProcessId();
			// The mapping name is tied to the current process id, so each process gets its own
			// named section.
			string szMemName = "TSDK" + pid;
			int intPtrSize = Marshal.SizeOf(typeof(UInt32));
		
			// 4 = Read / Write page protection, this sets the flag for read/write access
			IntPtr hMap = Kernel32.CreateFileMapping( IntPtr.Zero, IntPtr.Zero, (PageProtection)4, 0, (uint)intPtrSize, szMemName );
			if( hMap == IntPtr.Zero )
			{
				Kernel32.CloseHandle( hMap );
				return false;
			}
			
			IntPtr ptrMemory = Kernel32.MapViewOfFile( hMap, (FileMapAccess)2, 0, 0, 0 );
			if( ptrMemory == IntPtr.Zero )
			{
				Kernel32.CloseHandle( hMap );
				return false;
			}
			
			int[] buffer = new int[1];
			try
			{
				Marshal.Copy( ptrMemory, buffer, 0, 1 );
			}
			catch
			{
				Kernel32.CloseHandle( hMap );
				return false;
			}

			// The owner name is queried only when the first mapped value equals this expected
			// constant. Any other value reports failure.
			if( buffer[0] != 192073 )
			{
				Kernel32.CloseHandle( hMap );
				return false;
			}

			Kernel32.CloseHandle( hMap );


			m_registrationName = tdk.ActiveOwner( "PE-REG" );
			return true;
		}
		#endregion

		#region public methods

		public string GetRegistrationName() 
		{ 
			return m_registrationName; 
		}

		public bool RegistrationNameStatus { get{ return m_getRegistrationNameStatus; } }

		#endregion
	}
}
