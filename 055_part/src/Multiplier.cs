using System.Runtime.CompilerServices;

class Multiplier
{
    /// <summary>
    /// IndexerName makes other .NET languages see this indexer as property "Value".
    /// </summary>
    [IndexerName("Value")]
    public int this[int x, int y]
    {
        get
        {
            // Unchecked by default, so large products silently wrap around.
            return (x * y);
        }
    }

}
