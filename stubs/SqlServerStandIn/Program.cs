// This is a plain stand-in for SQL Server, used because SQL Server cannot be had here:
// a small TDS server on 127.0.0.1 that hands the site's T-SQL, translated, to a SQLite database.
using System.Net;
using System.Net.Sockets;

int port = 14330;
string dbPath = null;
var schemaFiles = new List<string>();
for (int i = 0; i + 1 < args.Length; i += 2)
{
    switch (args[i])
    {
        case "--port": port = int.Parse(args[i + 1]); break;
        case "--database": dbPath = args[i + 1]; break;
        case "--schema": schemaFiles.Add(args[i + 1]); break;
        default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
    }
}
if (dbPath == null)
{
    Console.Error.WriteLine("usage: SqlServerStandIn --port 14330 --database shop.db [--schema schema.sql ...]");
    return 2;
}

Engine engine;
try { engine = Engine.Open(Path.GetFullPath(dbPath), schemaFiles); }
catch (Exception e) { Console.Error.WriteLine("cannot open the database: " + e.Message); return 1; }

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("listening on 127.0.0.1:" + port);
Console.Out.Flush();
while (true)
{
    var socket = listener.AcceptSocket();
    socket.NoDelay = true;
    new Thread(() => new TdsSession(socket, engine).Run()) { IsBackground = true }.Start();
}
