// Stand-in for STOJobCost.ISTOJobCostDataAccess of the maker's job-cost library: what a job-cost host asks of a data access object.
using System.Xml;

namespace STOJobCost
{
    public interface ISTOJobCostDataAccess
    {
        bool IsJobCostSystemAvailable(out string rstrMessage);
        void SetSetupFields(string strSetupSettings);
        string GetSetupFields();
        void SetSessionFields(string strSessionSettings);
        string GetSessionFields();
        bool ValidateSetupFields(out string rstrMessage);
        bool ValidateSessionFields(out string rstrMessage);
        string GetJobCostData();
        string SetJobCostData(string strData);
        bool IsValidUser(string strCompanyName, string strUserName, string strPassword, out string rstrMessage);
        bool DoesJobExist(string strJobID);
    }
}
