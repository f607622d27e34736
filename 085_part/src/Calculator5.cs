class Calculator5
{
    /// Generated event delegate for OnCompleted
    public delegate void __Delegate_OnCompleted(int operand);

    /// Method to siginify an event
    public void CalculateSomething(int operand)
    {
        // For 42, subscribers receive 84.
        operand *= 2;
        raise_OnCompleted(operand);
    }

    /// Generated event for OnCompleted
    public event __Delegate_OnCompleted OnCompleted;

    /// Method to signify the event has occurred
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected void raise_OnCompleted(int operand)
    {
        // Without this check, raising with no subscribers would throw a null reference exception.
        if (OnCompleted != null)
        {
            OnCompleted(operand);
        }
    }
}
