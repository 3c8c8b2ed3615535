namespace Sage.Applications.SDataIntegration
{
	/// <summary>
	/// One Commitment element of a purchase order or subcontract export, with its items.
	/// </summary>
	internal class CommitmentRecord
	{
		public string m_strType = "";
		public string m_strTransactionDate = "";
		public string m_strVendor = "";
		public string m_strDescription = "";
		public string m_strSalesTaxDistrict = "";

		public CommitmentItemRecord[] m_ciraCommitmentItemRecords = new CommitmentItemRecord[0];
	}
}
