/// <summary>
/// The native class whose address c is handed.
/// </summary>
internal struct Test { }
/// <summary>
/// The native function type void(Test*, int): an a* is a pointer to such a function.
/// </summary>
internal struct a { }
internal partial class Module {
    static unsafe void Main() {
        g((a*)(delegate*<Test*, int, void>)&c, 1);
    }
    public static unsafe void e(a* f, int i) {
        Test t;
        ((delegate*<Test*, int, void>)f)(&t, i);
    }
}
