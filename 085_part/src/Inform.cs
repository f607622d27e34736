/*
 * Prints values that a Calculator5 reports, attaching and detaching its CallMe handler on request.
 */
using System;

class Inform
{
    public void CallMe(int i)
    {
        Console.WriteLine("called with {0}", i);
    }

    public void HookUp(Calculator5 p)
    {
        p.OnCompleted += new Calculator5.__Delegate_OnCompleted(CallMe);
    }

    public void Unhook(Calculator5 p)
    {
        // A fresh delegate still detaches the one HookUp added, because delegates match by target
        // and method.
        p.OnCompleted -= new Calculator5.__Delegate_OnCompleted(CallMe);
    }
}
