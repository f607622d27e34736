/*
 * Runs parts that call native routines and checks their printed results, exit codes and files. One
 * check calls SimpleEncryption through the csharp shell with the 010 library loaded.
 */
using System.Diagnostics;
using Xunit;

/// <summary>Parts whose native routines got C# bodies or stand-ins in stubs/ (issue 7).</summary>
public class NativeTests
{
    /// <summary>
    /// 005 must print a single line holding one integer, possibly negative.
    /// </summary>
    [Fact]
    public void NativeConvCallsTheDelegate() =>
        Assert.Matches(@"^-?\d+\n$", Part.Run("005_part").Out);

    [Fact]
    public void DecodeUndoesEncode()
    {
        var dll = Path.Combine(Part.Root, "010_part", "bin", "Debug", "net48", "010_part.dll");
        var psi = new ProcessStartInfo("csharp", $"-r:{dll} -e \"var b = SimpleEncryption.Encode(\\\"Héllo\\\", \\\"key\\\"); " +
            "print(BitConverter.ToString(b)); print(SimpleEncryption.Decode(b, \\\"key\\\"));\"")
        { RedirectStandardOutput = true };
        using var p = Process.Start(psi);
        var lines = p.StandardOutput.ReadToEnd().Split('\n');
        p.WaitForExit();
        // The first line is the encoded bytes in hex, which must differ from the given byte
        // string.
        Assert.NotEqual("48-65-6C-6C-6F", lines[0]);
        // Decoding with the same key restores the accented text unchanged.
        Assert.Equal("Héllo", lines[1]);
    }

    [Fact]
    public void ReportsExceptions()
    {
        var dir = Part.NewDir();
        // A five-byte exceptions.cpp in the working folder lets the part report that size.
        File.WriteAllText(Path.Combine(dir, "exceptions.cpp"), "12345");
        var r = Part.Run("016_part", dir: dir);
        Assert.StartsWith("exception thrown in g()\nexception thrown in f()\n", r.Out);
        Assert.Contains("exceptions.cpp is 5 bytes\n", r.Out);
        Assert.Contains("Caught an System.Runtime.InteropServices.SEHException\n", r.Out);
        // Errant squares 2 to give 4 and throws for -2, and the catch prints the message.
        Assert.Contains("Errant(2) returned 4\nErrant(-2) threw no value", r.Out);
        Assert.EndsWith("cannot find file\nin finally block\n", r.Out);
        // The part must end normally despite the exceptions it raises.
        Assert.Equal(0, r.Code);
        // Without exceptions.cpp the later demos still run.
        Assert.EndsWith("in finally block\n", Part.Run("016_part").Out);
    }

    [Fact]
    public void CallsThroughPointers()
    {
        Assert.Equal("called f\n", Part.Run("026_part").Out);
        Assert.Equal("42\n", Part.Run("029_part").Out);
        Assert.Equal("f 1\ng\nf called with 2\ng called\n", Part.Run("049_part").Out);
    }

    [Fact]
    public void HookTracesWarningAndFailsAssertion()
    {
        var r = Part.Run("043_part");
        Assert.Contains("Module.cs(12) : a warning report\n", r.Out);
        Assert.Contains("Fail: Module.cs(13) : Assertion failed: 1 == 2\n", r.Out);
    }

    [Fact]
    public void FileWriterAppends()
    {
        var dir = Part.NewDir();
        Part.Run("066_part", dir: dir);
        Part.Run("066_part", dir: dir);
        // Two runs in one folder leave two lines, so each run appends rather than overwrites.
        Assert.Equal("Hello from FileWriter\nHello from FileWriter\n", File.ReadAllText(Path.Combine(dir, "filewriter.txt")));
    }
}
