using System;
using System.Data;
using System.Configuration;

class Module
{
    static int Main() {
        return main();
    }

    public static int main ()
    {
        ConfigWriter cw = null;
        int RunCount;
        AppSettingsReader settingsReader = null;

        // try reading the current RunCount value
        settingsReader = new AppSettingsReader ();
        // GetValue throws if RunCount is missing or cannot be converted to int, so the settings
        // file must already hold a numeric RunCount entry.
        RunCount = (int) settingsReader.GetValue ("RunCount", typeof (int));
        Console.WriteLine ("got {0}", RunCount);
        RunCount++;
        // now write the new RunCount value
        cw = new ConfigWriter ();
        // The new value only reaches the file through Dispose, which calls Flush; skipping Dispose
        // leaves the change in memory.
        cw.ChangeValue ("RunCount", RunCount.ToString ());
        cw.Dispose ();

        return 0;
    }
        
    public static void DumpTable (DataTable dt, string indent)
    {
        Console.WriteLine ("{0}for table: {1}", indent, dt.TableName);
        Console.WriteLine ("{0}relations:", indent);
        foreach (DataRelation rel in dt.ChildRelations) {
            Console.WriteLine ("{0}relation: {1} table: {2}", indent, rel.RelationName, rel.ChildTable.TableName);
            // Child tables are dumped before this table's rows, each level indented by one more
            // tab; a relation of the table to itself is not dumped again.
            if (rel.ChildTable != dt)
                Module.DumpTable (rel.ChildTable, "\t" + indent);
        }
        Console.WriteLine ("{0}Rows:", indent);
        foreach (DataRow dr in dt.Rows) {
            foreach (DataColumn dc in dt.Columns) {
                Console.WriteLine ("{0}\t{1}={2}", indent, dc.ColumnName, dr [dc.ColumnName]);
            }
        }

    }
}
