using System;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;

internal class Module 
{
  static int Main() {
      return main();
  }


  [SuppressUnmanagedCodeSecurity]
  [MethodImpl (MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  public static extern uint _mainCRTStartup ();
  public static int main ()
  {
    const int COUNT = 5;
    int i;
    System.Threading.Thread[] t = null;
    MyThread obj1 = null;
    MyThread2 obj2 = null;
    MyThread3 obj3 = null;

    // Create the thread array
    t = new System.Threading.Thread[COUNT];
    Console.WriteLine("Output from {0} threads running "
      + "MyThread::Proc on one object:", COUNT);

    // Create one object that all threads will access
    obj1 = new MyThread();

    for(i = 0; i < COUNT; i++)
    {
      t[i] = new System.Threading.Thread(
        new System.Threading.ThreadStart(
        obj1.Proc));
      // The name is the only way the output tells threads apart.
      t[i].Name = i.ToString();
      t[i].Start();
    }

    // Wait for the threads to finish
    for(i = 0; i < COUNT; i++)
      t[i].Join();

    Console.WriteLine("Output from {0} threads running "
      + "MyThread2::Proc on one object:", COUNT);

    // Create one object that all threads will access
    obj2 = new MyThread2();

    for(i = 0; i < COUNT; i++)
    {
      // The array is reused; each group is joined before its slots are overwritten, so groups
      // never overlap.
      t[i] = new System.Threading.Thread(
        new System.Threading.ThreadStart(
        obj2.Proc));
      t[i].Name = i.ToString();
      t[i].Start();
    }

    // Wait for the threads to finish
    for(i = 0; i < COUNT; i++)
      t[i].Join();

    Console.WriteLine("Output from {0} threads running "
      + "MyThread3::Proc on one object:", COUNT);

    // Create one object that all threads will access
    obj3 = new MyThread3();

    for(i = 0; i < COUNT; i++)
    {
      t[i] = new System.Threading.Thread(
        new System.Threading.ThreadStart(
        obj3.Proc));
      t[i].Name = i.ToString();
      t[i].Start();
    }

    // Wait for the threads to finish
    for(i = 0; i < COUNT; i++)
      t[i].Join();

    Console.WriteLine("Output from {0} threads running "
      + "SharedData::Proc:", COUNT);

    // Create n threads, each using the same SharedData method.
    for(i = 0; i < COUNT; i++)
    {
      t[i] = new System.Threading.Thread(
        new System.Threading.ThreadStart(
        SharedData.Proc));
      // These threads are never named, so Thread.CurrentThread.Name is null and each line prints
      // with an empty prefix.
      t[i].Start();
    }

    // Wait for the threads to finish
    for(i = 0; i < COUNT; i++)
      t[i].Join();
    return 0;
  }
}

sealed class MyThread
{
  static int val;

  // Increment and display val ten times, pausing between
  // each increment. Use Thread.Name to show which thread
  // is executing.
  public void Proc()
  {
    // All threads share one static val, so this reset can land mid-count in another thread and the
    // printed values interleave and skip.
    val = 0;
    for(int i = 0; i < 10; i++)
    {
      val++;
      Console.WriteLine("{0}: {1}", Thread.CurrentThread.Name, val);
      // Sleep(0) yields the rest of the time slice so other threads get to run between increments,
      // making interference visible.
      Thread.Sleep(0);
    }
  }
}

sealed class MyThread2
{
  // Declare a variable 'val' to use as local storage
  // for each thread.
  [ThreadStatic] static int val;

  // Increment and display val ten times, pausing between
  // each increment. Use Thread.Name to show which thread
  // is executing.
  public void Proc()
  {
    for(int i = 0; i < 10; i++)
    {
      // [ThreadStatic] ignores initializers and there is no reset, so each new thread starts at
      // zero; a thread reusing this would keep counting from its last value.
      val++;
      Console.WriteLine("{0}: {1}", Thread.CurrentThread.Name, val);
      Thread.Sleep(0);
    }
  }
}



sealed class MyThread3
{
  /// <summary>
  /// ThreadLocal with no factory starts each thread's value at default(int), zero, and one instance
  /// serves every thread, so making this per-instance would not change the output.
  /// </summary>
  private static System.Threading.ThreadLocal<int> _count =
      new System.Threading.ThreadLocal<int>();

  public void Proc()
  {
    _count.Value = 0;
    for (int i = 0; i < 10; i++)
    {
        _count.Value++;
        Console.WriteLine("{0}: {1}", Thread.CurrentThread.Name, _count.Value);
        Thread.Sleep(0);
    }
  }
}

class SharedData // TLS not used
{
    private static int val;

    // Increment and display val ten times, pausing between
    // each increment. Use Thread.Name to show which thread
    // is executing.
    public static void Proc()
    {
        // Same shared static as MyThread; val++ is not atomic, so concurrent increments can also
        // be lost.
        val = 0;
        for (int i = 0; i < 10; i++)
        {
            val++;
            Console.WriteLine("{0}: {1}", Thread.CurrentThread.Name, val);
            Thread.Sleep(0);
        }
    }
}
