/*
 * Opens a Windows Forms window whose click handler throws, and sends that unhandled UI-thread
 * exception to a static handler that shows it in a message box. Main forwards to WinMain, which
 * subscribes the handler before Application.Run starts the message loop.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace winexcept
{
    class Module
    {
        [STAThread]
        static unsafe int Main() {
            // WinMain ignores all its parameters, so zero and null values are passed.
            return WinMain(0, 0, null, 0);
        }

        public static unsafe int WinMain(uint hInstance, uint hPrevInstance, sbyte* szCmdLine, int iCmdShow)
        {
            // The handler is subscribed before Run, so the click exception reaches it rather than
            // the default error dialog.
            Application.ThreadException += new ThreadExceptionEventHandler(MyForm.Handler);
            Application.Run(new MyForm());
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged |
                                                    System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        [System.Security.SuppressUnmanagedCodeSecurity()]
        public static extern uint _WinMainCRTStartup();
    }

    class MyForm : Form
    {
        public MyForm()
        {
            Click += new EventHandler(MyClick);
        }

        public void MyClick(object sender, EventArgs args)
        {
            // This exception escapes to Application.ThreadException, so Handler shows its full
            // text.
            throw new Exception("Don't click me!");
        }

        public static void Handler(object sender, ThreadExceptionEventArgs args)
        {
            MessageBox.Show(args.Exception.ToString(), "Thread Exception");
        }
    }
}
