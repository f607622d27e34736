/*
 * Constructing MyClass prints the runtime type's full name, here MyNamespace.MyClass.
 */
namespace MyNamespace
{
    class MyClass
    {
        public MyClass()
        {
            System.Console.WriteLine("Constructed {0}", GetType().FullName);
        }
    }
}
