/// <summary>
/// Runs two rounds that subscribe an Inform to a new Calculator5, compute 42 and unsubscribe; each
/// round prints "called with 84".
/// </summary>
class Module
{
    static int Main() {
        return main();
    }

    public static int main()
    {
        Calculator5 c5;
        Inform i;

        c5 = null;
        i = null;

        c5 = new Calculator5();
        i = new Inform();
        i.HookUp(c5);
        c5.CalculateSomething(42);
        i.Unhook(c5);

        c5 = new Calculator5();
        i = new Inform();
        // Does the same as HookUp, written inline.
        c5.OnCompleted += new Calculator5.__Delegate_OnCompleted(i.CallMe);
        c5.CalculateSomething(42);
        c5.OnCompleted -= new Calculator5.__Delegate_OnCompleted(i.CallMe);

        return 0;
    }
}
