/// <summary>
/// Combines the color flags with bitwise OR, prints each value through Enum.ToString, then parses
/// the name "RED" back into an enum value.
/// </summary>
[System.FlagsAttribute]
internal enum Color : int {
    BLUE = 255,
    GREEN = 65280,
    RED = 16711680,
}


internal class Module {
    static int Main() {
        return main();
    }

    public static int main() {
        System.Enum parsed = null;
        Color gray, cyan, white;
        Color red = Color.RED;
        white = Color.BLUE | Color.GREEN | Color.RED;
        cyan = Color.BLUE | Color.GREEN;
        // 65793 sets one low bit inside each of BLUE, GREEN and RED but contains no whole member,
        // so ToString prints the plain number.
        gray = (Color)65793;
        System.Console.WriteLine("red is {0}", red.ToString());
        System.Console.WriteLine("white is {0}", white.ToString());
        System.Console.WriteLine("cyan is {0}", cyan.ToString());
        System.Console.WriteLine("gray is {0}", gray.ToString());
        // Parse is case-sensitive here and throws ArgumentException for a name that no member
        // matches.
        parsed = (System.Enum)System.Enum.Parse(typeof(Color), "RED");
        System.Console.WriteLine("The parsed color is {0}", parsed.ToString());
        Color parsedColor = (Color)parsed;
        return 0;
    }
}
