namespace Sage.ELNETIA.EstimatingInterface.Resources
{
    /// <summary>The strings of the estimating interface, from Strings.resx.</summary>
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Sage.ELNETIA.EstimatingInterface.Resources.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string AuditFailedToLoadTables { get { return ResourceManager.GetString("AuditFailedToLoadTables", Culture); } }
        internal static string AuditItemNoQty { get { return ResourceManager.GetString("AuditItemNoQty", Culture); } }
        internal static string AuditItemOrderQty { get { return ResourceManager.GetString("AuditItemOrderQty", Culture); } }
        internal static string AuditItemTakeoffQty { get { return ResourceManager.GetString("AuditItemTakeoffQty", Culture); } }
        internal static string BrowseDlgTitle { get { return ResourceManager.GetString("BrowseDlgTitle", Culture); } }
        internal static string BrowseFilter { get { return ResourceManager.GetString("BrowseFilter", Culture); } }
        internal static string CancelButtonText { get { return ResourceManager.GetString("CancelButtonText", Culture); } }
        internal static string CancelValidationCaption { get { return ResourceManager.GetString("CancelValidationCaption", Culture); } }
        internal static string CancelValidationMsg { get { return ResourceManager.GetString("CancelValidationMsg", Culture); } }
        internal static string CategoryUnitDescriptionCheckName { get { return ResourceManager.GetString("CategoryUnitDescriptionCheckName", Culture); } }
        internal static string CategoryUnitDescriptionCheckProblem { get { return ResourceManager.GetString("CategoryUnitDescriptionCheckProblem", Culture); } }
        internal static string CategoryUnitDescriptionCheckResolution { get { return ResourceManager.GetString("CategoryUnitDescriptionCheckResolution", Culture); } }
        internal static string ChangeRequestCustomDescription { get { return ResourceManager.GetString("ChangeRequestCustomDescription", Culture); } }
        internal static string ChooseCategoryDlgTitle { get { return ResourceManager.GetString("ChooseCategoryDlgTitle", Culture); } }
        internal static string ChooseCostCodeDlgTitle { get { return ResourceManager.GetString("ChooseCostCodeDlgTitle", Culture); } }
        internal static string ColumnHeaderCostCode_Category { get { return ResourceManager.GetString("ColumnHeaderCostCode_Category", Culture); } }
        internal static string ColumnHeaderPhase_Item { get { return ResourceManager.GetString("ColumnHeaderPhase_Item", Culture); } }
        internal static string ColumnHeaderProblem { get { return ResourceManager.GetString("ColumnHeaderProblem", Culture); } }
        internal static string ColumnHeaderResolution { get { return ResourceManager.GetString("ColumnHeaderResolution", Culture); } }
        internal static string DefaultExtension { get { return ResourceManager.GetString("DefaultExtension", Culture); } }
        internal static string ErrorFormatsDontMatch { get { return ResourceManager.GetString("ErrorFormatsDontMatch", Culture); } }
        internal static string ErrorMsgTitle { get { return ResourceManager.GetString("ErrorMsgTitle", Culture); } }
        internal static string ErrorPECOMError { get { return ResourceManager.GetString("ErrorPECOMError", Culture); } }
        internal static string ErrorUnableToCreate { get { return ResourceManager.GetString("ErrorUnableToCreate", Culture); } }
        internal static string ErrorUnableToLoadJobCostInfo { get { return ResourceManager.GetString("ErrorUnableToLoadJobCostInfo", Culture); } }
        internal static string ErrorUnableToSendMessage { get { return ResourceManager.GetString("ErrorUnableToSendMessage", Culture); } }
        internal static string ErrorUnableToStart { get { return ResourceManager.GetString("ErrorUnableToStart", Culture); } }
        internal static string ErrorUnableToUpdateJobCostInfo { get { return ResourceManager.GetString("ErrorUnableToUpdateJobCostInfo", Culture); } }
        internal static string ErrorUnableToValidate { get { return ResourceManager.GetString("ErrorUnableToValidate", Culture); } }
        internal static string EstMessageId { get { return ResourceManager.GetString("EstMessageId", Culture); } }
        internal static string ExtraLengthCheckProblem { get { return ResourceManager.GetString("ExtraLengthCheckProblem", Culture); } }
        internal static string ExtraLengthCheckResolution { get { return ResourceManager.GetString("ExtraLengthCheckResolution", Culture); } }
        internal static string FixCCCCustomDescription { get { return ResourceManager.GetString("FixCCCCustomDescription", Culture); } }
        internal static string FixCCCDescription { get { return ResourceManager.GetString("FixCCCDescription", Culture); } }
        internal static string FixCategoryCode { get { return ResourceManager.GetString("FixCategoryCode", Culture); } }
        internal static string FixCostCodeCode { get { return ResourceManager.GetString("FixCostCodeCode", Culture); } }
        internal static string FixExtraLength { get { return ResourceManager.GetString("FixExtraLength", Culture); } }
        internal static string FixExtraRequired { get { return ResourceManager.GetString("FixExtraRequired", Culture); } }
        internal static string FixableErrorCaption { get { return ResourceManager.GetString("FixableErrorCaption", Culture); } }
        internal static string FixableErrorMessage { get { return ResourceManager.GetString("FixableErrorMessage", Culture); } }
        internal static string ImportMessageBoxTitle { get { return ResourceManager.GetString("ImportMessageBoxTitle", Culture); } }
        internal static string InvalidCategoryCheckName { get { return ResourceManager.GetString("InvalidCategoryCheckName", Culture); } }
        internal static string InvalidCategoryCheckProblem { get { return ResourceManager.GetString("InvalidCategoryCheckProblem", Culture); } }
        internal static string InvalidCategoryCheckResolution { get { return ResourceManager.GetString("InvalidCategoryCheckResolution", Culture); } }
        internal static string InvalidCostCodeCheckName { get { return ResourceManager.GetString("InvalidCostCodeCheckName", Culture); } }
        internal static string InvalidCostCodeCheckProblem { get { return ResourceManager.GetString("InvalidCostCodeCheckProblem", Culture); } }
        internal static string InvalidCostCodeCheckResolution { get { return ResourceManager.GetString("InvalidCostCodeCheckResolution", Culture); } }
        internal static string InvalidCostCodeFormatCheckName { get { return ResourceManager.GetString("InvalidCostCodeFormatCheckName", Culture); } }
        internal static string InvalidCostCodeFormatCheckProblem { get { return ResourceManager.GetString("InvalidCostCodeFormatCheckProblem", Culture); } }
        internal static string InvalidCostCodeFormatCheckResolution { get { return ResourceManager.GetString("InvalidCostCodeFormatCheckResolution", Culture); } }
        internal static string JcJobColumnAddress1 { get { return ResourceManager.GetString("JcJobColumnAddress1", Culture); } }
        internal static string JcJobColumnAddress2 { get { return ResourceManager.GetString("JcJobColumnAddress2", Culture); } }
        internal static string JcJobColumnCity { get { return ResourceManager.GetString("JcJobColumnCity", Culture); } }
        internal static string JcJobColumnCostAccountGroup { get { return ResourceManager.GetString("JcJobColumnCostAccountGroup", Culture); } }
        internal static string JcJobColumnDescription { get { return ResourceManager.GetString("JcJobColumnDescription", Culture); } }
        internal static string JcJobColumnSize { get { return ResourceManager.GetString("JcJobColumnSize", Culture); } }
        internal static string JcJobColumnSizeDescription { get { return ResourceManager.GetString("JcJobColumnSizeDescription", Culture); } }
        internal static string JcJobColumnState { get { return ResourceManager.GetString("JcJobColumnState", Culture); } }
        internal static string JcJobColumnZip { get { return ResourceManager.GetString("JcJobColumnZip", Culture); } }
        internal static string JcJobEntityName { get { return ResourceManager.GetString("JcJobEntityName", Culture); } }
        internal static string JcJobEntityOperationSet { get { return ResourceManager.GetString("JcJobEntityOperationSet", Culture); } }
        internal static string JcJobEntityParameter { get { return ResourceManager.GetString("JcJobEntityParameter", Culture); } }
        internal static string MessageFormat { get { return ResourceManager.GetString("MessageFormat", Culture); } }
        internal static string NewEstimateDlgTitle { get { return ResourceManager.GetString("NewEstimateDlgTitle", Culture); } }
        internal static string NewEstimateExists { get { return ResourceManager.GetString("NewEstimateExists", Culture); } }
        internal static string NewEstimateListButton { get { return ResourceManager.GetString("NewEstimateListButton", Culture); } }
        internal static string NewEstimateNameLabel { get { return ResourceManager.GetString("NewEstimateNameLabel", Culture); } }
        internal static string NewExtraDescription { get { return ResourceManager.GetString("NewExtraDescription", Culture); } }
        internal static string NoGridItemSelectedMsg { get { return ResourceManager.GetString("NoGridItemSelectedMsg", Culture); } }
        internal static string NonFixableErrorCaption { get { return ResourceManager.GetString("NonFixableErrorCaption", Culture); } }
        internal static string NonFixableErrorMessage { get { return ResourceManager.GetString("NonFixableErrorMessage", Culture); } }
        internal static string NotApplicable { get { return ResourceManager.GetString("NotApplicable", Culture); } }
        internal static string OKButtonText { get { return ResourceManager.GetString("OKButtonText", Culture); } }
        internal static string PjMessageId { get { return ResourceManager.GetString("PjMessageId", Culture); } }
        internal static string ProgressMessage { get { return ResourceManager.GetString("ProgressMessage", Culture); } }
        internal static string ReportCaption { get { return ResourceManager.GetString("ReportCaption", Culture); } }
        internal static string ReportDescription { get { return ResourceManager.GetString("ReportDescription", Culture); } }
        internal static string ReportName { get { return ResourceManager.GetString("ReportName", Culture); } }
        internal static string SortLevelLocation { get { return ResourceManager.GetString("SortLevelLocation", Culture); } }
        internal static string SortLevelLocationAllRadioTitle { get { return ResourceManager.GetString("SortLevelLocationAllRadioTitle", Culture); } }
        internal static string SortLevelLocationGroupBoxTitle { get { return ResourceManager.GetString("SortLevelLocationGroupBoxTitle", Culture); } }
        internal static string SortLevelLocationSelectedRadioTitle { get { return ResourceManager.GetString("SortLevelLocationSelectedRadioTitle", Culture); } }
        internal static string SortLevelWBSAllRadioTitle { get { return ResourceManager.GetString("SortLevelWBSAllRadioTitle", Culture); } }
        internal static string SortLevelWBSGroupBoxTitle { get { return ResourceManager.GetString("SortLevelWBSGroupBoxTitle", Culture); } }
        internal static string SortLevelWBSSelectedRadioTitle { get { return ResourceManager.GetString("SortLevelWBSSelectedRadioTitle", Culture); } }
    }
}
