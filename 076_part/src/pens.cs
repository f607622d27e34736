using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

class TestForm: Form
{
    protected override void OnPaint(PaintEventArgs args)
    {
        Graphics grfx = null;
        Pen penSolid = null, penDashed = null;
        float[] compoundArray = null;

        // Get the graphics object.

        grfx = args.Graphics;

        // Create a pen and draw a compound line.

        penDashed = new Pen(Color.Black, 10);
        compoundArray = new float[4];
        compoundArray[0] = 0.0f;
        compoundArray[1] = 0.25f;
        compoundArray[2] = 0.75f;
        compoundArray[3] = 1.0f;
        // Compound array positions are fractions of the pen width, in ascending pairs: 0-0.25 and
        // 0.75-1 are drawn, so the 10-unit pen paints two 2.5-unit stripes with a 5-unit gap.
        penDashed.CompoundArray = compoundArray;
        // Endpoints come from ClientSize, so both lines scale with the window; integer division
        // truncates, e.g. width 301 gives 150.
        grfx.DrawLine(penDashed, 0, 0, ClientSize.Width / 2, ClientSize.Height / 3);
        penDashed.Dispose();

        // Create a pen.

        penSolid = new Pen(Color.Black, 5);

        // Create an arrow-shaped custom line-cap and set the pen to use it.

        penSolid.CustomEndCap = new AdjustableArrowCap(2, 2);

        // Draw another line using the pen.

        grfx.DrawLine(penSolid, 0, ClientSize.Height-1, ClientSize.Width / 2, ClientSize.Height*2 / 3);
        penSolid.Dispose();

        // Let the base form draw too.

        base.OnPaint(args);
    }
}

// Real main program:

class Module
{
  [System.STAThread]
  static unsafe int Main() {
      return WinMain(0, 0, null, 0);
  }
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity]
  public extern static uint _WinMainCRTStartup();
  /// <summary>
  /// The unused arguments only match the WinMain signature; the return value is the process exit
  /// code.
  /// </summary>
  public unsafe static int WinMain(uint hInstance, uint hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
  { Application.Run(new TestForm());
    return 0; }
}
