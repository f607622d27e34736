/*
 * Starts built console parts through Part.Run and compares their output, error stream and exit
 * code with fixed text. The clock and thread checks compare parsed values or sorted pieces
 * instead, because timing differs between runs.
 */
using Xunit;

/// <summary>The console programs that needed only their start.</summary>
public class ConsoleTests
{
    [Theory]
    [InlineData("015_part", "something was done\nstatic: something was done\nsomething was done\nstatic: something was done\n")]
    [InlineData("028_part", "(1 + 2j) + (2 + 3j) = (3 + 5j)\n")]
    [InlineData("037_part", "Creating an oarsman\npull oar\nCreating an argumentative person\nshout\n")]
    [InlineData("041_part", "Called TestClass::StaticMethod\nCalled TestClass::StaticMethod\nCalled TestClass::Method\n")]
    [InlineData("042_Diagnostics", "Full name of the class: NORRADOR.Diagnostics.Log\nNamespace: NORRADOR.Diagnostics\nClass name: Log\n")]
    [InlineData("044_part", "HELLO\n")]
    [InlineData("048_part", "red is RED\nwhite is BLUE, GREEN, RED\ncyan is BLUE, GREEN\ngray is 65793\nThe parsed color is RED\n")]
    [InlineData("051_part", "about to create the object...\nwe are called the Data class\n... finished using the object\n")]
    [InlineData("061_part", "This is called always\n")]
    [InlineData("063_part", "you have called Other domain\n")]
    [InlineData("065_part", "baadf00dbeefbeef\n")]
    [InlineData("068_part", "i[0] = 0\ni[1] = 2\ni[2] = 4\ni[3] = 6\ni[4] = 8\n")]
    [InlineData("080_part", "this is data\n")]
    [InlineData("085_part", "called with 84\ncalled with 84\n")]
    public void Prints(string part, string expected)
    {
        // StartsWith allows output after the expected text, so a part may print more lines than
        // are listed.
        Assert.StartsWith(expected, Part.Run(part).Out);
    }

    [Fact]
    public void SortsItemsAndWantsFortyTwo()
    {
        // "7 42 3" comes back sorted as 3, 7, 42. With "7 3" the missing 42 is reported first, and
        // the list then holds two items.
        Assert.Equal("Items sorted:\nitem 0 = 3\nitem 1 = 7\nitem 2 = 42\n", Part.Run("002_part", "7 42 3").Out);
        Assert.Equal("42 must be on the command line!\nItems sorted:\nitem 0 = 3\nitem 1 = 7\n", Part.Run("002_part", "7 3").Out);
    }

    [Fact]
    public void FactorialOnAThread()
    {
        Assert.Equal("5! = 120\n", Part.Run("040_part", "5").Out);
        Assert.Equal("5! = 120\n", Part.Run("017_part", "5").Out);
        Assert.Equal("You must supply the operand on the command line\n", Part.Run("017_part").Out);
        // 21! overflows a long.
        var r = Part.Run("017_part", "21");
        // For 21 the range error appears on the error stream, and 017 must end with a nonzero exit
        // code.
        Assert.Contains("System.ArgumentException: parameter must be between 1 and 20", r.Err);
        Assert.NotEqual(0, r.Code);
        Assert.Contains("System.ArgumentException: parameter must be between 1 and 20", Part.Run("040_part", "21").Err);
    }

    [Theory]
    [InlineData("024_part", "Tick: ")]
    [InlineData("025_part", "")]
    [InlineData("047_part", "")]
    public void PrintsTheTimeFiveTimesASecondApart(string part, string prefix)
    {
        // Each non-empty line, minus the prefix, must parse as a date and time in the invariant
        // culture.
        var times = Part.Run(part).Out.Split('\n', StringSplitOptions.RemoveEmptyEntries)
            .Select(l => DateTime.Parse(l.Substring(prefix.Length), System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        Assert.InRange(times.Length, 4, 5);
        // First to last time must span Length-2 to Length seconds: 3 to 5 for five lines, 2 to 4
        // for four.
        Assert.InRange((times[^1] - times[0]).TotalSeconds, times.Length - 2, times.Length);
    }

    [Fact]
    public void DumpsAFileInHex()
    {
        var dir = Part.NewDir();
        File.WriteAllText(Path.Combine(dir, "f.txt"), "hello world, this is a dump test\n");
        // The 33-byte file gives two full rows of 16. A third row at 0020 holds only the newline
        // 0a. Its 15 missing three-character columns (45) plus the two-space gap make the padding,
        // and the newline shows as a dot.
        Assert.Equal("0000 68 65 6c 6c 6f 20 77 6f 72 6c 64 2c 20 74 68 69  hello world, thi\n"
            + "0010 73 20 69 73 20 61 20 64 75 6d 70 20 74 65 73 74  s is a dump test\n"
            + "0020 0a" + new string(' ', 46) + " .\n", Part.Run("071_part", "f.txt", dir).Out);
        // Start 4 and count 8 dump bytes 4 to 11 at offset 0004. The eight missing columns give 24
        // spaces before the gap.
        Assert.Equal("0004 6f 20 77 6f 72 6c 64 2c " + new string(' ', 24) + " o world,\n", Part.Run("071_part", "f.txt 4 8", dir).Out);
        Assert.StartsWith("HexDump file [start] [count]\n", Part.Run("071_part").Out);
        Assert.StartsWith($"cannot open file {dir}/none\nHexDump file", Part.Run("071_part", "none", dir).Out);
        // A write-protected file is still dumped: the tool only reads.
        Part.Immutable(Path.Combine(dir, "f.txt"), () =>
            Assert.StartsWith("0000 68 65 6c", Part.Run("071_part", "f.txt", dir).Out));
    }

    [Fact]
    public void PrintsEveryChapter()
    {
        var lines = Part.Run("073_part").Out.Split('\n');
        // Page lines for chapters of 90, 67 and 87 pages, three printed lines, and the empty
        // string Split leaves after the final newline.
        Assert.Equal(90 + 67 + 87 + 3 + 1, lines.Length);
        // Index 89 is the 90th line, the first chapter's last page; the next chapter starts again
        // at page 1.
        Assert.Equal(new[] { "printing page 90", "Chapter1.doc printed", "printing page 1" }, lines[89..92]);
        Assert.Equal("Chapter3.doc printed", lines[^2]);
    }

    [Fact]
    public void SerializesADelegateThenCallsIt()
    {
        var dir = Part.NewDir();
        Assert.Equal("Deserializing...\nSerialize first before deserializing\n", Part.Run("079_part", "x", dir).Out);
        Assert.Equal("Serializing...\n", Part.Run("079_part", "", dir).Out);
        // data.xml is write-protected while it is read back, so deserializing and calling the
        // delegate must not write to it.
        Part.Immutable(Path.Combine(dir, "data.xml"), () =>
            Assert.Matches("^Deserializing...\nCalling delegate at .*\nData::Dump called at .*\n$", Part.Run("079_part", "x", dir).Out));
    }

    [Fact]
    public void ThreadsCountInFourGroups()
    {
        var o = Part.Run("083_part").Out;
        foreach (var group in new[] { "MyThread::Proc on one object:", "MyThread2::Proc on one object:", "MyThread3::Proc on one object:", "SharedData::Proc:" })
            Assert.Contains("Output from 5 threads running " + group, o);
        // Thread-local counters: every named thread of the second group counts 1 to 10 on its own.
        var second = o.Split("MyThread2::Proc on one object:\n")[1].Split("Output")[0];
        for (int t = 0; t < 5; t++)
            Assert.Contains($"{t}: 10\n", second);
    }
}
