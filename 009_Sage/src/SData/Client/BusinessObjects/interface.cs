/*
 * Adds error reporting to web service object collections, and defines a postable collection of
 * contract items with a factory for it. ThrowErrorResponses gathers the children's non-empty error
 * messages and throws them as one JobCostException.
 */
using System;
using System.Collections.Generic;

namespace Sage.SData.Client.BusinessObjects
{
    public class ExtendedWebServiceObjectCollection<Type> : WebServiceObjectCollection<Type> where Type : WebServiceObject
    {
        protected ExtendedWebServiceObjectCollection()
        {
        }

        private List<string> GetErrorsInResponse()
        {
            List<string> lsErrors = new List<string>();
            foreach (WebServiceObject child in this)
            {
                if (child.ErrorMessage != String.Empty)
                {
                    lsErrors.Add(child.ErrorMessage);
                }
            }

            return lsErrors;
        }

        /// <summary>
        /// Messages are joined with newlines, and only repeats that sit next to each other are
        /// dropped. For example, "A","A","B","A" becomes "A\nB\nA". bStart keeps the text from
        /// opening with a newline.
        /// </summary>
        public void ThrowErrorResponses()
        {
            List<string> lsErrors = GetErrorsInResponse();

            if (lsErrors.Count > 0)
            {
                bool bStart = true;
                string strMessage = "";
                string strLastMessage = "";

                foreach (string strChildError in lsErrors)
                {
                    if (strChildError != strLastMessage)
                    {
                        if (!bStart)
                        {
                            strMessage += "\n";
                        }

                        strMessage += strChildError;

                        strLastMessage = strChildError;
                    }

                    bStart = false;
                }

                // Throws only when at least one child reported an error; otherwise the method
                // returns without doing anything.
                throw new STOJobCost.JobCostException(strMessage);
            }
        }
    }
    public class JobCostContractItemCollection : ExtendedWebServiceObjectCollection<JobCostContractItem>, IWebServicePost
    {
        public JobCostContractItemCollection()
        {
        }

        #region IWebServicePost Members
        /// <summary>
        /// Hides the base Post and forwards to it unchanged, returning its result.
        /// </summary>
        public new bool Post(ISDataConnection connection)
        {
            return base.Post(connection);
        }
        #endregion
    }

    public class JobCostContractItemCollectionFactory : WebServiceBaseCollectionFactory<JobCostContractItemCollection>
    {
        protected JobCostContractItemCollectionFactory()
        {
        }

        /// <summary>
        /// Each read creates a new factory instance and hides the base class's static Factory.
        /// </summary>
        static new public JobCostContractItemCollectionFactory Factory
        {
            get
            {
                return new JobCostContractItemCollectionFactory();
            }
        }
    }
}
