// Stand-in for Microsoft SQL Server: a console program that answers the TDS protocol on 127.0.0.1 and runs the
// statements on a SQLite file per database (<folder>/<database>.sqlite), for System.Data.SqlClient under Mono.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Mono.Data.Sqlite;

namespace TdsServer
{
    /// <summary>
    /// TdsServer &lt;port&gt; &lt;folder&gt; [-login &lt;name&gt; &lt;password&gt;] [script.sql ...]: each script builds
    /// &lt;folder&gt;/&lt;script name&gt;.sqlite when that file is missing. Without -login any SQL login is accepted.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: TdsServer <port> <folder> [-login <name> <password>] [script.sql ...]");
                return 2;
            }
            int port = int.Parse(args[0]);
            string folder = Path.GetFullPath(args[1]);
            string login = null, password = null;
            Directory.CreateDirectory(folder);
            for (int i = 2; i < args.Length; i++)
            {
                if (args[i] == "-login" && i + 2 < args.Length)
                {
                    login = args[++i];
                    password = args[++i];
                    continue;
                }
                string database = Path.Combine(folder, Path.GetFileNameWithoutExtension(args[i]) + ".sqlite");
                if (!File.Exists(database))
                    BuildDatabase(database, args[i]);
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1," + port + ", databases in " + folder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                TdsSession session = new TdsSession(client, folder, login, password);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Runs the script on a new SQLite file; a failing script leaves no file.
        /// </summary>
        private static void BuildDatabase(string database, string script)
        {
            try
            {
                using (SqliteConnection connection = new SqliteConnection("Data Source=" + database))
                {
                    connection.Open();
                    using (SqliteCommand command = new SqliteCommand(File.ReadAllText(script), connection))
                        command.ExecuteNonQuery();
                }
                Console.WriteLine("Built " + database + " from " + script);
            }
            catch (Exception ex)
            {
                File.Delete(database);
                Console.Error.WriteLine(script + ": " + ex.Message);
            }
        }
    }
}
