using System;
using System.Runtime.InteropServices;

namespace Sage.Applications.SDataIntegration.SageProjectManagement 
{
	/// <summary>
	/// The GUID and ProgId are what COM clients use to locate this class, so changing either breaks
	/// clients already registered against it.
	/// </summary>
	[System.Runtime.InteropServices.Guid("32BCB63D-9A4F-4055-BDA9-1E9DD5B362E7")]
	[ComVisible(true)]
    [ProgId("Sage.ELNETIA.SPMSDataJobCostDataAccess.v1")]
	public class SDataJobCostDataAccess : Sage.Applications.SDataIntegration.SDataJobCostDataAccess
	{
		#region Constructors
		
		/// <summary>
		/// A default constructor. This must be public so that the object can be instantiated via COM (without providing any parameters).
		/// </summary>
		public SDataJobCostDataAccess() : base()
		{
		}

		/// <summary>
		/// A constructor that passes the credentials form and data access options to the base class.
		/// </summary>
		/// <param name="bShowCredentialsForm"></param>
		/// <param name="bGetOnlyCompanyData"></param>
		/// <param name="iDataAccessInterface"></param>
		public SDataJobCostDataAccess(bool bShowCredentialsForm, bool bGetOnlyCompanyData, STOJobCost.ISTOJobCostDataAccess iDataAccessInterface) : base(bShowCredentialsForm, bGetOnlyCompanyData, iDataAccessInterface)
		{
		}

		/// <summary>
		/// A constructor used when connecting to a given server and company.
		/// </summary>
		/// <param name="strServerName"></param>
		/// <param name="strCompanyName"></param>
		public SDataJobCostDataAccess(string strServerName, string strCompanyName) : base(strServerName, strCompanyName)
		{
		}

		#endregion
		#region overrides

		/// <summary>
		/// The base class calls this to get its sign-in dialog; returning the derived form here is
		/// what gives this product its own dialog.
		/// </summary>
		protected override Sage.Applications.SDataIntegration.UserCredentialsForm GetNewUserCredentialsForm(Sage.Applications.SDataIntegration.SDataJobCostDataAccess sdaDataAccess)
		{
			// UserCredentialsForm resolves to the form in this namespace, not the base-namespace
			// type named in the return type.
			return new UserCredentialsForm(sdaDataAccess);
		}


		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the type of interface displayed in the Job Cost Admin Console.
		/// </summary>
		public override string JobCostInterfaceType
		{
			get
			{
				// Read from this namespace's string resources so the console label can differ from
				// the base class value.
				return Strings.JobCostInterfaceType;
			}
		}


		#endregion // Public Properties
		}
}
