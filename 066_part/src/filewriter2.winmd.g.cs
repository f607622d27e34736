using System;
using System.IO;
using System.Runtime.InteropServices;
using StreamWriter = System.IO.StreamWriter;

internal struct FileWriter3 {
    private IntPtr handle;
}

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
    public static FileWriter3* Native(FileWriter3* _this) {
        GCHandle handle = GCHandle.Alloc(null);
        IntPtr pointer = GCHandle.ToIntPtr(handle);
        *(IntPtr*)_this = pointer;
        return _this;
    }

    public static void Finit(FileWriter3* _this) {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)_this);
        handle.Free();
        *(IntPtr*)_this = IntPtr.Zero;
    }

    public static FileWriter3* Native(FileWriter3* _this, StreamWriter _StreamWriter) {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)_this);
        handle.Target = _StreamWriter;
        return _this;
    }

    public static StreamWriter ToStreamWriter(FileWriter3* _this) {
        GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)_this);
        object target = handle.Target;
        return (StreamWriter)target;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static FileWriter* Ctor(FileWriter* i, string name) {
        Native((FileWriter3*)i);
        Native(((FileWriter3*)i), File.AppendText(name));
        return i;
    }

    public static void Finit(FileWriter* i) {
        ToStreamWriter((FileWriter3*)i).Close();
        Finit((FileWriter3*)i);
    }

    public static void Write(FileWriter* i, string s) {
        ToStreamWriter((FileWriter3*)i).Write(s);
    }
}
