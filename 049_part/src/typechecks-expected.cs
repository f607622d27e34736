internal class Module
{
    static unsafe void Main()
    {
        TypeSafe s = new TypeSafe();
        // Binding the delegate to s makes the call run s.f, printing "f 1".
        new DelF(s.f)(1);
        new DelG(s.g)();
        TypeUnsafe u;
        // Only the address of u is passed; prints "f called with 2".
        f(&u, 2);
        g(&u);
    }
    /// <summary>
    /// MethodImplOptions.Unmanaged marks the body as native code, and PreserveSig keeps the
    /// signature exactly as declared.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void delete(void* ptr);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* @new(uint size);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint _mainCRTStartup();
    /// <summary>
    /// pThis plays the role of the receiver but is never dereferenced.
    /// </summary>
    public static unsafe void f(TypeUnsafe* pThis, int i)
    {
        System.Console.WriteLine("f called with {0}", i);
    }
    public static unsafe void g(TypeUnsafe* pThis)
    {
        System.Console.WriteLine("g called");
    }
}
/// <summary>
/// The native class behind f and g; they take its address and read nothing from it.
/// </summary>
internal struct TypeUnsafe { }
internal class TypeSafe
{
    public void f(int i)
    {
        System.Console.WriteLine("f {0}", i);
    }
    public void g()
    {
        System.Console.WriteLine("g");
    }
}
/// <summary>
/// Signature matches TypeSafe.f, so DelF can bind it.
/// </summary>
internal delegate void DelF(int i);
internal delegate void DelG();
