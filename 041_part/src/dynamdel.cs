/*
 * Builds delegates of one parameterless void delegate type at run time through reflection and
 * calls each as soon as it is made, so each prints a line. It covers three paths: a looked-up
 * MethodInfo, a type plus static method name, and an object plus instance method name.
 */
using System;
using System.Reflection;

delegate void MyDelegate();

class TestClass
{
    public static void StaticMethod()
    {
        Console.WriteLine("Called TestClass::StaticMethod");
    }

    public void Method()
    {
        Console.WriteLine("Called TestClass::Method");
    }
}

class Module
{
    static int Main() {
        return main();
    }

    public static int main()
    {
        MethodInfo methodInfo = null;

        MyDelegate delegateFromMethodName;
        MyDelegate anotherDelegate;
        TestClass testClass;

        MyDelegate delegateFromMethodInfo = null;

        delegateFromMethodName = null;
        testClass = null;
        anotherDelegate = null;

        // create a static delegate
        methodInfo = typeof(TestClass).GetMethod("StaticMethod");
        // GetMethod returns null when no public method matches, so this delegate is only built and
        // called if the lookup succeeds.
        if (null != methodInfo)
        {
            delegateFromMethodInfo = (MyDelegate)Delegate.CreateDelegate(typeof(MyDelegate), methodInfo);
            delegateFromMethodInfo();
        }

        // create a static delegate in another way
        delegateFromMethodName = Delegate.CreateDelegate(typeof(MyDelegate), typeof(TestClass), "StaticMethod") as MyDelegate;
        delegateFromMethodName();

        // create an instance delegate
        testClass = new TestClass();
        // Passing testClass binds it as the delegate's target, so invoking anotherDelegate runs
        // Method on that object.
        anotherDelegate = Delegate.CreateDelegate(typeof(MyDelegate), testClass, "Method") as MyDelegate;
        anotherDelegate();

        return 0;
    }
}
