using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

/// <summary>
/// A trace listener that the AppDomains of one process share on one file: each write opens the
/// file for appending, shared, under a mutex named after the file, and closes it again.
/// </summary>
class DomainSafeTextTrace2 : TraceListener
{
    string file;
    Mutex mutex;

    DomainSafeTextTrace2(string file)
    {
        this.file = Path.GetFullPath(file);
        mutex = new Mutex(false, "DomainSafeTextTrace2 " + this.file.Replace(Path.DirectorySeparatorChar, '_'));
    }

    public static void CreateAndRegister(string file)
    {
        Trace.Listeners.Add(new DomainSafeTextTrace2(file));
    }

    public override void Write(string message)
    {
        mutex.WaitOne();
        try
        {
            using (StreamWriter sw = new StreamWriter(new FileStream(file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
            {
                sw.Write(message);
            }
        }
        finally
        {
            mutex.ReleaseMutex();
        }
    }

    public override void WriteLine(string message)
    {
        Write(message + Environment.NewLine);
    }
}
