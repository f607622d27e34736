/*
 * Builds two integer complex numbers, adds them componentwise through the overloaded plus
 * operator, and prints the sum using ToString: (1 + 2j) + (2 + 3j) = (3 + 5j), then returns 0.
 */
using System;

internal class Module {
    static int Main() {
        return main();
    }

    public static int main() {
        Complex d = new Complex(1, 2);
        Complex c = new Complex(2, 3);
        Complex b = d + c;
        Console.WriteLine("{0} + {1} = {2}", d, c, b);
        return 0;
    }
}

[Microsoft.VisualC.MiscellaneousBitsAttribute(1)]
internal struct Complex {
    public int x;
    public int y;

    public Complex(int i, int j) {
        x = i;
        y = j;
    }

    public static Complex operator +(Complex lhs, Complex rhs) {
        return new Complex(lhs.x + rhs.x, lhs.y + rhs.y);
    }

    public override string ToString() {
        // A negative imaginary part keeps the literal plus sign, giving output such as (3 + -5j).
        return String.Format("({0} + {1}j)", x, y);
    }
}
