/*
 * Stores a stream; subclasses define how GetStream opens or returns it.
 */
using System.IO;

abstract class FileBase2
{
    protected Stream stm;

    public abstract System.IO.Stream GetStream();
}
