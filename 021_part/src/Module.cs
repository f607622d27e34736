/// <summary>
/// Copies the command-line arguments into ANSI C-style strings for main, which sets the UI culture
/// from the first user argument (default "en-GB") and prints the "First" entry of the "strings"
/// resources.
/// </summary>
internal class Module {
    static unsafe int Main() {
        string[] args = System.Environment.GetCommandLineArgs();
        sbyte** argv = stackalloc sbyte*[args.Length];
        for (int i = 0; i < args.Length; i++) argv[i] = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(args[i]);
        return main(args.Length, argv);
    }

    public static unsafe int main(int argc, sbyte** argv) {
        string cultureName;
        // Index 0 holds the program name, so argc is 1 when no culture argument is given.
        if (argc == 1) cultureName = "en-GB"; else cultureName = new string(argv[1]);
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureName);
        System.Console.WriteLine(new System.Resources.ResourceManager("strings", System.Reflection.Assembly.GetExecutingAssembly()).GetString("First"));
        return 0;
    }
}
