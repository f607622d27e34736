/// <summary>
/// Main stores 42 in a field of a heap object, pins that field so the garbage collector cannot move
/// it, and prints the value through the resulting pointer.
/// </summary>
[Microsoft.VisualC.MiscellaneousBits(1)]
class Test
{
    public Test() { }
    public int i;
}
class Module
{
    static unsafe void Main()
    {
        Test t = new Test();
        t.i = 42;
        // The pointer is valid only inside this fixed statement, so print must read it at once and
        // must not keep it after returning.
        fixed (int* p = &t.i) print(p);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe void print(int* p) { System.Console.WriteLine(*p); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint _mainCRTStartup();
}
