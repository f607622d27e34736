/// <summary>
/// Main returns main's result, zero after logging around creating Data.
/// </summary>
class Module {
    static int Main() {
        return main();
    }

    public static int main() {
        Data a = null;

        System.Console.WriteLine("about to create the object...");
        // First creation runs Data's static constructor, so its message prints between the two
        // lines.
        a = new Data();
        System.Console.WriteLine("... finished using the object");
        return 0;
    }
}
