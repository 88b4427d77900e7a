// Stand-in for SQL Server (not the real product): the console program that starts the TDS server.
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        /// <summary>
        /// --port N (default 14330), --db FILE (default renrilia.db), --script FILE (run when the database file is new).
        /// </summary>
        public static void Main(string[] args)
        {
            int port = 14330;
            string db = "renrilia.db", script = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--db": db = args[i + 1]; break;
                    case "--script": script = args[i + 1]; break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
            using (TdsServer server = new TdsServer(port, db, script))
            {
                server.Start();
                Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + ", database " + db);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
