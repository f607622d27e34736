/*
 * Runs the Windows-API parts and checks their environment listing, window titles, event logging
 * and string output.
 */
using Xunit;

/// <summary>The programs that call Windows DLLs, run over the stand-ins in stubs/.</summary>
public class WinApiStubTests
{
    [Theory]
    [InlineData("012_part", "WINAPI_012")]
    [InlineData("013_part", "WINAPI_013")]
    public void ListsTheEnvironment(string part, string name)
    {
        // The child inherits this variable. Its value holds '=', an accented letter and an emoji,
        // so their encoding must come through intact.
        Environment.SetEnvironmentVariable(name, "a=b ä😀");
        var lines = Part.Run(part).Out.Split('\n');
        Assert.Contains(name + "=a=b ä😀", lines);
        Assert.Contains("PATH=" + Environment.GetEnvironmentVariable("PATH"), lines);
    }

    [Fact]
    public void ListsTopLevelWindowTitles()
    {
        using var display = new Display();
        // 009 supplies a titled top-level window on the shared screen for 064 to list.
        using var window = Part.Start("009_part", display: display);
        try
        {
            display.WaitWindow("Configured Window", 60);
            Assert.Contains("Configured Window", Part.Run("064_part", display: display).Out.Split('\n'));
        }
        finally { window.Kill(true); }
    }

    [Fact]
    public void LogsTheWordsAsOneEvent()
    {
        var r = Part.Run("014_part", "first \"second word\" drei");
        Assert.Equal("", r.Out);
        var log = File.ReadAllText(Path.Combine(r.Dir, "Application.log"));
        // The tab-separated log line holds date, time, program name, type 4, category 0, event 0
        // and then each argument, with the quoted words kept as one.
        Assert.Matches("^[-0-9]+ [:0-9]+\t014_part\ttype 4\tcategory 0\tevent 0\tfirst\tsecond word\tdrei\n$", log);
    }

    [Fact]
    public void PrintsNarrowAndWideStrings()
    {
        Assert.Equal("A narrow string\nA wide string\n", Part.Run("082_part").Out);
    }
}
