/*
 * Reads integers from the command line, sorts them, reports whether 42 is among them, and prints
 * the sorted list.
 */
using System;

internal class Module
{
   static int Main() {
       return main();
   }

   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged|System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurityAttribute]
   public extern static uint _mainCRTStartup();
   public static int main() {
      Item[] items = null;
      String[] args = Environment.GetCommandLineArgs();
      // Element zero of GetCommandLineArgs is the program itself, so only the later arguments
      // become items.
      items = new Item[args.Length - 1];
      for (int i = args.GetLowerBound(0) + 1; i <= args.GetUpperBound(0); i++)
         items[i - 1] = new Item(Int32.Parse(args[i]));

      Array.Sort(items, new ItemComparer());
      // BinarySearch relies on Item.CompareTo and needs the array sorted first; a negative result
      // means 42 was absent.
      int match = Array.BinarySearch(items, new Item(42));
      if (match < args.GetLowerBound(0))
         Console.WriteLine("42 must be on the command line!");

      Console.WriteLine("Items sorted:");
      for (int i = items.GetLowerBound(0); i <= items.GetUpperBound(0); i++)
         Console.WriteLine("item {0} = {1}", i, items[i].i);

      return 0;
   }
}
