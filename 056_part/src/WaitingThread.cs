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

class Module {
    static int Main() {
        WaitingThread w = new WaitingThread();
        Thread[] t = new Thread[3];
        for (int i = 0; i < t.Length; i++) {
            t[i] = new Thread(new ThreadStart(w.Proc));
            t[i].Name = "Thread " + i;
            t[i].Start();
        }
        // Each Set frees one waiter; the pause lets it take the signal before the next Set.
        for (int i = 0; i < t.Length; i++) {
            Thread.Sleep(500);
            w.e.Set();
        }
        foreach (Thread th in t) th.Join();
        return 0;
    }
}
