/*
 * Shows the dispose pattern with a holder that gets a native handle from Module and opens a file
 * for writing, plus a subclass that overrides the protected Dispose(bool). The public Dispose
 * calls Dispose(true) and then suppresses finalization. Virtual dispatch runs the child's override
 * first, which logs and then hands on to the base. main creates each holder, calls DoSomething
 * inside try, and disposes in finally so cleanup runs even if DoSomething throws.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

class MyOtherResHolder : IDisposable
                          {     
                           unsafe void * resourceHandle;
                           FileStream fs;
   public unsafe MyOtherResHolder() { Console.WriteLine("Calling MyOtherResHolder::ctor");
                               // The constructor gets the native handle before opening the file;
                               // DoSomething treats a non-null handle as meaning the object is not
                               // yet disposed.
                               resourceHandle = Module.ObtainNativeResource();
                               fs = File.OpenWrite("Data.dat");     }

   protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
   {
      Console.WriteLine("Calling MyOtherResHolder::Disposing({0})",disposing);
      // The stream is touched only when disposing is true, which is the explicit Dispose path.
      if (disposing) { fs.Close();	} // release managed resources

      if(resourceHandle != null)
      {
        Module.ReleaseNativeResource(resourceHandle);
      }
      // Nulling the handle makes a repeated Dispose skip the native release and makes later
      // DoSomething calls throw.
      resourceHandle = null; // set native handle to 0  
   }
     
   public virtual void Dispose()       { Console.WriteLine("Calling MyOtherResHolder::Dispose");
                                         Dispose(true);               // [Dispose]
                                         GC.SuppressFinalize(this);   // [SuppressFinalize]
                                       } // Dispose

   public unsafe void DoSomething(){ Console.WriteLine("Calling MyOtherResHolder::DoSomething");
                              if(resourceHandle == null) throw new 
                                           ObjectDisposedException("resourceHandle");     
                            }	
}  // MyOtherResHolder   

class OtherChildHolder: MyOtherResHolder
{ 
 // overriden version of virtual method
   protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
   {
     Console.WriteLine("OtherChildHolder::Dispose({0})",disposing);
     if(disposing) {Console.WriteLine("Release child managed resources");}
     Console.WriteLine("Release child unmanaged resources");
     // Without this call the parent's stream and native handle would never be released.
     base.Dispose(disposing);
   }

};  // OtherChildHolder

partial class Module
{
   static int Main() {
       return main();
   }

   [MethodImplAttribute(MethodImplOptions.Unmanaged |
                        MethodImplOptions.PreserveSig),SuppressUnmanagedCodeSecurity]
   public static extern uint _mainCRTStartup();

   public static int main() 
   {
    MyOtherResHolder RH  = null;
    IDisposable IResHolder = null;
   
    RH = new MyOtherResHolder(); // alocates native and managed resouirces
     try
    {
       RH.DoSomething();
    }
    finally
    {
       // The cast always succeeds here, since the class implements IDisposable and RH was just
       // constructed.
       IResHolder = RH as IDisposable;
       if (IResHolder != null) IResHolder.Dispose(); // release both 
                                                     // managed and unmanaged resources
    }

    RH = null; // mark memory for garbage collection 

    Console.WriteLine("\nCreating a child object");
     OtherChildHolder CH = null;
     IDisposable      ICH = null;

     CH = new OtherChildHolder();
     try
     {
        CH.DoSomething();
     }
     finally
     {
        ICH = CH as IDisposable;
        if (ICH != null) ICH.Dispose();        
     }
    
    CH = null;  // mark objects for garbage collection

    return 0;
   }
}
