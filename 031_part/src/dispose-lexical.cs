using System;

// IDisposable pattern (dispose during exception unwind)
// The constructor acquires a native resource and Dispose releases it. Dispose is called
// from a finally block, so it runs whether control leaves the block normally or through
// a thrown exception. Any attempt to call DoSomething after Dispose fails with an
// ObjectDisposedException.

class MyResourceHolder : System.IDisposable
{
  private unsafe void* resourceHandle;

  public unsafe MyResourceHolder()
  {
    Console.WriteLine("Calling MyResourceHolder::ctor");
    resourceHandle = Module.ObtainNativeResource();
  }

  public virtual unsafe void Dispose()
  {
    Console.WriteLine("Calling MyResourceHolder::Dispose");
    // free your own resources (but not any member-vars that are objects, let GC do that for you)
    if (resourceHandle != null) Module.ReleaseNativeResource(resourceHandle);
    // Clearing the handle makes a second Dispose skip the release and lets DoSomething detect use
    // after disposal.
    resourceHandle = null;
    GC.SuppressFinalize(this);
  }

  public unsafe void DoSomething()
  {
    Console.WriteLine("Calling MyResourceHolder::DoSomething");

    // Only Dispose sets the handle to null, so a null handle here means the object was already
    // disposed; this check must run before the handle is used.
    if (resourceHandle == null) throw new ObjectDisposedException("resourceHandle");
    int i = (int)resourceHandle;  // ptr-to-int remains unsafe (since int is not managed-pointer safe)
    Console.WriteLine("doing something with {0}", i);
  }
};

partial class Module
{
  static int Main() {
      return main();
  }

  [System.Security.SuppressUnmanagedCodeSecurity()]
  [System.Runtime.CompilerServices.MethodImpl(
    System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
    | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig
   )]
  public extern static uint
  _mainCRTStartup(
  );

  public static int main()
  {
    MyResourceHolder holder = null;
    IDisposable ID = null;

    holder = new MyResourceHolder();
    try {
      holder.DoSomething();
    }
    finally {
      Console.WriteLine("Disposing object");
      ID = holder;
      ID.Dispose();
    }

    try {
      // let's try using it again
      Console.WriteLine("Trying to use the object");
      // This call is expected to throw ObjectDisposedException, which the catch below reports
      // instead of letting it end the program.
      holder.DoSomething();
    }
    catch (ObjectDisposedException x) {
      Console.WriteLine("Object disposed {0}", x.Message);
    }
    holder = null;
    // normal return
    return 0; // EXIT_SUCCESS
  }
};
