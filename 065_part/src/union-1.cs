/*
 * Sets the two 32-bit halves of an explicit-layout struct and prints, in hex, the 64-bit field
 * that shares their bytes.
 */
using System;
using System.Runtime.InteropServices;
class Module {
    static int Main() {
        return main();
    }

    public static int main() {
        LargeInteger biggie = new LargeInteger();
	biggie.lowPart = unchecked((Int32)0xbeefbeef);
	biggie.highPart = unchecked((Int32)0xbaadf00d);
	// This is going to be negative
	Console.WriteLine("{0:x}", biggie.quadPart);
	return 0;
    }
}

[StructLayout(LayoutKind.Explicit, Pack = 8)]
struct LargeInteger {
    [FieldOffset(0)]
    public Int32 lowPart;
    [FieldOffset(4)]
    public Int32 highPart;
    /// <summary>
    /// Overlaps both halves, so the machine's byte order decides which half becomes its high word.
    /// </summary>
    [FieldOffset(0)]
    public long quadPart;
}
