// Stand-in for STOJobCost.JobCostException of the maker's job-cost library: an error of the job-cost link.
using System;

namespace STOJobCost
{
    public class JobCostException : Exception
    {
        public JobCostException(string strMessage) : base(strMessage) { }
    }
}
