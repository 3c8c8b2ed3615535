/*
 * Starts an accounting server on a free loopback port over a new temporary copy of Data and gives
 * its address as host:port. Each instance owns its own file, so changes one test makes never reach
 * the next; Dispose stops the server and deletes the file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SDataServer;
using Xunit;

// The SData session settings are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sage.Tests
{
    /// <summary>The stand-in SData server on a free loopback port over a fresh copy of test data.</summary>
    sealed class TestServer : IDisposable
    {
        /// <summary>
        /// Two companies: the first with two jobs, one cost code, two categories and a contract
        /// item, the second empty; the counts and descriptions the tests expect come from here.
        /// </summary>
        const string Data = @"<SData>
  <Company Name='Acme'>
    <Job ID='1001' /><Job ID='1002' />
    <StandardCostCode CostCodeID='1' CostCode='03-300' Description='Concrete' />
    <StandardCategory ID='1' Description='Labor' /><StandardCategory ID='2' Description='Material' />
    <JobCostContractItem Status='Approved' ContractID='1001' LineNumber='010' JobCode='1001' PrintSequenceNumber='0' LineDescription='Mobilization' Amount='5000' ContractDate='2024-01-15' />
  </Company>
  <Company Name='Other' />
</SData>";

        readonly AccountingServer m_server;

        public TestServer()
        {
            // GetTempFileName creates an empty file, which Data then overwrites.
            DataFile = Path.GetTempFileName();
            File.WriteAllText(DataFile, Data);
            // Binding to port 0 lets the system pick a free port, which is released again before
            // the server binds it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_server = new AccountingServer(DataFile);
            m_server.Start(nPort);
            // Host and port are joined with a colon, unlike the comma form SQL Server takes.
            ServerName = "127.0.0.1:" + nPort;
        }

        public string ServerName { get; private set; }
        public string DataFile { get; private set; }

        /// <summary>A loopback port nothing listens on.</summary>
        public static string DeadServerName
        {
            get
            {
                // Same port-0 probe as the constructor; each read picks a newly chosen port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                return "127.0.0.1:" + nPort;
            }
        }

        public void Dispose()
        {
            // Stops the server before its data file is deleted.
            m_server.Dispose();
            File.Delete(DataFile);
        }
    }
}
