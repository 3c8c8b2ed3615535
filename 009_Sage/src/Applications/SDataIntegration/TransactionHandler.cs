/*
 * Turns an XML export document into job-cost record objects and then groups those records. A
 * concrete handler is built with a root data path and a data-access object, and HandleTransaction
 * stores the document that the JobID and TransactionDate settings are read from. GetJobRecords and
 * GetCommitmentRecords select nodes under the root data path. They fill each job with its phase
 * and category records, and each commitment with its item records. CreateChangeOrderRecords and
 * CreateCommitments then bucket those child records by a key built with FormatPhase and
 * CreateSortKey, and return the buckets sorted.
 */
namespace Sage.Applications.SDataIntegration
{
	using System;
	using System.Xml;
	using System.Windows.Forms;
	using System.Collections;

	/// <summary>
	/// Base for transaction handlers: subclasses override HandleTransaction and share the parsing
	/// and grouping helpers below; m_sdaDataAccess is kept for them.
	/// </summary>
	internal abstract class TransactionHandler
	{
		const bool m_bAddDescriptions = true;

		protected string m_strRootDataPath;
		protected SDataJobCostDataAccess m_sdaDataAccess;

		public static string RootSettingPath { get { return "/EstimatingJCtoXML/JCExport"; } }
		public static string SetupSettingsPath { get { return RootSettingPath + "/SettingGroups/SettingGroup[@Name='Setup']/Settings"; } }
		public static string WizardOptionsPath { get { return RootSettingPath + "/SettingGroups/SettingGroup[@Name='WizardOptions']/Settings"; } }
		public static string RootJobRecordPath { get { return "/EstimatingJCtoXML/JobRecords"; } }
		public static string RootCommitmentRecordPath { get { return "/EstimatingJCtoXML/Commitments"; } }

		public string RootDataPath { get { return m_strRootDataPath; } }
		public XmlDocument Document { get; set; }

		public string JobID
		{
			get
			{
				// Reads the Value attribute of the Setting named JobID from Document, so it only
				// reflects a document once HandleTransaction (or the Document setter) has supplied
				// one.
				var strJobID = STOJobCost.JobCostUtilities.GetNodeAttributeValue(Document, WizardOptionsPath, "Setting[@Name='JobID']", "Value", true);

				return strJobID;
			}
		}

		public string TransactionDate
		{
			get
			{
				var strTransactionDate = STOJobCost.JobCostUtilities.GetNodeAttributeValue(Document, WizardOptionsPath, "Setting[@Name='TransactionDate']", "Value", true);

				return strTransactionDate;
			}
		}

		public TransactionHandler(string strRootDataPath, SDataJobCostDataAccess sdaDataAccess)
		{
			m_strRootDataPath = strRootDataPath;
			m_sdaDataAccess = sdaDataAccess;
		}

		/// <summary>
		/// The base version only records the document and does not use bValidate; overrides need to
		/// call it or set Document themselves before JobID or TransactionDate are read.
		/// </summary>
		public virtual void HandleTransaction(XmlDocument document, bool bValidate) { Document = document; }

		/// <summary>
		/// Joins the parts with "-" after escaping hyphens inside each part; e.g. ("CO1",
		/// "10-Site") gives "CO1-10&amp;dash;Site", and with no parts the loop never runs and the
		/// key is "".
		/// </summary>
		public static string CreateSortKey(params string[] saParts)
		{
			string strKey = "";

			for (var i = 0; i < saParts.Length; i ++)
			{
				string strPart = saParts[i];

				if (strPart == null)
					strPart = string.Empty;

				if (i > 0)
					strKey += "-";

				// Hyphens inside a part are escaped so the "-" separator stays unambiguous: parts
				// "A-1" and "B" give "A&dash;1-B", which cannot collide with parts "A" and "1-B"
				// ("A-1&dash;B"). Null parts become empty, so (null, "X") and ("", "X") give the
				// same key "-X".
				strKey += strPart.Replace("-", "&dash;");
			}

			return strKey;
		}

		/// <summary>
		/// Appends the description after a plain hyphen only when it is not empty: ("10", "Site")
		/// gives "10-Site" and ("10", "") gives "10". CreateSortKey later escapes this inner hyphen
		/// when the result is used as a key part.
		/// </summary>
		public static string FormatPhase(string strPhase, string strPhaseDescription)
		{
			string strFormattedPhase = strPhase;

			if (strPhaseDescription != "")
				strFormattedPhase += "-" + strPhaseDescription;

			return strFormattedPhase;
		}

		/// <summary>
		/// Copies the attributes of one JobRecord node into a new JobRecord, trimming each value;
		/// the path string is handed to the utility together with the node.
		/// </summary>
		JobRecord GetJobRecord(string strPath, XmlNode node)
		{
			JobRecord jrJobRecord = new JobRecord();

			jrJobRecord.UserFieldDesc1			= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "UserFieldDesc1", true).Trim();
			jrJobRecord.UserFieldDesc2			= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "UserFieldDesc2", true).Trim();
			jrJobRecord.m_strJobID				= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "JobID", true).Trim();
			jrJobRecord.m_strEstimateDescription = STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "EstimateDescription", true).Trim();
			jrJobRecord.m_strEstimateAddress	= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "EstiamteAddress", true).Trim();
			jrJobRecord.m_strEstimateCity		= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "EstimateCity", true).Trim();
			jrJobRecord.m_strEstimateState		= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "EstimateStateOrProvince", true).Trim();
			jrJobRecord.m_strEstimateZip		= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "EstimateZipOrPostalCode", true).Trim();
			jrJobRecord.m_strCustomerID			= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "CustomerID", true).Trim();
			jrJobRecord.m_strClientAddress		= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "ClientAddress", true).Trim();
			jrJobRecord.m_strClientCity			= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "ClientCity", true).Trim();
			jrJobRecord.m_strClientState		= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "ClientStateOrProvince", true).Trim();
			jrJobRecord.m_strClientZip			= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "ClientZipOrPostalCode", true).Trim();
			jrJobRecord.m_strJobSize			= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "JobSize", true).Trim();
			jrJobRecord.m_strJobUnit			= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "JobUnit", true).Trim();

			return jrJobRecord;
		}

		public JobRecord[] GetJobRecords(XmlDocument document)
		{
			// E.g. a root data path of "/EstimatingJCtoXML/JobRecords" selects
			// "/EstimatingJCtoXML/JobRecords/JobRecord".
			string strJobPath = string.Format("{0}/JobRecord", RootDataPath);
			XmlNodeList nodeJobs = document.SelectNodes(strJobPath);
			// The array is sized from the node count, so records come back in document order and
			// an empty selection yields an empty array.
			var records = new JobRecord[nodeJobs.Count];
			var i = 0;

			foreach (XmlNode nodeJob in nodeJobs)
			{
				JobRecord record = GetJobRecord(strJobPath, nodeJob);

				// The job is stored before its children are read; GetPhaseRecords and
				// GetCategoryRecords fill arrays on this same object.
				records[i++] = record;
				// Children are selected with paths relative to this job node, so each job receives
				// only its own phases and categories.
				GetPhaseRecords(document, record, nodeJob, strJobPath);
				GetCategoryRecords(document, record, nodeJob, strJobPath);
			}

			return records;
		}

		/// <summary>
		/// Keeps the text before the first hyphen: "L-Labor" gives "L", "M" stays "M", and "-X"
		/// gives "".
		/// </summary>
		string FormatCategory(string strSource)
		{
			int i = strSource.IndexOf('-');

			if (i == -1)
				return strSource;

			return strSource.Substring(0, i);
		}

		void GetPhaseRecords(XmlDocument document, JobRecord recordJob, XmlNode nodeJob, string strJobPath)
		{
			string strPhasePath = string.Format("{0}/PhaseRecords/PhaseRecord", strJobPath);
			// The relative XPath does the selection; strPhasePath is only passed on to the
			// attribute utility.
			XmlNodeList nodePhases = nodeJob.SelectNodes("PhaseRecords/PhaseRecord");
			int i = 0;

			recordJob.m_praPhaseRecords = new PhaseRecord[nodePhases.Count];

			foreach (XmlNode nodePhase in nodePhases)
			{
				PhaseRecord phase = new PhaseRecord();

				// The phase is placed in the array before its properties are set; this works
				// because the array holds a reference to the same object.
				recordJob.m_praPhaseRecords[i ++] = phase;

				phase.SetProperty("CostCode", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPhasePath, nodePhase, "JobCostPhaseCode", true).Trim());
				phase.SetProperty("PhaseDescription", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPhasePath, nodePhase, "PhaseDescription", true).Trim());
				phase.SetProperty("FileGenerationDate", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPhasePath, nodePhase, "FileGenerationDate", true).Trim());
				phase.SetProperty("PhaseQuantity", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPhasePath, nodePhase, "PhaseQuantity", true).Trim());
				phase.SetProperty("UnitDescription", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPhasePath, nodePhase, "UnitDescription", true).Trim());
			}
		}

		void GetCategoryRecords(XmlDocument document, JobRecord recordJob, XmlNode nodeJob, string strJobPath)
		{
			string strCategoryPath = string.Format("{0}/CategoryRecords/CategoryRecord", strJobPath);
			XmlNodeList nodeCategories = nodeJob.SelectNodes("CategoryRecords/CategoryRecord");
			int i = 0;

			recordJob.m_craCategoryRecords = new CategoryRecord[nodeCategories.Count];

			foreach (XmlNode nodeCategory in nodeCategories)
			{
				// The four user fields go into the constructor; only UserField1 is read with the
				// flag set to true.
				CategoryRecord category = new CategoryRecord(STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "UserField1", true).Trim(),
					STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "UserField1Desc", false).Trim(),
					STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "UserField2", false).Trim(),
					STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "UserField2Desc", false).Trim());

				recordJob.m_craCategoryRecords[i ++] = category;

				// CostType is the category code cut at its first hyphen, and unlike the other
				// values it is not trimmed.
				string strCategoryType = FormatCategory(STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "JobCostCategory", true));

				category.SetProperty("CostCode", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "JobCostPhaseCode", true).Trim());
				category.SetProperty("PhaseDescription", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "PhaseDescription", true).Trim());
				category.SetProperty("CostType", strCategoryType);
				category.SetProperty("FileGenerationDate", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "FileGenerationDate", true).Trim());
				category.SetProperty("ItemQuantity", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "ItemQuantity", true).Trim());
				category.SetProperty("UnitDescription", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "UnitDescription", true).Trim());
				category.SetProperty("Amount", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "Amount", true).Trim());
				category.SetProperty("AdditionalAmount", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "AdditionalAmount", false).Trim());
				category.SetProperty("Hours", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCategoryPath, nodeCategory, "Hours", false).Trim());
			}
		}

		/// <summary>
		/// Finds or creates the group for this category's change order number and formatted phase.
		/// The hashtable finds an existing group by key, and the list receives each new group
		/// exactly once, in first-seen order.
		/// </summary>
		ChangeOrderRecord GetChangeOrderRecord(CategoryRecord crCategory, Hashtable htChangeOrderRecords, ArrayList cralResultRecords)
		{
			string strChangeOrderNumber = crCategory.ChangeOrderNumber;
			string strChangeOrderDescription = crCategory.ChangeOrderDescription;
			string strChangeOrderPhase = FormatPhase(crCategory.ChangeOrderPhase, crCategory.ChangeOrderPhaseDescription);
			// E.g. number "CO1", phase "10" and description "Site" give key "CO1-10&dash;Site";
			// every category with that number and phase lands in the same ChangeOrderRecord.
			string strChangeOrderKey = CreateSortKey(strChangeOrderNumber, strChangeOrderPhase);
			ChangeOrderRecord corChangeOrder = (ChangeOrderRecord)htChangeOrderRecords[strChangeOrderKey];

			if (corChangeOrder == null)
			{
				corChangeOrder = new ChangeOrderRecord(strChangeOrderNumber, strChangeOrderDescription, strChangeOrderPhase);
				htChangeOrderRecords[strChangeOrderKey] = corChangeOrder;
				cralResultRecords.Add(corChangeOrder);
			}

			return corChangeOrder;
		}

		/// <summary>
		/// Groups a job's category records into change orders; with no categories the result is an
		/// empty array.
		/// </summary>
		public object[] CreateChangeOrderRecords(JobRecord job)
		{
			var alResultRecords = new ArrayList();
			var htChangeOrderRecords = new Hashtable();

			foreach (CategoryRecord crCategory in job.m_craCategoryRecords)
			{
				ChangeOrderRecord corChangeOrder = GetChangeOrderRecord(crCategory, htChangeOrderRecords, alResultRecords);

				corChangeOrder.AddCategoryRecord(crCategory);
			}

			var results = alResultRecords.ToArray();

			// Array.Sort on an object array uses each element's IComparable implementation, so the
			// output order is whatever ChangeOrderRecord's comparison defines, not the first-seen
			// order of the list.
			Array.Sort(results);

			return results;
		}

		/// <summary>
		/// Builds one CommitmentRecord from a Commitment node; Type and UserField1 are read with
		/// the flag set to false, and UserField1 is stored as the sales tax district.
		/// </summary>
		CommitmentRecord GetCommitmentRecord(string strPath, XmlNode node)
		{
			CommitmentRecord cr = new CommitmentRecord();

			cr.m_strType			= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "Type", false).Trim();
			cr.m_strTransactionDate	= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "Date", true).Trim();
			cr.m_strVendor			= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "Vendor", true).Trim();
			cr.m_strDescription		= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "Description", true).Trim();
			cr.m_strSalesTaxDistrict= STOJobCost.JobCostUtilities.GetNodeAttributeValue(strPath, node, "UserField1", false).Trim();

			return cr;
		}

		public CommitmentRecord[] GetCommitmentRecords(XmlDocument document)
		{
			// Commitment nodes sit directly under the root data path, with no wrapping element of
			// their own.
			string strCommitmentPath = string.Format("{0}/Commitment", RootDataPath);
			XmlNodeList nodeCommitments = document.SelectNodes(strCommitmentPath);
			// Sized from the node count, so commitments keep document order and an empty selection
			// returns an empty array.
			var commitments = new CommitmentRecord[nodeCommitments.Count];
			int i = 0;

			foreach (XmlNode nodeCommitment in nodeCommitments)
			{
				CommitmentRecord cr = GetCommitmentRecord(strCommitmentPath, nodeCommitment);

				commitments[i++] = cr;
				// Items are read after the commitment is stored, filling
				// m_ciraCommitmentItemRecords on the same object.
				GetCommitmentItemRecords(document, cr, nodeCommitment, strCommitmentPath);
			}

			return commitments;
		}

		void GetCommitmentItemRecords(XmlDocument document, CommitmentRecord commitment, XmlNode nodeCommitment, string strCommitmentPath)
		{
			string strCommitmentItemPath = string.Format("{0}/CommitmentItem", strCommitmentPath);
			XmlNodeList nodeCommitmentItems = nodeCommitment.SelectNodes("CommitmentItem");
			int i = 0;

			// Item properties use different names from the XML attributes: JobNumber becomes
			// JobID, UserField1 becomes Phase, UserField1Desc becomes PhaseDescription,
			// JobCostPhase becomes CostCode and JobCostCategory becomes CostType. GetCommitment
			// reads JobID, Phase and PhaseDescription back under these property names.
			commitment.m_ciraCommitmentItemRecords = new CommitmentItemRecord[nodeCommitmentItems.Count];

			foreach (XmlNode nodeCommitmentItem in nodeCommitmentItems)
			{
				CommitmentItemRecord civr = new CommitmentItemRecord();

				commitment.m_ciraCommitmentItemRecords[i ++] = civr;
				civr.SetProperty("JobID", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "JobNumber", true).Trim());
				civr.SetProperty("Phase", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "UserField1", false).Trim());
				civr.SetProperty("PhaseDescription", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "UserField1Desc", false).Trim());
				civr.SetProperty("PartNumber", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "PartNumber", false).Trim());
				civr.SetProperty("Description", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "Description", true).Trim());
				civr.SetProperty("CostCode", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "JobCostPhase", true).Trim());
				civr.SetProperty("CostType", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "JobCostCategory", true).Trim());
				civr.SetProperty("Unit", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "Unit", true).Trim());
				civr.SetProperty("UnitPrice", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "UnitPrice", true).Trim());
				civr.SetProperty("Quantity", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "Quantity", true).Trim());
				civr.SetProperty("Amount", STOJobCost.JobCostUtilities.GetNodeAttributeValue(strCommitmentItemPath, nodeCommitmentItem, "Amount", true).Trim());
			}
		}

		/// <summary>
		/// Finds or creates the Commitment group for an item's job and formatted phase, with the
		/// same hashtable-plus-list scheme as GetChangeOrderRecord.
		/// </summary>
		Commitment GetCommitment(CommitmentItemRecord item, Hashtable htCommitments, ArrayList calResultCommitments)
		{
			string strJobType = item.GetProperty("JobID");
			string strCommitmentPhase = FormatPhase(item.GetProperty("Phase"), item.GetProperty("PhaseDescription"));
			// E.g. job "J100", phase "20" and description "Framing" give key
			// "J100-20&dash;Framing", so items sharing job and phase are collected together.
			string strCommitmentKey = CreateSortKey(strJobType, strCommitmentPhase);
			Commitment com = (Commitment)htCommitments[strCommitmentKey];

			if (com == null)
			{
				com = new Commitment(strJobType, strCommitmentPhase);
				htCommitments[strCommitmentKey] = com;
				calResultCommitments.Add(com);
			}

			return com;
		}

		/// <summary>
		/// Groups one commitment's items by job and phase; each group appears once, and the result
		/// is ordered by Commitment's own comparison through Array.Sort.
		/// </summary>
		public object[] CreateCommitments(CommitmentRecord crCommitment)
		{
			var alResultCommitments = new ArrayList();
			var htCommitments = new Hashtable();

			foreach (CommitmentItemRecord item in crCommitment.m_ciraCommitmentItemRecords)
			{
				Commitment com = GetCommitment(item, htCommitments, alResultCommitments);

				com.AddCommitmentItemRecord(item);
			}

			var crArray = alResultCommitments.ToArray();

			Array.Sort(crArray);

			return crArray;
		}
	}
}
