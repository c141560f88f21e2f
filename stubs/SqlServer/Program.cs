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

        // started by a program (the tests' host) rather than by a shell: ends when that program is gone,
        // so that no stand-in is left holding the port after a test run
        static void Vigilar()
        {
            int padre = Padre();
            string nombre;
            try { nombre = System.IO.File.ReadAllText("/proc/" + padre + "/comm").Trim(); } catch { return; }
            if (padre <= 1 || nombre == "bash" || nombre == "sh" || nombre == "dash" || nombre == "zsh" || nombre == "timeout" || nombre == "nohup") return;
            new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(1000);
                    if (Padre() != padre) Environment.Exit(0);
                }
            }) { IsBackground = true }.Start();
        }

        static int Padre()
        {
            try
            {
                string st = System.IO.File.ReadAllText("/proc/self/stat");
                return int.Parse(st.Substring(st.LastIndexOf(')') + 2).Split(' ')[1]);
            }
            catch { return -1; }
        }

        [System.Runtime.InteropServices.DllImport("libc", SetLastError = true)]
        static extern int setsockopt(int fd, int nivel, int opcion, ref int valor, int largo);

        static int Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string datos = args.Length > 1 ? args[1] : "datos";
            string esquema = args.Length > 2 ? args[2] : null;
            var oyente = new TcpListener(IPAddress.Loopback, puerto);
            // SO_REUSEADDR only (a restart does not wait for old connections); Mono's ReuseAddress also sets SO_REUSEPORT,
            // which would let a second stand-in listen on the same port and take half of the connections
            int uno = 1;
            setsockopt((int)oyente.Server.Handle, 1 /*SOL_SOCKET*/, 2 /*SO_REUSEADDR*/, ref uno, 4);
            try { oyente.Start(); }
            catch (SocketException ex)
            {
                Console.Error.WriteLine("no se puede escuchar en 127.0.0.1:" + puerto + ": " + ex.Message);
                return 1;
            }
            Vigilar();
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
