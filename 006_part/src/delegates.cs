/*
 * Main creates delegates for three kinds of target and calls each in turn: an instance method on a
 * class, an interface method on a struct, and a virtual method reached through a base-class
 * reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;

interface ICallback {
    void Call(int i);
}

struct CallMeVal : ICallback {
    public void Call(int i) {
        Console.WriteLine("You called CallMeVal::Call with {0}", i);
    }
}

class CallMe {
    public void Call(int i) {
        Console.WriteLine("You called CallMe::Call with {0}", i);
    }
}

delegate void Caller(int i);

class Module {
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    public static extern uint _mainCRTStartup();

    static int Main() {
        Caller c = new Caller(new CallMe().Call);
        c(1);
        // Assigning the struct to an interface variable boxes it, so the delegate binds to the
        // boxed copy.
        ICallback i = new CallMeVal();
        c = new Caller(i.Call);
        c(2);
        Base b = new Derived();
        // The delegate binds to the runtime type's override, so d() prints "called Derived".
        Del d = new Del(b.Callback);
        d();
        return 0;
    }
}

class Base {
    public virtual void Callback() {
        Console.WriteLine("called Base");
    }
}

class Derived : Base {
    public override void Callback() {
        Console.WriteLine("called Derived");
    }
}

delegate void Del();
