// Stand-in for a label scale on the network: listens on UDP 127.0.0.1:5001, answers the search
// query (0x8004) with its parameters, takes new parameters (0x8005) and a restart (0x8006).
// Usage: mono ScaleStandIn.exe [settings file]   (default: ScaleStandIn.ini beside the program)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ScaleStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string file = args.Length > 0 ? args[0]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScaleStandIn.ini");
            ScaleSettings settings = ScaleSettings.Load(file);
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 5001));
            Console.WriteLine("scale '{0}' listening on udp 127.0.0.1:5001, settings {1}", settings.Name, file);
            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                byte[] frame = udp.Receive(ref from);
                byte[] reply = Protocol.Handle(frame, settings, from.ToString(), Console.Out);
                if (reply != null)
                    udp.Send(reply, reply.Length, from);
            }
        }
    }
}
