using System.Diagnostics;

/// <summary>What a finished program left: its output, its exit code and the folder it ran in.</summary>
public record Result(string Out, string Err, int Code, string Dir);

/// <summary>Starts the built parts under Mono, each in a fresh temporary folder, as a user would.</summary>
public static class Part
{
    public static readonly string Root = FindRoot();

    static string FindRoot()
    {
        var d = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "Samples.slnx"))) d = d.Parent;
        return d.FullName;
    }

    public static string Exe(string part) => Path.Combine(Root, part, "bin", "Debug", "net48", part + ".exe");

    public static string NewDir()
    {
        var dir = Path.Combine(Path.GetTempPath(), "part-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static Process Start(string part, string args = "", string dir = null, Display display = null)
    {
        var psi = new ProcessStartInfo("mono", $"\"{Exe(part)}\" {args}")
        {
            WorkingDirectory = dir ?? NewDir(),
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            RedirectStandardInput = true,
        };
        if (display != null) psi.Environment["DISPLAY"] = display.Name;
        return Process.Start(psi);
    }

    /// <summary>Runs a check while the file is write-protected (immutable), even for root.</summary>
    public static void Immutable(string file, Action check)
    {
        Process.Start("chattr", $"+i \"{file}\"").WaitForExit();
        try { check(); }
        finally { Process.Start("chattr", $"-i \"{file}\"").WaitForExit(); }
    }

    /// <summary>Runs a program to its end and returns what it printed.</summary>
    public static Result Run(string part, string args = "", string dir = null, Display display = null, int seconds = 60)
    {
        dir ??= NewDir();
        using var p = Start(part, args, dir, display);
        var err = p.StandardError.ReadToEndAsync();
        var output = p.StandardOutput.ReadToEndAsync();
        if (!p.WaitForExit(seconds * 1000))
        {
            p.Kill(true);
            throw new TimeoutException($"{part} {args} did not end in {seconds} s");
        }
        return new Result(output.Result, err.Result, p.ExitCode, dir);
    }
}

/// <summary>A private Xvfb screen for one test, so window tests can run side by side.</summary>
public sealed class Display : IDisposable
{
    static int next = 100 + Environment.ProcessId % 300;
    public const int Width = 800, Height = 600;
    Process server;
    public string Name { get; private set; }

    public Display()
    {
        while (true)
        {
            var n = Interlocked.Increment(ref next);
            if (File.Exists($"/tmp/.X{n}-lock")) continue;
            Name = ":" + n;
            // -noreset: else the server resets when its last client leaves, and a program connecting then fails.
            server = Process.Start(new ProcessStartInfo("Xvfb", $"{Name} -screen 0 {Width}x{Height}x24 -nolisten tcp -noreset")
            { RedirectStandardError = true, RedirectStandardOutput = true });
            for (int i = 0; i < 100 && !server.HasExited && Tool("xdotool", "getdisplaygeometry").Code != 0; i++) Thread.Sleep(100);
            // Another server may have taken the number first: then ours has ended, and we try the next.
            Thread.Sleep(200);
            if (!server.HasExited) return;
            server.Dispose();
        }
    }

    /// <summary>Runs an X tool (xdotool, import...) on this screen.</summary>
    public Result Tool(string tool, string args)
    {
        var psi = new ProcessStartInfo(tool, args) { RedirectStandardOutput = true, RedirectStandardError = true };
        psi.Environment["DISPLAY"] = Name;
        using var p = Process.Start(psi);
        var err = p.StandardError.ReadToEndAsync();
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return new Result(output, err.Result, p.ExitCode, null);
    }

    /// <summary>Waits for a visible top-level window whose title matches and returns its id.</summary>
    public string WaitWindow(string name = ".*", int seconds = 30)
    {
        var root = Tool("xdotool", "search --maxdepth 0 --name \".*\"").Out.Trim();
        for (int i = 0; i < seconds * 10; i++)
        {
            var r = Tool("xdotool", $"search --onlyvisible --name \"{name}\"");
            var id = r.Out.Split('\n', StringSplitOptions.RemoveEmptyEntries).LastOrDefault(w => w != root);
            if (id != null) { Thread.Sleep(1000); return id; }
            Thread.Sleep(100);
        }
        throw new TimeoutException("no window " + name);
    }

    /// <summary>Position and size of a window, as xdotool reports them.</summary>
    public (int X, int Y, int W, int H) Geometry(string id)
    {
        var v = Tool("xdotool", $"getwindowgeometry --shell {id}").Out.Split('\n')
            .Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => l.Split('=')[1]);
        return (int.Parse(v["X"]), int.Parse(v["Y"]), int.Parse(v["WIDTH"]), int.Parse(v["HEIGHT"]));
    }

    /// <summary>The whole screen as RGB bytes, and a copy saved as PNG beside it for a person to look at.</summary>
    public Screen Shot(string png = null)
    {
        var raw = Path.Combine(Path.GetTempPath(), "shot-" + Guid.NewGuid().ToString("N") + ".rgb");
        Tool("import", $"-window root -depth 8 rgb:{raw}");
        if (png != null) Tool("convert", $"-size {Width}x{Height} -depth 8 rgb:{raw} {png}");
        var bytes = File.ReadAllBytes(raw);
        File.Delete(raw);
        return new Screen(bytes);
    }

    public void Dispose()
    {
        try { server.Kill(true); } catch (InvalidOperationException) { }
        server.Dispose();
    }
}

public sealed class Screen(byte[] rgb)
{
    public (int R, int G, int B) this[int x, int y]
    {
        get { int i = (y * Display.Width + x) * 3; return (rgb[i], rgb[i + 1], rgb[i + 2]); }
    }

    /// <summary>How many pixels of the rectangle are dark (text, lines, dots).</summary>
    public int Dark(int x, int y, int w, int h)
    {
        int n = 0;
        for (int j = y; j < y + h; j++)
            for (int i = x; i < x + w; i++)
            {
                var (r, g, b) = this[i, j];
                if (r + g + b < 200) n++;
            }
        return n;
    }
}
