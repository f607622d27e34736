/*
 * Opens a window whose paint handler draws both client-area diagonals in black; Main calls
 * WinMain, which runs the form until it closes and returns 0.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security;

class TestForm : Form
{
    protected override void OnPaint(PaintEventArgs args)
    {
        Graphics g = null;

        g = args.Graphics;

        // Ending at size minus 1 stays on the last pixel: a 300x200 area draws (0,0) to (299,199).
        g.DrawLine(Pens.Black, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        g.DrawLine(Pens.Black, 0, ClientSize.Height - 1, ClientSize.Width - 1, 0);

        base.OnPaint(args);
    }
}

class Module {
    [STAThread]
    static unsafe int Main() {
        return WinMain(0, 0, null, 0);
    }

    [SuppressUnmanagedCodeSecurityAttribute]
    [MethodImplAttribute(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
    public static extern UInt32 _WinMainCRTStartup();

    public static unsafe Int32 WinMain(UInt32 hInstance, UInt32 hPrevInstance, SByte* lpCmdLine, Int32 nCmdShow) {
        Application.Run(new TestForm());

        return 0;
    }
}
