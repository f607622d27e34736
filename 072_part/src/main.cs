/*
 * Runs console tests that show how object references and integers move through ref and out
 * parameters. Main hands off to main, which runs three reference tests and then a value test. Each
 * reference test starts with a null DataFile variable, lets a method fill it, prints it, and calls
 * the method again.
 */
using System;

class Module {
    static int Main() {
        // The exit code is whatever main returns, which is 0.
        return main();
    }


    [System.Runtime.CompilerServices.MethodImpl(
         System.Runtime.CompilerServices.MethodImplOptions.Unmanaged
         |System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)
     ]
    [System.Security.SuppressUnmanagedCodeSecurity()]
     public static extern uint _mainCRTStartup();

    public static int main() {
        Console.WriteLine("Reference type tests");
        CppReferences.PassDataFile();
        CppPointers.PassDataFile();
        OutParams.PassDataFile();
        
        Console.WriteLine("\nValue type tests");
        int inParam = 10;
        int inoutParam = 20;
        int outParam = 0;

        Console.WriteLine("Before: {0} {1} {2}", inParam, inoutParam, outParam);
        // With 10, 20 and 0, this prints "After: 10 80 42", because only the ref and out arguments
        // change.
        ValueTypes.PassValueTypes(inParam, ref inoutParam, out outParam);
        Console.WriteLine("After: {0} {1} {2}", inParam, inoutParam, outParam);
        return 0;
    }


}

class DataFile {
    private string name;
    public DataFile(string n) {
        name=n;
    }

    public override String ToString() {
        return String.Format("DataFile based on {0}",name);
    }
}

partial class CppReferences {
    public static void PassDataFile() {
        DataFile df = null;
        Console.WriteLine("Passing in/out pointer through a C++ reference");
        UseDataFile(ref df);
        // This throws NullReferenceException unless UseDataFile assigned df, since df starts null.
        Console.WriteLine(df.ToString());
        // The second call passes the now-filled reference back in.
        UseDataFile(ref df);
    }
}

partial class CppPointers {
    public static void PassDataFile() {
        DataFile df = null;
        Console.WriteLine("Passing in/out pointer through a C++ pointer");
        UseDataFile(ref df);
        Console.WriteLine(df.ToString());
        UseDataFile(ref df);
    }
}

class OutParams {
    public static void GetDataFile(out DataFile file) {
        file = new DataFile("pointer.dat");
    }
    public static void PassDataFile() {
        DataFile df = null;
        Console.WriteLine("Passing out pointer through a C++ pointer");
        GetDataFile(out df);
        Console.WriteLine(df.ToString());
        // This replaces df with a second DataFile, and the result is not used.
        GetDataFile(out df);
    }
}

class ValueTypes {
    public static void PassValueTypes(int inParam, ref int inoutParam, out int outParam) {
        Console.WriteLine("passed in {0} and {1}", inParam, inoutParam);
        inoutParam *= 4;
        // An out parameter must be assigned before returning, so the caller's earlier 0 is never
        // read.
        outParam = 42;
        Console.WriteLine("returning {0} and {1}", inoutParam, outParam);
    }
}
