/*
 * Prints the embedded resource text.txt to the console and exits with 0.
 */
using System;
using System.IO;
using System.Reflection;

class Module
{
	static int Main() {
	    return main();
	}
	
	public static int main()
	{
		StreamReader reader;
		Stream textStream;
		
		Assembly asm = null;
		
		textStream = null;
		reader = null;
		
		asm = Assembly.GetExecutingAssembly();
		// Null when no resource has this exact name, which makes the StreamReader constructor
		// throw.
		textStream = asm.GetManifestResourceStream("text.txt");
		reader = new StreamReader(textStream);
		Console.WriteLine(reader.ReadToEnd());
		reader.Close();
		
		return 0;
	}
}
