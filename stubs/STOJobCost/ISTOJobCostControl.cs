// Stand-in for STOJobCost.ISTOJobCostControl of the maker's job-cost library: a setup control a job-cost host embeds.
namespace STOJobCost
{
    public interface ISTOJobCostControl
    {
        void SetParentInterface(ISTOJobCostControlParent iParentInterface);
        void SetDataAccessInterface(ISTOJobCostDataAccess iDataAccessInterface);
        string GetFields();
        void UpdateUI();
        void SaveFieldsToDataAccess();
        void SetSetupMode(bool bSetupMode);
        void SetReadOnlyMode(bool bReadOnlyMode);
        bool IsDataValid(bool bShowWarning);
    }
}
