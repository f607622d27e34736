using System;
using System.IO;
using System.Runtime.InteropServices;
using StreamWriter = System.IO.StreamWriter;

internal struct FileWriter3 {
    private int handle;
}

internal struct FileWriter {
    private int handle;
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
        *(int*)_this = pointer.ToInt32();
        return _this;
    }

    public static void Finit(FileWriter3* _this) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_this));
        handle.Free();
        *(int*)_this = 0;
    }

    public static FileWriter3* Native(FileWriter3* _this, StreamWriter _StreamWriter) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_this));
        handle.Target = _StreamWriter;
        return _this;
    }

    public static StreamWriter ToStreamWriter(FileWriter3* _this) {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)_this));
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
