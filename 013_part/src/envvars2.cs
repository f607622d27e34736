/*
 * Reads the process environment block through kernel32 and prints each variable as name=value.
 * EnvStrings.Var calls GetEnvironmentStrings once, and the custom marshaler walks the block of
 * null-terminated UTF-16 strings up to the empty one that ends it, splitting each at its first '='
 * into a NameValueCollection. The marshaler keeps the block pointer in a field so that
 * CleanUpNativeData, which runs after the parse, can free it.
 */
using System;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal class Module
{
	static int Main() {
	    return main();
	}

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public static extern uint _mainCRTStartup();

	public static int main()
	{
		System.Collections.IEnumerator enumerator;
		EnvStrings strings;
		
		enumerator = null;
		strings = null;

		strings = new EnvStrings ();
		enumerator = strings.Var.AllKeys.GetEnumerator ();
		while (true)
		{
			if (!(enumerator.MoveNext()))
			{
				break;
			}
			// A name added more than once holds all its values, and Get returns them joined with
			// commas.
			Console.WriteLine("{0}={1}", enumerator.Current, strings.Var.Get(enumerator.Current.ToString()));
		}
		return 0;
	}
}

public class StringArrayMarshaler : ICustomMarshaler
{	
	private unsafe ushort* buffer;
	
	private StringArrayMarshaler() { }
	
	public static ICustomMarshaler GetInstance(string pstrCookie) 
	{
		return new StringArrayMarshaler();
	}
	
	[DllImport("kernel32", CharSet = CharSet.Unicode, EntryPoint = "FreeEnvironmentStrings"), MethodImpl(MethodImplOptions.ForwardRef)]
	private static extern unsafe bool FreeEnvironmentStrings(ushort* environmentBlock);

	public virtual void CleanUpManagedData(object ManagedObj)
	{
	}

	public virtual int GetNativeDataSize()
	{
		return 0;
	}

	public virtual IntPtr MarshalManagedToNative(object ManagedObj)
	{
		return IntPtr.Zero;
	}

	public virtual unsafe object MarshalNativeToManaged(IntPtr pNativeData)
	{
		ushort* j;
		String s;
		int len;
		string property;
		NameValueCollection nvc = null;

		s = null;
		// Saved for CleanUpNativeData, which frees this block, so this parse must run before that
		// cleanup.
		buffer = (ushort*) pNativeData;
		j = buffer;
		nvc = new NameValueCollection();		
		
		while (true)
		{
			if (j[0] == 0)
				break;
			s = new String ((char*) j);
			// Splits at the first '=' only, so "A=b=c" gives the name "A" and the value "b=c".
			len = s.IndexOf ('=');
			property = s.Substring (len + 1);
			s = s.Substring (0, len);
			nvc.Add (s, property);

			// Steps to this string's terminator and then one past it, so j lands on the next entry
			// or on the empty string that ends the outer loop.
			while (true)
			{
				if (j[0] == 0)
					break;
				j = j + 1;
			}
			j = j + 1;
		}
		return nvc;
	}
	
	public virtual unsafe void CleanUpNativeData(IntPtr pNativeData)
	{		
		FreeEnvironmentStrings(buffer);
		buffer = null;
	}
}

internal class EnvStrings
{
	NameValueCollection vars;

	[DllImport("kernel32", CharSet = CharSet.Unicode, EntryPoint = "GetEnvironmentStrings"), MethodImpl(MethodImplOptions.ForwardRef)]
	[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "StringArrayMarshaler")]
	private static extern NameValueCollection GetEnvironmentStrings();

	public NameValueCollection Var
	{
		get
		{
			// Caches the first result, so later reads see the environment as it was at that first
			// call.
			if (vars != null)
				return (vars);
			vars = GetEnvironmentStrings();
			return vars;
		}
	}
}
