/*
 * Copies a narrow and a wide null-terminated string into malloc buffers held by one-pointer
 * structs, prints both through C runtime calls, then frees them. Each Init measures the source,
 * allocates length plus one units, stores the buffer in the struct's only field and copies the
 * text with its terminator. Main reads that private field by treating the struct's address as a
 * pointer to a pointer, which works because each struct holds just that pointer. Each Init must be
 * paired with one Free.
 */
using System.Runtime.CompilerServices;
using System.Security;

unsafe struct NarrowString
{
    sbyte* text;
}

unsafe struct WideString
{
    ushort* text;
}

unsafe class Module
{
    static void Main()
    {
        NarrowString narrow;
        WideString wide;
        // The "\0" is appended because GetBytes adds no terminator and NarrowLength scans for one.
        fixed (byte* text = System.Text.Encoding.ASCII.GetBytes("A narrow string\0"))
            InitNarrowString(&narrow, (sbyte*)text);
        fixed (char* text = "A wide string")
            InitWideString(&wide, (ushort*)text);
        // This prints the heap copy, not the pinned source buffer.
        puts(*(sbyte**)&narrow);
        _putws(*(ushort**)&wide);
        FreeNarrowString(&narrow);
        FreeWideString(&wide);
    }

    [System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint = "_putws")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _putws(ushort* str);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "puts")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int puts(sbyte* str);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "malloc")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* @new(uint size);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "free")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void delete(void* block);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint _mainCRTStartup();

    [SpecialName]
    public static NarrowString* InitNarrowString(NarrowString* target, sbyte* source)
    {
        // One extra byte holds the terminator: "A narrow string" has 15 characters, so 16 bytes
        // are requested.
        var buffer = @new((uint)(NarrowLength(source) + 1));
        *(void**)target = buffer;
        CopyNarrow(*(sbyte**)target, source);
        return target;
    }

    public static void FreeNarrowString(NarrowString* text)
    {
        // The buffer is released but the field still points at it, so the struct must not be read
        // afterwards.
        delete(*(void**)text);
    }

    [SpecialName]
    public static WideString* InitWideString(WideString* target, ushort* source)
    {
        // Each UTF-16 unit takes two bytes: the 13 characters of "A wide string" need (13 + 1) * 2
        // = 28 bytes.
        var buffer = @new((uint)((WideLength(source) + 1) * 2));
        *(void**)target = buffer;
        CopyWide(*(ushort**)target, source);
        return target;
    }

    public static void FreeWideString(WideString* text)
    {
        delete(*(void**)text);
    }

    public static int NarrowLength(NarrowString* text)
    {
        return NarrowLength(*(sbyte**)text);
    }

    public static int NarrowLength(sbyte* text)
    {
        var length = 0;
        while (text[length] != 0)
        {
            length = length + 1;
        }
        return length;
    }

    public static void CopyNarrow(sbyte* dest, sbyte* src)
    {
        // The loop stops before the terminator and the last assignment copies it, so dest needs
        // room for length plus one units.
        while (*src != 0)
        {
            *dest = *src;
            dest += 1;
            src += 1;
        }
        *dest = *src;
    }

    public static int WideLength(WideString* text)
    {
        return WideLength(*(ushort**)text);
    }

    public static int WideLength(ushort* text)
    {
        var length = 0;
        while (text[length] != 0)
        {
            length = length + 1;
        }
        return length;
    }

    public static void CopyWide(ushort* dest, ushort* src)
    {
        while (*src != 0)
        {
            *dest = *src;
            dest += 1;
            src += 1;
        }
        *dest = *src;
    }
}
