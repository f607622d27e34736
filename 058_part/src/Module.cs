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
        // From .NET 2.0 on the section is a SystemDiagnosticsSection: read its XML into the Hashtable the 1.x handler made.
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml(((ConfigurationSection)ConfigurationSettings.GetConfig("system.diagnostics")).SectionInformation.GetRawXml());
        dict = (Hashtable)new System.Diagnostics.DiagnosticsConfigurationHandler().Create(null, null, doc.DocumentElement);
        // Hashtable returns null for an absent key, so Keys then throws.
        switches = (IDictionary)dict["switches"];
        en = switches.Keys.GetEnumerator();
        
        while (en.MoveNext()) {
            Console.WriteLine("switches[{0}] = {1}", en.Current, switches[en.Current]);
        }
        return 0;
    }
}
