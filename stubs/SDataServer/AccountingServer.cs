// Stand-in for the SData accounting server. The data file holds <SData><Company Name="..."> with
// Job, StandardCostCode, StandardCategory and JobCostContractItem elements whose attributes are the
// payload's fields. GET /sdata/{service}/{version}/{company}/{resource} answers an Atom feed;
// POST .../JobCostContractItems/$batch takes contract items, answering a diagnosis per refused item.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace SDataServer
{
    public class AccountingServer : IDisposable
    {
        static readonly XNamespace m_nsAtom = "http://www.w3.org/2005/Atom";
        static readonly XNamespace m_nsSData = "http://schemas.sage.com/sdata/2008/1";

        private string m_strDataFile;
        private XDocument m_xdData;
        private HttpListener m_listener;

        public AccountingServer(string strDataFile)
        {
            m_strDataFile = strDataFile;
            m_xdData = XDocument.Load(strDataFile);
        }

        public void Start(int nPort)
        {
            m_listener = new HttpListener();
            m_listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", nPort));
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (m_listener != null)
                m_listener.Close();
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_listener.GetContext(); }
                catch (Exception) { return; }
                int nStatus = 200;
                string strBody;
                try
                {
                    lock (m_xdData)
                        strBody = Answer(context.Request, ref nStatus);
                }
                catch (Exception ex)
                {
                    nStatus = 500;
                    strBody = ex.Message;
                }
                byte[] body = Encoding.UTF8.GetBytes(strBody);
                context.Response.StatusCode = nStatus;
                context.Response.ContentType = nStatus == 200 ? "application/atom+xml" : "text/plain";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private string Answer(HttpListenerRequest request, ref int nStatus)
        {
            // sdata / service / version / dataset / resource [/ $batch]
            string[] saParts = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (saParts.Length < 5 || saParts[0] != "sdata")
            {
                nStatus = 404;
                return "No such resource: " + request.Url.AbsolutePath;
            }
            string strResource = saParts[4];
            if (strResource == "Companies" && request.HttpMethod == "GET")
                return Feed(m_xdData.Root.Elements("Company").Select(c => new XElement(m_nsAtom + "entry", Payload(c))));

            XElement company = m_xdData.Root.Elements("Company").FirstOrDefault(c => (string)c.Attribute("Name") == saParts[3]);
            if (company == null)
            {
                nStatus = 404;
                return string.Format("Company '{0}' does not exist.", saParts[3]);
            }
            string strElement = strResource.EndsWith("ies") ? strResource.Substring(0, strResource.Length - 3) + "y" : strResource.TrimEnd('s');
            if (request.HttpMethod == "GET")
                return Feed(company.Elements(strElement).Select(e => new XElement(m_nsAtom + "entry", Payload(e))));
            if (request.HttpMethod == "POST" && strResource == "JobCostContractItems" && saParts.Length == 6 && saParts[5] == "$batch")
            {
                XDocument xdPosted;
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    xdPosted = XDocument.Load(reader);
                return PostContractItems(company, xdPosted);
            }
            nStatus = 405;
            return request.HttpMethod + " is not taken by " + strResource;
        }

        private static string Feed(object entries)
        {
            return new XDocument(new XElement(m_nsAtom + "feed", new XAttribute(XNamespace.Xmlns + "sdata", m_nsSData), entries)).ToString();
        }

        private static XElement Payload(XElement record)
        {
            return new XElement(m_nsSData + "payload", record.Attributes().Select(a => new XElement(a.Name.LocalName, a.Value)));
        }

        /// <summary>Adds or changes each item, the amounts of items of one contract, line and job in a batch
        /// summed into one; refuses an item of an unknown job or contract, without a line
        /// number or a numeric amount, or one that would change an approved item.</summary>
        private string PostContractItems(XElement company, XDocument xdPosted)
        {
            XElement feed = new XElement(m_nsAtom + "feed", new XAttribute(XNamespace.Xmlns + "sdata", m_nsSData));
            bool bChanged = false;
            var sums = new Dictionary<XElement, decimal>();
            foreach (XElement entry in xdPosted.Root.Elements(m_nsAtom + "entry"))
            {
                XElement payload = entry.Element(m_nsSData + "payload");
                Func<string, string> field = name => (string)payload.Element(name) ?? "";
                string strContract = field("ContractID"), strLine = field("LineNumber"), strJob = field("JobCode");
                decimal dAmount = 0;
                XElement existing = company.Elements("JobCostContractItem").FirstOrDefault(i => (string)i.Attribute("ContractID") == strContract
                    && (string)i.Attribute("LineNumber") == strLine && (string)i.Attribute("JobCode") == strJob);
                string strError = null;
                if (!IsJob(company, strContract))
                    strError = string.Format("Contract '{0}' does not exist.", strContract);
                else if (!IsJob(company, strJob))
                    strError = string.Format("Job '{0}' does not exist.", strJob);
                else if (strLine == "")
                    strError = string.Format("A contract item of contract '{0}' has no line number.", strContract);
                else if (!decimal.TryParse(field("Amount"), NumberStyles.Number, CultureInfo.InvariantCulture, out dAmount))
                    strError = string.Format("Contract item '{0}' has no valid amount '{1}'.", strLine, field("Amount"));
                else if (existing != null && (string)existing.Attribute("Status") == "Approved")
                    strError = string.Format("Contract item '{0}' of contract '{1}' is approved and cannot be changed.", strLine, strContract);

                XElement answer = new XElement(m_nsAtom + "entry", new XElement(payload));
                if (strError != null)
                {
                    answer.Add(new XElement(m_nsSData + "diagnosis", strError));
                }
                else
                {
                    if (existing == null)
                    {
                        existing = new XElement("JobCostContractItem", new XAttribute("Status", "Unapproved"));
                        company.Add(existing);
                    }
                    foreach (XElement value in payload.Elements().Where(e => e.Name.LocalName != "Status"))
                        existing.SetAttributeValue(value.Name.LocalName, value.Value);
                    decimal dSum;
                    sums[existing] = dAmount = sums.TryGetValue(existing, out dSum) ? dSum + dAmount : dAmount;
                    existing.SetAttributeValue("Amount", dAmount.ToString(CultureInfo.InvariantCulture));
                    bChanged = true;
                }
                feed.Add(answer);
            }
            if (bChanged)
                m_xdData.Save(m_strDataFile);
            return new XDocument(feed).ToString();
        }

        private static bool IsJob(XElement company, string strJobID)
        {
            return company.Elements("Job").Any(j => (string)j.Attribute("ID") == strJobID);
        }
    }
}
