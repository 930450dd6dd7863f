// Stand-in for the installed backup and recovery console, which the plug-in starts: it only shows
// that it was started, on its output and, when ZENBEVEL_CONSOLE_LOG names a file, in that file.
using System;
using System.Diagnostics;
using System.IO;

static class Program
{
    static void Main()
    {
        string line = "Console stand-in started, process " + Process.GetCurrentProcess().Id;
        Console.WriteLine(line);
        string log = Environment.GetEnvironmentVariable("ZENBEVEL_CONSOLE_LOG");
        if (!string.IsNullOrEmpty(log))
        {
            File.AppendAllText(log, line + Environment.NewLine);
        }
    }
}
