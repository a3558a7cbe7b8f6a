using System;

/// <summary>
/// Builds the scene, then runs one command a line from standard input until it ends.
/// </summary>
public static class Program {
    public static void Main()
    {
        Host host = new Host();
        Console.WriteLine(host.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
                continue;
            try
            {
                Console.WriteLine(host.Run(line));
            }
            catch (Exception e)
            {
                // As Unity does, an error is printed and the loop goes on.
                Console.WriteLine("error in '" + line + "': " + e.Message);
            }
        }
    }
}
