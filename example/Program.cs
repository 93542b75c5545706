using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Start: dotnet run --project example -- PREFSFILE [--online] [--no-fill], then commands, one a
/// line, on standard input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = args.FirstOrDefault(a => !a.StartsWith("--"));
        Host host = new Host(prefs, args.Contains("--online"), args.Contains("--no-fill"));
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            host.Do(line);
        }
    }
}
