// Plays the host's part for the scripts: reads commands from the file named as the argument, or
// from standard input, and runs them on the engine stand-in.
using System;
using System.IO;

var host = new Player.Host(Console.Out);
using TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
host.Run(input);
