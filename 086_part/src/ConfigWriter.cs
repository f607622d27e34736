using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Resources;

/// <summary>
/// Rewrites the whole settings file through a DataSet whose schema is inferred from that file, so
/// only what the inferred schema holds survives the write.
/// </summary>
internal class ConfigWriter : IDisposable {
    // simple class to make rewriting the appSettings section easier
    public DataSet data;
    public bool bChanged;

    public ConfigWriter() {
        // create a DataSet
        data = new DataSet ();
        // infer the schema from the configuration file
        data.ReadXml (AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, XmlReadMode.InferSchema);
        bChanged = false;
    }

    public void ChangeValue (string name, string value)
    {
        DataRelation dr = null;
        DataTable appSettingsTable = null;
        DataTable addRows = null;
        IEnumerator rowEnumerator = null;
        DataRow ar=null;
        string key_text;
        bool found;
		
        if (null == data) {
            throw new ObjectDisposedException ("data", "Dataset object is disposed");
        }
        // get the appSettings table
        appSettingsTable = data.Tables ["appSettings"];
        if (null != appSettingsTable) {
            // find the relation to get the add table
            dr = appSettingsTable.ChildRelations ["appSettings_add"];
            if (null != dr) {
                // get the <add> table
                addRows = dr.ChildTable;
                // find the row with a key/name = (name)
                rowEnumerator = addRows.Rows.GetEnumerator ();
                found = false;
                while (rowEnumerator.MoveNext ()) {
                    ar = (DataRow)rowEnumerator.Current;
                    // The cast throws if a matching row has a null key; only the first row whose
                    // key equals name exactly (case-sensitive) is changed.
                    key_text = (string)ar ["key"];
                    if (key_text.Equals (name)) {
                        // replace the value
                        ar ["value"] = value;
                        bChanged = true;
                        found = true;
                        break;
                    }
                }
                // A missing key is an error rather than an insert; only existing entries can be
                // changed.
                if (!found) {
                    throw new ArgumentException ("Cannot find " + name);
                }
            } else {
                throw new ConfigurationException ("cannot find <add> section");
            }				

        } else {
            throw new ConfigurationException ("cannot find <appSettings> section");
        }
    }

    public void Flush()
    {
        if (null == data) {
            throw new ObjectDisposedException ("data", "Dataset object is disposed");
        }
        // The file is written only after a successful ChangeValue, so disposing an unchanged
        // writer leaves it untouched.
        if (bChanged) {
            // save the current settings
            data.AcceptChanges ();
            data.WriteXml (AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        }
    }

    #region IDisposable Members

    public virtual void Dispose()
    {
        // flush
        Flush ();
        // dispose of the dataset
        if (null != data) {
            data.Dispose ();
        }
        // Nulling data makes later ChangeValue or Flush calls throw ObjectDisposedException; a
        // second Dispose fails the same way inside Flush.
        data = null;
    }

    #endregion
}
