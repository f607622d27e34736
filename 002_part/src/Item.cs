/*
 * Wraps an int and orders instances by that value, returning -1, 0 or 1 from CompareTo.
 */
using System;

[Microsoft.VisualC.MiscellaneousBits(1)]
internal class Item : System.IComparable
{
   public int i;
   public Item(int j) { i = j; }
   public virtual Int32 CompareTo(object obj) {
      Item target = obj as Item;
      if (i == target.i)
         return 0;
      else if (i > target.i)
         return 1;
      else
         return -1;
   }
}
