internal partial class Module {
    /// <summary>
    /// Has no managed body; the Unmanaged flag marks it as implemented in native code, and
    /// PreserveSig returns the pointer without HRESULT translation.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* @new(uint size);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint _mainCRTStartup();
    /// <summary>
    /// Uses neither argument; each call only prints a fixed line.
    /// </summary>
    public static unsafe void c(Test* f, int i) {
        System.Console.WriteLine("called f");
    }
    /// <summary>
    /// Forwards both arguments to e unchanged.
    /// </summary>
    public static unsafe void g(a* f, int i) {
        e(f, i);
    }
}
