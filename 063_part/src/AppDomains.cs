/*
 * Builds a second application domain, creates Other inside it, and calls it through a proxy, so
 * the name printed is that of the new domain.
 */
using System;
class Module
{
    static int Main() {
        return main();
    }

    public static int main()
    {
        AppDomain otherDomain = AppDomain.CreateDomain("Other domain");
        string assemblyName = AppDomain.CurrentDomain.GetAssemblies()[1].FullName;
        Other other = (Other)otherDomain.CreateInstance(assemblyName, "Other").Unwrap();
        other.CallMe();
        return 0;
    }
}

/// <summary>
/// Deriving from MarshalByRefObject makes CallMe run in the domain that created the object rather
/// than in the caller's.
/// </summary>
class Other : MarshalByRefObject
{
    public void CallMe()
    {
        Console.WriteLine("you have called {0}", AppDomain.CurrentDomain.FriendlyName);
    }
}
