/*
 * Counts down on a separate thread: main starts a thread from Counter.CreateCounterThread and
 * waits for it, while Countdown prints one number per second down to 1.
 */
using System;
using System.Threading;

partial class Counter
{
    public static void Countdown()
    {
        int i;

        // The thread's name gives the start value, so it must hold an integer string, or int.Parse
        // throws.
        i = int.Parse(Thread.CurrentThread.Name);

        while (i > 0)
        {
            Console.WriteLine(i);
            Thread.Sleep(1000);

            i--;
        }
        Console.WriteLine("Blast Off!");
    }
}

class Module
{
    static int Main() {
        return main();
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public extern static System.UInt32 _mainCRTStartup();

	public static int main()
	{
		Thread counter;
        
		counter = Counter.CreateCounterThread(10);
		Console.WriteLine("Started the Counter thread");
		counter.Start();
		// Join blocks until the countdown ends, so main returns only afterwards.
		counter.Join();
        return 0;
    }
}
