class FileClass : FileBase
{
    /// <summary>
    /// A second call does nothing more, because stm is already null.
    /// </summary>
    public void Dispose()
    {
        if (stm != null)
            stm.Close();

        stm = null;
    }
}
