/*
 * Prints reflection data about the Log type, the platform's default marshaling character size in
 * bytes, and the host of a parsed URI, then returns 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

using NORRADOR.Diagnostics;
class Module

{
    static int Main() {
        // Main forwards to main so its result becomes the process exit code.
        return main();
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig |
    MethodImplOptions.Unmanaged)]
    public static extern uint _mainCRTStartup();

    public static int main()
    {
        Type t = null;
        Uri u = null;

        t = typeof(NORRADOR.Diagnostics.Log);
        // ToString on a Type gives the namespace-qualified name, here NORRADOR.Diagnostics.Log.
        Console.WriteLine("Full name of the class: {0}", t.ToString());
        Console.WriteLine("Namespace: {0}", t.Namespace);
        // Name omits the namespace, giving just Log.
        Console.WriteLine("Class name: {0}", t.Name);

        int sysDefCharSize = Marshal.SystemDefaultCharSize;
        Console.WriteLine("Using the alias");
        Console.WriteLine("characters on this system are {0} bytes", sysDefCharSize);

        u = new Uri("http://www.microsoft.com");
        // Host strips the scheme, leaving only the domain name.
        Console.WriteLine("The host is {0}", u.Host);

        return 0;
    }
}
