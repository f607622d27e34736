/*
 * Prints two files to the console, one opened eagerly and one lazily, reading each through a
 * StreamReader.
 */
using System;
using System.IO;

class Module
{
    static int Main() {
        return main();
    }

    public static int main()
    {
        StreamReader sr;
        FileClass fc = null;
        FileClass2 fc2 = null;

        sr = null;
        fc2 = null;

        fc = new FileClass(@"abstract.cpp");
        sr = new StreamReader(fc.GetStream());
        Console.WriteLine(sr.ReadToEnd());
        // Closing the reader also closes the file's stream.
        sr.Close();
        fc.Dispose();

        fc2 = new FileClass2(@"makefile");
        sr  = new StreamReader(fc2.GetStream());
        Console.WriteLine(sr.ReadToEnd());
        sr.Close();
        fc2.Dispose();

        return 0;
    }
}
