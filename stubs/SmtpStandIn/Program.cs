// This is a plain stand-in for a mail server, used because no mail server can be had here: plain SMTP on
// 127.0.0.1 (EHLO/HELO, AUTH LOGIN/PLAIN accepting any user, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT) that
// stores each message it receives, as it came (headers and body), in a file of its own in the mail folder.
//   SmtpStandIn --port 2525 --folder mail
using System.Net;
using System.Net.Sockets;
using System.Text;

int port = 2525;
string folder = "mail";
for (int i = 0; i + 1 < args.Length; i += 2)
{
    switch (args[i])
    {
        case "--port": port = int.Parse(args[i + 1]); break;
        case "--folder": folder = args[i + 1]; break;
        default: Console.Error.WriteLine("usage: SmtpStandIn --port 2525 --folder mail"); return 2;
    }
}
folder = Path.GetFullPath(folder);
Directory.CreateDirectory(folder);

// Binds to the loopback address only, so only clients on the same machine can connect.
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("listening on 127.0.0.1:" + port + ", storing mail in " + folder);
Console.Out.Flush();
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => Session(client, folder)) { IsBackground = true }.Start();
}

static void Session(TcpClient client, string folder)
{
    try
    {
        using (client)
        using (var stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.Latin1);
            var writer = new StreamWriter(stream, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
            writer.WriteLine("220 127.0.0.1 SMTP stand-in ready");
            string from = null;
            var to = new List<string>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string verb = line.Split(' ')[0].ToUpperInvariant();
                string rest = line.Length > verb.Length ? line.Substring(verb.Length + 1) : string.Empty;
                switch (verb)
                {
                    case "EHLO":
                        writer.WriteLine("250-127.0.0.1");
                        writer.WriteLine("250 AUTH LOGIN PLAIN");
                        break;
                    case "HELO":
                        writer.WriteLine("250 127.0.0.1");
                        break;
                    case "AUTH":
                        // Any user and password will do: AUTH LOGIN asks for the two, AUTH PLAIN for one line.
                        string[] auth = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        string mechanism = auth.Length > 0 ? auth[0].ToUpperInvariant() : string.Empty;
                        if (mechanism == "LOGIN")
                        {
                            if (auth.Length < 2)
                            {
                                writer.WriteLine("334 VXNlcm5hbWU6");
                                reader.ReadLine();
                            }
                            writer.WriteLine("334 UGFzc3dvcmQ6");
                            reader.ReadLine();
                            writer.WriteLine("235 Authentication successful");
                        }
                        else if (mechanism == "PLAIN")
                        {
                            if (auth.Length < 2)
                            {
                                writer.WriteLine("334 ");
                                reader.ReadLine();
                            }
                            writer.WriteLine("235 Authentication successful");
                        }
                        else
                        {
                            writer.WriteLine("504 Unrecognized authentication type");
                        }
                        break;
                    case "MAIL":
                        from = rest;
                        to.Clear();
                        writer.WriteLine("250 OK");
                        break;
                    // Any recipient is accepted, even without a prior MAIL, whereas RFC 5321 has a
                    // server reply 503 to RCPT before MAIL.
                    case "RCPT":
                        to.Add(rest);
                        writer.WriteLine("250 OK");
                        break;
                    case "DATA":
                        if (from == null || to.Count == 0)
                        {
                            writer.WriteLine("503 Need MAIL FROM and RCPT TO first");
                            break;
                        }
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        var message = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                        {
                            // Leading dots are removed as SMTP transparency requires; unlike a
                            // real server, nothing is relayed to the recipients.
                            message.Append(line.StartsWith('.') ? line.Substring(1) : line).Append("\r\n");
                        }
                        string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml";
                        File.WriteAllText(Path.Combine(folder, name), message.ToString(), Encoding.Latin1);
                        Console.WriteLine("stored " + name + " (" + from + " -> " + string.Join(", ", to) + ")");
                        Console.Out.Flush();
                        from = null;
                        to.Clear();
                        writer.WriteLine("250 OK stored");
                        break;
                    case "RSET":
                        from = null;
                        to.Clear();
                        writer.WriteLine("250 OK");
                        break;
                    case "NOOP":
                        writer.WriteLine("250 OK");
                        break;
                    case "QUIT":
                        writer.WriteLine("221 Bye");
                        return;
                    default:
                        writer.WriteLine("502 Command not implemented");
                        break;
                }
            }
        }
    }
    catch (IOException)
    {
        // the client went away
    }
}
