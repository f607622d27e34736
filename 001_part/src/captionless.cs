/*
 * Runs a form that can be dragged from any point inside it and paints two lines of text centred
 * around its middle. Its window procedure answers every hit test with the caption code. On a mouse
 * press the form sends itself that hit test. If the answer is the caption code, it moves the
 * window with the pointer on each move while the left button is held.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;
using System.Drawing;

class Module
    {
    [STAThread]
    static unsafe int Main() {
        // WinMain ignores its arguments, so the zeroes and null passed here have no effect.
        return WinMain(0, 0, null, 0);
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern uint _WinMainCRTStartup();

    public static unsafe int WinMain(uint hInstance, uint hPrevInstance, sbyte *lpCmdLine, int nCmdShow)
        {
        Application.Run(new CaptionlessForm());

        return 0;
        }
    }

class CaptionlessForm : Form
    {
    private const int WM_NCHITTEST = 0x84;
    private static readonly IntPtr HTCAPTION = new IntPtr(2);

    protected override void WndProc(ref Message m)
        {
        // Answering with the caption code everywhere, the client area included, makes the whole
        // window behave like a title bar.
        if (m.Msg == WM_NCHITTEST)
            m.Result = HTCAPTION;
        else
            base.WndProc(ref m);
        }

    // Stand-in for the Windows desktop, which moves a window with the mouse while its hit test
    // answers HTCAPTION; Mono under X asks no hit test for a press inside the client area.
    private Point pressed;
    private bool dragging;

    protected override void OnMouseDown(MouseEventArgs args)
        {
        // The screen position is packed with Y in the high 16 bits and X in the low 16 bits, so
        // (300, 200) becomes 200 << 16 | 300.
        Message m = Message.Create(Handle, WM_NCHITTEST, IntPtr.Zero, (IntPtr)(MousePosition.Y << 16 | MousePosition.X));
        WndProc(ref m);
        dragging = m.Result == HTCAPTION;
        pressed = args.Location;
        base.OnMouseDown(args);
        }

    protected override void OnMouseMove(MouseEventArgs args)
        {
        if (dragging && args.Button == MouseButtons.Left)
            Location += (Size)args.Location - (Size)pressed;
        base.OnMouseMove(args);
        }

    protected override void OnPaint(PaintEventArgs args)
        {
        // Create string to draw.
        String DrawString = "Click on Window to drag";

        // Create font and brush.
        Font drawFont = new Font("Arial", 12);
        SolidBrush drawBrush = new SolidBrush(Color.Black);

        var g = args.Graphics;

        // Measure string.
        SizeF size = g.MeasureString(DrawString, drawFont);

        // Draw string.
        RectangleF rLocation = ClientRectangle;
        rLocation.X += (rLocation.Width - size.Width) / 2;
        // This places the first line's bottom edge at the vertical centre.
        rLocation.Y += rLocation.Height/2 - size.Height;
        rLocation.Size = size;

        g.DrawString(DrawString, drawFont, drawBrush, rLocation);

        DrawString = "Press Alt-F4 to close";

        // Measure string.
        size = g.MeasureString(DrawString, drawFont);

        // Draw string.
        rLocation = ClientRectangle;
        rLocation.X += (rLocation.Width - size.Width) / 2;
        // The second line starts one text height below the centre, which leaves a gap of one line.
        rLocation.Y += rLocation.Height/2 + size.Height;
        rLocation.Size = size;

        g.DrawString(DrawString, drawFont, drawBrush, rLocation);

        drawFont.Dispose();
        drawBrush.Dispose();
        }
    }
