// Stand-in for Sage.UI.CommonDialogs.ITSApplicationData of the maker's Sage.UI.CommonDialogs
// library: what the splash and about boxes show of an application.
namespace Sage.UI.CommonDialogs
{
    public interface ITSApplicationData
    {
        string ProductName { get; set; }
        string ProductId { get; set; }
        string SuiteVersion { get; set; }
        string CDVersion { get; set; }
        string ProductVersion { get; set; }
        string CopyrightYears { get; set; }
        int AdditionalCopyrights { get; set; }
        string RegistrationName { get; set; }
        string ActivationCode { get; set; }
        string SystemFolder { get; set; }
        string LicenseRTFPath { get; set; }
        string DataFolderType { get; set; }
    }
}
