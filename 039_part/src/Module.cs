/*
 * Prints the local date and time, formatted by the current culture, then exits 0.
 */
using System;

internal class Module
{
  static int Main()
  {
    Console.WriteLine(GetDate());
    return 0;
  }

  public static String GetDate()
  {
    System.DateTime now = System.DateTime.Now;
    return now.ToString();
  }
}
