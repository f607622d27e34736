/// <summary>
/// Static constructor prints str, already set by its initializer, once before Data is first used.
/// </summary>
public class Data {
    public static string str = "the Data class";

    static Data() {
        System.Console.WriteLine("we are called {0}", str);
    }
}
