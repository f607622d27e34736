/*
 * Builds a native object's storage on the stack, runs its exported constructor through thiscall
 * P/Invoke, then prints what its getter returns.
 */
using System.Runtime.InteropServices;

class Module
{
    unsafe static int Main()
    {
        TestClass t;
        // The native constructor writes the field through this pointer.
        ctor(&t, 42);
        System.Console.WriteLine("GetX() = {0}", GetX(&t));
        return 0;
    }

    [DllImport("expclass", EntryPoint = "??0MyClass@@QAE@H@Z", CallingConvention = CallingConvention.ThisCall)]
    public unsafe static extern void ctor(TestClass* pThis, int x);

    [DllImport("expclass", EntryPoint = "?GetX@MyClass@@QAEHXZ", CallingConvention = CallingConvention.ThisCall)]
    public unsafe static extern int GetX(TestClass* pThis);
}

/// <summary>
/// Memory for the native MyClass, which holds one int.
/// </summary>
struct TestClass
{
    /// <summary>
    /// The struct's size must match the native object.
    /// </summary>
    int x;
}
