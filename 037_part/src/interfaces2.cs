/*
 * One Rower object prints different text from Row depending on the interface reference used to
 * call it, because it implements each interface's identically named Row separately.
 */
using System;

class Module {
    static int Main() {
        return main();
    }

    public static int main() {
        IArgumentative arg;
        IOarsman rower = null;
        arg = null;

        Console.WriteLine("Creating an oarsman");
        rower = new Rower();
        rower.Row();

        Console.WriteLine("Creating an argumentative person");
        arg = new Rower();
        arg.Row();

        return 0;
    }
}
class Rower : IOarsman, IArgumentative {
    /// <summary>
    /// Explicit implementations can be called only through an interface reference, so rower.Row()
    /// prints "pull oar" and arg.Row() prints "shout".
    /// </summary>
    void IArgumentative.Row() {
        Console.WriteLine("shout");
    }
    void IOarsman.Row() {
        Console.WriteLine("pull oar");
    }
}
interface IArgumentative {
    void Row();
}
interface IOarsman {
    void Row();
}
