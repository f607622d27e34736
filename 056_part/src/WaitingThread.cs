using System;
using System.Threading;

class WaitingThread {
    public AutoResetEvent e;
    public WaitingThread() {
        // Starts unsignaled, so Proc blocks until Set; each Set frees one waiter.
        e = new AutoResetEvent(false);
    }
    public void Proc() {
        e.WaitOne();
        Console.WriteLine("{0} released", Thread.CurrentThread.Name);
    }
}
