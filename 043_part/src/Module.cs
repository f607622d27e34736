/*
 * Sends two sample reports through ReportHook, types 0 and 2, each as an ANSI string copied into
 * unmanaged memory; the hook sends type 0 to debug output and type 2 to a debug failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Diagnostics;

unsafe class Module
{
    static void Main()
    {
        int returnValue;
        ReportHook(0, (sbyte*)Marshal.StringToHGlobalAnsi("Module.cs(12) : a warning report\n"), &returnValue);
        ReportHook(2, (sbyte*)Marshal.StringToHGlobalAnsi("Module.cs(13) : Assertion failed: 1 == 2\n"), &returnValue);
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern int _set_error_mode(int Mode);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl (MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern uint _mainCRTStartup();

    /// <summary>
    /// Always returns 1; writes 0 to *returnValue for type 0 and -1 for types 1 and 2, and leaves
    /// it unwritten for any other type.
    /// </summary>
    public static int ReportHook(int reportType, sbyte* message, int* returnValue)
    {
        switch (reportType)
        {
            case 0:
                System.Diagnostics.Debug.WriteLine(new String(message));
                *returnValue = 0;
                break;
            case 1:
            case 2:
                *returnValue = -1;
                System.Diagnostics.Debug.Fail(new String(message));
                break;
            default:
                break;
        }
        return 1;
    }
}
