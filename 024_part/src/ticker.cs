/// <summary>
/// Runs a one-second timer for about five seconds, printing each tick's signal time through Ticker,
/// then stops it and detaches the handler.
/// </summary>
internal class Module {
    public static int Main()
    {
        return main();
    }

    public static int main()
    {
        System.Timers.Timer timer = new System.Timers.Timer(1000);
        Ticker ticker = new Ticker();
        timer.Elapsed += new System.Timers.ElapsedEventHandler(ticker.Tick);
        timer.Start(); System.Threading.Thread.Sleep(5000); timer.Stop();
        // Delegates for the same instance and method compare equal, so this new one removes the
        // earlier subscription.
        timer.Elapsed -= new System.Timers.ElapsedEventHandler(ticker.Tick); return 0;
    }
}
internal class Ticker {
    public void Tick(object sender, System.Timers.ElapsedEventArgs e)
    {
        System.DateTime time = e.SignalTime;
        System.Console.WriteLine("Tick: {0}", time);
    }
}
