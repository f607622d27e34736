/*
 * Starts each WinForms part under its own Display, waits until xdotool lists enough visible
 * windows, and checks a screenshot's pixels, files on disk or process output. Windows drops any
 * window as wide as Display.Width, and Open takes the smallest remaining area as the client and
 * the largest as the whole window. Sh runs a command in a given directory with extra environment
 * variables and returns stdout, stderr and the exit code. It backs the registry test, which calls
 * the control's methods through csharp with a private MONO_REGISTRY_PATH, and the config test,
 * which runs a copy whose config has been edited.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The window programs of issue 3 (001, 004/018, 007, 008, 019, 033, 034, 038), under Xvfb.</summary>
public class WindowTests
{
    /// <summary>The visible top-level windows and their client windows, but not the root.</summary>
    static List<(int X, int Y, int W, int H)> Windows(Display d) =>
        d.Tool("xdotool", "search --maxdepth 2 --onlyvisible --name \".*\"").Out.Split('\n', StringSplitOptions.RemoveEmptyEntries)
            .Select(id => Regex.Match(d.Tool("xdotool", "getwindowgeometry --shell " + id).Out, @"X=(\d+)\nY=(\d+)\nWIDTH=(\d+)\nHEIGHT=(\d+)"))
            .Where(m => m.Success).Select(m => (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), int.Parse(m.Groups[4].Value)))
            .Where(g => g.Item3 < Display.Width).ToList();

    /// <summary>Starts a program and waits for its windows; returns the client area (smallest) and the whole window (largest).</summary>
    static (Process P, (int X, int Y, int W, int H) G, (int X, int Y, int W, int H) Whole) Open(Display d, string part, int count = 2)
    {
        var p = Part.Start(part, display: d);
        // Polls every 100 ms for about 30 seconds until count windows are listed; the default of 2
        // waits for a form and its client window.
        for (int i = 0; i < 300 && Windows(d).Count < count; i++) Thread.Sleep(100);
        Thread.Sleep(1000);
        var w = Windows(d);
        // MinBy and MaxBy compare areas: with a 400×250 outer window and a 384×211 inner one, G is
        // the inner window and Whole the outer.
        return (p, w.MinBy(g => g.W * g.H), w.MaxBy(g => g.W * g.H));
    }

    static Result Sh(string file, string args, string dir, params (string, string)[] env)
    {
        var psi = new ProcessStartInfo(file, args) { WorkingDirectory = dir, RedirectStandardOutput = true, RedirectStandardError = true };
        foreach (var (k, v) in env) psi.Environment[k] = v;
        using var p = Process.Start(psi);
        // Reading stderr asynchronously while stdout is drained keeps the child from blocking on a
        // full stderr pipe while the test waits on stdout.
        var err = p.StandardError.ReadToEndAsync();
        var o = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return new Result(o, err.Result, p.ExitCode, dir);
    }

    [Fact]
    public void CaptionlessWindowCentresTwoLinesAndDragsFromAnywhere()
    {
        using var d = new Display();
        var (p, g, _) = Open(d, "001_part");
        var s = d.Shot("/tmp/001.png");
        int cx = g.X + g.W / 2, cy = g.Y + g.H / 2;
        Assert.True(s.Dark(cx - 60, cy - 20, 120, 18) > 50, "first line above the middle");
        Assert.True(s.Dark(cx - 60, cy + 18, 120, 18) > 50, "second line below it");
        // Finds the first and the last columns of the client that hold any dark pixel.
        int left = Enumerable.Range(0, g.W).First(x => s.Dark(g.X + x, g.Y, 1, g.H) > 0);
        int right = Enumerable.Range(0, g.W).Last(x => s.Dark(g.X + x, g.Y, 1, g.H) > 0);
        // left is the left margin and W-1-right the right margin; with W=300, left=80 and
        // right=218 the difference is 80-81 = -1, within range.
        Assert.InRange(left - (g.W - 1 - right), -3, 3);
        d.Tool("xdotool", $"mousemove {g.X + 30} {g.Y + 30} mousedown 1");
        // Holds the button and moves in three paced steps to an offset of (120, 60), so each
        // motion is handled before the next.
        foreach (var step in new[] { 40, 80, 120 }) { Thread.Sleep(300); d.Tool("xdotool", $"mousemove {g.X + 30 + step} {g.Y + 30 + step / 2}"); }
        Thread.Sleep(300);
        d.Tool("xdotool", "mouseup 1");
        Thread.Sleep(500);
        var moved = Windows(d).MinBy(w => w.W * w.H);
        p.Kill();
        // The client window must have moved by exactly the drag offset.
        Assert.Equal((g.X + 120, g.Y + 60), (moved.X, moved.Y));
    }

    [Fact]
    public void MainFormShowsCtrlWithBorderAndCentredText()
    {
        using var d = new Display();
        var (p, g, _) = Open(d, "018_part");
        var s = d.Shot("/tmp/018.png");
        p.Kill();
        // A 200-pixel row and a 100-pixel column from (20,20) count as fully dark, which traces
        // the control's top and left border, and the area just inside it must be empty.
        Assert.Equal(200, s.Dark(g.X + 20, g.Y + 20, 200, 1));
        Assert.Equal(100, s.Dark(g.X + 20, g.Y + 20, 1, 100));
        Assert.True(s.Dark(g.X + 100, g.Y + 60, 40, 20) > 10, "centred text");
        Assert.Equal(0, s.Dark(g.X + 25, g.Y + 25, 60, 30));
    }

    [Fact]
    public void CtrlRegisterThenUnregisterItsClsidKeys()
    {
        var dir = Part.NewDir();
        // The CLSID key is checked as a directory because Mono keeps registry keys as folders
        // beneath MONO_REGISTRY_PATH, which points at dir/reg here.
        var key = Path.Combine(dir, "reg", "ClassesRoot", "clsid", "{d0bb7d79-c4ce-4d72-bff0-e9ac2154fbae}");
        var lib = Path.Combine(Part.Root, "004_Ctrls", "bin", "Debug", "net48", "004_Ctrls.dll");
        // Runs the static method m of Ctrls.Ctrl with the type as argument through csharp -e, with
        // the registry path and HOME both inside dir.
        Result Call(string m) => Sh("csharp", $"-r:\"{lib}\" -r:System.Windows.Forms -e \"Ctrls.Ctrl.{m}(typeof(Ctrls.Ctrl));\"",
            dir, ("MONO_REGISTRY_PATH", Path.Combine(dir, "reg")), ("HOME", dir));
        Call("Register");
        // Register must create both the control and insertable subkeys, and Unregister must remove
        // both.
        Assert.True(Directory.Exists(Path.Combine(key, "control")) && Directory.Exists(Path.Combine(key, "insertable")));
        Call("Unregister");
        Assert.False(Directory.Exists(Path.Combine(key, "control")) || Directory.Exists(Path.Combine(key, "insertable")));
    }

    [Fact]
    public void DropOnTargetDrawsDataWhereDropped()
    {
        using var d = new Display();
        // Waits for four windows instead of two; the checks below use fixed screen coordinates
        // rather than the returned geometry.
        var p = Open(d, "007_part", 4).P;
        Assert.True(d.Shot().Dark(40, 40, 200, 200) > 100, "the source's line");
        Assert.Equal(0, d.Shot().Dark(400, 120, 120, 60));
        d.Tool("xdotool", "mousemove 100 100 mousedown 1");
        // Moves in paced steps from the source at (100,100) to (450,150), so the drop reaches the
        // target at 450.
        foreach (var x in new[] { 150, 250, 350, 420, 450 }) { Thread.Sleep(300); d.Tool("xdotool", $"mousemove {x} 150"); }
        Thread.Sleep(300);
        d.Tool("xdotool", "mouseup 1");
        Thread.Sleep(1000);
        var s = d.Shot("/tmp/007.png");
        p.Kill();
        Assert.True(s.Dark(450, 150, 40, 16) > 20, "Data at the drop point");
        // The strip just left of the drop point stays empty, so the data appears only where it was
        // dropped.
        Assert.Equal(0, s.Dark(400, 120, 48, 60));
    }

    [Fact]
    public void FramedBitmapInsetTenHoldsFiveHundredDots()
    {
        using var d = new Display();
        var (p, g, _) = Open(d, "008_part");
        var s = d.Shot("/tmp/008.png");
        p.Kill();
        // The frame's top row at the 10-pixel inset is dark for its full W-20 width, and the 10
        // rows above it are blank.
        Assert.Equal(g.W - 20, s.Dark(g.X + 10, g.Y + 10, g.W - 20, 1));
        Assert.Equal(0, s.Dark(g.X, g.Y, g.W, 10));
        // Counts the dots inside the frame; with W=H=300 the probe covers a 278×278 area.
        Assert.InRange(s.Dark(g.X + 11, g.Y + 11, g.W - 22, g.H - 22), 400, 500);
    }

    [Fact]
    public void ResFormShowsItsEmbeddedTextAndPicture()
    {
        using var d = new Display();
        var (p, g, _) = Open(d, "019_part");
        var s = d.Shot("/tmp/019.png");
        // ^ and $ anchor the name, so only a window titled exactly ResForm matches.
        var title = d.Tool("xdotool", "search --name ^ResForm$").Out;
        p.Kill();
        Assert.NotEmpty(title);
        Assert.True(s.Dark(g.X, g.Y, g.W, 20) > 100, "the line from ResForm.resources");
        Assert.Equal((255, 255, 255), s[g.X + g.W / 2, g.Y + g.H / 2 + 10]);
    }

    [Theory]
    [InlineData("033_part")]
    [InlineData("038_part")]
    public void ConfiguredColourAndSize(string part)
    {
        using var d = new Display();
        // Takes Whole, the largest window, because the configured 400×250 size applies to it;
        // (200,120) lies near its centre.
        var (p, _, g) = Open(d, part);
        var s = d.Shot();
        p.Kill();
        Assert.Equal((400, 250), (g.W, g.H));
        Assert.Equal((0, 0, 255), s[g.X + 200, g.Y + 120]);
    }

    [Fact]
    public void UnknownColourNameIsRefused()
    {
        using var d = new Display();
        var dir = Part.NewDir();
        var exe = Part.Exe("038_part");
        File.Copy(exe, Path.Combine(dir, "038_part.exe"));
        // The copy's config differs only by Blue being replaced with Bleu, so any failure comes
        // from the colour name.
        File.WriteAllText(Path.Combine(dir, "038_part.exe.config"), File.ReadAllText(exe + ".config").Replace("Blue", "Bleu"));
        var r = Sh("mono", "038_part.exe", dir, ("DISPLAY", d.Name));
        Assert.NotEqual(0, r.Code);
        // The run must exit non-zero with this ArgumentException text on stderr.
        Assert.Contains("ArgumentException: Transparent background colors are not supported", r.Err);
    }

    [Fact]
    public void StripRunsFromRedToGreen()
    {
        using var d = new Display();
        var (p, g, _) = Open(d, "034_part");
        var s = d.Shot("/tmp/034.png");
        p.Kill();
        Assert.Equal((255, 0, 0), s[g.X, g.Y + 25]);
        // At x=254 the strip must be close to pure green: red under 5, green over 120 and blue 0.
        var (r, gr, b) = s[g.X + 254, g.Y + 25];
        Assert.True(r < 5 && gr > 120 && b == 0, (r, gr, b).ToString());
        Assert.NotEqual(0, s[g.X + 128, g.Y + 25].R);
        Assert.NotEqual((0, 0, 0), s[g.X + 128, g.Y + 49]);
        // The pixels at (260,25) and (128,51) are both taken as background, outside the strip, so
        // they must match.
        Assert.Equal(s[g.X + 260, g.Y + 25], s[g.X + 128, g.Y + 51]);
    }
}
