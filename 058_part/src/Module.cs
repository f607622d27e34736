using System.Collections;
using System.Configuration;
using System;

class Module {
    static int Main() {
        return main();
    }

    public static int main()
    {
        Hashtable dict = null;
        IDictionary switches = null;
        IEnumerator en = null;
        // If the section is missing this yields null, and the indexing below throws.
        dict = (Hashtable)ConfigurationSettings.GetConfig("system.diagnostics");
        // Hashtable returns null for an absent key, so Keys then throws.
        switches = (IDictionary)dict["switches"];
        en = switches.Keys.GetEnumerator();
        
        while (en.MoveNext()) {
            Console.WriteLine("switches[{0}] = {1}", en.Current, switches[en.Current]);
        }
        return 0;
    }
}
