/*
 * Five threads call Proc on one shared Data whose Synchronization context lets one call run at a
 * time, so printed times fall about a second apart.
 */
using System;
using System.Threading;
using System.Runtime.Remoting.Contexts;

internal class Module
{
	static int Main() {
	    return main();
	}

	public static int main()
	{
		Thread o = null;
		Data s = new Data();
		int i;
		i = 0;
		while (i < 5)
		{
		o = new Thread (new ThreadStart (s.Proc));
        o.Start ();
        i++;
       } 
	   // The threads are foreground by default, so the process keeps running until all five
	   // finish.
	   return 0;
	}
}


[Synchronization()]
internal class Data : ContextBoundObject
{
	public void Proc ()
	{
		DateTime now = DateTime.Now;
		Console.WriteLine (now);
		Thread.Sleep (1000);
	}
}
