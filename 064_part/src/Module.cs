/*
 * Writes each string from an EnumWin's WindowNames to the console, one per line, then exits with
 * code zero.
 */
using System;
using System.Runtime.CompilerServices;

class Module {
	static int Main() {
	    return main();
	}

	[MethodImplAttribute (MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
  public extern static uint _mainCRTStartup();

	public static int main() {
		String [] wins = null;
		EnumWin f = new EnumWin ();
		wins = f.WindowNames;
		// WindowNames must not be null, or reading Length throws a NullReferenceException.
		for(int i = 0; i < wins.Length; i++)
			Console.WriteLine(wins[i]);
		return 0;
	}
}
