// The program: opens the splash scene (or, with the argument "menus", the sharing SDK's example
// menus), then runs one typed command a line until "quit" or the end of input.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Player.Start(args.Length > 0 ? args[0] : null);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string output = Player.Run(line);
            if (output.Length > 0) Console.Write(output);
        }
    }
}
