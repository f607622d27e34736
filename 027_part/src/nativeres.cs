using System;
using System.Runtime.InteropServices;

// The native resource the holders of 027, 031, 075 and 078 keep: a native block.
unsafe partial class Module
{
    public static void* ObtainNativeResource()
    {
        return (void*)Marshal.AllocHGlobal(sizeof(int));
    }

    public static void ReleaseNativeResource(void* handle)
    {
        Marshal.FreeHGlobal((IntPtr)handle);
    }
}
