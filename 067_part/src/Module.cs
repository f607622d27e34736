/// <summary>
/// Main runs on a single-threaded apartment thread and passes zeros and a null command line to
/// WinMain, which runs a new MyForm's message loop until it closes, then returns 0.
/// </summary>
internal class Module
{
    [System.STAThread]
    static unsafe int Main() {
        return WinMain(0, 0, null, 0);
    }

    [System.Runtime.CompilerServices.MethodImpl(
System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern uint _WinMainCRTStartup();

    public static unsafe int WinMain(uint hInstance, uint hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        System.Windows.Forms.Application.Run(new MyForm());
        return 0;
    }
}
