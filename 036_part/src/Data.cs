/*
 * Three named threads each run Proc on one shared Data, whose Mutex serializes the read, increment
 * and print of its counter, and Main joins them before printing the final count.
 */
using System;
using System.Threading;
class Data {
    int x;
    public Mutex m;
    public Data () { m = new Mutex(false); }
    public void Proc() {
        m.WaitOne();
        int a = x;
        x++;
        Console.WriteLine("{0} has the mutex {1}", Thread.CurrentThread.Name, a);
        // The mutex is still held while sleeping, so the other threads wait their turn and the
        // three threads print 0, 1 and 2.
        Thread.Sleep(500);
        m.ReleaseMutex();
    }
    public int Count {
        get {
            m.WaitOne();
            int a = x;
            m.ReleaseMutex();
            return a;
        }
        set {
            m.WaitOne();
            x = value;
            m.ReleaseMutex();
        }
    }
}

class Module {
    static int Main() {
        Data d = new Data();
        Thread[] t = new Thread[3];
        for (int i = 0; i < t.Length; i++) {
            t[i] = new Thread(new ThreadStart(d.Proc));
            t[i].Name = "Thread " + i;
            t[i].Start();
        }
        // Joining first ensures every Proc has finished, so Count reads 3.
        foreach (Thread th in t) th.Join();
        Console.WriteLine("Count = {0}", d.Count);
        return 0;
    }
}
