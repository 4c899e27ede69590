using System;
using StandIn;

/// <summary>
/// Does the host's part that Unity would: registers the scenes, loads the first and plays the
/// commands read from standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Load("loader");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                Commands.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetBaseException().Message);
            }
        }
    }
}
