/*
 * Starts Mono WinForms programs under a Display held by each test instance, finds each program's
 * top-level window with xdotool, then sends resizes, clicks or keystrokes and checks the
 * screenshot through its pixels and Dark counts. Open and Dispose share the Display and the
 * started Process as fields, so each test calls Open once. xUnit builds a fresh instance per test
 * and disposes it afterwards, which kills the program's process tree before the display is
 * disposed.
 */
using System.Diagnostics;
using Xunit;

/// <summary>The window programs 052, 054, 059, 062, 067, 076 and 081 (issue 3), each under its own Xvfb.</summary>
public class WindowEventTests : IDisposable
{
    readonly Display d = new();
    Process p;

    /// <summary>Starts the part and returns its form's top-level X window (with no window manager
    /// Mono sizes it to the ClientSize) as id and geometry.</summary>
    (string Id, int X, int Y, int W, int H) Open(string part)
    {
        p = Part.Start(part, display: d);
        string[] ids = [];
        // Polls every 100 ms for up to 300 tries, about 30 seconds, until the search lists at
        // least two windows, and takes the last listed as the form.
        for (int i = 0; i < 300 && ids.Length < 2; i++, Thread.Sleep(100))   // the root, then the form
            ids = d.Tool("xdotool", "search --maxdepth 1 --onlyvisible --name \".*\"").Out
                .Split('\n', StringSplitOptions.RemoveEmptyEntries);
        // The extra pause gives the form time to map and paint before its geometry or any
        // screenshot is read.
        Thread.Sleep(1500);
        var id = ids.Last();
        var g = d.Geometry(id);
        return (id, g.X, g.Y, g.W, g.H);
    }

    public void Dispose()
    {
        // Kill(true) ends the whole process tree; the InvalidOperationException raised when
        // nothing is running is swallowed so that Dispose still reaches the display.
        try { p?.Kill(true); } catch (InvalidOperationException) { }
        p?.Dispose();
        d.Dispose();
    }

    [Fact]
    public void WideningSnapsBackTo200()
    {
        var w = Open("052_part");
        var form = d.WaitWindow();          // the child window Mono keeps at the form's Size
        d.Tool("xdotool", $"windowsize {w.Id} 350 300");
        Thread.Sleep(2000);
        // After the pause, the 350-pixel width set on the top-level must not have carried over to
        // the form window, which is expected back at 200.
        Assert.Equal(200, d.Geometry(form).W);
    }

    [Fact]
    public void ClickShowsThreadException()
    {
        var w = Open("054_winexcept");
        // Clicks the centre of the window, so a 300×200 window at (10,20) is clicked at (160,120).
        d.Tool("xdotool", $"mousemove {w.X + w.W / 2} {w.Y + w.H / 2} click 1");
        var box = d.Geometry(d.WaitWindow("Thread Exception", 15));
        Assert.True(d.Shot("/tmp/054.png").Dark(box.X, box.Y, box.W, box.H / 2) > 100);
    }

    [Fact]
    public void ShowsMainWindow()
    {
        var w = Open("059_part");
        var s = d.Shot("/tmp/059.png");
        Assert.True(w.W > 200 && w.H > 200, w.ToString());
        Assert.True(s[w.X + w.W / 2, w.Y + w.H / 2].R > 200);
    }

    [Fact]
    public void DrawsXAcrossClientArea()
    {
        var w = Open("062_part");
        var s = d.Shot("/tmp/062.png");
        // The five 5×5 boxes sit on quarter points, at the four corners and the centre of the
        // middle square where two diagonals cross; with W=400, fx=1 probes x from 98 to 102.
        foreach (var (fx, fy) in new[] { (1, 1), (3, 1), (2, 2), (1, 3), (3, 3) })
            Assert.True(s.Dark(w.X + w.W * fx / 4 - 2, w.Y + w.H * fy / 4 - 2, 5, 5) > 0, $"{fx},{fy}");
        // The top middle lies between the ends of the diagonals, so it must stay blank.
        Assert.Equal(0, s.Dark(w.X + w.W / 2 - 2, w.Y + w.H / 4 - 2, 5, 5));
    }

    [Fact]
    public void TypedKeyIsDrawnAtPointer()
    {
        var w = Open("067_part");
        // The click gives the form focus so typed keys reach it; the second key is typed after a
        // pointer move with no click.
        d.Tool("xdotool", $"mousemove {w.X + 60} {w.Y + 60} click 1");
        Thread.Sleep(500);
        d.Tool("xdotool", "type W");
        Thread.Sleep(1000);
        d.Tool("xdotool", $"mousemove {w.X + 180} {w.Y + 150}");
        d.Tool("xdotool", "type Q");
        Thread.Sleep(1000);
        var s = d.Shot("/tmp/067.png");
        Assert.True(s.Dark(w.X + 60, w.Y + 60, 20, 20) > 5);
        Assert.True(s.Dark(w.X + 180, w.Y + 150, 20, 20) > 5);
        // Fewer than 200 over the whole window keeps the drawing down to the two small letters.
        Assert.True(s.Dark(w.X, w.Y, w.W, w.H) < 200);
    }

    [Fact]
    public void DrawsCompoundLineAndArrow()
    {
        var w = Open("076_part");
        var s = d.Shot("/tmp/076.png");
        Assert.True(s.Dark(w.X + w.W / 4 - 2, w.Y + w.H / 6 - 2, 5, 5) > 0);          // the compound line
        Assert.True(s.Dark(w.X + w.W / 4 - 2, w.Y + w.H * 5 / 6 - 2, 5, 5) > 0);      // the arrow's shaft
        Assert.True(s.Dark(w.X + w.W / 2 - 12, w.Y + w.H * 2 / 3 - 6, 12, 12) > 40); // its head
        // Everything right of the centre plus a 6-pixel margin must be empty.
        Assert.Equal(0, s.Dark(w.X + w.W / 2 + 6, w.Y, w.W / 2 - 6, w.H));
    }

    [Fact]
    public void CentresTestString()
    {
        var w = Open("081_part");
        var s = d.Shot("/tmp/081.png");
        int all = s.Dark(w.X, w.Y, w.W, w.H), left = s.Dark(w.X + w.W / 2 - 40, w.Y + w.H / 2 - 12, 40, 24);
        Assert.True(all > 50);
        // Every counted pixel must fall inside the 80×24 box around the centre, which is split at
        // the middle column into left and right.
        Assert.Equal(all, left + s.Dark(w.X + w.W / 2, w.Y + w.H / 2 - 12, 40, 24));
        // Integer tenths of the left share must be 3 to 7; for example all=120 and left=55 gives
        // 550/120 = 4.
        Assert.InRange(left * 10 / all, 3, 7);
    }
}
