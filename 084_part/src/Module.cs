/*
 * Traces a message to the file Trace2.log from one or two application domains, chosen by the first
 * command-line argument. With "multiple" or "safe", a second domain is created and a
 * DomainTestClass instance is made inside it. That instance is reached through a proxy, and it
 * registers a listener and traces before the default domain does the same. Both domains then
 * target the same file, and "safe" switches both to DomainSafeTextTrace2 listeners.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;

class Module
{
    static int Main() {
        return main();
    }

    [MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint _mainCRTStartup();

    public static int main()
    {
        string str = null;
        Domains domains = Domains.Single;
        ListenerType listenerType = ListenerType.Default;
        string[] args = Environment.GetCommandLineArgs();
        string s = null;
        AppDomain appDomain = null;
        ObjectHandle oh = null;
        DomainTestClass dtc = null;

        str = "Trace2.log";

        // The match ignores case. Any other argument, or none at all, keeps a single domain with
        // the default listener.
        if (args.Length > 1)
        {
            s = args[1].ToLower();
            if (s.Equals("multiple"))
            {
                domains = Domains.Multiple;
            }

            // This is checked after "multiple" and independently of it, so "safe" also turns on
            // the second domain.
            if (s.Equals("safe"))
            {
                domains = Domains.Multiple;
                listenerType = ListenerType.Safe;
            }
        }

        if (domains == Domains.Multiple)
        {
            appDomain = AppDomain.CreateDomain("Second Domain");
            oh = appDomain.CreateInstance(Assembly.GetExecutingAssembly().FullName, "DomainTestClass");
            // DomainTestClass derives from MarshalByRefObject, so Unwrap yields a proxy. The next
            // two calls therefore run inside the second domain, registering its listener and
            // tracing there.
            dtc = (DomainTestClass)oh.Unwrap();
            dtc.AddListener(str, listenerType);
            dtc.TraceMessage();
        }

        try
        {
            // Static Trace state is per domain, so this domain needs its own listener even after
            // the second domain added one for the same file.
            if (listenerType == ListenerType.Safe)
            {
                DomainSafeTextTrace2.CreateAndRegister(str);
            }
            else
            {
                Trace.Listeners.Add(new TextWriterTraceListener(str));
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("Exception thrown tracing message in second AppDomain\n{0}", e.GetType().ToString());
            return 0;
        }

        Console.WriteLine("Traced from {0}", AppDomain.CurrentDomain.FriendlyName);
        Trace.WriteLine("Traced from " + AppDomain.CurrentDomain.FriendlyName);

        return 0;
    }
}

class DomainTestClass : MarshalByRefObject
{
    public void TraceMessage()
    {
        Console.WriteLine("Traced from {0}", AppDomain.CurrentDomain.FriendlyName);
        Trace.WriteLine("Traced from " + AppDomain.CurrentDomain.FriendlyName);
    }

    public void AddListener(string str, ListenerType type)
    {
        if (type == ListenerType.Safe)
        {
            DomainSafeTextTrace2.CreateAndRegister(str);
        }
        else
        {
            Trace.Listeners.Add(new TextWriterTraceListener(str));
        }
    }
}

enum Domains
{
    Single = 0, // Only the sole domain to be traced in
    Multiple    // Multiple domains to be traced in
};

enum ListenerType
{
    Default = 0,  // Use System.Diagnostics.TextWriterTraceListener
    Safe = 1    // Use DomainSafeTextTrace2
};
