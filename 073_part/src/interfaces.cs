/*
 * Builds a book of three printable chapters, each with the static Notify handler subscribed to its
 * printed event. PrintAll walks the chapter list, and each chapter that implements IPrint writes
 * one console line per page and then raises printed. Notify then reports that chapter's name after
 * its pages. Main builds one book, prints it and returns zero.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

interface IPrint
{
    void Print();
    UInt32 Pages { get; set; }
    event OnPrinted printed;
}

delegate void OnPrinted(string doc);

class PrintedDoc : IPrint
{
    public PrintedDoc(string s, UInt32 p)
    {
        pages = p;
        doc = s;
        printed = null;
    }
    public virtual void Print()
    {
        // Pages run from 1 to pages inclusive; with zero pages the loop is skipped but printed is
        // still raised.
        for (int i = 1; i <= pages; i++)
        {
            Console.WriteLine("printing page {0}", i);
        }
        raise_printed(doc);
    }
    public virtual UInt32 Pages { get { return pages; } set { pages = value; } }
    public virtual event OnPrinted printed;
    [MethodImpl(MethodImplOptions.Synchronized)]
    protected virtual void raise_printed(string doc)
    {
        // Raising is skipped when no handler is subscribed.
        if (printed != null)
        {
            printed(doc);
        }
    }
    UInt32 pages;
    string doc;
}

class Book
{
    public Book()
    {
        PrintedDoc doc = null;
        chapters = new ArrayList();
        doc = new PrintedDoc("Chapter1.doc", 90);
        doc.printed += new OnPrinted(Notify);
        chapters.Add(doc);
        doc = new PrintedDoc("Chapter2.doc", 67);
        doc.printed += new OnPrinted(Notify);
        chapters.Add(doc);
        doc = new PrintedDoc("Chapter3.doc", 87);
        doc.printed += new OnPrinted(Notify);
        chapters.Add(doc);
    }
    public static void Notify(string doc)
    {
        Console.WriteLine("{0} printed", doc);
    }
    public void PrintAll()
    {
        IPrint pd = null;
        IEnumerator ie = null;
        pd = null;
        ie = chapters.GetEnumerator();
        while (ie.MoveNext())
        {
            // The as cast yields null for entries that are not IPrint, so those are skipped
            // instead of throwing.
            pd = ie.Current as IPrint;
            if (pd != null) { pd.Print(); }
        }
    }
    ArrayList chapters;
}

class Module
{
    static int Main() {
        return main();
    }

    public static int main()
    {
        Book b1 = null;
        b1 = new Book();
        b1.PrintAll();
        return 0;
    }
}
