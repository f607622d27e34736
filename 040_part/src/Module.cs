/*
 * Reads the first command-line argument, builds a Factorial from it and runs DoWork on a separate
 * thread, reading Value only after Join returns.
 */
using System;
using System.Threading;

class Module {
    static int Main() {
        return main();
    }

    public static int main( )
    {
        Thread T=null;
        Factorial F=null;

        // GetCommandLineArgs puts the program path at index 0, so the operand sits at index 1.
        string[] args = Environment.GetCommandLineArgs();

        if( args.Length < 2 )
        {
            Console.WriteLine( "You must supply the operand on the " +
                   "command line");
        }
        else
        {
            int          operand;
            long         result;

            operand = int.Parse(args[1]);

            F = new Factorial(operand);
            T = new Thread(new ThreadStart(F.DoWork));
            T.Start();
            T.Join();

            result = F.Value;

            Console.WriteLine("{0}! = {1}",operand,result);
        }


        return 0;
    }
}
