using System;
using System.Threading;

class Module
{
	static int Main() {
	    return main();
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(
			System.Runtime.CompilerServices.MethodImplOptions.Unmanaged 
			| System.Runtime.CompilerServices.MethodImplOptions.PreserveSig )]
	[System.Security.SuppressUnmanagedCodeSecurityAttribute]
	extern static public uint _mainCRTStartup();

	public static int main()
	{
		int i;
		Thread t = null;

		Data d = null;
		d = new Data();
		
		// Five threads share the single Data instance, and main returns without joining them;
		// since they are foreground threads, the process stays alive until all finish.
		for( i=0; i<5; i++ ){
			t = new Thread( new ThreadStart( d.Proc ) );
			t.Start();
		}

		return 0;
	}
}

class Data
{
	/// <summary>
	/// Synchronized locks on this instance, so the five Proc calls run one at a time, holding the
	/// lock through the sleep; printed times come about a second apart.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImplAttribute(
	System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void Proc()
	{
		DateTime now = DateTime.Now;
		Console.WriteLine(now);
		Thread.Sleep( 1000 );
	}
}
