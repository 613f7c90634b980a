// Starts the example host: one event a line from standard input, each answered with a status line.
using System;

GameHost host = new GameHost();
Console.WriteLine(host.Status());
for (string sLine = Console.ReadLine(); sLine != null; sLine = Console.ReadLine())
{
    if (sLine.Trim().Length > 0) Console.WriteLine(host.Handle(sLine));
}
