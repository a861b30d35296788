// The host's part: what Unity's player does. Builds scene N (default 1, the loader), then reads
// one command a line from standard input and prints the state after each.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? int.Parse(args[0]) : 1);
        Console.WriteLine(Host.State());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0) Console.WriteLine(Host.Run(line));
        }
    }
}
