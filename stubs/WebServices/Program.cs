// Starts the stand-in web services: WebServices.exe [port] [folder] (8731 and ./stub-data by
// default). The program's URL settings go to http://127.0.0.1:PORT/ws/pelletix.asmx and
// http://127.0.0.1:PORT/ws/logservice.asmx.
using System;
using System.Threading;

static class Program
{
    static void Main(string[] args)
    {
        StubServer server = new StubServer(args.Length > 0 ? int.Parse(args[0]) : 8731, args.Length > 1 ? args[1] : "stub-data");
        server.Start();
        Console.WriteLine("web services at " + server.BaseUrl + "ws/");
        Thread.Sleep(Timeout.Infinite);
    }
}
