/*
 * Runs SortedFiles.GetFiles on the folder named by the first argument through the GetFiles
 * delegate, stepping a Progress bar every 100 ms until it finishes, then prints the last entry's
 * path and length.
 */
using System;
using System.Windows.Forms;

class Module
{
    public static int Main()
    {
        var args = Environment.GetCommandLineArgs();
        // args[0] is the program path, so a length of 1 means no folder was given.
        if (args.Length == 1)
        {
            Console.WriteLine("You must give a folder on the command line");
            return 0;
        }
        var p = new Progress();
        p.Show();
        var fn = new GetFiles(SortedFiles.GetFiles);
        var ar = fn.BeginInvoke(args[1], null, null);
        while (true)
        {
            // WaitOne returns true once the call completes; each 100 ms timeout steps the bar
            // instead.
            if (ar.AsyncWaitHandle.WaitOne(100, false))
                break;
            p.Increment();
        }
        var sorted = fn.EndInvoke(ar);
        p.Hide();
        // An empty folder leaves no entry to take.
        if (sorted.Items.Length == 0)
        {
            Console.WriteLine("{0} holds no files", args[1]);
            return 0;
        }
        // Takes the last entry of the ordered list.
        var largest = sorted.Items[sorted.Items.Length - 1];
        Console.WriteLine(@"{0}\{1} is {2}", largest.DirectoryName, largest.Name, largest.Length);
        return 0;
    }
}

class Progress : Form
{
    ProgressBar pb;

    public Progress()
    {
        pb = new ProgressBar();
        pb.Dock = DockStyle.Fill;
        Controls.Add(pb);
    }

    public void Increment()
    {
        // Resetting to Minimum at Maximum keeps the bar cycling for however long the wait lasts.
        if (pb.Value >= pb.Maximum)
            pb.Value = pb.Minimum;
        pb.PerformStep();
    }
}

internal delegate SortedFiles GetFiles(string s);
