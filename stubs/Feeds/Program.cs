// Stand-in for the two data sources that can't be had here: the scoreboard controller (a device) and the
// FIBA LiveStats TV feed (a program). It plays a text file to the scoreboard program on this machine.
//   scoreboard FILE: sends each line of FILE as one UDP record to 127.0.0.1:7001 (ScoreboardService.Port), one a second.
//   fiba FILE: listens on 127.0.0.1:7677, reads the client's parameters line, then sends each line of FILE, CRLF-ended,
//   one every half second.
using System.Net;
using System.Net.Sockets;
using System.Text;

if (args.Length != 2 || args[0] != "scoreboard" && args[0] != "fiba")
{
    Console.Error.WriteLine("usage: Feeds scoreboard|fiba FILE");
    return 1;
}

var lines = File.ReadAllLines(args[1]);
if (args[0] == "scoreboard")
{
    using var udp = new UdpClient();
    foreach (var line in lines)
    {
        var record = Encoding.ASCII.GetBytes(line);
        udp.Send(record, record.Length, "127.0.0.1", 7001);
        Console.WriteLine($"[{line}]");
        Thread.Sleep(1000);
    }
    return 0;
}

var listener = new TcpListener(IPAddress.Loopback, 7677);
listener.Start();
Console.WriteLine("Waiting for the client on 127.0.0.1:7677");
using var client = listener.AcceptTcpClient();
var stream = client.GetStream();
Console.WriteLine(new StreamReader(stream).ReadLine());
foreach (var line in lines)
{
    stream.Write(Encoding.UTF8.GetBytes(line + "\r\n"));
    Console.WriteLine(line.Length > 80 ? line[..80] + "..." : line);
    Thread.Sleep(500);
}
listener.Stop();
return 0;
