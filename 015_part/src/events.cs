/*
 * Shows two ways to hold a multicast delegate: Worker exposes a public field that callers combine
 * into directly, while Worker2 hides it behind an event with synchronized add and remove and a
 * null-checked raise. Main subscribes an instance method and a static method to each, so every
 * DoSomething prints twice.
 */
using System;
using System.Runtime.CompilerServices;

public delegate int CallMethod(string msg);

class Caller
{
	public int CallMe(string s)
	{
		Console.WriteLine(s);
		return s.Length;
	}

	public static int CallMeToo(string s)
	{
		Console.WriteLine("static: {0}", s);
		return s.Length;
	}
}

public class Worker
{
	public CallMethod m;

	public void AddMethod(CallMethod m1)
	{
		m += m1;
	}

	public void DoSomething()
	{
		// The call runs each target in the order added and returns the last one's result; with no
		// targets m is null and this throws.
		m("something was done");
	}
}

public class Worker2
{
	private CallMethod handlers;

	public event CallMethod m
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			handlers += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			handlers -= value;
		}
	}

	public void DoSomething()
	{
		raise_m("something was done");
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	protected int raise_m(string msg)
	{
		// With no subscribers this returns 0 instead of throwing.
		return handlers == null ? 0 : handlers(msg);
	}
}

class Module
{
	static int Main() {
	    return main();
	}

	public static int main()
	{
		Caller c = new Caller();
		CallMethod m1 = new CallMethod(c.CallMe);
		CallMethod m2 = new CallMethod(Caller.CallMeToo);

		Worker w = new Worker();
		w.AddMethod(m1);
		w.AddMethod(m2);

		w.DoSomething();

		Worker2 w2 = new Worker2();
		w2.m += m1;
		w2.m += m2;

		w2.DoSomething();

		return 0;
	}
}
