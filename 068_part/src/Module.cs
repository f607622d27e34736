/// <summary>
/// Fills a five-element array with its own indices, doubles each element in place, prints each
/// index and value, and returns 0 as the exit code.
/// </summary>
internal class Module {
    static int Main() {
        return main();
    }

    public static void TimesTwo(int[] i)
    {
        for (int index = i.GetLowerBound(0); index <= i.GetUpperBound(0); index++)
        {
            // Writes through the caller's array reference, so the doubled values are visible to
            // the caller after the call.
            i[index] = i[index] * 2;
        }
    }

    public static int[] CreateArray(int size)
    {
        int index;
        int[] result = new int[size];
        result.Initialize();
        for (index = result.GetLowerBound(0); index <= result.GetUpperBound(0); index++)
        {
            result[index] = index;
        }

        return result;
    }

    public static int main()
    {
        int[] values = null;

        values = CreateArray(5);
        TimesTwo(values);
        for (int index = values.GetLowerBound(0); index <= values.GetUpperBound(0); index++)
        {
            // For example, index 3 prints "i[3] = 6" because 3 was stored there and then doubled.
            System.Console.WriteLine("i[{0}] = {1}", index, values[index]);
        }

        return 0;
    }
}
