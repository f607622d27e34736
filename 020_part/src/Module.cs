using System;
using System.Security;
using System.Runtime.InteropServices;

/// <summary>
/// Implements the callback interface so a CallbackSource can call back into managed code; CallMe
/// only writes a fixed line to the console.
/// </summary>
internal class CallbackObj : comobj.net.ICallback
{
    public virtual void CallMe()
    {
        System.Console.WriteLine("CallbackObj::CallMe");
    }
}

internal static class Module
{
    static int Main()
    {
        // Builds a CallbackSource and passes a new CallbackObj to Advise; neither object is kept
        // in a variable after this call.
        new comobj.net.CallbackSource().Advise(new CallbackObj());
        return 0;
    }

    /// <summary>
    /// PreserveSig returns the HRESULT as the int result instead of raising an exception, and ppv
    /// receives the raw interface pointer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("ole32.dll", ExactSpelling = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern unsafe int CoCreateInstance([In] ref System.Guid rclsid, [In][MarshalAs(UnmanagedType.Interface)] System.Object pUnkOuter, uint dwClsContext, [In] ref System.Guid riid, void** ppv);
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.DllImportAttribute("usecomobj.obj", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling=true, EntryPoint="mainCRTStartup")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    public static extern uint _mainCRTStartup();
}
