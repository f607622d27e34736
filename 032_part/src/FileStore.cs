/*
 * Opens text files for reading through a Document indexer, by position among the current
 * directory's files or by path.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

public class FileStore
{
	[IndexerName("Document")]
	public StreamReader this [int i]
	{
		get
		{

			DirectoryInfo dir = null;
			FileInfo[] info;
			FileInfo current;
			string message;
			dir = new DirectoryInfo(Environment.CurrentDirectory) ;
			info = dir.GetFiles();
			
			try 
			{
				current = info[i];
				return File.OpenText(current.Name);
			}
			catch(IndexOutOfRangeException)
			{
				// A negative or too-large index is rethrown as ArgumentOutOfRangeException stating
				// the file count.
				int count = info.Length;

				message = String.Format("i should be less than {0}",count);
				throw new ArgumentOutOfRangeException("i",i, message);
			}
		}
	}

	[IndexerName("Document")]
	public StreamReader this [string name]
	{
		get
		{
			return File.OpenText(name);
		}
	}
}
