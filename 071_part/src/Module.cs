/*
 * Prints a hex dump of a file to the console. main reads a file name and an optional hex start
 * offset and byte count, opens the file read-only, and clamps the count to the file's length. It
 * then calls FormatData once per 16-byte row. FormatData reads from the stream's current position,
 * so rows must be requested in order.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
using System.Security;
using System.Globalization;

class Module 
{
	static int Main() {
	    return main();
	}

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint _mainCRTStartup();

	public static void Usage()
	{
		Console.WriteLine("HexDump file [start] [count]");
		Console.WriteLine("file  the name of the file to dump");
		Console.WriteLine("start the start address (in hex)");
		Console.WriteLine("count the number of items to dump (in hex)");
		Console.WriteLine("(do not prefix numbers with 0x)");
	}

	public static string FormatData(FileStream stm, int address, int count, int lineLen)
	{
		StringBuilder sb=null;
		StringBuilder ascii=null;
		string number=null;
		
		sb=new StringBuilder();
		ascii=new StringBuilder();

		number=String.Format("{0:x} ", address);
		// A short offset is zero-padded together with its trailing space, e.g. 0x20 becomes "0020
		// ".
		number=number.PadLeft(5, '0');

		sb.Append(number);
		ascii.Append(" ");

		for (int i=0; i<count; i++) 
		{
			byte n=(byte)stm.ReadByte();
			int low=n & 0xF;
			int high=n >> 4;

			sb.Append(String.Format("{0:x}{1:x} ", high, low));
			// Control and non-ASCII bytes show as a dot in the text column.
			if (n>126 || n<32) 
			{
				ascii.Append(".");
			} 
			else 
			{
				ascii.Append((char)n);
			}
		}

		// pad output
		if (count < lineLen) 
		{
			// A short final row gets three spaces per missing byte so its text column lines up
			// with full rows.
			sb.Append(new string(' ', ((lineLen-count)*3)));
		}

		sb.Append(ascii);
		return sb.ToString();
	}
	public static int main()
	{
		string [] args=null;

		args=Environment.GetCommandLineArgs();

		if (args.Length==1) 
		{
			Usage();
			return 0;
		}

		FileStream fs;
		string FileName;

		fs=null;
		FileName=args[1];
		int startAddress, count;

		startAddress=0; count=0;
		try
		{
			if (args.Length>=3)
				startAddress=int.Parse(args[2], NumberStyles.HexNumber);
			if (args.Length==4)
				count=int.Parse(args[3], NumberStyles.HexNumber);

			FileName=Path.GetFullPath(FileName);
			fs=File.Open(FileName, FileMode.Open, FileAccess.Read);
			
		}
		catch (Exception e)
		{
			Console.WriteLine("cannot open file {0}", FileName);
			Usage();
			return 0;
		}
	
		try
		{
			if (count==0) 
			{
				// A count of zero, whether given or omitted, means dump to the end of the file.
				count=(int)(fs.Length-startAddress);
			}
			if (count >=0) 
			{
				// Example: start 0x10, count 0x100 and length 0x40 give count 0x30.
				if (startAddress+count > fs.Length) 
				{
					count=(int)(fs.Length-startAddress);
				}
				fs.Position=startAddress;
				for (int i=0; i<count; i=i+16) 
				{
					int left=count-i;
					int len;
					if (left>16) 
					{
						len=16;
					} 
					else 
					{
						len=left;
					}
					// dump 
					string s;
					s=FormatData(fs, i+startAddress, len, 16);
					Console.WriteLine(s);
				}
			}
			else 
			{
				// A negative count means the start lies past the end of the file.
				Console.WriteLine("use a smaller start value");
				Usage();
			}
		} 
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
			Usage();
			return 1;
		}
		finally
		{
			fs.Close();
		}

		
		return 0;
	}
}
