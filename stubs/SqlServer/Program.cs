// Stand-in for Microsoft SQL Server (the program's database server): a TDS 7.4 server for Mono's System.Data.SqlClient,
// keeping each database as <datadir>/<dbname>.db (SQLite). A new database gets the schema file run on it.
// Usage: mono SqlServer.exe <port> <datadir> <schema.sql>   (prints "listo" once listening; engine errors go to stderr;
// TDS_TRAZA=1 in the environment also writes every SQLite statement it runs to stderr)
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
    static class Program
    {
        public static bool Traza = Environment.GetEnvironmentVariable("TDS_TRAZA") == "1";

        static int Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string datos = args.Length > 1 ? args[1] : "datos";
            string esquema = args.Length > 2 ? args[2] : null;
            var oyente = new TcpListener(IPAddress.Loopback, puerto);
            oyente.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            oyente.Start();
            Console.WriteLine("listo");
            Console.Out.Flush();
            while (true)
            {
                TcpClient cliente = oyente.AcceptTcpClient();
                var sesion = new Sesion(cliente, datos, esquema);
                var hilo = new Thread(sesion.Atender) { IsBackground = true };
                hilo.Start();
            }
        }
    }
}
