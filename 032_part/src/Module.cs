/*
 * Declares an extern unmanaged function of two pointers and a uint, returning an int.
 */
using System.Runtime.CompilerServices;
using System.Security;


internal class Module
{
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig|MethodImplOptions.Unmanaged)]
	public extern static unsafe int UnmanagedFunction(void* p0, uint p1, void* p2);
}
