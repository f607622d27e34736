using System;
using System.IO;
using System.Runtime.InteropServices;

internal struct GcRoot {
    private IntPtr handle;
}

/// <summary>
/// Its one IntPtr field has the same layout as GcRoot's, so a FileWriter* is used as a GcRoot* to
/// hold the writer.
/// </summary>
internal struct FileWriter {
    private IntPtr handle;
}

internal unsafe static class Module {
    static void Main() {
        FileWriter w;
        Ctor(&w, "filewriter.txt");
        Write(&w, "Hello from FileWriter\n");
        Finit(&w);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint _mainCRTStartup();

    [System.Runtime.CompilerServices.SpecialName]
    public static GcRoot* Ctor(GcRoot* _this) {
        // The handle starts with no target; Assign sets it. It keeps the writer reachable from
        // memory the GC does not scan.
        GCHandle handle = GCHandle.Alloc(null);
        IntPtr pointer = GCHandle.ToIntPtr(handle);
        *(IntPtr*)_this = pointer;
        return _this;
    }

    /// <summary>
    /// Must follow each Ctor exactly once. The field is zeroed afterwards, and FromIntPtr on zero
    /// throws.
    /// </summary>
    public static void Finit(GcRoot* _this) {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)_this);
        handle.Free();
        *(IntPtr*)_this = IntPtr.Zero;
    }

    public static GcRoot* Assign(GcRoot* _this, StreamWriter writer) {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)_this);
        handle.Target = writer;
        return _this;
    }

    public static StreamWriter ToStreamWriter(GcRoot* _this) {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)_this);
        return (StreamWriter)handle.Target;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static FileWriter* Ctor(FileWriter* _this, string name) {
        Ctor((GcRoot*)_this);
        // AppendText creates the file or appends to it, so each run adds a line.
        Assign((GcRoot*)_this, File.AppendText(name));
        return _this;
    }

    public static void Finit(FileWriter* _this) {
        // Close flushes the writer before the handle is freed; without it buffered text may never
        // reach the file.
        ToStreamWriter((GcRoot*)_this).Close();
        Finit((GcRoot*)_this);
    }

    public static void Write(FileWriter* _this, string s) {
        ToStreamWriter((GcRoot*)_this).Write(s);
    }
}
