// Part of the ad-service stand-ins: each shown or destroyed ad prints one line and is recorded
// here, for a test to read.
using System;
using System.Collections.Generic;

public static class AdRecord
{
    public static readonly List<string> events = new List<string>();

    internal static void add(string line)
    {
        Console.WriteLine(line);
        events.Add(line);
    }
}
