/*
 * Orders two Item objects by their int field i, giving the same -1, 0 or 1 as Item.CompareTo.
 */
using System;

[Microsoft.VisualC.MiscellaneousBits(1)]
internal class ItemComparer : System.Collections.IComparer
{
   public virtual Int32 Compare(Object x, Object y) {
      Item item1 = x as Item, item2 = y as Item;
      if (item1.i == item2.i)
         return 0;
      else if (item1.i > item2.i)
         return 1;
      else
         return -1;
   }
}
