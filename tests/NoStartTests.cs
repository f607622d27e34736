/*
 * Runs parts with small fixed output. The threaded ones are checked without regard to order, since
 * threads finish in any order.
 */
using Xunit;

/// <summary>The console parts that had no start, and the COM and C++ stand-ins (issue 8).</summary>
public class NoStartTests
{
    [Fact]
    public void DelegatesCallTheirTargets()
    {
        Assert.Equal("You called CallMe::Call with 1\nYou called CallMeVal::Call with 2\ncalled Derived\n",
            Part.Run("006_part").Out);
    }

    [Fact]
    public void ComponentCallsBack() => Assert.Equal("CallbackObj::CallMe\n", Part.Run("020_part").Out);

    [Fact]
    public void NativeClassKeepsX() => Assert.Equal("GetX() = 42\n", Part.Run("030_part").Out);

    [Fact]
    public void ThreadsTakeTheMutexInTurn()
    {
        var lines = Part.Run("036_part").Out.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        // The sorted last words of the first three lines must be 0, 1 and 2: each mutex number
        // once, in any order.
        Assert.Equal(new[] { "0", "1", "2" }, lines.Take(3).Select(l => l.Split(' ').Last()).Order());
        Assert.All(lines.Take(3), l => Assert.Matches("^Thread [0-2] has the mutex [0-2]$", l));
        // The final count sees all three threads.
        Assert.Equal("Count = 3", lines[3]);
    }

    [Fact]
    public void PrintsTheDate()
    {
        var r = Part.Run("039_part");
        // The first token must contain the current year, followed by a time.
        Assert.Matches(@"^\S*" + DateTime.Now.Year + @"\S* \d{1,2}:\d{2}:\d{2}", r.Out);
    }

    [Fact]
    public void IndexerMultiplies() => Assert.Equal("6 * 7 = 42\n", Part.Run("055_part").Out);

    [Fact]
    public void EachSetReleasesOneThread()
    {
        // Up to 20 seconds are allowed, and the release order is free, so the lines are sorted.
        var lines = Part.Run("056_part", seconds: 20).Out.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(new[] { "Thread 0 released", "Thread 1 released", "Thread 2 released" }, lines.Order());
    }
}
