using System.Threading;

partial class Counter
{
    /// <summary>
    /// An unstarted thread running Countdown, named with the count it starts from.
    /// </summary>
    public static Thread CreateCounterThread(int count)
    {
        Thread t = new Thread(new ThreadStart(Countdown));
        t.Name = count.ToString();
        return t;
    }
}
