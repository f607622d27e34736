/// <summary>
/// Test class for delegates.
/// </summary>
public class ActiveClass
{
    public ActiveClass() { }

    /// <summary>
    /// Nested, so outside code must name it ActiveClass.ActionStarted.
    /// </summary>
    public delegate void ActionStarted(string message);
}
