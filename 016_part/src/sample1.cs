using System;

class MyThread {
 public void Proc() {
	// Every call ends in this exception, since Proc has no other path.
	throw new Exception("bye, bye");
 }
}

class Catcher {
  /// <summary>
  /// Signature matches UnhandledExceptionEventHandler, so it can be attached to
  /// AppDomain.UnhandledException.
  /// </summary>
  public static void Unhandled(Object sender, UnhandledExceptionEventArgs e) {
    Console.WriteLine("Handled exception:");
    Console.WriteLine(e.ExceptionObject.ToString());
  }
}
