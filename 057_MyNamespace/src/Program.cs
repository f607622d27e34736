/*
 * Entry point constructs a MyClass instance, discards it, and exits with status zero.
 */
namespace MyNamespace
{
    class Program
    {
        static int Main()
        {
            // Only the constructor runs here, because the new object is never stored.
            new MyClass();
            return 0;
        }
    }
}
