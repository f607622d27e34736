/*
 * Starts the program on a single-threaded apartment thread, as Windows Forms requires, and runs
 * the main window until it closes, then exits with code zero.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

class Module
{
    [System.STAThread]
    static unsafe int Main() {
        // WinMain never reads its arguments, so zeros and null are enough.
        return WinMain(0, 0, null, 0);
    }

    [MethodImpl (MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    extern static public uint _WinMainCRTStartup ();

    static public unsafe int WinMain (uint hInstance, uint hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        // Blocks here until the window closes.
        Application.Run (new MainWindow ());
        return 0;
    }
}
