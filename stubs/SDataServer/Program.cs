// Starts the stand-in SData accounting server: SDataServer.exe <port> [dataFile]
// (dataFile defaults to SampleData.xml beside the program). It listens on 127.0.0.1 until Enter.
using System;
using System.IO;

namespace SDataServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int nPort;
            if (args.Length < 1 || !int.TryParse(args[0], out nPort))
            {
                Console.Error.WriteLine("usage: SDataServer.exe <port> [dataFile]");
                return 2;
            }
            string strDataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData.xml");
            using (AccountingServer server = new AccountingServer(strDataFile))
            {
                server.Start(nPort);
                Console.WriteLine("SData server on http://127.0.0.1:{0}/sdata serving {1}; Enter stops it.", nPort, strDataFile);
                if (Console.ReadLine() == null)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            return 0;
        }
    }
}
