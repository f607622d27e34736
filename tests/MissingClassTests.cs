/*
 * Runs parts whose output depends on their working folder, on files placed there, or on values
 * that vary per run. Handles masks the varying numbers, and one check loads a part's library into
 * the csharp shell.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Console programs whose classes or members were missing (issue 4).</summary>
public class MissingClassTests
{
    /// <summary>
    /// Rewrites any signed integer after "with" as N, so "doing something with -1234" becomes
    /// "doing something with N" and runs compare equal.
    /// </summary>
    static string Handles(string s) => Regex.Replace(s, "with -?[0-9]+", "with N");

    [Fact]
    public void CountsDownOnItsOwnThread()
    {
        var r = Part.Run("023_part");
        // The start is announced first, then the count runs from 10 down to 1 before Blast Off.
        Assert.Equal("Started the Counter thread\n10\n9\n8\n7\n6\n5\n4\n3\n2\n1\nBlast Off!\n", r.Out);
    }

    [Fact]
    public void HoldersObtainAndReleaseTheirNativeResource()
    {
        const string use = "Calling MyResourceHolder::ctor\nCalling MyResourceHolder::DoSomething\ndoing something with N\nDisposing object\n";
        Assert.Equal(use + "Calling ChildHolder::dtor\nCalling MyResourceHolder::Dispose\n", Handles(Part.Run("027_part").Out));
        // 031 uses the holder after disposing it and prints the disposed-object message naming
        // resourceHandle.
        Assert.Equal(use + "Calling MyResourceHolder::Dispose\nTrying to use the object\nCalling MyResourceHolder::DoSomething\n"
            + "Object disposed Cannot access a disposed object.\nObject name: 'resourceHandle'.\n", Handles(Part.Run("031_part").Out));
        var r = Part.Run("075_part");
        Assert.EndsWith("Calling MyOtherResHolder::Dispose\nOtherChildHolder::Dispose(True)\nRelease child managed resources\n"
            + "Release child unmanaged resources\nCalling MyOtherResHolder::Disposing(True)\n", r.Out);
        // 075 leaves Data.dat in the folder it ran in.
        Assert.True(File.Exists(Path.Combine(r.Dir, "Data.dat")));
        Assert.Equal("Container::ctor\nCalling MyResourceHolder::ctor\nCalling MyResourceHolder::ctor\nContainer::Dispose\n"
            + "Container::Dispose(True)\nCalling MyResourceHolder::Dispose\nCalling MyResourceHolder::Dispose\n", Part.Run("078_part").Out);
    }

    [Fact]
    public void FileStoreOpensByNameAndByIndex()
    {
        var dir = Part.NewDir();
        File.WriteAllText(Path.Combine(dir, "puser.cs"), "class PUser {}\n");
        // 053 reads puser.cs from its working folder; the extra newline follows the file's own.
        Assert.Equal("class PUser {}\n\n", Part.Run("053_part", dir: dir).Out);
        var dll = Path.Combine(Part.Root, "032_part", "bin", "Debug", "net48", "032_part.dll");
        // Loads the 032 library into the csharp shell run in dir and prints the first FileStore
        // entry. It then asks for index 1, which throws because the store holds one file; the
        // exception text follows the content.
        var psi = new ProcessStartInfo("csharp", $"-r:{dll} -e \"System.Console.Write(new FileStore()[0].ReadToEnd()); new FileStore()[1];\"")
        { WorkingDirectory = dir, RedirectStandardOutput = true };
        using var p = Process.Start(psi);
        var output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Assert.StartsWith("class PUser {}\nSystem.ArgumentOutOfRangeException: i should be less than 1\n", output);
    }

    [Fact]
    public void FileClassesReadTheirFiles()
    {
        var dir = Part.NewDir();
        File.WriteAllText(Path.Combine(dir, "abstract.cpp"), "// abstract\n");
        File.WriteAllText(Path.Combine(dir, "makefile"), "all:\n");
        Assert.Equal("// abstract\n\nall:\n\n", Part.Run("046_part", dir: dir).Out);
    }

    [Fact]
    public void SortedFilesFindTheLargest()
    {
        Assert.Equal("You must give a folder on the command line\n", Part.Run("050_part").Out);
        Assert.Equal("You must give a folder on the command line\n", Part.Run("074_part").Out);
        var dir = Part.NewDir();
        Directory.CreateDirectory(Path.Combine(dir, "empty"));
        // One private screen serves every run below, passed to each as its DISPLAY.
        using var d = new Display();
        Assert.Equal("empty holds no files\n", Part.Run("050_part", "empty", dir, d).Out);
        var files = Directory.CreateDirectory(Path.Combine(dir, "files")).FullName;
        // Files f1 to f7 hold 100 to 700 bytes, so f7 is the largest and sorts last.
        for (int i = 1; i <= 7; i++) File.WriteAllBytes(Path.Combine(files, "f" + i), new byte[i * 100]);
        Assert.Equal(files + "\\f7 is 700\n", Part.Run("050_part", "files", dir, d).Out);
        Assert.Equal(files + "\\f7 is 700\n", Part.Run("074_part", "files", dir, d).Out);
        // After a heading line, results.txt lists the five largest files, from 700 down to 300
        // bytes.
        Assert.Equal("searching files\n" + string.Concat(new[] { 7, 6, 5, 4, 3 }.Select(i => $"{files}\\f{i} is {i * 100}\n")),
            File.ReadAllText(Path.Combine(dir, "results.txt")));
    }

    [Fact]
    public void SmallProgramsPrintTheirLines()
    {
        Assert.Equal("Constructed MyNamespace.MyClass\n", Part.Run("057_MyNamespace").Out);
        Assert.StartsWith("Loaded System.Drawing, Version=4.0.0.0", Part.Run("060_part").Out);
        Assert.Equal("Reference type tests\nPassing in/out pointer through a C++ reference\nDataFile based on reference.dat\n"
            + "Using DataFile based on reference.dat\nPassing in/out pointer through a C++ pointer\nDataFile based on pointer.dat\n"
            + "Using DataFile based on pointer.dat\nPassing out pointer through a C++ pointer\nDataFile based on pointer.dat\n\n"
            + "Value type tests\nBefore: 10 20 0\npassed in 10 and 20\nreturning 80 and 42\nAfter: 10 80 42\n", Part.Run("072_part").Out);
        Assert.Equal("BadCast as BadInteriorPointers: null\nBad cast: Specified cast is not valid.\nthis should be 99: 99\n"
            + "1 2 Test\n1 153 Test\n", Part.Run("077_part").Out);
    }

    [Fact]
    public void DomainsTraceToOneFileOnlyWhenSafe()
    {
        // 084 alone writes one line to both its output and Trace2.log. With "multiple", two files
        // match *Trace2.log, and this one keeps only the second domain's line.
        var r = Part.Run("084_part");
        Assert.Equal("Traced from 084_part.exe\n", r.Out);
        Assert.Equal("Traced from 084_part.exe\n", File.ReadAllText(Path.Combine(r.Dir, "Trace2.log")));
        r = Part.Run("084_part", "multiple");
        Assert.Equal("Traced from Second Domain\nTraced from 084_part.exe\n", r.Out);
        Assert.Equal("Traced from Second Domain\n", File.ReadAllText(Path.Combine(r.Dir, "Trace2.log")));
        Assert.Equal(2, Directory.GetFiles(r.Dir, "*Trace2.log").Length);
        // With "safe", both domains' lines land in one Trace2.log, second domain first, and the
        // folder holds no other file.
        r = Part.Run("084_part", "safe");
        Assert.Equal("Traced from Second Domain\nTraced from 084_part.exe\n", File.ReadAllText(Path.Combine(r.Dir, "Trace2.log")));
        Assert.Single(Directory.GetFiles(r.Dir));
    }
}
