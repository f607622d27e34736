using System;
using System.Windows.Forms;

internal class Module
{
    [STAThread]
    static unsafe int Main()
    {
        // Main passes zeros and a null pointer, and WinMain ignores all four arguments.
        return WinMain(0, 0, null, 0);
    }

    [STAThread]
    public static unsafe int WinMain(uint hInstance, uint hPrevInstance, sbyte* lpCmdLine, int nCmdShow) 
    {
        // The target opens beside the source, which Run shows at the default place.
        new DropTarget { StartPosition = FormStartPosition.Manual, Left = 330, Top = 22 }.Show();
        // Run blocks until the DragSource window closes, then WinMain returns 0.
        Application.Run(new DragSource());
        return 0;
    }
}
