/// <summary>
/// Delegate for a method that takes a message and returns an integer.
/// </summary>
public delegate int CallMethod(string message);
