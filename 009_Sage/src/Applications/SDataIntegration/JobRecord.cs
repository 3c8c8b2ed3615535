namespace Sage.Applications.SDataIntegration
{
	/// <summary>
	/// One JobRecord element of an export: the estimate's job fields with its phase and category records.
	/// </summary>
	internal class JobRecord
	{
		public string UserFieldDesc1 = "";
		public string UserFieldDesc2 = "";
		public string m_strJobID = "";
		public string m_strEstimateDescription = "";
		public string m_strEstimateAddress = "";
		public string m_strEstimateCity = "";
		public string m_strEstimateState = "";
		public string m_strEstimateZip = "";
		public string m_strCustomerID = "";
		public string m_strClientAddress = "";
		public string m_strClientCity = "";
		public string m_strClientState = "";
		public string m_strClientZip = "";
		public string m_strJobSize = "";
		public string m_strJobUnit = "";

		public PhaseRecord[] m_praPhaseRecords = new PhaseRecord[0];
		public CategoryRecord[] m_craCategoryRecords = new CategoryRecord[0];
	}
}
