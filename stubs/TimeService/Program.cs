// Runs the time service stand-in on 127.0.0.1; the port is the argument (8088 if none).
using System;
using System.Threading;

int port = TimeService.TimeServer.Start(args.Length > 0 ? int.Parse(args[0]) : 8088);
Console.WriteLine("time service on 127.0.0.1:" + port);
Thread.Sleep(Timeout.Infinite);
