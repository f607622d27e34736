/*
 * Main creates a Container in a using block and returns 0. The Container's constructor builds two
 * MyResourceHolder objects, each taking a handle from Module.ObtainNativeResource. Leaving the
 * block calls Container.Dispose, which disposes both holders in order, and every step logs a line
 * to the console.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
unsafe partial class Module
{
    static int Main() {
        return main();
    }

    public static int main()
    {
        // The block is empty, but leaving it still calls Container.Dispose.
        using (Container C = new Container())
        {
        }
        return 0;
    }
    
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern UInt32 _mainCRTStartup();
}
unsafe class MyResourceHolder : IDisposable
{
    void* resourceHandle;
    public MyResourceHolder()
    {
        Console.WriteLine("Calling MyResourceHolder::ctor");
        resourceHandle = Module.ObtainNativeResource();
    }

    public virtual void Dispose()
    {
        Console.WriteLine("Calling MyResourceHolder::Dispose");
        // Dispose zeroes the handle afterwards, so a second call skips the release and each handle
        // is released at most once.
        if (resourceHandle != (void*)0)
        {
            Module.ReleaseNativeResource(resourceHandle);
        }
        resourceHandle = (void*)0;
        GC.SuppressFinalize(this);
    }

    public void DoSomething()
    {
        Console.WriteLine("Calling MyResourceHolder::DoSomething");
        // Once Dispose has run, the handle is zero, so later calls throw here.
        if (resourceHandle == (void*)0)
        {
            throw new ObjectDisposedException("resourceHandle");
        }
        fixed (void* pResource = &resourceHandle)
        {
            int* pi = (int*)(pResource);
            Console.WriteLine("doing something with {0}", *pi);
        }
    }
}

class Container : IDisposable
{
    private MyResourceHolder res1, res2;
    public Container()
    {
        Console.WriteLine("Container::ctor");
        res1 = new MyResourceHolder();
        res2 = new MyResourceHolder();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        Console.WriteLine("Container::Dispose({0})", disposing);
        // In this code only the public Dispose calls this, passing true; with false the holders
        // are not touched.
        if (disposing)
        {
            res1.Dispose();
            res2.Dispose();
        }
    }

    public virtual void Dispose()
    {
        Console.WriteLine("Container::Dispose");
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
