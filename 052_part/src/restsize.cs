/*
 * Runs a window whose width is clamped to at most 200 pixels after each resize, while the height
 * stays as the user sets it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

class RestrictedSize : Form {
  public RestrictedSize() {
    Resize += new EventHandler(ResizeMe);
  }

  public void ResizeMe(object sender, EventArgs args) {
    Size s = Size;
    if (s.Width > 200) {
      s = new Size(200, s.Height);
      // Setting Size raises Resize again, but the width is then 200, so the check fails and the
      // handler stops.
      Size = s;
    }
  }
}

class Module {
  [STAThread]
  static unsafe int Main() {
      return WinMain(0, 0, null, 0);
  }

  public static unsafe int
  WinMain (uint hInstance,uint hPrevInstance,sbyte* lpCmdLine,int nCmdShow)
  {
    Application.Run (new RestrictedSize ());
    return 0;
  }
}
