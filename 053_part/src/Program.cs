/*
 * Prints the full text of the reader that FileStore's indexer returns for "puser.cs", then closes
 * it.
 */
using System.IO;
using System;

class App
{
    static void Main()
    {
        FileStore fileStore = new FileStore();
        StreamReader doc = fileStore["puser.cs"];
        Console.WriteLine(doc.ReadToEnd());
        doc.Close();      
    }
}
