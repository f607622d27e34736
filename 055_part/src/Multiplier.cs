/*
 * Multiplies two integers through a read-only two-argument indexer, then prints 6 * 7.
 */
using System.Runtime.CompilerServices;

class Multiplier
{
    /// <summary>
    /// Renames the indexer's underlying property from Item to Value.
    /// </summary>
    [IndexerName("Value")]
    public int this[int x, int y]
    {
        get
        {
            return (x * y);
        }
    }

}

class Module
{
    static int Main()
    {
        Multiplier m = new Multiplier();
        System.Console.WriteLine("6 * 7 = {0}", m[6, 7]);
        return 0;
    }
}
