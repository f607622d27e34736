/*
 * Shows several ways to keep a value per thread: a plain instance field, an allocated data slot, a
 * named data slot and a static counter. Each Proc stores the current thread's name only when
 * nothing is stored yet, then prints it.
 */
using System;
using System.Threading;

class MyThread{
	public string str;
	public void Proc(){
		Thread t = null;
		t = Thread.CurrentThread;
		// The field belongs to the object, not the thread, so later threads reuse the first
		// caller's name.
		if(str==null){
			str= t.Name;
		}
		Console.WriteLine(str);
	}
}

class MyThread2{
	public LocalDataStoreSlot lds;
	public MyThread2(){
		Thread t = Thread.CurrentThread;
		lds = Thread.AllocateDataSlot();
	}
	public void Proc(){
		Thread t = null;
		t = Thread.CurrentThread;
		// GetData returns this thread's own value, which is null on a thread's first call.
		if(Thread.GetData(lds)==null){
			Thread.SetData(lds,t.Name);
		}
		Console.WriteLine(Thread.GetData(lds).ToString());
	}
}

class MyThread3{
	public void Proc(){
		LocalDataStoreSlot lds;
		Thread t = null;
		lds = null;
		t = Thread.CurrentThread;
		lds = Thread.GetNamedDataSlot("my name");
		if(Thread.GetData(lds)==null){
			Thread.SetData(lds,t.Name);
		}
		Console.WriteLine(Thread.GetData(lds).ToString());
	}
}

class SharedData{
	static int i;
	string name;
	public SharedData(string s){
		name = s;
	}
	public override string ToString(){
		// The atomically incremented static is shared by all instances, so on first use "one 1"
		// then "two 2" print.
		int j = Interlocked.Increment(ref i);
		return string.Format("{0} {1}",name,j);
	}
	public static void Proc(){
		SharedData data1;
		SharedData data2;
		data1 = null;
		data1 = new SharedData("one");
		data2 = new SharedData("two");
		Console.WriteLine(data1.ToString());
		Console.WriteLine(data2.ToString());
	}
}
