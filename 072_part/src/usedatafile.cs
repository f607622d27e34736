using System;

partial class CppReferences {
    // In/out: a null DataFile comes back as a new one; a given one is used and handed back.
    static void UseDataFile(ref DataFile df) {
        if (df == null)
            df = new DataFile("reference.dat");
        else
            Console.WriteLine("Using {0}", df);
    }
}

partial class CppPointers {
    static void UseDataFile(ref DataFile df) {
        if (df == null)
            df = new DataFile("pointer.dat");
        else
            Console.WriteLine("Using {0}", df);
    }
}
