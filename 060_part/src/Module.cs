using System;

class Module
{
    static int Main() {
        return main();
    }

    public static int main()
    {
        // Subscribe before loading, or the drawing library's load goes unreported.
        AppDomain.CurrentDomain.AssemblyLoad += App.AssemblyLoaded;
        AppDomain.CurrentDomain.CreateInstanceFrom(
            System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory() + "system.drawing.dll",
            "System.Drawing.Point");
        return 0;
    }
}
