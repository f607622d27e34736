/// <summary>
/// Reads the Windows environment block, counts its entries, copies each into a managed string,
/// prints them one per line, then frees the block. Initialize must run first, because it fills the
/// shared EnvVars with the block's address and entry count, which GetEnvStrings and Deinitialize
/// both read.
/// </summary>
unsafe struct EnvVars
{
    public int envIntPtr;
    public int count;
}
unsafe class Module
{
    static void Main()
    {
        EnvVars d;
        // The strings are copied before Deinitialize frees the block they are read from.
        DumpStrings(GetEnvStrings(Initialize(&d)));
        Deinitialize(&d);
    }
    [System.Runtime.InteropServices.DllImport("Kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false)][System.Security.SuppressUnmanagedCodeSecurity()] public static extern ushort* GetEnvironmentStringsW();
    [System.Runtime.InteropServices.DllImport("Kernel32.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false)][System.Security.SuppressUnmanagedCodeSecurity()] public static extern int FreeEnvironmentStringsW(ushort* environmentBlock);
    [System.Runtime.InteropServices.DllImport("MSVCRT.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, ExactSpelling = false)][System.Security.SuppressUnmanagedCodeSecurity()] public static extern uint _mainCRTStartup();
    public static EnvVars* Initialize(EnvVars* d)
    {
        d->envIntPtr = (int)(GetEnvironmentStringsW());
        ushort* ptr = (ushort*)(d->envIntPtr);
        d->count = 0;
        // Each entry ends in a null character and an empty entry ends the block, so "A=1\0B=2\0\0"
        // gives a count of 2.
        while (*ptr != 0)
        {
            while (*ptr != 0)
            {
                ptr++;
            }
            // Steps past the entry's terminating null to the next entry.
            ptr++;
            d->count += 1;
        }
        return d;
    }
    public static void Deinitialize(EnvVars* d)
    {
        Module.FreeEnvironmentStringsW((ushort*)(d->envIntPtr));
    }
    public static string[] GetEnvStrings(EnvVars* d)
    {
        string[] strings;
        ushort* ptr = (ushort*)(d->envIntPtr);
        strings = new string[d->count];
        for (int i = 0; i < d->count; i++)
        {
            // Copies the characters up to the null, so the array stays valid after the block is
            // freed.
            strings[i] = new string((char*)(ptr));
            while (*ptr != 0)
            {
                ptr++;
            }
            ptr++;
        }
        return strings;
    }
    public static void DumpStrings(string[] s)
    {
        for (int i = 0; i < s.Length; i++)
        {
            System.Console.WriteLine(s[i]);
        }
    }
}
