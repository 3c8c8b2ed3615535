/*
 * Reads companies, jobs, standard cost codes and standard categories from the SData server named
 * in the static Settings, and renders each set as a one-line JobCostData XML string. Each public
 * getter hands a factory call to Read, which turns SData and URI errors into JobCostException, and
 * then passes the collection and an element builder to ToXML. Settings is a single static object,
 * so every session and every EstimatingSDataConnection made later reads the same server and
 * company. These must therefore be set before any read. IsJobCostSystemAvailable checks
 * availability by fetching the company list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Sage.SData.Client;
using Sage.SData.Client.BusinessObjects;
using STOJobCost;

namespace Sage.Applications.SDataIntegration
{
    /// <summary>
    /// Reads the company data from the SData server of Settings as JobCostData XML. A failed request
    /// becomes a JobCostException.
    /// </summary>
    public class SDataSession
    {
        /// <summary>
        /// The server and company every session and connection uses.
        /// </summary>
        public class SessionSettings
        {
            public string ServerName { get; set; }
            public string CompanyName { get; set; }
        }

        /// <summary>
        /// Shared by every instance, so changing a property here affects all later requests.
        /// </summary>
        private static SessionSettings m_ssSettings = new SessionSettings();

        public static SessionSettings Settings
        {
            get { return m_ssSettings; }
        }

        /// <summary>
        /// Returns false with the exception text when reading companies ends in JobCostException.
        /// Other exception types are not caught here and reach the caller.
        /// </summary>
        public bool IsJobCostSystemAvailable(out string rstrMessage)
        {
            try
            {
                GetCompaniesAsXML();
            }
            catch (JobCostException ex)
            {
                rstrMessage = ex.Message;
                return false;
            }

            rstrMessage = Strings.OK;
            return true;
        }

        /// <summary>&lt;JobCostData&gt;&lt;Companies&gt;&lt;Company Name=""/&gt;...</summary>
        public string GetCompaniesAsXML()
        {
            CompanyCollection cc = Read(() => CompanyCollectionFactory.Factory.CreateNew(new EstimatingSDataConnection<Company>()));
            // A null name becomes an empty attribute, because XAttribute does not accept a null
            // value. The same guard is used in the other getters.
            return ToXML("Companies", cc, c => new XElement("Company", new XAttribute("Name", c.Name ?? "")));
        }

        /// <summary>&lt;JobCostData&gt;&lt;Jobs&gt;&lt;Job ID=""/&gt;...</summary>
        public string GetJobsAsXML()
        {
            var jc = Read(() => WebServiceBaseCollectionFactory<WebServiceObjectCollection<Job>>.Factory.CreateNew(new EstimatingSDataConnection<Job>()));
            return ToXML("Jobs", jc, j => new XElement("Job", new XAttribute("ID", j.ID ?? "")));
        }

        /// <summary>&lt;JobCostData&gt;&lt;Phases&gt;&lt;Phase Name="" ID="" Description=""/&gt;...</summary>
        public string GetStandardCostCodesAsXML()
        {
            var scc = Read(() => WebServiceBaseCollectionFactory<WebServiceObjectCollection<StandardCostCode>>.Factory.CreateNew(new EstimatingSDataConnection<StandardCostCode>()));
            return ToXML("Phases", scc, c => new XElement("Phase", new XAttribute("Name", c.CostCode ?? ""), new XAttribute("ID", c.CostCodeID ?? ""),
                new XAttribute("Description", c.Description ?? "")));
        }

        /// <summary>&lt;JobCostData&gt;&lt;Categories&gt;&lt;Category ID="" Description=""/&gt;...</summary>
        public string GetStandardCategoriesAsXML()
        {
            StandardCategoryCollection scc = Read(() => StandardCategoryCollectionFactory.Factory.CreateNew(new EstimatingSDataConnection<StandardCategory>()));
            return ToXML("Categories", scc, c => new XElement("Category", new XAttribute("ID", c.ID ?? ""), new XAttribute("Description", c.Description ?? "")));
        }

        /// <summary>
        /// Runs the read. SDataException is rethrown as JobCostException with the same message.
        /// UriFormatException gets a message that names Settings.ServerName. Other exceptions pass
        /// through unchanged.
        /// </summary>
        private static T Read<T>(Func<T> fnRead)
        {
            try
            {
                return fnRead();
            }
            catch (SDataException ex)
            {
                throw new JobCostException(ex.Message);
            }
            catch (UriFormatException)
            {
                throw new JobCostException(string.Format("'{0}' is no valid server name.", Settings.ServerName));
            }
        }

        private static string ToXML<T>(string strListName, IEnumerable<T> items, Func<T, XElement> fnElement)
        {
            XElement list = new XElement(strListName);
            foreach (T item in items)
                list.Add(fnElement(item));
            // An empty collection still yields a wrapper, for example <JobCostData><Jobs
            // /></JobCostData>. DisableFormatting keeps the result on one line.
            return new XElement("JobCostData", list).ToString(SaveOptions.DisableFormatting);
        }
    }
}
