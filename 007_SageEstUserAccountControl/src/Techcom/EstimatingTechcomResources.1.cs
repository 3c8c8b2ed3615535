/*
 * Exposes to COM a single object that resolves help file names, opens help files and web pages,
 * and maps URL enum values to address strings held in Strings. Each help getter returns the bare
 * name from HelpFiles, or, when includeFullPath is true, that name passed through
 * Paths.HelpFolderItem. GetPeWinHelpFile picks one of four such getters by ApplicationCategory.
 * The code-message help file works differently: its name is read from the local machine registry
 * and comes back with a fixed checksum. The invoker methods hand paths or URLs to HelpInvoker, and
 * the URL invoker reuses the URL getter so both share one mapping.
 */
using System;
using System.Runtime.InteropServices;
using Sage.Configuration;
using Sage.EstUserAccountControl.Techcom.ComCallableWrappers;

namespace Sage.EstUserAccountControl.Techcom
{
	//*******************************************************************
	/// <summary>This object is an interface definition of a the DLL which enables us to perform 
	/// various actions that are used across our products.</summary>
	//*******************************************************************
	[ProgId("Sage.EstimatingTechcomResources")]
	[Guid("AFFC79AF-5FEF-4fdf-AA52-3C30A0493602")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class EstimatingTechcomResources : ComCallableWrappers.ITechcomResources
	{
		#region Member(s)

		/// <summary>
		/// Fixed value handed back through the out parameter of the code-message help getter; it is
		/// the same whatever the registry read finds.
		/// </summary>
		private const int m_pervasiveHelpFileChecksum = 553791177;
		private static EstimatingTechcomResources m_estimatingTechcomResources;

		/// <summary>
		/// Creates one shared instance the first time it is read. The public constructor still lets
		/// callers make other instances.
		/// </summary>
		public static EstimatingTechcomResources TechcomResources
		{
			get
			{
				if (m_estimatingTechcomResources == null)
				{
					m_estimatingTechcomResources = new EstimatingTechcomResources();
				}

				return m_estimatingTechcomResources;
			}
		}

		#endregion

		#region Constructor(s)

		public EstimatingTechcomResources()
		{
		}

		#endregion

		#region Help Method(s)

		/// <summary>
		/// Only the basic, extended and standard categories have their own file; every other
		/// category gets the viewer help file. For example, PE_WIN_STANDARD with includeFullPath
		/// true returns Paths.HelpFolderItem(HelpFiles.PeWinStandardHelpFile).
		/// </summary>
		public string GetPeWinHelpFile(ApplicationCategory category, bool includeFullPath)
		{
            if (category == ApplicationCategory.PE_WIN_BASIC)
            {
                return GetPeWinBasicHelpFile(includeFullPath);
            }
            else if (category == ApplicationCategory.PE_WIN_EXTENDED)
            {
                return GetPeWinExtendedHelpFile(includeFullPath);
            }
            else if (category == ApplicationCategory.PE_WIN_STANDARD)
            {
                return GetPeWinStandardHelpFile(includeFullPath);
            }

            return GetPeWinViewerHelpFile(includeFullPath);
		}

		/// <summary>
		/// Like each getter below, returns the bare HelpFiles name unless includeFullPath is true,
		/// in which case Paths.HelpFolderItem builds the full path from that name.
		/// </summary>
		public string GetPeWinBasicHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PeWinBasicHelpFile);
			}

			return HelpFiles.PeWinBasicHelpFile;
		}

		public string GetPeWinStandardHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PeWinStandardHelpFile);
			}

			return HelpFiles.PeWinStandardHelpFile;
		}

		public string GetPeWinExtendedHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PeWinExtendedHelpFile);
			}

			return HelpFiles.PeWinExtendedHelpFile;
		}

		public string GetPeWinViewerHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PeWinViewerHelpFile);
			}

			return HelpFiles.PeWinViewerHelpFile;
		}

		public string GetPeWinPdWinHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PeWinPdWinHelpFile);
			}

			return HelpFiles.PeWinPdWinHelpFile;
		}

		public string GetPtWinHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PtWinHelpFile);
			}

			return HelpFiles.PtWinHelpFile;
		}

		public string GetMiWinHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.MiWinHelpFile);
			}

			return HelpFiles.MiWinHelpFile;
		}

        public string GetReportManagerHelpFile(bool includeFullPath)
        {
            if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.ReportManagerHelpFile);
			}

			return HelpFiles.ReportManagerHelpFile;
        }

		public string GetPdWinStandardHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PdWinStandardHelpFile);
			}

			return HelpFiles.PdWinStandardHelpFile;
		}

		public string GetPdWinExtendedHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PdWinExtendedHelpFile);
			}

			return HelpFiles.PdWinExtendedHelpFile;
		}

		public string GetPdWinDemoHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PdWinDemoHelpFile);
			}
			return HelpFiles.PdWinDemoHelpFile;
		}

		public string GetAssemblyHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.AssemblyHelpFile);
			}
			return HelpFiles.AssemblyHelpFile;
		}

		public string GetModelsHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.ModelsHelpFile);
			}
			return HelpFiles.ModelsHelpFile;
		}

		public string GetSchedulingIntegratorHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.SchedulingIntegratorHelpFile);
			}

			return HelpFiles.SchedulingIntegratorHelpFile;
		}

		/// <summary>
		/// Both buyout getters read the BoWinHelpFile and BoWinDemoHelpFile entries of HelpFiles.
		/// </summary>
		public string GetBuyoutHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.BoWinHelpFile);
			}

			return HelpFiles.BoWinHelpFile;
		}

		public string GetBuyoutDemoHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.BoWinDemoHelpFile);
			}

			return HelpFiles.BoWinDemoHelpFile;
		}

		public string GetPricerStandardHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PricerStandardHelpFile);
			}

			return HelpFiles.PricerStandardHelpFile;
		}

		public string GetPricerExtendedHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.PricerExtendedHelpFile);
			}

			return HelpFiles.PricerExtendedHelpFile;
		}

        public string GetUseHTMLHelpFile(bool includeFullPath)
        {
            if (includeFullPath)
            {
                return Paths.HelpFolderItem(HelpFiles.UseHTMLHelpHelpFile);
            }
            return HelpFiles.UseHTMLHelpHelpFile;
        }

		public string GetContactCustomerSupportHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.ContactCustomerSupportHelpFile);
			}

			return HelpFiles.ContactCustomerSupportHelpFile;
		}

		public string GetDatabaseEditorHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.DatabaseEditorHelpFile);
			}

			return HelpFiles.DatabaseEditorHelpFile;
		}

		/// <summary>
		/// Sets checksum before the registry read, so the caller gets it even when the lookup
		/// fails. The file name is the value named by HelpFiles.PervasiveErrorCodesHelpFile under
		/// the key from WindowsRegistrySettings in HKEY_LOCAL_MACHINE, and any exception gives an
		/// empty string.
		/// </summary>
		public string GetPervasiveCodeMessageHelpFile(bool includeFullPath, out int checksum)
		{
			checksum = m_pervasiveHelpFileChecksum;
			try
			{
                var helper = new RegistryHelper(Microsoft.Win32.RegistryHive.LocalMachine, Settings.WindowsRegistrySettings.PervasiveErrorCodeRegKey);
				return helper.GetKeyValue(HelpFiles.PervasiveErrorCodesHelpFile);
			}
			catch
			{
				return "";
			}
		}

		public string GetDatabaseBuilderWizardHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.DatabaseBuilderWizardHelpFile);
			}

			return HelpFiles.DatabaseBuilderWizardHelpFile;
		}

		public string GetChangeSoftwareRegistrationHelpFile(bool includeFullPath)
		{
			if (includeFullPath)
			{
				return Paths.HelpFolderItem(HelpFiles.ChangeSoftwareRegistrationHelpFile);
			}

			return HelpFiles.ChangeSoftwareRegistrationHelpFile;
		}

		#endregion

		#region Help Invoker Methods

		/// <summary>
		/// Builds the start page path from the DemoFiles special folder and the demo HTML file
		/// name, then opens it in the web browser through HelpInvoker.
		/// </summary>
		public void InvokeShowMeDemoHelp()
		{
			string startPage = Paths.Estimating.GetFolderPathItem(EstimatingSpecialFolder.DemoFiles, HelpFiles.ShowMeDemosHTMLFile);
			HelpInvoker.InvokeWebBrowser(startPage);
		}

		/// <summary>
		/// Hands HelpInvoker a null first argument and a null topic; the two topic variants below
		/// differ only in the third argument.
		/// </summary>
		public void InvokeHelpByIndex(IntPtr hwnd, string fullPathHelpFile)
		{
			HelpInvoker.InvokeFullPathHelp(null, fullPathHelpFile, null);
		}

		public void InvokeHelpByTopic(IntPtr hwnd, string fullPathHelpFile, string topic)
		{
			HelpInvoker.InvokeFullPathHelp(null, fullPathHelpFile, topic);
		}

		public void InvokeHelpByTopicId(IntPtr hwnd, string fullPathHelpFile, int topicId)
		{
            // The numeric topic id is sent as its decimal string, so 1024 becomes "1024".
            HelpInvoker.InvokeFullPathHelp(null, fullPathHelpFile, topicId.ToString());
		}

		#endregion

		#region Web URL Methods

		/// <summary>
		/// Each known value maps to one URL string from Strings. Any other value takes the default
		/// branch and gets the home page URL, the same as the home page case.
		/// </summary>
		public string GetSolvinorWebURL(SolvinorURL url)
		{
			string urlString = "";
			switch (url)
			{
				case ComCallableWrappers.SolvinorURL.HelpServices:
					urlString = Strings.HelpServicesURL;
					break;

				case ComCallableWrappers.SolvinorURL.KnowledgeBase:
					urlString = Strings.KnowledgeBaseURL;
					break;

				case ComCallableWrappers.SolvinorURL.News:
					urlString = Strings.NewsURL;
					break;

				case ComCallableWrappers.SolvinorURL.SolvinorHome:
					urlString = Strings.SolvinorHomeURL;
					break;

				case ComCallableWrappers.SolvinorURL.SolvinorUniversity:
					urlString = Strings.SolvinorUniversityURL;
					break;

				case ComCallableWrappers.SolvinorURL.TUGS:
					urlString = Strings.TUGSURL;
					break;

				case ComCallableWrappers.SolvinorURL.WebChat:
					urlString = Strings.WebsChatURL;
					break;

				default:
					urlString = Strings.SolvinorHomeURL;
					break;
			}

			return urlString;
		}

		/// <summary>
		/// Resolves the URL with the same mapping as GetSolvinorWebURL, so an unknown value opens
		/// the home page.
		/// </summary>
		public void InvokeSolvinorWebURL(SolvinorURL url)
		{
			// Whatever string the mapping returns is passed straight to HelpInvoker to open in the
			// browser.
			string urlString = GetSolvinorWebURL(url);
			HelpInvoker.InvokeWebBrowser(urlString);
		}

		#endregion
	}
}
