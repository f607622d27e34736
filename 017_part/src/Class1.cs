/*
 * Computes the factorial of the first command-line argument on a worker thread, while the main
 * thread reads Value, which blocks on a ManualResetEvent until DoWork stores the product and
 * signals it. The constructor must run first, since it creates the event and stores the operand
 * that DoWork reads and then overwrites.
 */
using System;
using System.Threading;

internal class Module
{
    static int Main() {
        return main();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
      | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig),
     System.Security.SuppressUnmanagedCodeSecurity]
    public static extern UInt32  _mainCRTStartup();

    public static int main () {
        Factorial f = null;
        string[] args = null;
        Thread work_thread = null;

        args = Environment.GetCommandLineArgs();

        if (args.Length < 2) {
            Console.WriteLine("You must supply the operand on the command line");
        } else {
            long val;
            int operand = int.Parse(args[1]);
            f = new Factorial(operand);
            work_thread = new Thread (new ThreadStart (f.DoWork));
            work_thread.Start();
            // This blocks until DoWork calls Set, so val is the finished product.
            val = f.Value;
            Console.WriteLine("{0}! = {1}", operand, val);
        }
        return 0;
    }
}


class Factorial
{
    private long m_value = 0;
    ManualResetEvent evt;
    
    public long Value
    {
        get { evt.WaitOne(); return m_value; }
    }

    /// <summary>
    /// Accepts only 1 to 20; 21! and above overflow a long, and zero or negatives are rejected
    /// too.
    /// </summary>
    public Factorial(long v)
    {
        if (v > 20) {
            throw new ArgumentException("parameter must be between 1 and 20");
        }
        if (v <= 0) {
            throw new ArgumentException("parameter must be between 1 and 20");
        }
        m_value = v;
        evt = new ManualResetEvent (false);
    }

    public void DoWork()
    {
        long val = 1;
        long operand = m_value;
        m_value = 0;

        // For example, operand 5 gives 1*2*3*4*5 = 120.
        for (int i = 1; i <= operand; i++ ) {
            val *= i;
        }
        m_value = val;
        // Signalling only after storing the result keeps Value from returning the operand or zero.
        evt.Set ();
    }
}
