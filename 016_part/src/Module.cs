/*
 * Runs a fixed series of exception cases and prints the outcome of each to the console, then
 * returns 0 from main. The cases are a chained exception read back through InnerException, a
 * missing file that is either wrapped or rethrown, a cast used in a throw, a file size check, a
 * nested catch that calls into native code, and a finally block that closes a reader. Most cases
 * catch their own exceptions, so a failure in one does not stop the ones after it.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;

partial class Module
{
   static int Main() {
       return main();
   }

   [MethodImplAttribute(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
   [System.Runtime.InteropServices.DllImport("vcruntime140", EntryPoint = "_CxxThrowException")]
   [SuppressUnmanagedCodeSecurity]
   unsafe public extern static void _CxxThrowException(
      void* exceptionObject,
      _s__ThrowInfo* throwInfo);

   [MethodImplAttribute(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   public extern static uint _mainCRTStartup();

   public static void f()
   {
      throw new Exception("exception thrown in f()");
   }

   /// <summary>
   /// Wraps f's exception as InnerException, so the caller sees a two-level chain.
   /// </summary>
   public static void g()
   {
      try {
         f();
      }
      catch (Exception e) {
         throw new Exception("exception thrown in g()", e);
      }
   }

   unsafe public static void ThrowException() {
      // Passes null for both the exception object and the throw info.
      _CxxThrowException(null, null);
   }

   public static void Test(Object o) {
      try {
         try {
            // Test(null) takes this branch, so the inner catch always runs ThrowException for a
            // null argument; the outer catch prints the type of whatever escapes it.
            if (o == null) throw new NullReferenceException();
         } catch (Exception) {
            ThrowException();
         }
      } catch (Exception e) {
         Console.WriteLine("Caught an {0}", e.GetType().ToString());
      }
   }

   public static int main()
   {
      StreamReader sr = null;
      FileInfo f = null;

      try {
         g();
      }
      catch (Exception e) {
         // For the chain from g this prints "exception thrown in g()" and then "exception thrown
         // in f()", and stops when InnerException is null.
         while (e != null) {
            Console.WriteLine(e.Message);
            e = e.InnerException;
         }
      }

      Console.WriteLine("Access a file:");
      try {
         try {
            sr = File.OpenText("file_does_not_exist.txt");
         }
         catch (FileNotFoundException eFileNF) {
            Console.WriteLine("cannot find file");
            // This wraps the FileNotFoundException, so the outer handler prints System.Exception
            // rather than the original type.
            throw new Exception("cannot process file", eFileNF);
         }
         catch (Exception) {
            Console.WriteLine("some other reason");
            // A bare throw passes the original exception on unchanged.
            throw;
         }
      } catch (Exception e) {
         Console.WriteLine("Caught exception {0}", e.GetType().ToString());
      }

      Console.WriteLine("Now try throwing a value type:");
      try {
         // Casting a boxed int to Exception fails at run time with InvalidCastException before
         // anything is thrown, so the catch gets that exception and o is e itself.
         throw (Exception)(object)42;
      }
      catch (Exception e) {
         Object o = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
         Console.WriteLine("caught {0}", o.ToString());
      }

      Console.WriteLine("Use class that can throw exceptions from the ctor:");
      try {
         f = new FileInfo("exceptions.cpp");
      }
      catch (Exception) {}
      // f stays null if the FileInfo constructor threw, because its exception is swallowed above;
      // a missing file has no Length to print.
      if (f != null && f.Exists) {
         long size = f.Length;
         Console.WriteLine("{0} is {1} bytes", f.Name, size);
      }
   
      Console.WriteLine("Rethrowing exceptions:");
      Test(null);

      Console.WriteLine("Calling a method that returns values:");
      CallErrant();

      Console.WriteLine("Using a finally block:");
      try
      {
         try
         {
            sr = File.OpenText("file_does_not_exist.txt");
            Console.WriteLine(sr.ReadToEnd());
         }
         catch (FileNotFoundException eFileNF)
         {
            Console.WriteLine("cannot find file");
            throw new Exception("cannot process file", eFileNF);
         }
         catch (Exception) {
            Console.WriteLine("some other reason");
            throw;
         }
         finally
         {
            Console.WriteLine("in finally block");
            // sr is still null when OpenText throws, so this check is what stops Close from being
            // called on null. The finally block runs after "cannot find file" is printed and
            // before the outer catch takes the wrapped exception.
            if (sr != null) sr.Close();
         }
      }
      catch (Exception) {}

      return 0;
   }
}
