/*
 * Checks parts that read embedded resources or their .config file. Copy puts an exe and its
 * possibly edited config in a new folder, and RunCopy runs that copy under mono and returns its
 * output.
 */
using System.Diagnostics;
using Xunit;

/// <summary>The programs that read an embedded resource or their .config file.</summary>
public class ResourceConfigTests
{
    // A copy of the exe and its .config in a fresh folder, so a test may change the config.
    static string Copy(string part, string from = null, string to = null)
    {
        var dir = Part.NewDir();
        File.Copy(Part.Exe(part), Path.Combine(dir, part + ".exe"));
        var config = File.ReadAllText(Part.Exe(part) + ".config");
        // When from is given, each occurrence is replaced by to; for 069, value="1" becomes
        // value="0".
        File.WriteAllText(Path.Combine(dir, part + ".exe.config"), from == null ? config : config.Replace(from, to));
        return dir;
    }

    static string RunCopy(string dir, string part)
    {
        // Runs the copy by relative name, with its own folder as the working directory.
        using var p = Process.Start(new ProcessStartInfo("mono", part + ".exe") { WorkingDirectory = dir, RedirectStandardOutput = true });
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    [Fact]
    public void ListsTheTableThenOne()
    {
        var o = Part.Run("003_part").Out;
        Assert.StartsWith("data.resources contains:\n", o);
        Assert.Contains("two=The second string\n", o);
        Assert.EndsWith("\nAccess one resource:\nThe first string\n", o);
    }

    [Fact]
    public void PrintsEmbeddedText()
    {
        Assert.Equal("This text is embedded in the assembly as text.txt.\n", Part.Run("070_part").Out);
    }

    [Theory]
    [InlineData("", "This is the first string.\n")]
    [InlineData("fr", "Ceci est la première chaîne.\n")]
    [InlineData("de", "This is the first string.\n")]
    public void PrintsFirstInTheCulture(string culture, string expected)
    {
        // An empty culture and "de" both yield the default English string; "fr" yields the French
        // one.
        Assert.Equal(expected, Part.Run("021_part", culture).Out);
    }

    [Fact]
    public void ListsConfiguredSwitches()
    {
        var o = Part.Run("058_part").Out;
        Assert.Contains("switches[General] = 4\n", o);
        Assert.Contains("switches[Data] = 1\n", o);
    }

    [Fact]
    public void SwitchEnabledOrNot()
    {
        Assert.Equal("Enabled\n", Part.Run("069_part").Out);
        // Setting the switch value to 0 in the config disables it.
        Assert.Equal("Not enabled\n", RunCopy(Copy("069_part", "value=\"1\"", "value=\"0\""), "069_part"));
    }

    [Fact]
    public void CountsRuns()
    {
        var dir = Copy("086_part");
        // Each run prints the stored RunCount and saves it incremented, so the config holds 2
        // after two runs.
        Assert.Equal("got 0\n", RunCopy(dir, "086_part"));
        Assert.Equal("got 1\n", RunCopy(dir, "086_part"));
        Assert.Contains("<add key=\"RunCount\" value=\"2\" />", File.ReadAllText(Path.Combine(dir, "086_part.exe.config")));
    }

    [Fact]
    public void ClickShowsTextBoxText()
    {
        using var d = new Display();
        using var p = Part.Start("009_part", display: d);
        try
        {
            var (x, y, _, _) = d.Geometry(d.WaitWindow("Configured Window"));
            // Clicks 70 and 71 pixels inside the configured window, which must open a Click Test
            // window.
            d.Tool("xdotool", $"mousemove {x + 70} {y + 71} click 1");
            var (bx, by, bw, bh) = d.Geometry(d.WaitWindow("Click Test"));
            // More than 100 pixels with r+g+b under 200 in that window's top half show that text
            // was drawn.
            Assert.True(d.Shot().Dark(bx, by, bw, bh / 2) > 100);
        }
        finally { p.Kill(true); }
    }
}
