/*
 * Holds a native handle acquired in the constructor and released in Dispose, with a subclass whose
 * Dispose logs before deferring to the base. The entry code creates the child, uses it, and
 * disposes it in a finally block so release happens even if DoSomething throws.
 */
using System;

class MyResourceHolder: IDisposable
{
    unsafe void* resourceHandle;
    public unsafe MyResourceHolder()
    {
        Console.WriteLine("Calling MyResourceHolder::ctor");
        resourceHandle = Module.ObtainNativeResource();
    }

    public unsafe virtual void Dispose()
    {
        Console.WriteLine("Calling MyResourceHolder::Dispose");
        if (resourceHandle != null)
        {
            Module.ReleaseNativeResource(resourceHandle);
        }
        // Nulling the handle makes a repeated Dispose skip the release and makes later DoSomething
        // calls throw ObjectDisposedException.
        resourceHandle = null;
        GC.SuppressFinalize(this);
    }

    public unsafe void DoSomething()
    {
        Console.WriteLine("Calling MyResourceHolder::DoSomething");
        if (resourceHandle == null)
        {
            throw new ObjectDisposedException("resourceHandle");
        }

        // Do something with handle here
        int x = (int)resourceHandle;
        Console.WriteLine("doing something with {0}", x);
    }
}

class ChildHolder: MyResourceHolder
{
    public override void Dispose()
    {
        Console.WriteLine("Calling ChildHolder::dtor");
        // Only the base releases the handle; omitting this call would leave it held.
        base.Dispose();
    }
}

partial class Module
{
    static int Main() {
        return main();
    }

    static public int main()
    {
        ChildHolder holder = null;
        holder = new ChildHolder();
        try
        {
            holder.DoSomething();
        }
        finally
        {
            Console.WriteLine("Disposing object");
            // Call dispose on the holder to cleanup resource
            IDisposable d = holder as IDisposable;
            if (d != null)
            {
                // Dispose is virtual, so ChildHolder's override runs first, then the base release.
                d.Dispose();
            }
        }
        holder = null;
        return 0;
    }
}
