/*
 * Runs an OffForm in a Windows Forms message loop: Main passes zero and null arguments to WinMain,
 * which ignores them and returns 0 once the form closes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

class Module 
{
    [STAThread]
    static unsafe int Main() {
        return WinMain(0, 0, null, 0);
    }

    [MethodImpl (MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig) ]
    [SuppressUnmanagedCodeSecurity]public static extern UInt32 _WinMainCRTStartup ();  
    public static unsafe Int32 WinMain (UInt32 hInstance, UInt32 hPrevInstance, SByte* lpCmdLine, Int32 nCmdShow) 
    {
        Application.Run (new OffForm ());
        return 0;
    }
}
