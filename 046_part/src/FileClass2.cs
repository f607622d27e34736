/// <summary>
/// Opens the named file lazily on the first GetStream call and reuses that stream; after Dispose
/// clears it, GetStream reopens the file.
/// </summary>
class FileClass2 : FileBase2
{
    private string name;

    public FileClass2(string name)
    {
        this.name = name;
    }

    public override System.IO.Stream GetStream()
    {
        if (stm == null)
            stm = System.IO.File.OpenRead(name);
        return stm;
    }

    public void Dispose()
    {
        if (stm != null)
            stm.Close();

        stm = null;
    }
}
