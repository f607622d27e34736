/*
 * Main forwards to WinMain with zero and null arguments, which shows a ResForm window and returns
 * exit code zero once it closes.
 */
using System.Windows.Forms;

internal class Module
{
    [System.STAThread]
    static unsafe int Main() {
        return WinMain(0, 0, null, 0);
    }

    public static unsafe int WinMain(uint hInstance, uint hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        // Blocks here running the message loop until the form closes.
        Application.Run(new ResForm());
        return 0;
    }
}
