/*
 * Main creates a Test and calls only Always, so only its line prints and TestOnly never runs.
 */
using System;
using System.Diagnostics;
internal static class Module
{
   public static int Main()
   {
      Test test = new Test();
      test.Always();
      return 0;
   }
}
class Test {
   /// <summary>
   /// Calls to this method are removed at compile time unless TEST is defined where the call is
   /// made.
   /// </summary>
   [Conditional("TEST")]
   public void TestOnly() {
      Console.WriteLine("This is called under test conditions");
   }
   
   public void Always() {
      Console.WriteLine("This is called always");
   }
}
