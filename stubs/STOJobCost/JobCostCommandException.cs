// Stand-in for STOJobCost.JobCostCommandException of the maker's job-cost library: an error with its severity.
namespace STOJobCost
{
    public class JobCostCommandException : JobCostException
    {
        public string m_strSeverity;

        public JobCostCommandException(string strSeverity, string strMessage) : base(strMessage)
        {
            m_strSeverity = strSeverity;
        }
    }
}
