/*
 * Starts the program by running MainForm's message loop on a single-threaded apartment thread,
 * returning zero once it closes.
 */
using Ctrls;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;

internal class Module
{
    [System.STAThread]
    static unsafe int Main() {
        // WinMain never reads its arguments, so zeros and null are enough.
        return WinMain(0, 0, null, 0);
    }

    public static unsafe int WinMain(uint hInstance, uint hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        Application.Run(new MainForm());
        return (0);
    }
}
