using Xunit;

/// <summary>The console programs that needed only their start (the build issue).</summary>
public class ConsoleTests
{
    [Fact]
    public void SortsItemsAndWantsFortyTwo()
    {
        var r = Part.Run("002_part", "7 42 3");
        Assert.Equal("Items sorted:\nitem 0 = 3\nitem 1 = 7\nitem 2 = 42\n", r.Out);
        r = Part.Run("002_part", "7 3");
        Assert.StartsWith("42 must be on the command line!\nItems sorted:\nitem 0 = 3\n", r.Out);
    }
}

public class WindowSmoke
{
    [Fact]
    public void DrawsX()
    {
        using var d = new Display();
        using var p = Part.Start("062_part", display: d);
        var id = d.WaitWindow();
        var g = d.Geometry(id);
        var s = d.Shot("/tmp/062.png");
        p.Kill();
        Assert.True(s.Dark(g.X, g.Y, g.W, g.H) > 100, g.ToString());
    }
}
