/// <summary>
/// Declares DllMain as an extern method implemented in unmanaged code with its signature preserved,
/// and func, which prints one console line.
/// </summary>
internal class Module {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig |
                                                System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    public static extern unsafe int DllMain(void* moduleHandle, uint reason, void* reserved);

    public static void func() {
        System.Console.WriteLine("Called func()");
    }
}
