/*
 * Keeps a stream that subclasses open; GetStream returns it unchanged.
 */
using System.IO;

abstract class FileBase
{
    protected Stream stm;

    public virtual Stream GetStream()
    {
        return stm;
    }
}
