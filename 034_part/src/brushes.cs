using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

class Module {
    [STAThread]
    static unsafe int Main() {
        // WinMain ignores all four arguments, so zeros and null are passed.
        return WinMain(0, 0, null, 0);
    }


    public static unsafe int WinMain(UInt32 hInstance, UInt32 hPrevInstance, SByte* lpCmdLine, Int32 nCmdShow) {
        // Blocks until the form closes, then WinMain returns 0.
        Application.Run(new TestForm());
        return 0;
    }
}

class TestForm : Form {
    protected override void OnPaint(PaintEventArgs args) {
	LinearGradientBrush   brush = null;
	Graphics              graphics = null;
	
	graphics = args.Graphics;
	// Red at x=0 blends to green at x=255, matching the rectangle's width, so the rectangle shows
	// one full red-to-green sweep.
	brush = new LinearGradientBrush(new Point(0, 0), new Point(255, 0), Color.Red, Color.Green);
	graphics.FillRectangle(brush, 0, 0, 255, 50);
	// Each paint creates a new brush, so it is disposed here.
	brush.Dispose();	
    }
}
