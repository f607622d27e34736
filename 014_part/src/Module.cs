/*
 * Registers the program as an event source under the Application log key, copies the command-line
 * arguments into a native table of UTF-16 string pointers, and writes them as one information
 * event. It then frees the strings and the table and removes the source's registry key. The
 * StringArray struct carries the table and its count, and GetCount and GetStrings read them back
 * by raw offsets, so both depend on its field order. Register runs before the event is reported,
 * and Unregister runs after the handle is released.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32;

/// <summary>
/// Sequential layout puts the table pointer at offset 0 and the count right after it, at offset 8
/// in a 64-bit process. GetCount and GetStrings assume exactly this order.
/// </summary>
struct StringArray
{
    public nint strings;
    public int count;
}

unsafe class Module 
{
    static void Main(string[] args)
    {
        // Windows keeps the Application log's key; Mono's registry starts without it.
        Registry.LocalMachine.CreateSubKey(EVENTLOG_APPLICATION).Close();
        Register("014_part", typeof(Module).Assembly.Location);
        StringArray array;
        // One pointer slot is allocated per argument, so three arguments in a 64-bit process ask
        // for 24 bytes.
        ushort** strings = (ushort**)@new((uint)(args.Length * sizeof(ushort*)));
        for (int i = 0; i < args.Length; i++)
            strings[i] = (ushort*)Marshal.StringToHGlobalUni(args[i]);
        array.strings = (nint)strings;
        array.count = args.Length;
        fixed (char* source = "014_part")
        {
            uint log = RegisterEventSourceW(null, (ushort*)source);
            // Event type 4 marks the event as informational. Category and ID are zero and no SID
            // or raw data is passed, so only the argument strings carry content. The count is
            // narrowed to ushort.
            ReportEventW(log, EVENTLOG_TYPE_INFORMATION, 0, 0, null, (ushort)GetCount(&array), 0, GetStrings(&array), null);
            DeregisterEventSource(log);
        }
        for (int i = 0; i < args.Length; i++)
            Marshal.FreeHGlobal((IntPtr)strings[i]);
        // The table is freed only after the strings it points to, because their addresses are read
        // from it.
        delete(strings);
        Unregister("014_part");
    }
    // delcs
    [DllImport("advapi32.dll",SetLastError=true,CharSet=CharSet.Unicode)]
    [SuppressUnmanagedCodeSecurity]
    [return:MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool DeregisterEventSource(uint hEventLog);
    [DllImport("advapi32.dll",SetLastError=true,CharSet=CharSet.Unicode)]
    [SuppressUnmanagedCodeSecurity]
    [return:MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool ReportEventW(uint hEventLog, ushort wType, ushort wCategory, ushort dwEventID, void* lpUserSid, ushort wNumStrings, uint dwDataSize, ushort** lpStrings, void* lpRawData);
    [DllImport("advapi32.dll",SetLastError=true,CharSet=CharSet.Unicode)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint RegisterEventSourceW(ushort* lpUNCServerName, ushort* lpSourceName);
    [DllImport("msvcrt.dll")]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint size);
    [DllImport("msvcrt.dll")]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* ptr);
    [DllImport("msvcrt.dll",CharSet=CharSet.Unicode)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint _mainCRTStartup();
    public static unsafe int GetCount(StringArray* array) {
        // Reads the int after the pointer at offset 0 as the count.
        int count = *(int*)((nint)array+sizeof(nint));
        return count;
    }
    public static unsafe ushort** GetStrings(StringArray* array) {
        // Reads the pointer-sized value at offset 0, which is the table address that Main stored.
        nint strings = *(nint*)array;
        return (ushort**)strings;
    }

public static void Register(string srcName, string srcPath)
{
    RegistryKey appEventlog;
    RegistryKey sourceKey = null;

    var valueOne="EventMessageFile";
    // 1 | 2 | 4 gives 7, telling the viewer that all three event types may appear.
    var TypesSupported = EVENTLOG_TYPE_ERROR | EVENTLOG_TYPE_WARNING | EVENTLOG_TYPE_INFORMATION;

    appEventlog = null;
    Exception error = null;
    try {
        sourceKey = Registry.LocalMachine.OpenSubKey(EVENTLOG_APPLICATION,
            /*writable=*/true);
        if (sourceKey != null) {
            appEventlog = sourceKey.CreateSubKey(srcName);
            if (appEventlog != null) {
                // The viewer loads message text from this file, which here is the program's own
                // assembly path.
                appEventlog.SetValue(valueOne, srcPath);

                /* This is also optional, but also useful. Tell event-Log viewer 
                    what TYPES of events we call (informational, err, warning) */
                int valueThree = TypesSupported;
                appEventlog.SetValue("TypesSupported", valueThree);
                appEventlog.Close();
            }
            sourceKey.Close();
        }
    }
    catch (Exception err) {
        error = err;
        // Failures are printed and not rethrown, so Main goes on to report the event even if
        // registration failed.
        Console.WriteLine(
            "Cannot register the event log message file:\n{0}",
            err.ToString());

    }
    return;
}

    const int EVENTLOG_TYPE_ERROR = 1;
    const int EVENTLOG_TYPE_WARNING = 2;
    const int EVENTLOG_TYPE_INFORMATION = 4;


    const string EVENTLOG_APPLICATION = 
            @"SYSTEM\CurrentControlSet\Services\Eventlog\Application";

    public static void Unregister(string srcName)
    {
        RegistryKey appEventlog = null;

        Exception error = null;
        try {
            appEventlog = Registry.LocalMachine.OpenSubKey(
                EVENTLOG_APPLICATION,
                /*writable=*/true);
            if (appEventlog != null) {
                // DeleteSubKey throws when the source key is missing, and the catch prints that
                // error instead of letting it end the program.
                appEventlog.DeleteSubKey(srcName);
                appEventlog.Close();
            }
        }
        catch (Exception err) {
            error = err;
            Console.WriteLine(
                "Cannot unregister the event log message file:\n{0}",
                err.ToString());
        }
	    return;
    }
}
