using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

[System.Serializable]

public class Data
{
     
     private DateTime time;
     public Data(DateTime d)
     {
       time = d;
     }
     private Data() {}
     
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
		 s = File.Open("data.xml",FileMode.Open);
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
