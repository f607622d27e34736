using System;

internal class Module
{
    static int Main() {
        // The value returned by main becomes the process exit code, which is 0 whenever main
        // completes.
        return main();
    }

    public static int main()
    {
        System.Collections.IDictionaryEnumerator e;
        System.Resources.ResourceReader r = null;
        System.Reflection.Assembly a = null;
        System.Resources.ResourceManager rm;
        System.IO.Stream s = null;
        r = null;
        e = null;
        string k, v;
        k = v = null;
        rm = null;

        // retrieve the embedded resource and list its contents
        a = System.Reflection.Assembly.GetExecutingAssembly();
        // Returns null when no manifest resource has this exact name, and the ResourceReader
        // constructor then throws.
        s = a.GetManifestResourceStream("data.resources");
        r = new System.Resources.ResourceReader(s);
        Console.WriteLine("data.resources contains:");
        e = r.GetEnumerator();
        while (e.MoveNext())
        {
            k = (string)e.Key ;
            // Both casts throw if any entry's key or value is not a string.
            v = (string)e.Value ;
            Console.WriteLine("{0}={1}", k, v);
        }
        r.Close();
        Console.WriteLine("\nAccess one resource:");
        // Base name "data" resolves to the same "data.resources" resource, so the closed reader
        // does not affect this lookup.
        rm = new System.Resources.ResourceManager("data", a);
        Console.WriteLine(rm.GetString("one"));

        return 0;
    }
}
