// The start program: boots the first scene, then reads one command a line from standard input.
using System;

public static class Program
{
    public static int Main()
    {
        Host.Boot();
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Host.Command(line)) return 0;
        Host.Command("quit");
        return 0;
    }
}
