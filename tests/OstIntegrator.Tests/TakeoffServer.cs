using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OstIntegrator.Tests
{
    /// <summary>
    /// The stand-in SQL Server on a free loopback port, holding the sample database, a metric copy
    /// (Metric) and a copy that tests may change (Scratch). The takeoff application's stand-in logs in
    /// with the same SQL login.
    /// </summary>
    public sealed class TakeoffServer : IDisposable
    {
        public const string Login = "ost", Password = "takeoff";
        private readonly Process m_process;

        public int Port { get; }

        public TakeoffServer()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData", "SampleTakeoff.sql");
            File.WriteAllText(Path.Combine(folder, "Metric.sql"), File.ReadAllText(sample) + "UPDATE Settings SET MeasureBase = 1;");
            File.Copy(sample, Path.Combine(folder, "Scratch.sql"));

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var started = new ManualResetEventSlim();
            m_process = new Process();
            m_process.StartInfo = new ProcessStartInfo("mono",
                $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TdsServer.exe")}\" {Port} \"{folder}\" -login {Login} {Password} \"{sample}\" \"{folder}/Metric.sql\" \"{folder}/Scratch.sql\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
            m_process.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("Listening")) started.Set(); };
            m_process.Start();
            m_process.BeginOutputReadLine();
            Assert.True(started.Wait(20000), "The stand-in SQL Server did not start.");
            Environment.SetEnvironmentVariable("OST_SQL_LOGIN", Login);
            Environment.SetEnvironmentVariable("OST_SQL_PASSWORD", Password);
        }

        /// <summary>
        /// The database's path as the program keys it: SERVER\DATABASE upper-cased.
        /// </summary>
        public string PathOf(string database) => ("127.0.0.1," + Port + "\\" + database).ToUpperInvariant();

        public void Dispose()
        {
            m_process.Kill();
            m_process.Dispose();
        }
    }

    [CollectionDefinition("Takeoff")]
    public class TakeoffCollection : ICollectionFixture<TakeoffServer>
    {
    }
}
