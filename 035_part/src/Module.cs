/*
 * Declares a native entry point with no managed body, and fills a 1,048,576-element array with
 * each index's decimal string.
 */
using System.Runtime.CompilerServices;

class Module {
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int Sec(void* pFirst, uint cbFirst, void* pBlob);

    public static void UseTheRuntime() {
        int i;
        string[] messages = null;
        // 1048576 is 2^20, so entries run from "0" to "1048575".
        messages = new string[1048576];
        for (i = 0; i < messages.Length; ++i) {
            messages[i] = i.ToString();
        }
    }
}
