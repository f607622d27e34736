/*
 * Passes a delegate for Managed.Callback to the native Conv export in thunklib.dll, which receives
 * it as a function pointer so native code can call back with an int that is printed.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.CompilerServices;

class Managed
{
    public static void Callback(int i) {
        Console.WriteLine(i);
    }
}

delegate void MyDelegate(int i);

class Module
{
    static void Main() {
        Conv(new MyDelegate(Managed.Callback));
    }

    /// <summary>
    /// The delegate argument is marshalled as a native function pointer using the platform's
    /// default calling convention.
    /// </summary>
    [DllImport("thunklib.dll", EntryPoint="Conv")]
	public static extern int Conv(MyDelegate del);
	
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]    
    public static extern void Caller(int p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]    
    public static extern uint _mainCRTStartup();
}
