using System;

class Module
{
    static int Main() {
        return main();
    }

    public static int main()
    {
        // Reads the trace configuration now: on Mono that loads assemblies, and a first Trace call in
        // the handler would re-enter it and fail.
        System.Diagnostics.Trace.Refresh();
        // Subscribe before loading, or the drawing library's load goes unreported.
        AppDomain.CurrentDomain.AssemblyLoad += App.AssemblyLoaded;
        AppDomain.CurrentDomain.CreateInstanceFrom(
            System.IO.Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "System.Drawing.dll"),
            "System.Drawing.Point");
        return 0;
    }
}
