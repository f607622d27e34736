using System;
using System.Collections;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

class BadInteriorPointers {
    private long x;
    private long y;
    private string s;

    public BadInteriorPointers() {
        // These fixed values make Dump print "1 2 Test".
        x = 0x1;
        y = 0x2;
        s = "Test";
    }
    
    public void Dump() {
        Console.WriteLine("{0} {1} {2}", x, y, s);
    }
}

class BadCast {
    private Queue q;
}

partial class Module {
    static int Main() {
        return main();
    }


    /// <summary>
    /// The Unmanaged flag means this extern's body is native code, and PreserveSig returns the raw
    /// UInt32 result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public static extern UInt32 _mainCRTStartup();


    public static Int32 main() {
        BadInteriorPointers y;
        BadCast x = null;
        y = null;

        BadCasts();

        x = new BadCast();
        int r = x.Pop();
        Console.WriteLine("this should be 99: {0}", r); 

        y = new BadInteriorPointers();
        try {
            // Any exception thrown by KillMe is swallowed, so main always returns 0 once it gets
            // here.
            y.KillMe();
        }
        catch (Exception) {
        }
        return 0;
    }
}
