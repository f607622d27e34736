using System;
using System.IO;
using System.Runtime.Remoting.Messaging;

class Module
{
	static int Main() {
	    return main();
	}

	[System.Security.SuppressUnmanagedCodeSecurityAttribute]
	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged|
		System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	public static extern uint _mainCRTStartup();

	static public int main()
	{
		string[] argv=null;
		Progress p=null;
		string logfile=null;
		string directory=null;
		StreamWriter sw=null;
		GetFiles gf=null;
		AsyncCallback ac=null;
		IAsyncResult ar=null;
		SortedFiles sf=null;
		FileInfo fi=null;

		argv=Environment.GetCommandLineArgs();
		if(argv.Length==1)
		{
			Console.WriteLine("You must give a folder on the command line");
			return 0;
		}

		p=new Progress();
		p.Show();
		
		logfile="results.txt";
		if (File.Exists(logfile))
		{
			File.Delete(logfile);
		}
		
		directory=argv[1];
		sw=new StreamWriter(File.OpenWrite(logfile));		
		sw.WriteLine("searching {0}",directory);
		gf=new GetFiles(SortedFiles.GetFiles);
		ac=new AsyncCallback(Logger.LogData);
		
		// The StreamWriter goes to the callback as the async state; the callback writes the file
		// list and closes it.
		ar=gf.BeginInvoke(directory,ac,sw);
		// after we have started the background process 
		// we can't pass the StreamWriter to it and use
		// it in the calling routine.
		sw=null;

		
		while (true)
		{
			
			// Waits at most 100 ms per pass so the progress bar advances between checks.
			if (ar.AsyncWaitHandle.WaitOne(100,false))

				break;
			

			p.Increment();
		}
		// EndInvoke may be called once only and the callback calls it: take the files it logged.
		while ((sf=Logger.Files)==null) System.Threading.Thread.Sleep(10);
		p.Hide();
		// An empty folder leaves no item to take.
		if (sf.Items.Length==0)
		{
			Console.WriteLine("{0} holds no files",directory);
			return 0;
		}
		// Takes the last item of the sorted list.
		fi=sf.Items[sf.Items.Length-1];
		Console.WriteLine("{0}\\{1} is {2}",fi.DirectoryName,fi.Name,fi.Length);
		return 0;
	}
}

class Logger
{	
	public static SortedFiles Files;

	public static void LogData(IAsyncResult ar)
	{
		int i;
		FileInfo d;
		SortedFiles dr;
		StreamWriter sw=null;
		GetFiles gf;
		AsyncResult a=null;
		
		sw=(StreamWriter)ar.AsyncState;
		

		a=(AsyncResult)ar;
		
		gf=(GetFiles)a.AsyncDelegate;

		try
		{
			dr=gf.EndInvoke(ar);
			// Walks back from the end over at most five items; the i>=0 test stops early when fewer
			// than five files exist.
			for (i = dr.Items.Length - 1; i > dr.Items.Length -6 && i>=0; --i)
			{
				d = dr.Items[i];
				sw.WriteLine("{0}\\{1} is {2}",d.DirectoryName,d.Name,d.Length);
			}
		}
		finally
		{
			// Closing here ends the results file, since the caller dropped its reference; it is
			// closed even when the search failed.
			sw.Close();
		}
		Files=dr;
	}

}

delegate SortedFiles GetFiles(string s);
