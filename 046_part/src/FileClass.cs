/// <summary>
/// Opens the file when constructed; Dispose closes the stream and clears it.
/// </summary>
class FileClass : FileBase
{
    public FileClass(string name)
    {
        stm = System.IO.File.OpenRead(name);
    }

    public void Dispose()
    {
        if (stm != null)
            stm.Close();

        stm = null;
    }
}
