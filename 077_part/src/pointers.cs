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

    // Steps an interior pointer to x past its field: the write lands on whatever follows x.
    public unsafe void KillMe() {
        Dump();
        fixed (long* p = &x) {
            p[1] = 0x99;
        }
        Dump();
    }
}

class BadCast {
    private Queue q;

    // The queue holds objects: 99 goes in boxed and must be cast back to int on the way out.
    public int Pop() {
        q = new Queue();
        q.Enqueue(99);
        return (int)q.Dequeue();
    }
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


    // A cast to a type the object is not: "as" gives null, a cast throws.
    static void BadCasts() {
        object o = new BadCast();
        Console.WriteLine("BadCast as BadInteriorPointers: {0}", (o as BadInteriorPointers) == null ? "null" : "not null");
        try {
            BadInteriorPointers b = (BadInteriorPointers)o;
        }
        catch (InvalidCastException e) {
            Console.WriteLine("Bad cast: {0}", e.Message);
        }
    }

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
