using System;

/// <summary>
/// The C++ runtime's description of a thrown type; _CxxThrowException is handed a pointer to it.
/// </summary>
struct _s__ThrowInfo { }

partial class Module
{
   public static int Errant(int i)
   {
      if (i < 0) throw new ArgumentException("no value for a negative argument");
      return i * i;
   }

   public static void CallErrant()
   {
      try {
         Console.WriteLine("Errant(2) returned {0}", Errant(2));
         Console.WriteLine("Errant(-2) returned {0}", Errant(-2));
      }
      catch (ArgumentException e) {
         Console.WriteLine("Errant(-2) threw {0}", e.Message);
      }
   }
}
