/*
 * Reads application-scoped help topic file names through the .NET application settings mechanism.
 * When the configuration supplies no value, each property falls back to the default given in its
 * attribute.
 */
namespace Sage.EstUserAccountControl.Properties
{
	/// <summary>
	/// Application settings: the licence manager help topics the activation dialogs link to.
	/// </summary>
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// One shared instance, wrapped by Synchronized so that its members can be used from
		/// several threads.
		/// </summary>
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Activation_Errors.htm")]
		public string ActivationErrorsHelp
		{
			get { return ((string)(this["ActivationErrorsHelp"])); }
		}

		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Activation_Network_Licensing.htm")]
		public string ActivationNetworkLicensing
		{
			get { return ((string)(this["ActivationNetworkLicensing"])); }
		}
	}
}
