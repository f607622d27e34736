/*
 * Handles assembly-load events by writing each loaded assembly's full name to the trace listeners
 * and the console.
 */
using System.Diagnostics;
using System;

class App
{
    public static void AssemblyLoaded(object sender, AssemblyLoadEventArgs args)
    {
        Trace.WriteLine(string.Format("Loaded {0}", args.LoadedAssembly.FullName));
        Console.WriteLine("Loaded {0}", args.LoadedAssembly.FullName);
    }
}
