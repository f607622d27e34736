/*
 * Writes text to a file through a wrapper that holds a FileStream, saves the wrapper with SOAP
 * serialization, then restores it and reads the text back. Serialization stores only the machine
 * name and file path, not the contents. Deserialization checks the machine and reopens the path,
 * so the file must still exist. A binder limits which type the reader will build.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;



[Serializable]
class MyFile : ISerializable, IDisposable
{

    FileStream f;

    /// <summary>
    /// Rejects data from another machine or carrying the "&lt;null&gt;" marker, then opens with
    /// FileMode.Open, which throws if the file is gone.
    /// </summary>
    protected MyFile(SerializationInfo info, StreamingContext context)
    {
        string machine = null;
        machine = Environment.MachineName;
        if (!info.GetString("__MachineName").Equals(machine))
        {
            throw new Exception("must be on the same machine!");
        }
        if (info.GetString("__FileName") == "<null>")
        {
            throw new Exception("file has no name!");
        }
        f = new FileStream(info.GetString("__FileName"), FileMode.Open, FileAccess.ReadWrite);
    }

    /// <summary>
    /// OpenOrCreate keeps existing contents, so writes overwrite from offset zero.
    /// </summary>
    public MyFile(string name)
    {
        f = new FileStream(name, FileMode.OpenOrCreate, FileAccess.ReadWrite);
    }

    public FileStream GetStream()
    {
        return f;
    }

    public void Close()
    {
        if (f != null)
        {
            f.Close();
        }
    }

    public virtual void Dispose()
    {
        Close();
    }

    /// <summary>
    /// With no stream held, the path is stored as "&lt;null&gt;", which the deserialization
    /// constructor refuses.
    /// </summary>
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("__MachineName", Environment.MachineName);
        string name = null;
        if (f == null)
        {
            name = "<null>";
        }
        else
        {
            name = f.Name;
        }
        info.AddValue("__FileName", name);
    }
}

sealed class MyFileBinder : SerializationBinder
{
    /// <summary>
    /// Only MyFile's full name resolves; any other type name throws and aborts Deserialize.
    /// </summary>
    public override Type BindToType(string assemblyName, string typeName)
    {
        if (typeName == typeof(MyFile).FullName)
        {
            return typeof(MyFile);
        }
        throw new SerializationException("unexpected type: " + typeName);
    }
}

internal class Module
{
    static int Main() {
        return main();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public extern static uint _mainCRTStartup();
    public static int main()
    {
        MyFile file = null;
        StreamReader sr;
        Stream s;
        SoapFormatter format;
        StreamWriter sw = null;
        format = null;
        s = null;
        FileStream fin = null;
        sr = null;
        file = new MyFile("data.txt");
        sw = new StreamWriter(file.GetStream());
        sw.Write("this is data");
        // Closing the writer flushes the text and also closes the wrapped FileStream.
        sw.Close();
        format = new SoapFormatter();
        s = File.Create("MyFile.soap");
        format.Serialize(s, file);
        s.Close();
        file.Close();
        fin = File.OpenRead("MyFile.soap");
        format.Binder = new MyFileBinder();
        try {
            file = format.Deserialize(fin) as MyFile;
        } finally {
            fin.Close();
        }
        // The restored object's stream is newly opened at position zero, so ReadToEnd returns the
        // written text.
        sr = new StreamReader(file.GetStream());
        Console.WriteLine(sr.ReadToEnd());
        sr.Close();
        file.Close();
        return 0;
    }
}
