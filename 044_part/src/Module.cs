/*
 * Looks up the parameterless string upper-casing method by reflection, calls it on "Hello" and
 * prints the result.
 */
using System.Runtime.CompilerServices;
using System.Security;

class Module
{
   static int Main() {
       return main();
   }

   [SuppressUnmanagedCodeSecurity]
   [MethodImplAttribute(MethodImplOptions.PreserveSig|MethodImplOptions.Unmanaged)]
   public static extern uint _mainCRTStartup();

   public static int main()
   {
      string S = null;
      string T;
      System.Reflection.MethodInfo M;
      System.Type[] A;
      System.Type Ty = null;

      A = null;
      M = null;
      T = null;

      S = "Hello";
      Ty = S.GetType();
      A = new System.Type[0];
      // The empty type array selects the overload taking no arguments, not the one taking a
      // culture.
      M = Ty.GetMethod("ToUpper", A);
      // Null arguments suit that overload; this prints "HELLO".
      T = (string)M.Invoke(S, null);
      System.Console.WriteLine(T);

      return 0;
   }
}
