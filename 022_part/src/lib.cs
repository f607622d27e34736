/*
 * Prints a fixed console line; the private constructor only instantiates the greeter.
 */
using System;

class ConsoleGreeter
{
    public void Greet()
    {
        System.Console.WriteLine("called B");
    }
}

public class StartupHelper
{
    StartupHelper()
    {
        ConsoleGreeter b = null;
        b = new ConsoleGreeter();
    }
}
