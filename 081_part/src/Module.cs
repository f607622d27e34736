/// <summary>
/// Main passes zero and null arguments to WinMain, which ignores them, and returns WinMain's result
/// as the process exit code.
/// </summary>
internal class Module
{
    [System.STAThread]
    static unsafe int Main() {
        return WinMain(0, 0, null, 0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint _WinMainCRTStartup();

    public static unsafe int WinMain(uint hInstance, uint hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        // Run shows the form and blocks until it closes, so the 0 below is returned only
        // afterward.
        System.Windows.Forms.Application.Run(new StrForm());
        return 0;
    }
}
