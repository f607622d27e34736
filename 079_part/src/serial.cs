/*
 * Saves and restores a delegate bound to a timestamped Data object through a SOAP file. Run with
 * no arguments, main writes a Del pointing at Data.Dump into data.xml; run with any argument, it
 * reads that file back and invokes the delegate, so Dump prints the earlier time beside the
 * current one.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

[System.Serializable]

public class Data : System.Runtime.Serialization.ISerializable
{
     
     private DateTime time;
     public Data(DateTime d)
     {
       time = d;
     }
     private Data() {}

     // Mono's SoapFormatter cannot rebuild a DateTime field, so the time travels as its ticks.
     private Data(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
     {
       // new DateTime(long) yields Kind Unspecified, so the local kind that DateTime.Now had is
       // not restored.
       time = new DateTime(info.GetInt64("time"));
     }

     void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
     {
       info.AddValue("time", time.Ticks);
     }
     
     public void Dump()
     {
      Console.WriteLine("Data::Dump called at {0}",time.ToString());
     }
}

public delegate void Del();

class Module
{
   static int Main() {
       return main();
   }


   [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig),
	System.Security.SuppressUnmanagedCodeSecurityAttribute]
	public static extern uint _mainCRTStartup();

   public static int main()
   {
      string[] args;
      Data m;
      Del d;
      FileStream s;
      SoapFormatter f;

      args = null;
      m = null;
      d = null;
      s = null;
      f = null;

      args = Environment.GetCommandLineArgs();      

      // GetCommandLineArgs puts the program name at index 0, so a length under 2 means no user
      // arguments were given.
      if (args.Length < 2)
      {
          Console.WriteLine("Serializing...");
	  DateTime now = DateTime.Now;
	  m = new Data(now);
	  d = new Del(m.Dump);
	  s = File.Open("data.xml",FileMode.Create);
	  try
	  {
	  f = new SoapFormatter();
	  // The delegate carries its target, so the Data instance is written too, through
	  // GetObjectData.
	  f.Serialize(s,d);
	  }
	  finally
	  {
		if(s!= null)
			s.Close();
	  }	
      }
      else
      {
         Console.WriteLine("Deserializing...");
	 s = null;
	 try
	 {
		 s = File.Open("data.xml",FileMode.Open,FileAccess.Read);
		 f = new SoapFormatter();
		 d = (Del)f.Deserialize(s);
	 }  
         catch(Exception ) {
		Console.WriteLine("Serialize first before deserializing");
		return 0; 
	 }
	 finally
	 {
		 if (s != null) 
			 s.Close();
         }
	 DateTime now = DateTime.Now;
	 Console.WriteLine("Calling delegate at {0}",now.ToString());
	 d();	    
      }

      return 0;
   }
}
