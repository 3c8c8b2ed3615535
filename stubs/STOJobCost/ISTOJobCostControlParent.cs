// Stand-in for STOJobCost.ISTOJobCostControlParent of the maker's job-cost library: the host told of edits in a setup control.
namespace STOJobCost
{
    public interface ISTOJobCostControlParent
    {
        void DataChanged(bool bSetupFieldsChanged, bool bInvalidatesJobCostData);
    }
}
