using System;
using System.IO;

// The files of a folder ordered by size, largest last (050 and 074).
class SortedFiles
{
    public FileInfo[] Items;

    public static SortedFiles GetFiles(string folder)
    {
        SortedFiles sf = new SortedFiles();
        sf.Items = new DirectoryInfo(folder).GetFiles();
        Array.Sort(sf.Items, (a, b) => a.Length.CompareTo(b.Length));
        return sf;
    }
}
